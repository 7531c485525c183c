/*
 * Shakes the camera by moving it toward random points around where it stood when the shake began,
 * then brings it back. StartShaking records that origin, picks a first target, sets the static
 * shake flag and schedules StopShaking after shakeTime seconds. Update picks a new target each
 * time one is reached. After StopShaking, Update returns the camera to the origin and then clears
 * goToOrigin.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {

	public static CameraShake instance = null;
	/// <summary>
	/// Static so other scripts can read it; the camera mover pauses while it is true.
	/// </summary>
	public static bool shake;

	public float shakeSpeed = 5;
	public float shakeTime = 0.3f;

	[Space(7)]
	public float minX;
	public float maxX;
	public float minY;
	public float maxY;

	private Vector3 originPos;
	private Vector3 targetPos;
	private bool goToOrigin;

	private bool top;
	private bool right;

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
		originPos = transform.position;
	}
	
	private void Update () {
		if (shake)
		{
			if (transform.position != targetPos)
			{
				// The step is not scaled by deltaTime, so the camera moves at most shakeSpeed
				// units per frame.
				transform.position = Vector3.MoveTowards (transform.position, targetPos, shakeSpeed);
			}
			else
			{
				right = false;
				top = false;

				// Each axis picks its side with about even odds. The offset then lies between the
				// min and max values, so minX 0.1 and maxX 0.3 put x 0.1 to 0.3 from the origin.
				if (Random.Range (0f, 2f) <= 1)
				{
					right = true;
				}

				if (Random.Range (0f, 2f) <= 1)
				{
					top = true;
				}

				float x;
				if (right)
				{
					x = Random.Range (originPos.x + minX, originPos.x + maxX);
				}
				else
				{
					x = Random.Range (originPos.x - minX, originPos.x - maxX);
				}

				float y;
				if (top)
				{
					y = Random.Range (originPos.y + minY, originPos.y + maxY);
				}
				else
				{
					y = Random.Range (originPos.y - minY, originPos.y - maxY);
				}

				targetPos = new Vector3 (x,y,transform.position.z);
			}
		}
		else if (goToOrigin)
		{
			if (transform.position != originPos)
			{
				transform.position = Vector3.MoveTowards (transform.position, originPos, shakeSpeed);
			}
			else
			{
				goToOrigin = false;
			}
		}
	}


	public void StartShaking()
	{
		originPos = transform.position;

		right = false;
		top = false;

		if (Random.Range (0f, 2f) <= 1)
		{
			right = true;
		}

		if (Random.Range (0f, 2f) <= 1)
		{
			top = true;
		}

		float x;
		if (right)
		{
			x = Random.Range (transform.position.x + minX, transform.position.x + maxX);
		}
		else
		{
			x = Random.Range (transform.position.x - minX, transform.position.x - maxX);
		}

		float y;
		if (top)
		{
			y = Random.Range (transform.position.y + minY, transform.position.y + maxY);
		}
		else
		{
			y = Random.Range (transform.position.y - minY, transform.position.y - maxY);
		}

		targetPos = new Vector3 (x,y,transform.position.z);
		
		shake = true;	

		Invoke ("StopShaking", shakeTime);
	}

	public void StopShaking()
	{
		shake = false;
		goToOrigin = true;
	}
}
