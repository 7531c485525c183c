/*
 * Moves the camera sideways when the car stays stopped, and back when it drives on. After the car
 * stops, a coroutine waits waitTime seconds and sets moveToPlayer. The camera then slides toward x
 * = max_x, and on reaching it starts a shake, drops the passenger, shows the siren and plays the
 * crash sound. When the car moves again, the pending wait is cancelled and the camera returns to
 * its start at the world speed.
 */
using UnityEngine;
using System.Collections;

public class CameraMoveController : MonoBehaviour
{
	public static CameraMoveController instance;

	public float waitTime = 2;
	public float moveSpeed = 1;

	public float max_x = 2;

	private Vector3 targetPos;
	private Vector3 startPos;

	private bool setTimeToMove;
	private bool moveToPlayer;

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
		startPos = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		targetPos = new Vector3 (max_x, transform.position.y, transform.position.z);
	}

	private void Update ()
	{
		// Nothing moves while the camera shakes, so the crash steps do not fire again during the
		// shake.
		if (GameController.gameState != GameState.notPlaying && !GameController.GameIsOver && GameController.PlayerStarted && !CameraShake.shake) {
			if (Car_Controller.carState == CarState.Stop)
			{
				// setTimeToMove makes the wait coroutine start once per stop, not once per frame.
				if (!setTimeToMove)
				{
					StopAllCoroutines ();
					StartCoroutine ("cStartCameraMove");
					setTimeToMove = true;
				}

				if (moveToPlayer)
				{
					if (transform.position.x < max_x)
					{
						transform.position = Vector3.MoveTowards (transform.position, targetPos, moveSpeed * Time.deltaTime);
					}
					else
					{
						CameraShake.instance.StartShaking ();
						Car_Passenger_Ctrl.instance.DropPassenger (true);//drop passenger
						Car_Collision.instance.SetAccident ();	//show siren
						CarCrashSound.instance.PlayerCarCrashSound(); // play the car crash sound 
					}
				}
			}
			else if (Car_Controller.carState == CarState.Move)
			{
				if (setTimeToMove)
				{
					StopAllCoroutines();
					setTimeToMove = false;
					moveToPlayer = false;
				}
			
				if (transform.position.x > startPos.x)
				{
					transform.position = Vector3.MoveTowards (transform.position, startPos, WorldSpeed_Controller.currentWorldSpeed * Time.deltaTime);
				}
			}
		}
	}

	private IEnumerator cStartCameraMove()
	{
		yield return new WaitForSeconds (waitTime);
		moveToPlayer = true;
	}

	public void ResetPosition()
	{
		transform.position = startPos;
	}
}
