/*
 * Draws editor guides for one city section. A green width-by-height rectangle is centred on the
 * object with a cross through its centre, and a red rectangle the size of the main camera's
 * orthographic view is centred at the same point. Every corner and point field is recomputed on
 * each OnDrawGizmos call, so the fields hold no state between calls.
 */
using UnityEngine;

public class City_Part_Boundry : MonoBehaviour {

	public float width = 10f;
	public float height = 6f;

	/// <summary>
	/// Reused for both rectangles: first half the section size, then half the camera view.
	/// </summary>
	private float halfWidth;
	private float halfHeight;

	private Vector3 topLeftCorner;
	private Vector3 topRightCorner;
	private Vector3 bottomRightCorner;
	private Vector3 bottomLeftCorner;

	private Vector3 leftPoint;
	private Vector3 rightPoint;
	private Vector3 topPoint;
	private Vector3 bottomPoint;
	
	void OnDrawGizmos()
	{
		halfWidth = width * .5f;
		halfHeight = height * .5f;
		
		// Only position is used, so the object's rotation and scale do not change the box, and
		// every point keeps the object's z. With width 10 and height 6 at the origin, the corners
		// are (±5, ±3).
		topLeftCorner = new Vector3(gameObject.transform.position.x - halfWidth, gameObject.transform.position.y + halfHeight, gameObject.transform.position.z);
		topRightCorner = new Vector3(gameObject.transform.position.x + halfWidth, gameObject.transform.position.y + halfHeight, gameObject.transform.position.z);
		
		bottomLeftCorner = new Vector3(gameObject.transform.position.x - halfWidth, gameObject.transform.position.y - halfHeight, gameObject.transform.position.z);
		bottomRightCorner = new Vector3(gameObject.transform.position.x + halfWidth, gameObject.transform.position.y - halfHeight, gameObject.transform.position.z);

		
		Gizmos.color = Color.green;
		
		Gizmos.DrawLine(topRightCorner,topLeftCorner);
		Gizmos.DrawLine(topLeftCorner, bottomLeftCorner);
		Gizmos.DrawLine(bottomLeftCorner, bottomRightCorner);
		Gizmos.DrawLine(bottomRightCorner,topRightCorner);

		// The cross arms reach 1 unit past each edge, so for the same 10 by 6 box they run from x
		// −6 to 6 and from y −4 to 4.
		leftPoint = new Vector3(gameObject.transform.position.x - halfWidth - 1f, gameObject.transform.position.y, gameObject.transform.position.z);
		rightPoint = new Vector3(gameObject.transform.position.x + halfWidth + 1f, gameObject.transform.position.y, gameObject.transform.position.z);
		topPoint = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + halfHeight + 1f, gameObject.transform.position.z);
		bottomPoint = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - halfHeight - 1f, gameObject.transform.position.z);

		Gizmos.DrawLine(leftPoint, rightPoint);
		Gizmos.DrawLine(topPoint, bottomPoint);
	
		
		Gizmos.color = Color.red;
		
		// Overwrites the half sizes, so the green box must be drawn before this point.
		// orthographicSize is half the view height and aspect is width over height; for size 5 at
		// 16:9 the red box spans about ±8.89 by ±5. Needs a camera tagged MainCamera.
		halfHeight = Camera.main.orthographicSize;
		halfWidth = Camera.main.orthographicSize * Camera.main.aspect;
		
		topLeftCorner = new Vector3(gameObject.transform.position.x - halfWidth, gameObject.transform.position.y + halfHeight, gameObject.transform.position.z);
		topRightCorner = new Vector3(gameObject.transform.position.x + halfWidth, gameObject.transform.position.y + halfHeight, gameObject.transform.position.z);
		
		bottomLeftCorner = new Vector3(gameObject.transform.position.x - halfWidth, gameObject.transform.position.y - halfHeight, gameObject.transform.position.z);
		bottomRightCorner = new Vector3(gameObject.transform.position.x + halfWidth, gameObject.transform.position.y - halfHeight, gameObject.transform.position.z);
		
		Gizmos.DrawLine(topRightCorner,topLeftCorner);
		Gizmos.DrawLine(topLeftCorner, bottomLeftCorner);
		Gizmos.DrawLine(bottomLeftCorner, bottomRightCorner);
		Gizmos.DrawLine(bottomRightCorner,topRightCorner);
	}
}
