/*
 * Minimal touch-driving loop with the same steering, forward and braking pattern as
 * Car_Controller, but with no sound, animation, UI check, tutorial or crash handling; it runs on
 * Android and iPhone. Every speed step is a per-frame amount, with no deltaTime scaling.
 */
using UnityEngine;

public class Car_Controller_Test : MonoBehaviour {

    public enum LastDirection {None, Left, Right}
    [Space(7)]
    public float myForwardSpeed, mySideSpeed, myBrakeSpeed;
    [Space(7)]
    public float forwardAcceleration, sideAcceleration;
    [Space(7)]
    public Vector3 topPosition, bottomPosition;

    private LastDirection lastDir;

    private float _forwardSpeed, _sideSpeed;

    private int touchCounter;

    private float halfScreen;

    private Touch touch;

    private int lastFingerId = -1;

    private void Awake() {
        halfScreen = Screen.width * 0.5f;
    }

    private void Update () {
		//touches
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
            touchCounter = 0;

		     // Began only records the finger; only Moved events of that finger drive and steer, so
		     // a tap that does not move does nothing.
		     while(Input.touchCount > 0 && touchCounter < Input.touchCount && touchCounter < 2)
		     {
                touch = Input.GetTouch(touchCounter);
                
                if(touch.phase == TouchPhase.Began)
                {
                    lastFingerId = touch.fingerId;
                }

                if (touch.phase == TouchPhase.Moved && touch.fingerId == lastFingerId)
                {
                    GoForwrd();

                    if (touch.position.x <= halfScreen)
                    {
                        GoLeft();
                    }
                    else
                    {
                        GoRight();
                    }
                }
                touchCounter++;
            }
            
            // Braking happens only when no finger is down and the world is still moving.
            if (Input.touchCount == 0 && WorldSpeed_Controller.currentWorldSpeed > 0)
		      {
                GetBrake();
            }
        }
    }

    private void GoLeft()
    {
        if (lastDir == LastDirection.Right || lastDir == LastDirection.None)
        {
            _sideSpeed = 0;
            lastDir = LastDirection.Left;
        }

        // Side speed rises by sideAcceleration per frame up to mySideSpeed and is also the
        // distance moved that frame; with 0.1 and 0.3 the car moves 0.1, 0.2, 0.3, 0.3.
        _sideSpeed = Mathf.MoveTowards(_sideSpeed, mySideSpeed, sideAcceleration);

        transform.position = Vector3.MoveTowards (transform.position, topPosition, _sideSpeed);

    }

    private void GoRight()
    {
        if(lastDir == LastDirection.Left || lastDir == LastDirection.None)
        {
            _sideSpeed = 0;
            lastDir = LastDirection.Right;
        }

        _sideSpeed = Mathf.MoveTowards(_sideSpeed, mySideSpeed, sideAcceleration);

        transform.position = Vector3.MoveTowards (transform.position, bottomPosition, _sideSpeed);
    }


    private void GoForwrd()
    {
        WorldSpeed_Controller.currentWorldSpeed = Mathf.MoveTowards(WorldSpeed_Controller.currentWorldSpeed, myForwardSpeed, forwardAcceleration);
    }

    private void GetBrake()
    {

        if (_sideSpeed != 0)
        {
            _sideSpeed = 0;
        }

        // Each frame without a touch removes myBrakeSpeed from the world speed, stopping at 0.
        WorldSpeed_Controller.currentWorldSpeed = Mathf.MoveTowards(WorldSpeed_Controller.currentWorldSpeed, 0, myBrakeSpeed);
    }
}
