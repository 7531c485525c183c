/*
 * Sets up one traffic lane. In play mode, Start gives the lane's engine a signed speed,
 * initializes every child car's collision and controller (inactive ones included), and turns the
 * engine on. In the editor, OnValidate lays out the lane's end markers from lineLenght and
 * direction. ResetCar and the slow-motion methods pass through to the engine and cars, and
 * ResetCar relies on Start having filled the arrays.
 */
using UnityEngine;

[ExecuteInEditMode]
public class StreetLineController : MonoBehaviour {

	public StreetLine line;

	public MoveDirection direction;

	[Range(18f, 50f)]
	public float lineLenght = 18f;
	public float lineSpeedMovement = 3f;

	[Space(12)]
	public Transform topPos;
	public Transform downPos;

	public Transform startLinePos;
	public Transform endLinePos;

	public StreetLineEngine myEngine;

	private PeopleCarController[] carsControllers;
	private PeopleCarCollision[] carsCollisions;

	void Start(){

		// ExecuteInEditMode also runs Start in the editor, so setup is limited to play mode.
		if (Application.isPlaying){

			if (direction == MoveDirection.ToDown)
				myEngine.SetSpeed(-lineSpeedMovement);
			
			else if (direction == MoveDirection.ToUp)
				myEngine.SetSpeed(lineSpeedMovement);

			carsCollisions = transform.GetComponentsInChildren<PeopleCarCollision>(true);
			for (int i = 0; i < carsCollisions.Length; i++){

				carsCollisions[i].Initialize(direction, line);

			}

			carsControllers = transform.GetComponentsInChildren<PeopleCarController>(true);
			for (int i = 0; i < carsControllers.Length; i++){

				carsControllers[i].Initialize(line, direction, startLinePos, endLinePos);

			}
            
            myEngine.ActiveEngine(true);

        }
	
	}

	void OnValidate(){

		if (topPos != null && startLinePos != null && endLinePos != null){

			// With lineLenght 18, topPos sits at local x -18 and downPos at 18.
			topPos.localPosition = new Vector3(-lineLenght, 0.0f, 0.0f);
			downPos.localPosition = new Vector3(lineLenght, 0.0f, 0.0f);

			if (direction == MoveDirection.ToDown){

				// Down lanes run from topPos to downPos, up lanes the reverse; positions are
				// rewritten only when they differ.
				if (topPos.position != startLinePos.position){
	
					startLinePos.position = topPos.position;
					endLinePos.position = downPos.position;
					
				}

			}else if (direction == MoveDirection.ToUp){

				if (topPos.position != endLinePos.position){
					
					endLinePos.position = topPos.position;
					startLinePos.position = downPos.position;
					
				}

			}

		}

	}

	public void ResetCar(){

		myEngine.Reset();

		for (int i = 0; i < carsCollisions.Length; i++){
		
			carsCollisions[i].Reset();
		
		}

		for (int i = 0; i < carsControllers.Length; i++){
		
			carsControllers[i].Reset();
		
		}

	}

	public void SlowMotionMyCars(){

		myEngine.SetSlowMotion(true);
	
	}
	
	public void UnSlowMotionMyCars(){
		
		myEngine.SetSlowMotion(false);
		
	}

}
