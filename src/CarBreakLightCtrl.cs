/*
 * Shows or hides the car's two brake light children, found by name, and keeps their state in a
 * static flag.
 */
using UnityEngine;

public class CarBreakLightCtrl : MonoBehaviour {

	public static CarBreakLightCtrl instance = null;
	public static bool lightIsOn;

	private GameObject leftLight;
	private GameObject rightLight;

	private SpriteRenderer leftRenderer;
	private SpriteRenderer rightRenderer;

	private void Awake()
	{
		// Destroying the earlier component leaves the newest one as the static instance.
		if (instance != null)
		{
			Destroy (instance);
		}

		instance = this;

		// Both children must exist under these exact names, or Awake throws.
		leftLight = transform.Find ("BrakeLight_Left").gameObject;
		rightLight = transform.Find ("BrakeLight_Right").gameObject;

		leftRenderer = leftLight.transform.GetComponent<SpriteRenderer> ();
		rightRenderer = rightLight.transform.GetComponent<SpriteRenderer> ();

		// The lights start hidden, so lightIsOn stays false until LightsOn runs.
		LightsOff ();
	}

	public void LightsOn()
	{
		leftLight.SetActive (true);
		rightLight.SetActive (true);
		lightIsOn = true;
	}

	public void LightsOff()
	{
		leftLight.SetActive (false);
		rightLight.SetActive (false);
		lightIsOn = false;
	}

	public void SetLightsSortOrder(int order)
	{
		leftRenderer.sortingOrder = order;
		rightRenderer.sortingOrder = order;
	}
}
