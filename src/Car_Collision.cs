/*
 * Handles the player car's trigger contacts and keeps its draw order correct against traffic.
 * OnTriggerEnter2D sorts each contact by tag. A traffic car or barrier counts as a crash: it is
 * logged to MissionDataBase, then handled by tutorial step in the tutorial, and otherwise either
 * spends an extra life or ends the game through SetAccident. Coins and tutorial marker tags are
 * handled afterwards, even in ghost mode. FixedUpdate casts two lines against the PplCar layer on
 * each physics step and sets the car's sorting order 50 above a car ahead or 50 below a car just
 * over it, returning to 0 when neither line hits. ResetCollision clears the crash flags after a
 * restart.
 */
using UnityEngine;

public class Car_Collision : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; Car_Controller and other scripts reach the player's collision state
    /// through it.
    /// </summary>
    public static Car_Collision instance;
    /// <summary>
    /// Set true by a fatal crash, and in the tutorial death step. Car_Controller.Update stops
    /// reading touches while it is set, and here it suppresses repeat camera shakes. Only
    /// ResetCollision clears it.
    /// </summary>
    public bool accident;
    [Space(7)]
    public Transform topRayPointA, topRayPointB, frontRayPintA, frontRayPointB;

    /// <summary>
    /// lastTopCheckedObject holds the instance ID of the car the top ray last re-sorted against, so
    /// the same car is not handled on every step; -1 means none.
    /// </summary>
    private int otherSortingOrder, mySortingOrder, lastTopCheckedObject = -1;

    private RaycastHit2D frontRayHit, topRayHit;

    /// <summary>
    /// frontRayDetect records whether the front ray saw a car on the last step; canDetectFront
    /// turns the front ray off after a fatal crash with a car in front, freezing the sorting it
    /// set.
    /// </summary>
    private bool frontRayDetect, canDetectFront = true;

    private void Awake() {
        instance = this;
    }

    private void Start() {
        // Cached so FixedUpdate can compare orders without reading the renderer each time; needs a
        // SpriteRenderer on this object.
        mySortingOrder = transform.GetComponent<SpriteRenderer>().sortingOrder;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // In ghost mode all crash handling is skipped, but the coin and tutorial checks further
        // down still run.
        if (!Car.GhostMode)
        {
            if (other.tag == "PplCar" || other.tag == "Barrier")
            {
                // The shake plays only for the first contact of a live game; later hits after a
                // crash or game over do not shake.
                if (!accident && !GameController.GameIsOver)
                {
                    CameraShake.instance.StartShaking();
                }

                if (other.tag == "PplCar")
                {
                    // Tells the hit traffic car to run its own Accident handler, whether or not
                    // the game is over.
                    other.transform.SendMessage("Accident");

                    if (!GameController.GameIsOver)
                    {
                        // Mission stats pick the car type from the object name, tested in this
                        // order; Contains is case-sensitive, so "Minibus" does not match "Bus". A
                        // name matching none is not counted.
                        if (other.gameObject.name.Contains("Pride"))
                        {
                            MissionDataBase.AddAccidentCar(PeopleCarType.Pride, Car_Passenger_Ctrl.havePassenger);
                        }
                        else if (other.gameObject.name.Contains("Nissan"))
                        {
                            MissionDataBase.AddAccidentCar(PeopleCarType.Nissan, Car_Passenger_Ctrl.havePassenger);
                        }
                        else if (other.gameObject.name.Contains("Bus"))
                        {
                            MissionDataBase.AddAccidentCar(PeopleCarType.Bus, Car_Passenger_Ctrl.havePassenger);
                        }
                        else if (other.gameObject.name.Contains("Minibus"))
                        {
                            MissionDataBase.AddAccidentCar(PeopleCarType.Minibus, Car_Passenger_Ctrl.havePassenger);
                        }
                    }
                }
                //adding accident object
                else
                {
                    if (!GameController.GameIsOver) {
                        // The unmasked linecast finds whatever sits directly ahead; if it is a
                        // barrier, its sprite is moved to the Barrier_Up sorting layer.
                        // FixedUpdate recomputes frontRayHit on its next step.
                        frontRayHit = Physics2D.Linecast(frontRayPintA.position, frontRayPointB.position);
                        if (frontRayHit.collider != null)
                        {
                            if (frontRayHit.transform.tag == "Barrier")
                            {
                                frontRayHit.transform.GetComponent<SpriteRenderer>().sortingLayerName = "Barrier_Up";
                            }
                        }

                        // Barrier type also comes from the object name; a name matching none of
                        // these is not counted.
                        if (other.gameObject.name.Contains("Barrier_HendoneForosh"))
                        {
                            MissionDataBase.AddAccidentBarrier(BarrierType.NissanHendonoe);
                        }
                        else if (other.gameObject.name.Contains("Barrier_khaak"))
                        {
                            MissionDataBase.AddAccidentBarrier(BarrierType.Khak);
                        }
                        else if (other.gameObject.name.Contains("Barrier_PrideTerkide"))
                        {
                            MissionDataBase.AddAccidentBarrier(BarrierType.TrashPride);
                        }
                    }
                }

                // In the tutorial a crash never spends a real extra life or calls GameOver. What
                // happens depends on the current tutorial step, and any other step, or a second
                // crash in the death step, ignores the crash.
                if (GameController.gameState == GameState.Tutorial)
                {
                    // CrossRoad step: the level is reset through ResetTutorial(5) with a flash and
                    // fail sound, and the car keeps its state.
                    if (GamePlayTutorialCtrl.tutState == TutorialState.CrossRoad)
                    {
                        WhiteFlash.instance.Flash();
                        LevelPooler.instance.ResetTutorial(5);
                        CarCrashSound.instance.PlayerCarCrashSound();
                        GamePlayTutorialCtrl.instance.PlayGeneralFailSound();
                    }
                    else if (GamePlayTutorialCtrl.tutState == TutorialState.ExtraLives)
                    {
                        // ExtraLives step mirrors the normal spare-life path below but does not
                        // count or save the life.
                        GamePlayTutorialCtrl.instance.StartExtraLiveTut();
                        PlayerProperty_Controller.instance.AddExtraLive(-1);
                        GameCanvas_Controller.instance.ManagePlayerItemText_HUD();
                        WhiteFlash.instance.Flash();
                        LevelPooler.instance.FlashGameLevels();
                        RingLightControl.instance.ShowRingLight();
                        CarCrashSound.instance.PlayerCarCrashSound();
                    }
                    else if (GamePlayTutorialCtrl.tutState == TutorialState.Death && !accident)
                    {
                        Car_Passenger_Ctrl.instance.DropPassenger(true);
                        CarCrashSound.instance.PlayerCarCrashSound();
                        GamePlayTutorialCtrl.instance.StartDeathTut();
                        accident = true;
                        Car_Controller.instance.CarAccident();
                    }
                }
                else
                {
                    // Outside the tutorial a spare life absorbs the crash: it is spent, counted,
                    // saved and shown on the HUD, and accident stays false so driving continues.
                    if (PlayerProperty_Controller.instance.ExtraLive > 0)
                    {
                        MissionDataBase.AddToCountOfUsedExtraLive();
                        PlayerProperty_Controller.instance.AddExtraLive(-1);
                        GameCanvas_Controller.instance.ManagePlayerItemText_HUD();
                        SaveLoad_Controller.instance.SaveExtraLive();
                        WhiteFlash.instance.Flash();
                        LevelPooler.instance.FlashGameLevels();
                        RingLightControl.instance.ShowRingLight();
                        CarCrashSound.instance.PlayerCarCrashSound();
                        CarCrashSound.instance.PlayBeheshtSound();
                    }
                    else
                    {
                        // Fatal crash: hide the HUD, drop the passenger, freeze front sorting if a
                        // car was ahead, then SetAccident. The GameIsOver guard keeps a second
                        // contact from repeating this.
                        if(!GameController.GameIsOver)
                        {
                            GameCanvas_Controller.instance.ActiveGameHUD(false);
                            Car_Passenger_Ctrl.instance.DropPassenger(true);
                            RingLightControl.instance.InstantHide();
                            if(frontRayDetect)
                            {
                                canDetectFront = false;
                            }
                            CarCrashSound.instance.PlayerCarCrashSound();
                            SetAccident();

                            // Only traffic-car crashes play the driver's accident sound and stop
                            // the passenger dialog; barrier crashes do not.
                            if (other.tag == "PplCar" && GameController.gameState != GameState.Tutorial)
                            {
                                DriverGeneralSounds.instance.PlayAccidentSound();
                                PassengerDialogVoice_Player.instance.StopSound();
                            }
                        }
                    }
                }
            }
        }

        // Coins are taken even in ghost mode and in the tutorial, but count towards missions only
        // outside it.
        if (other.tag == "Coin")
        {
            PlayerProperty_Controller.instance.AddMoney(1);
            other.gameObject.SetActive(false);

            if (GameController.gameState != GameState.Tutorial)
            {
                MissionDataBase.AddToCountOfTakeCoins();
            }

            CoinCollectingSound_Ctrl.instance.PlayCoinSound();
            // Each coin restarts a 0.3 s timer, so ResetCoinSound runs only after a 0.3 s gap with
            // no coin; quick pickups keep the coin sound's current pitch until then.
            CancelInvoke("ResetCoinSound");
            Invoke("ResetCoinSound", 0.3f);
        }

        if (GameController.gameState == GameState.Tutorial)
        {
            // Reaching the end of the right-move section starts the left-move step unless it is
            // already active; unlike the markers below, this one stays active.
            if (GamePlayTutorialCtrl.tutState != TutorialState.LeftTouch && other.tag == "GoRightEnd")
            {
                GamePlayTutorialCtrl.instance.StartGoLeftTut();
            }

            if (other.tag == "GoLeftEnd")
            {
                GamePlayTutorialCtrl.instance.StartPassengerTut();
                other.gameObject.SetActive(false);
            }

            if (other.tag == "DropPassenger")
            {
                GamePlayTutorialCtrl.instance.StartDropPassengerTut();
                other.gameObject.SetActive(false);
            }

            if (other.tag == "CrossRoad")
            {
                GamePlayTutorialCtrl.instance.StartCrossRoadTut();
                other.gameObject.SetActive(false);
            }

            if (other.tag == "EndCrossRoad")
            {
                GamePlayTutorialCtrl.instance.EndCrossRoadTut();
                other.gameObject.SetActive(false);
            }
        }
    }

    private void ResetCoinSound()
    {
        CoinCollectingSound_Ctrl.instance.ResetPitch();
    }

    /// <summary>
    /// Marks the crash, stops the car through Car_Controller.CarAccident and ends the game; in this
    /// file it runs only for a fatal crash outside the tutorial.
    /// </summary>
    public void SetAccident()
    {
        accident = true;
        Car_Controller.instance.CarAccident();
        GameController.instance.GameOver();
    }

    private void FixedUpdate()
    {
        // The front ray places the player 50 sorting steps above the car ahead: a car at order 120
        // gives the player 170 and the brake lights 171. Clearing lastTopCheckedObject lets the
        // top ray act again on the same car later.
        if (canDetectFront)
        {
            //تشخیص ماشینهای جلویی
            frontRayHit = Physics2D.Linecast(frontRayPintA.position, frontRayPointB.position, 1 << LayerMask.NameToLayer("PplCar"));
            if (frontRayHit.collider != null)
            {
                frontRayDetect = true;
                otherSortingOrder = frontRayHit.transform.GetComponent<SpriteRenderer>().sortingOrder;

                if (mySortingOrder != otherSortingOrder + 50)
                {
                    transform.GetComponent<SpriteRenderer>().sortingOrder = otherSortingOrder + 50;
                    mySortingOrder = transform.GetComponent<SpriteRenderer>().sortingOrder;
                    lastTopCheckedObject = -1;

                    CarBreakLightCtrl.instance.SetLightsSortOrder(mySortingOrder + 1);
                }
            }
            else
            {
                frontRayDetect = false;
            }
        }

        //تشخیص ماشینهای به فاصله نزدیک جلویی
        topRayHit = Physics2D.Linecast(topRayPointA.position, topRayPointB.position, 1 << LayerMask.NameToLayer("PplCar"));
        // The top ray acts only when the front ray found nothing and the car differs from the last
        // one handled; it places the player 50 below, so 120 gives 70 and brake lights 71.
        if (topRayHit.collider != null && lastTopCheckedObject != topRayHit.collider.gameObject.GetInstanceID() && frontRayHit.collider == null)
        {
            lastTopCheckedObject = topRayHit.collider.gameObject.GetInstanceID();
            otherSortingOrder = topRayHit.transform.GetComponent<SpriteRenderer>().sortingOrder;

            if (mySortingOrder != otherSortingOrder - 50)
            {
                transform.GetComponent<SpriteRenderer>().sortingOrder = otherSortingOrder - 50;
                mySortingOrder = transform.GetComponent<SpriteRenderer>().sortingOrder;
                CarBreakLightCtrl.instance.SetLightsSortOrder(mySortingOrder + 1);
            }
        }

        // With neither ray hitting, the body goes back to order 0 and the brake lights to 1,
        // keeping the lights one step above the body.
        if (frontRayHit.collider == null && topRayHit.collider == null && mySortingOrder != 0)
        {
            transform.GetComponent<SpriteRenderer>().sortingOrder = 0;
            mySortingOrder = transform.GetComponent<SpriteRenderer>().sortingOrder;
            lastTopCheckedObject = -1;
            CarBreakLightCtrl.instance.SetLightsSortOrder(1);
        }
    }

    /// <summary>
    /// Called from Car_Controller.ResetCar; restores the flags a fatal crash set, so input, crash
    /// handling and front sorting work again.
    /// </summary>
    public void ResetCollision()
    {
        accident = false;
        frontRayDetect = false;
        canDetectFront = true;
    }
}
