/*
 * Places myObject at this element's local position, converted from pixels by
 * ScaleWithCamera.instance.pixelToUnit with z set to 100, then hides this element.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPositionTracker : MonoBehaviour {

	public Transform myObject;

	private void Start () 
	{
		myObject.localPosition = new Vector3 (transform.localPosition.x / ScaleWithCamera.instance.pixelToUnit,
                                              transform.localPosition.y / ScaleWithCamera.instance.pixelToUnit, 100);
		
		gameObject.SetActive (false);
	}
}
