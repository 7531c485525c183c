/*
 * Drives one roadside passenger area through its modes as the player car moves past it in
 * FixedUpdate. When the car is empty and stops close enough, the area arms the horn button, and
 * pressing it calls TakePassenger, which hands the spawner's trip data to Car_Passenger_Ctrl and
 * expires the area. While the car carries a passenger, each area reaching checkPoint_x ahead of
 * the car adds to the shared GameController counter, and the one that brings it to the trip length
 * becomes the drop area; the others hide. Areas passed by a car that has since lost its passenger
 * are re-offered or hidden by car class.
 */
using UnityEngine;

public class PassengerArea_Controller : MonoBehaviour
{
    public Passenger_Spawner myPassengerSpawner;
    [HideInInspector]
    public Transform Passenger;
    [HideInInspector]
    public PassengerName myPassengerName;

    [Tooltip("Green Sprite")]
    public Sprite easyAreaSpr;
    [Tooltip("Yellow Sprite")]
    public Sprite normalAreaSpr;
    [Tooltip("red Sprite")]
    public Sprite hardAreaSpr;
    [Tooltip("Drop Area Sprite (Blue for advice)")]
    public Sprite dropAreaSpr;

    /// <summary>
    /// Current role of the area; Expired stops all FixedUpdate work, and Hide skips the stop,
    /// tutorial and destination checks.
    /// </summary>
    private AreaMode areaMode;

    private SpriteRenderer spriteRenderer;
    private Transform playerCar;

    private float distanceToPlayerCar;
    private float difY;

    [Space(7)]
    public float checkPoint_x = 8;

    [Space(7)]
    public float pickupMaximumDistance = 1.5f;
    [Space(7)]
    public float dropDistance = 0.3f;
    [Space(7)]
    public float secondChanceDis = 2;

    [Space(8)]
    public bool notCountInPssngrDest;

    /// <summary>
    /// Set at the end of Start; RevertPassenger does nothing before that.
    /// </summary>
    private bool firstInit;
    /// <summary>
    /// True once this area has been counted for the current trip, so the counter is raised only
    /// once per area.
    /// </summary>
    private bool imChecked;
    private bool myDistanceProgressChecked;
    private bool imDestination;
    /// <summary>
    /// Records that the car carried a passenger while near this area; with secondCheck it lets the
    /// area be re-offered once after that passenger is gone.
    /// </summary>
    private bool playerHadPassenger;
    private bool secondCheck;

    /// <summary>
    /// Makes each stop of the car be judged once; cleared when the car moves again, so the next
    /// stop is checked afresh.
    /// </summary>
    private bool stayChecked;

    private bool permitToDropEverywhere;

    void Awake()
    {
        spriteRenderer = transform.GetComponent<SpriteRenderer>();
    }

    // Use this for initialization
    void Start()
    {
        playerCar = GameObject.FindGameObjectWithTag("PlayerCar").transform;

        // An area that appears while the car already carries someone starts hidden and is marked
        // so the second-chance branch can reveal it later.
        if (Car_Passenger_Ctrl.havePassenger)
        {
            playerHadPassenger = true;
            HidePassengerArea();
        }
        else
        {
            areaMode = AreaMode.PickUp;
        }

        firstInit = true;
    }

    /// <summary>
    /// Returns the area to a visible pickup state with all trip flags cleared, and lets the spawner
    /// revert its passenger too.
    /// </summary>
    public void RevertPassenger()
    {
        if (firstInit)
        {
            imChecked = false;
            secondCheck = false;
            imDestination = false;
            playerHadPassenger = false;

            stayChecked = false;
            permitToDropEverywhere = false;

            spriteRenderer.enabled = true;
            areaMode = AreaMode.PickUp;

            myPassengerSpawner.RevertPassenger();
        }
    }

