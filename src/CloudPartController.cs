/*
 * Watches this cloud part scroll left and, once per arming, calls RingLightControl to hide its
 * ring light.
 */
using UnityEngine;

public class CloudPartController : MonoBehaviour
{
	public City_Part_Boundry myBoundryScript;

	private float myWidth;

	private bool check = false;

	private void Start ()
	{
		myWidth = myBoundryScript.width * 0.5f;
	}
	
	private void FixedUpdate ()
	{
		if (!check)
		{
			// Fires at x ≤ -(width / 2) - 5, so a width of 20 triggers at x ≤ -15.
			if (transform.position.x + 5 <= (myWidth * -1))
			{
				check = true;
				RingLightControl.instance.HideRingLight ();
			}
		}
	}

	public void ResetCloudPart()
	{
		check = false;
	}
}
