/*
 * Moves an object between three fixed lanes in two phases. GoUp and GoDown pick the next lane and
 * store its position in mainPosition. They also store a diagonal overshoot point in slidePosition
 * and raise the direction and phase flags. Update then steps toward the overshoot point at
 * vSlideSpeed, snaps to it, steps back to the lane at vMainSpeed and snaps again. inMove rejects
 * new requests until that second snap.
 */
using UnityEngine;

public class Car_Controller_Test0 : MonoBehaviour {

	public enum MoveLine{Bottom,Middle,Top};

	[Space(6)]
	public Vector2 TopPos;
	public Vector2 MiddlePos;
	public Vector2 BottomPos;

	[Space(6)]
	public float slideLenght;

	/// <summary>
	/// Updated when a move is requested, so during motion it already names the destination lane.
	/// </summary>
	private MoveLine currentLine = MoveLine.Middle;

	public float vSlideSpeed;
	public float vMainSpeed;

	private Vector2 mainPosition;
	private Vector2 slidePosition;

	private bool inMove;
	
	private bool moveToUp;
	private bool moveToDown;
	private bool moveToSlidePos;
	private bool moveToMainPos;

	private float movementPredictLenght;

	public void GoUp(){

		if (!inMove && currentLine != MoveLine.Top){

			inMove = true;
		
			if (currentLine == MoveLine.Bottom){

				currentLine = MoveLine.Middle;

				mainPosition = MiddlePos;
				// Going up, the overshoot lies above and left of the lane: MiddlePos (0, 0) with
				// slideLenght 1 gives (-1, 1).
				slidePosition = new Vector2(MiddlePos.x - slideLenght, MiddlePos.y + slideLenght);
			
			}else if (currentLine == MoveLine.Middle){

				currentLine = MoveLine.Top;

				mainPosition = TopPos;
				slidePosition = new Vector2(TopPos.x - slideLenght, TopPos.y + slideLenght);
			}

			moveToUp = true;
			moveToSlidePos = true;
			moveToMainPos = false;

		}

	}
	public void GoDown(){

		if (!inMove && currentLine != MoveLine.Bottom){

			inMove = true;

			if (currentLine == MoveLine.Top){

				currentLine = MoveLine.Middle;

				mainPosition = MiddlePos;
				// Going down mirrors it, below and right of the lane.
				slidePosition = new Vector2(MiddlePos.x + slideLenght, MiddlePos.y - slideLenght);

			}else if (currentLine == MoveLine.Middle){

				currentLine = MoveLine.Bottom;

				mainPosition = BottomPos;
				slidePosition = new Vector2(BottomPos.x + slideLenght, BottomPos.y - slideLenght);

			}

			moveToDown = true;
			moveToSlidePos = true;
			moveToMainPos = false;

		}

	}

	void Update () {
	
		// Translate moves along the object's local up axis while the stop tests read world y; x
		// only changes when a snap sets the full position.
		if (moveToDown){
		
			if (moveToSlidePos){
			
				movementPredictLenght = -vSlideSpeed * Time.deltaTime;
			
				if (transform.position.y + movementPredictLenght > slidePosition.y){
				
					transform.Translate(Vector2.up * movementPredictLenght);
				
				}else{
				
					// The snap removes the overshoot of the last step. The main phase below can
					// take its first step in this same frame.
					transform.position = new Vector3(slidePosition.x, slidePosition.y, transform.position.z);

					moveToSlidePos = false;
					moveToMainPos = true;
				
				}
			
			}

			if (moveToMainPos){
			
				movementPredictLenght = vMainSpeed * Time.deltaTime;

				if (transform.position.y + movementPredictLenght < mainPosition.y){
				
					transform.Translate(Vector2.up * movementPredictLenght);
				
				}else{
				
					moveToMainPos = false;

					transform.position = new Vector3(mainPosition.x, mainPosition.y, transform.position.z);
				
					inMove = false;
					moveToDown = false;
				
				}
			
			}
		
		}

		if (moveToUp){

			if (moveToSlidePos){

				movementPredictLenght = vSlideSpeed * Time.deltaTime;
				
				if (transform.position.y + movementPredictLenght < slidePosition.y){
					
					transform.Translate(Vector2.up * movementPredictLenght);
					
				}else{

					transform.position = new Vector3(slidePosition.x, slidePosition.y, transform.position.z);

					moveToSlidePos = false;
					moveToMainPos = true;
					
				}
				
			}

			if (moveToMainPos){
				
				// An upward move returns downward to the lane, so the main speed is negated.
				movementPredictLenght = -vMainSpeed * Time.deltaTime;
				
				if (transform.position.y + movementPredictLenght > mainPosition.y){
					
					transform.Translate(Vector2.up * movementPredictLenght);
					
				}else{

					moveToMainPos = false;
				
					transform.position = new Vector3(mainPosition.x, mainPosition.y, transform.position.z);
					
					inMove = false;
					moveToUp = false;
					
				}
				
			}
			
		}

	}
}
