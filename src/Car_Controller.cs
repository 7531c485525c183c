/*
 * Drives the player car. On Android, Update reads up to two touches: the touched screen half moves
 * the car toward topPosition or bottomPosition, and the shared
 * WorldSpeed_Controller.currentWorldSpeed rises toward myForwardSpeed. Lifting every finger, or
 * being blocked on both sides, brakes that speed to zero and turns the brake lights on. Nitro mode
 * skips touch input and pushes the speed toward the nitro speed. carState, animator triggers, the
 * FMOD engine RPM and the brake sound follow these changes. InitCarParent must run once carObject
 * is set, since HandleAnimations uses the Animator it caches, and Car_Collision calls CarAccident
 * to halt the car.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Car_Controller : MonoBehaviour
{
    public static Car_Controller instance;

    /// <summary>
    /// Static, so it is shared by every instance and readable without a reference.
    /// </summary>
    public static CarState carState;

    /// <summary>
    /// GoLeft and GoRight move the car only while the matching flag is true, and both false makes
    /// Update brake even with a finger down; neither flag is changed in this class.
    /// </summary>
    public static bool canGoLeft = true, canGoRight = true, brake;

    public enum LastDirection { None, Left, Right }
    [Space(8)]
    public CarClass carClass;

    [Space(7)]
    public BrakeLineController brakeLineLeft, brakeLineRight;

    [Space(7)]
    public Vector3 topPosition, bottomPosition;

    /// <summary>
    /// Tuning values hidden from the Inspector and not assigned in this class; speeds and
    /// accelerations are in units per second except sideAcceleration, which is added per call.
    /// </summary>
    [HideInInspector]
    public float myForwardSpeed, mySideSpeed, myBrakeSpeed, forwardAcceleration, sideAcceleration;

    [HideInInspector]
    public Transform carObject;

    private Animator anim;

    public Car_Collision carCollision;

    private float _forwardSpeed, _sideSpeed;

    private LastDirection lastDir;

    private int touchCounter;

    /// <summary>
    /// Screen x that splits left from right steering, taken once in Awake, so a later width change
    /// is not picked up.
    /// </summary>
    private float halfScreen;

    private Touch touch;

    private Vector3 originPosition;

    #region FMOD
    [Space(8)]
    [FMODUnity.EventRef]
    public string engineSound = "event:/Zian";
    [FMODUnity.EventRef]
    public string breakSound = "event:/Break";

    FMOD.Studio.PLAYBACK_STATE eventPlayState = FMOD.Studio.PLAYBACK_STATE.STOPPED;
    private FMOD.Studio.EventInstance breakEv, engineEv;
    private FMOD.Studio.ParameterInstance engineParam;
    #endregion

    /// <summary>
    /// Finger that began the latest touch; only that finger's Moved events steer, so a second
    /// resting finger cannot fight the first.
    /// </summary>
    private int lastFingerId = -1;

    /// <summary>
    /// Units per second by which nitro speed is approached in GoForwardNitro.
    /// </summary>
    private float nitroAcceleration = 10.0f;

    private void Awake()
    {
        instance = this;
        halfScreen = Screen.width * 0.5f;
        #region FMOD
        // The engine event is created and started in Awake; the RPM parameter handle is kept for
        // GoForwrd, GetBrake, GoForwardNitro and CarAccident.
        engineEv = FMODUnity.RuntimeManager.CreateInstance(engineSound);
        engineEv.getParameter("RPM", out engineParam);
        engineEv.start();
        #endregion
    }

    private void Start() {
        originPosition = transform.position;
        #region FMOD
        breakEv = FMODUnity.RuntimeManager.CreateInstance(breakSound);
        breakEv.setVolume(0.75f);
        #endregion
    }

    private void Update()
    {
        // Input is read only once the game has started, a car model is attached, the car has not
        // crashed and nitro is off.
        if (GameController.GameStarted && carObject != null && !carCollision.accident && !ExtraPowers.NitroMode)
        {
            //touches
            if (Application.platform == RuntimePlatform.Android)
            {

                touchCounter = 0;

                // At most the first two touches are examined; a touch over a UI element is skipped
                // so buttons do not steer.
                while (Input.touchCount > 0 && touchCounter < Input.touchCount && touchCounter < 2)
                {

                    if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(touchCounter).fingerId))
                    {
                        touch = Input.GetTouch(touchCounter);

                        // A new touch records its finger, starts the player, turns brake lights
                        // off and steers at once, before any Moved event.
                        if (touch.phase == TouchPhase.Began)
                        {
                            if (!GameController.PlayerStarted && !GameController.GameIsOver)
                            {
                                GameController.PlayerStarted = true;
                            }

                            lastFingerId = touch.fingerId;

                            // Left half (x ≤ halfScreen) steers toward topPosition, the rest
                            // toward bottomPosition; on a 1080 px wide screen x = 540 counts as
                            // left.
                            if (touch.position.x <= halfScreen)
                            {
                                GoLeft();
                                if (canGoLeft)
                                {
                                    if (CarBreakLightCtrl.lightIsOn)
                                    {
                                        CarBreakLightCtrl.instance.LightsOff();
                                    }
                                    
                                    GoForwrd();
                                    HandleAnimations();
                                }
                            }
                            else
                            {
                                GoRight();
                                if (canGoRight)
                                {
                                    if (CarBreakLightCtrl.lightIsOn)
                                    {
                                        CarBreakLightCtrl.instance.LightsOff();
                                    }

                                    GoForwrd();
                                    HandleAnimations();
                                }
                            }
                        }

                        if (touch.phase == TouchPhase.Moved && touch.fingerId == lastFingerId)
                        {
                            if (touch.position.x <= halfScreen)
                            {
                                GoLeft();
                                if (canGoLeft)
                                {
                                    GoForwrd();
                                    HandleAnimations();
                                }

                                // In the tutorial the first left drag during the LeftTouch step
                                // hides the instruction panel; RightTouch below works the same
                                // way.
                                if (GameController.gameState == GameState.Tutorial && GamePlayTutorialCtrl.tutState == TutorialState.LeftTouch && GamePlayTutorialCtrl.instance.mainTutorialPanel.activeSelf)
                                {
                                    GamePlayTutorialCtrl.instance.ActiveMainTutorialPanel(false);
                                }
                            }
                            else
                            {
                                GoRight();
                                if (canGoRight)
                                {
                                    GoForwrd();
                                    HandleAnimations();
                                }

                                if (GameController.gameState == GameState.Tutorial && GamePlayTutorialCtrl.tutState == TutorialState.RightTouch && GamePlayTutorialCtrl.instance.mainTutorialPanel.activeSelf)
                                {
                                    GamePlayTutorialCtrl.instance.ActiveMainTutorialPanel(false);
                                }
                            }
                        }
                    }
                    touchCounter++;
                }

                // During the tutorial the instruction panel comes back as soon as every finger
                // lifts.
                if (GameController.gameState == GameState.Tutorial && !GamePlayTutorialCtrl.instance.mainTutorialPanel.activeSelf && Input.touchCount == 0)
                {
                    GamePlayTutorialCtrl.instance.ActiveMainTutorialPanel(true);
                }

                // Braking needs speed above zero; once speed reaches 0, the else branch switches
                // to Stay once, and checking carState keeps it from firing every frame.
                if (((!canGoLeft && !canGoRight) || Input.touchCount == 0) && WorldSpeed_Controller.currentWorldSpeed > 0)
                {
                    GetBrake();

                    if (!CarBreakLightCtrl.lightIsOn)
                    {
                        CarBreakLightCtrl.instance.LightsOn();
                    }
                }
                else if (WorldSpeed_Controller.currentWorldSpeed <= 0 && carState != CarState.Stay)
                {
                    carState = CarState.Stay;
                    HandleAnimations();

                    if (CarBreakLightCtrl.lightIsOn)
                    {
                        CarBreakLightCtrl.instance.LightsOff();
                    }
                }
            }
        }

        // Nitro is handled outside the input check above, so only ExtraPowers.NitroMode gates it.
        if (ExtraPowers.NitroMode)
        {
            if (CarBreakLightCtrl.lightIsOn)
            {
                CarBreakLightCtrl.instance.LightsOff();
            }
            GoForwardNitro();
        }
    }

    private void GoLeft()
    {
        if (canGoLeft)
        {
            // Reversing direction drops side speed to zero so no speed carries across.
            if (lastDir == LastDirection.Right || lastDir == LastDirection.None)
            {
                _sideSpeed = 0;
                lastDir = LastDirection.Left;
            }

            // From zero, side speed starts at the larger of sideAcceleration × deltaTime and
            // 0.005, then grows by sideAcceleration per call until clamped. With acceleration 2,
            // max 5 and deltaTime 0.02: 0.04 + 2 = 2.04, then 4.04, 6.04, then 5.
            if (_sideSpeed == 0)
            {
                _sideSpeed = Mathf.Max(sideAcceleration * Time.deltaTime, 0.005f);
            }

            if (_sideSpeed < mySideSpeed)
            {
                _sideSpeed += sideAcceleration;
            }
            else if (_sideSpeed > mySideSpeed)
            {
                _sideSpeed = mySideSpeed;
            }
            // MoveTowards stops exactly at topPosition, so the car never passes that edge.
            transform.position = Vector3.MoveTowards(transform.position, topPosition, _sideSpeed * Time.deltaTime);

        }
    }

    private void GoRight()
    {
        if (canGoRight)
        {
            if (lastDir == LastDirection.Left || lastDir == LastDirection.None)
            {
                _sideSpeed = 0;
                lastDir = LastDirection.Right;
            }

            if (_sideSpeed == 0)
            {
                _sideSpeed = Mathf.Max(sideAcceleration * Time.deltaTime, 0.005f);
            }

            if (_sideSpeed < mySideSpeed)
            {
                _sideSpeed += sideAcceleration;
            }
            else if (_sideSpeed > mySideSpeed)
            {
                _sideSpeed = mySideSpeed;
            }
            // Same as GoLeft, mirrored toward bottomPosition.
            transform.position = Vector3.MoveTowards(transform.position, bottomPosition, _sideSpeed * Time.deltaTime);
        }
    }


    private void GoForwrd()
    {
        // Entering Move stops the brake sound once instead of every frame.
        if (carState != CarState.Move)
        {
            carState = CarState.Move;
            #region FMOD
            breakEv.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
            #endregion
        }

        // From standstill speed jumps to at least 0.8, then approaches myForwardSpeed by
        // forwardAcceleration per second. RPM is speed / myForwardSpeed × 5000, so half speed
        // gives 2500. Above myForwardSpeed, for example right after nitro, this step leaves speed
        // unchanged.
        if (WorldSpeed_Controller.currentWorldSpeed == 0)
        {
            WorldSpeed_Controller.currentWorldSpeed = Mathf.Max(forwardAcceleration * Time.deltaTime, 0.8f);
        }

        if (WorldSpeed_Controller.currentWorldSpeed <= myForwardSpeed)
        {
            WorldSpeed_Controller.currentWorldSpeed = Mathf.MoveTowards(WorldSpeed_Controller.currentWorldSpeed, myForwardSpeed, forwardAcceleration * Time.deltaTime);
            #region FMOD
            engineParam.setValue((WorldSpeed_Controller.currentWorldSpeed / myForwardSpeed) * 5000);
            #endregion
        }

        // Any forward driving hides the horn button.
        if(CarHorn.instance.HornIsActive())
        {
            CarHorn.instance.ActiveHornButton(false);
        }
    }

    private void GoForwardNitro()
    {
        if (carState != CarState.Move)
        {
            carState = CarState.Move;
            #region FMOD
            breakEv.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
            #endregion
        }

        if (WorldSpeed_Controller.currentWorldSpeed == 0)
        {
            // From standstill nitro starts at twice one frame of forwardAcceleration, then moves
            // toward nitroSpeed at nitroAcceleration per second, from above or below.
            WorldSpeed_Controller.currentWorldSpeed = (forwardAcceleration * Time.deltaTime) * 2;
        }

        if (WorldSpeed_Controller.currentWorldSpeed != ExtraPowers.instance.nitroSpeed)
        {
            WorldSpeed_Controller.currentWorldSpeed = Mathf.MoveTowards(WorldSpeed_Controller.currentWorldSpeed, ExtraPowers.instance.nitroSpeed, nitroAcceleration * Time.deltaTime);
        }
        #region FMOD
        // RPM is updated only at or above normal top speed, giving 5000 or more; 1.5 ×
        // myForwardSpeed gives 7500.
        if (myForwardSpeed <= WorldSpeed_Controller.currentWorldSpeed)
        {
            engineParam.setValue((WorldSpeed_Controller.currentWorldSpeed / myForwardSpeed) * 5000);
        }
        #endregion
        if (CarHorn.instance.HornIsActive())
        {
            CarHorn.instance.ActiveHornButton(false);
        }
    }

    private void GetBrake()
    {
        // Entering Brake zeroes RPM and starts the brake sound once. Side speed is reset so the
        // next steer starts from the small initial value.
        if (carState != CarState.Brake)
        {
            carState = CarState.Brake;
            #region FMOD
            engineParam.setValue(0);
            breakEv.start();
            #endregion
        }

        if (_sideSpeed != 0)
        {
            _sideSpeed = 0;
        }

        // A hand brake slows at a fixed 10 units per second instead of myBrakeSpeed; it is used up
        // when the car stops.
        if (ExtraPowers.HandBrake)
        {
            WorldSpeed_Controller.currentWorldSpeed = Mathf.MoveTowards(WorldSpeed_Controller.currentWorldSpeed, 0, 10 * Time.deltaTime);
        }
        else
        {
            WorldSpeed_Controller.currentWorldSpeed = Mathf.MoveTowards(WorldSpeed_Controller.currentWorldSpeed, 0, myBrakeSpeed * Time.deltaTime);
        }

        if (WorldSpeed_Controller.currentWorldSpeed <= 0)
        {
            breakEv.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
            ExtraPowers.HandBrake = false;
        }
    }

    private void HandleAnimations()
    {
        // A trigger fires only when the current layer-0 state lacks the matching tag, so repeated
        // calls do not restart the animation; Brake shares the move animation. Needs anim from
        // InitCarParent.
        AnimatorStateInfo mClipInfo = anim.GetCurrentAnimatorStateInfo(0);

        if (carState == CarState.Move || carState == CarState.Brake)
        {
            if (!mClipInfo.IsTag("move"))
            {
                anim.SetTrigger("Move");
            }
        }
        else if (carState == CarState.Stay)
        {
            if (!mClipInfo.IsTag("stay"))
            {
                anim.SetTrigger("Stay");
            }
        }

    }

    /// <summary>
    /// Freezes the car: silences RPM and the brake sound, zeroes side and world speed, switches to
    /// Stay with its animation and turns brake lights off.
    /// </summary>
    public void CarAccident()
    {
        /* FMOD */
        if(engineParam != null)
        {
            engineParam.setValue(0);
        }

        if(breakEv != null)
        {
            breakEv.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
        }

        _sideSpeed = 0;
        WorldSpeed_Controller.currentWorldSpeed = 0;
        carState = CarState.Stay;
        HandleAnimations();

        if (CarBreakLightCtrl.lightIsOn)
        {
            CarBreakLightCtrl.instance.LightsOff();
        }
    }

    public void ResetCar()
    {
        // Returns the car to the position recorded in Start and clears the collision flags through
        // Car_Collision.ResetCollision.
        transform.position = originPosition;
        carCollision.ResetCollision();
        lastDir = LastDirection.None;
        carState = CarState.Stay;
    }

    public void InitCarParent()
    {
        // Call after carObject is set: caches its Animator, and SetBrakeLinePos runs 0.05 s later
        // through Invoke.
        anim = carObject.GetComponent<Animator>();
        Invoke("SetBrakeLinePos",0.05f);
    }

    public void InitCarEngineSound(string _engineSound)
    {
        #region FMOD
        // The old engine event is stopped and released before the new one is made, and the RPM
        // handle is fetched again so later setValue calls reach the new event.
        engineEv.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
        engineEv.release();
        engineSound = _engineSound;
        engineEv = FMODUnity.RuntimeManager.CreateInstance(engineSound);
        engineEv.getParameter("RPM", out engineParam);
        engineEv.start();
        engineEv.setVolume(0.2f);
        #endregion
    }

    public void SetEngineSoundVolume(float value)
    {
        engineEv.setVolume(value);
    }

    /// <summary>
    /// Called by name through Invoke in InitCarParent, so renaming it breaks that call.
    /// </summary>
    void SetBrakeLinePos()
    {
        brakeLineLeft.SetToTire();
        brakeLineRight.SetToTire();
    }
}
