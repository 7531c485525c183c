/*
 * Sends a lane car back to the lane start once it passes the end point; the car's motion itself
 * comes from its parent. StreetLineController supplies the direction and both points through
 * Initialize, and Reset returns the car to the local position captured in Start.
 */
using UnityEngine;

public class PeopleCarController : MonoBehaviour {

	private MoveDirection myDirection;

	private Transform startPosition;
	private Transform endPosition;

	private Vector3 myStartPos;

	void Start(){

		myStartPos = transform.localPosition;

	}
	
	public void Initialize(StreetLine myLine, MoveDirection myDir, Transform _startPos, Transform _endPos){

		myDirection = myDir;

		startPosition = _startPos;
		endPosition = _endPos;
	
	}

	public void Reset(){
	
		transform.localPosition = myStartPos;
	
	}

	void Respawn(){
	
		transform.position = startPosition.position;

	}
	
	void Update () {
	
		if (endPosition != null && startPosition != null){
		
			if (myDirection == MoveDirection.ToUp){
			
				// An upward car has passed the end when x is at or below it and y at or above it;
				// downward cars use the mirrored tests.
				if (transform.position.x <= endPosition.position.x){
				
					if (transform.position.y >= endPosition.position.y){
					
						Respawn();
					
					}
				
				}
			
			}else if (myDirection == MoveDirection.ToDown){
			
				if (transform.position.x >= endPosition.position.x){
				
					if (transform.position.y <= endPosition.position.y){
					
						Respawn();

						transform.SendMessage("Horn", SendMessageOptions.DontRequireReceiver);
					
					}
				
				}
			
			}
		
		}
	
	}
}
