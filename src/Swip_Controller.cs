/*
 * Turns one swipe of the first touch into a single lane change on Car_Controller_Test0. A Began
 * phase records the start point and finger and opens a session. Moved events from that finger
 * compare the displacement on the chosen axis with minimumMove. The first one that reaches it
 * calls GoUp or GoDown and closes the session until a new touch begins.
 */
using UnityEngine;

public class Swip_Controller : MonoBehaviour {

	public enum FingerMoveType{Horizontal, vertical};
	public FingerMoveType fingerMoveType;
	private bool endTouchSession;
    private int touchCounter = 0;

    private Car_Controller_Test0 controller;

    private Vector2 startTouchPos = Vector2.zero;
    private float difTouchPos = 0.0f;
    private int fingerId = -1;

	public bool endWithMove = true; 

	public Vector2 minimumMove = Vector2.zero;

	void Start(){

		controller = transform.GetComponent<Car_Controller_Test0>();

	}

	void Update () {
        touchCounter = 0;

        while (touchCounter < Input.touchCount && touchCounter < 1) {

            Touch touch = Input.GetTouch(touchCounter);

            if (touch.phase == TouchPhase.Began) {

				startTouchPos = touch.position;
                fingerId = touch.fingerId;
				endTouchSession = false;

            }

            if (!endTouchSession && touch.phase == TouchPhase.Moved && touch.fingerId == fingerId) {

				if (fingerMoveType == FingerMoveType.Horizontal){
				
					difTouchPos = startTouchPos.x - touch.position.x;

					if (Mathf.Abs(difTouchPos) >= minimumMove.x){
					
						// A leftward swipe (start x greater than current x) goes up, anything else
						// down. A request made mid-move is ignored by the controller but still
						// ends the session.
						if (difTouchPos > 0)
						{
							controller.GoUp();
							Debug.Log("Go Left");
						
						}else
						{
							controller.GoDown();
							Debug.Log("Go Right");
						}

						endTouchSession = true;
					
					}
				
				}

				if (fingerMoveType == FingerMoveType.vertical){

					// Example: with minimumMove.y 50, a finger moved from y 300 to 240 gives 60,
					// which calls GoDown.
					difTouchPos = startTouchPos.y - touch.position.y;
					
					if (Mathf.Abs(difTouchPos) >= minimumMove.y){
						
						if (difTouchPos > 0)
						{
							controller.GoDown();
							Debug.Log("Go Down");
							
                        }else
						{
							controller.GoUp();
							Debug.Log("Go Up");
                        }
						
						endTouchSession = true;
						
					}
					
				}

				
            }

            touchCounter++;

		}
	
	}
}