    public void ReleaseMyPassenger()
    {
        if (Passenger != null)
        {
            // Here a missing ReleaseMe receiver is ignored, while the plain SendMessage calls
            // further down use Unity's default that requires one.
            Passenger.SendMessage("ReleaseMe", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void SetColorSprite(AreaColor areaColor)
    {
        if (areaColor == AreaColor.Green)
        {
            spriteRenderer.sprite = easyAreaSpr;
        }
        else if (areaColor == AreaColor.Yellow)
        {
            spriteRenderer.sprite = normalAreaSpr;
        }
        else if (areaColor == AreaColor.Red)
        {
            spriteRenderer.sprite = hardAreaSpr;
        }
    }

    /// <summary>
    /// Hands this spawner's trip length, fare and name to the car, then shows the passenger's
    /// profile picture; the area's own mode is not changed here.
    /// </summary>
    public void PickUpPassenger()
    {
        Car_Passenger_Ctrl.instance.PickUpPassenger(myPassengerSpawner.destinationLenght, myPassengerSpawner.travelCost, myPassengerName);
        Car_Passenger_Ctrl.instance.SetPassengerProfilePic(myPassengerSpawner.passengerProfilePic);
        Car_Passenger_Ctrl.instance.PassengerProfilePicActivation(true);
    }

    public void HidePassengerArea()
    {
        spriteRenderer.enabled = false;
        areaMode = AreaMode.Hide;
    }

    void FixedUpdate()
    {
        if (!GameController.GameIsOver && areaMode != AreaMode.Expired && GameController.GameStarted)
        {
            if (playerCar == null)
            {
                playerCar = GameObject.FindGameObjectWithTag("PlayerCar").transform;
            }

            // Expires the area once the car is 3 units beyond its drop range; with the area at x 0
            // and dropDistance 0.3, that is when the car reaches x 3.3. The rest of this pass
            // still runs.
            if (transform.position.x + dropDistance + 3 <= playerCar.position.x)
            {
                areaMode = AreaMode.Expired;
            }

            if (Car_Passenger_Ctrl.havePassenger)
            {
                if (!imChecked)
                {
                    if (!playerHadPassenger)
                    {
                        playerHadPassenger = true;
                    }

                    

                    // The area is counted only while it is at or left of checkPoint_x and still
                    // ahead of the car; if the car has already passed it, imChecked stays false
                    // and the test repeats on later frames.
                    if (transform.position.x <= checkPoint_x)
                    {
                        if (transform.position.x > playerCar.position.x)
                        {
                            if (!notCountInPssngrDest)
                            {
                                GameController.instance.passegerAreaCounter++;
                            }

                            // Example: with a trip length of 3, the first two counted areas hide
                            // and the third becomes the drop area; destinationFound then keeps
                            // later areas from taking that role. An area with notCountInPssngrDest
                            // does not raise the counter but can still become the destination if
                            // the counter has already reached the length.
                            if (Car_Passenger_Ctrl.passengerDestinationLenght <= GameController.instance.passegerAreaCounter && !Car_Passenger_Ctrl.destinationFound)
                            {
                                imDestination = true;
                                Car_Passenger_Ctrl.destinationFound = true;
                                areaMode = AreaMode.Drop;
                                spriteRenderer.enabled = true;
                                spriteRenderer.sprite = dropAreaSpr;

                                // The waiting figure is released, since this area now serves as
                                // the drop point.
                                if (Passenger != null)
                                {
                                    Passenger.SendMessage("ReleaseMe");
                                    Passenger = null;
                                }
                            }
                            else
                            {
                                HidePassengerArea();
                            }
                            imChecked = true;
                        }
                    }
                }
            }
            else
            {
                if (playerHadPassenger && !secondCheck)
                {
                    // Runs once per passenger cycle, after the car no longer carries the
                    // passenger, on the first frame the area is at x -2.5 or further right.
                    if (transform.position.x >= -2.5f)
                    {
                        // Hidden if the car's class is below the passenger's class; a special
                        // passenger is never hidden.
                        if ((int)Car_Controller.instance.carClass < (int)myPassengerSpawner.passengerClass && myPassengerSpawner.passengerClass != PassengerClass.Special)
                        {
                            HidePassengerArea();
                        }
                        else
                        {
                            areaMode = AreaMode.PickUp;
                            spriteRenderer.enabled = true;
                            myPassengerSpawner.SetAreaColor();
                        }

                        // Clearing these flags lets the area be counted again if the car picks up
                        // a new passenger; secondCheck keeps this branch from repeating.
                        playerHadPassenger = false;
                        imChecked = false;
                        secondCheck = true;
                    }
                }
            }

            if (areaMode != AreaMode.Hide)
            {
                if (Car_Controller.carState == CarState.Stay && !stayChecked)
                {
                    stayChecked = true;

                    distanceToPlayerCar = Mathf.Abs(playerCar.position.x - transform.position.x);
                    difY = Mathf.Abs(playerCar.position.y - transform.position.y);
                    if (areaMode == AreaMode.PickUp)
                    {
                        // Pickup is not immediate: within 0.72 vertically and
                        // pickupMaximumDistance horizontally, the horn button is enabled and
                        // TakePassenger is registered as its action.
                        if (difY < .72f && distanceToPlayerCar <= pickupMaximumDistance)
                        {
                            CarHorn.instance.ActiveHornButton(true);
                            CarHorn.instance.SetTakePassengerAction(TakePassenger);
                        }
                    }
                    else if (areaMode == AreaMode.Drop)
                    {
                        // An exact drop needs the stop within dropDistance horizontally and under
                        // 0.75 vertically; it ends the trip with DropPassenger(false), expires the
                        // area and adds to the exact-drop count for the car's class.
                        if (distanceToPlayerCar <= dropDistance && difY < .75f)
                        {
                            Car_Passenger_Ctrl.instance.DropPassenger(false);
                            spriteRenderer.enabled = false;
                            areaMode = AreaMode.Expired;
                            MissionDataBase.AddToCountOfExactDropedPassenger(Car_Controller.instance.carClass);
                        }
                    }
                }
                else if (stayChecked && Car_Controller.carState != CarState.Stay)
                {
                    stayChecked = false;
                }

                if (GameController.gameState == GameState.Tutorial)
                {
                    // Signed here, so it is positive only once the car is past the area; with
                    // pickupMaximumDistance 1.5 the tutorial resets when the car is more than 2.5
                    // past without a pickup.
                    distanceToPlayerCar = playerCar.position.x - transform.position.x;
                    if (areaMode == AreaMode.PickUp && GamePlayTutorialCtrl.tutState == TutorialState.PassenerPick)
                    {
                        if (distanceToPlayerCar > pickupMaximumDistance + 1)
                        {
                            WhiteFlash.instance.Flash();
                            LevelPooler.instance.ResetTutorial(tutorialLevel: 3);
                            GamePlayTutorialCtrl.instance.PlayFailPickPassengerSound();
                        }
                    }
                }

                if (imDestination)
                {
                    // If the car drives past the drop area by more than dropDistance, dropping
                    // anywhere is allowed once and the area expires.
                    if (transform.position.x + dropDistance < playerCar.position.x && !permitToDropEverywhere)
                    {
                        permitToDropEverywhere = true;
                        Car_Passenger_Ctrl.instance.DropPassengerEverywhere();
                        spriteRenderer.enabled = false;
                        areaMode = AreaMode.Expired;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Action invoked through the horn button armed in FixedUpdate. Pickups in the tutorial are not
    /// added to the mission count, and the horn button is turned off afterwards.
    /// </summary>
    public void TakePassenger()
    {
        PickUpPassenger();
        if (Passenger != null)
        {
            Passenger.SendMessage("ReleaseMe");
            Passenger = null;
        }
        spriteRenderer.enabled = false;
        areaMode = AreaMode.Expired;
        if (GameController.gameState != GameState.Tutorial)
        {
            MissionDataBase.AddToCountOfPickedUpPassenger(Car_Controller.instance.carClass);
        }
        CarHorn.instance.ActiveHornButton(false);
    }
}
