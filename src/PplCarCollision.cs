/*
 * Sorts a standalone traffic car's sprite against the car ahead and flags collisions for
 * PplCarController, which stops moving while accident is true. Start sets a lane-based order.
 * FixedUpdate adjusts it once when the front linecast hits something within activationPhyDistance
 * of the camera. ResetCollisionControllerStuff restores the sort state and clears accident.
 */
using UnityEngine;

public class PplCarCollision : MonoBehaviour {
    
	public StreetLine myLine;

	[Space(7)]
	public Transform frontRayPointA;
	public Transform frontRayPointB;

	public MoveDirection moveDirection = MoveDirection.ToDown;     

	[Space(7)]
	public float activationPhyDistance = 6.0f;
	
	private int collisionLayers = 1792;

	private int startSortingOrder;
	private int otherSortingOrder;
	private int mySortingOrder;

	private RaycastHit2D rayHit;

	private bool frontSortLayerDetect;
	private int myLineNumber;
	
	[HideInInspector]
	public bool accident;

	void Start(){

		myLineNumber = (int)myLine + 1;

		// Example: StreetLine value 0 gives line number 1 and order 900.
		transform.GetComponent<SpriteRenderer>().sortingOrder = 1000 - (myLineNumber * 100);

		mySortingOrder = transform.GetComponent<SpriteRenderer>().sortingOrder;

		startSortingOrder = mySortingOrder;

	}

	void FixedUpdate(){
		if(Mathf.Abs(transform.position.x - Camera.main.transform.position.x) < activationPhyDistance)
		{          
            if (!frontSortLayerDetect){

			    // collisionLayers is a layer mask; this check repeats only after a reset clears
			    // frontSortLayerDetect.
			    rayHit = Physics2D.Linecast(frontRayPointA.position, frontRayPointB.position, collisionLayers);

			    if (rayHit.collider != null){

				    otherSortingOrder = rayHit.transform.GetComponent<SpriteRenderer>().sortingOrder;	
				    if (moveDirection == MoveDirection.ToUp){ 

					    if (mySortingOrder <= otherSortingOrder){

						    transform.GetComponent<SpriteRenderer>().sortingOrder = otherSortingOrder + 1;
						    mySortingOrder = otherSortingOrder + 1;

					    }

			    	}else{

				    	// A car not moving up that sits at or above the car ahead drops to that
				    	// car's order minus its line number, e.g. 900 with line number 1 gives
				    	// 899.
				    	if (mySortingOrder >= otherSortingOrder){
				    		
				    		transform.GetComponent<SpriteRenderer>().sortingOrder = otherSortingOrder - myLineNumber;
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
		
			accident = true;

			// Stops the other car as well through its Accident method; without options,
			// SendMessage logs an error when no receiver exists.
			other.transform.SendMessage("Accident");
		
		}
	
	}

	public void Accident(){

		accident = true;
	
	}

	public void ResetCollisionControllerStuff(){
	
		// mySortingOrder is restored too, so the next sort check compares against the start value.
		transform.GetComponent<SpriteRenderer>().sortingOrder = startSortingOrder;
		mySortingOrder = startSortingOrder;

		accident = false;
		frontSortLayerDetect = false;
	
	}
}
