/*
 * Keeps a lane car drawn in front of or behind the car ahead and detaches it from the lane's
 * moving engine on a collision. StreetLineController calls Initialize, which sets a lane-based
 * sorting order and remembers the grandparent transform as the engine. Reset undoes the detach and
 * any sort change. FixedUpdate runs the front check only near the camera, and at most once per
 * reset.
 */
using UnityEngine;

public class PeopleCarCollision : MonoBehaviour {
	
	[Space(7)]
	public Transform frontRayPointA;
	public Transform frontRayPointB;

	private float activationPhyDistance = 12.0f;

	private SpriteRenderer mySprRenderer;
	
	private MoveDirection myMoveDir;

	private Transform engineTransform;

	private int collisionLayers = 1792;
	private int otherSortingOrder;
	private int mySortingOrder;
	private int myStartSortingOrder;
	
	private bool frontSortLayerDetect;
	private int myLineNumber;

	private RaycastHit2D rayHit;

	private bool canPlayCrashSound = true;

	void Awake(){
	
		mySprRenderer = transform.GetComponent<SpriteRenderer>();
	
	}

	public void Initialize(MoveDirection _moveDir, StreetLine _line){

		myMoveDir = _moveDir;

		myLineNumber = (int)_line + 1;
		
		// Higher line numbers draw lower: StreetLine value 1 gives line number 2 and order 1000 -
		// 300 = 700.
		mySortingOrder = 1000 - ((myLineNumber + 1) * 100);

		myStartSortingOrder = mySortingOrder;

		if (mySprRenderer != null)
			mySprRenderer.sortingOrder = mySortingOrder;
		
		engineTransform = transform.parent.parent;

	}

	public void Reset(){

		canPlayCrashSound = true;

		transform.parent.parent = engineTransform;

		frontSortLayerDetect = false;

		mySprRenderer.sortingOrder = myStartSortingOrder;
		mySortingOrder = myStartSortingOrder;

	}

	void FixedUpdate(){

		if (Mathf.Abs(transform.position.x - Camera.main.transform.position.x) < activationPhyDistance){
				
			if (!frontSortLayerDetect){
				
				rayHit = Physics2D.Linecast(frontRayPointA.position, frontRayPointB.position, collisionLayers);
				
				if (rayHit.collider != null){
	
					// The hit object must carry a SpriteRenderer. Cars moving up draw just above
					// it. Others drop below it by their line number, e.g. 700 with line number 2
					// gives 698.
					otherSortingOrder = rayHit.transform.GetComponent<SpriteRenderer>().sortingOrder;
					if (myMoveDir == MoveDirection.ToUp){ 

						if (mySortingOrder <= otherSortingOrder){
							
							mySprRenderer.sortingOrder = otherSortingOrder + 1;
							mySortingOrder = otherSortingOrder + 1;
							
						}
						
					}else{
						
						if (mySortingOrder >= otherSortingOrder){
							
							mySprRenderer.sortingOrder = otherSortingOrder - myLineNumber;
							mySortingOrder = otherSortingOrder - myLineNumber;
							
						}
						
					}
	
					frontSortLayerDetect = true;
					
				}
				
			}
			
		}

	}

	void OnTriggerEnter2D (Collider2D other){
	
		if (other.tag == "PplCar"){
		
			// Moving the parent under the engine's own parent keeps its world position, but it no
			// longer follows the engine's motion.
			transform.parent.parent = engineTransform.parent;

            if (canPlayCrashSound)
            {
                CarCrashSound.instance.PlayerCarCrashSound();
                canPlayCrashSound = false;
            }

		}
	
	}

	public void Accident(){

		// Same detach as a trigger hit, with the crash sound suppressed until Reset.
		transform.parent.parent = engineTransform.parent;
        
        canPlayCrashSound = false;
	
	}

}
