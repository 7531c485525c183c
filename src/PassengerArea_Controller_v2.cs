/*
 * Runs the same passenger-area cycle as PassengerArea_Controller, with a few differences. A close
 * enough stop boards the passenger at once instead of arming the horn, and the waiting figure is
 * hidden or shown with SetActive rather than released. myPassengerPickedUp keeps the boarding area
 * from counting toward the trip length. Exact and missed drops hide the area instead of expiring
 * it, and the second-chance check waits until the area is at x 3 or more.
 */
using UnityEngine;

public class PassengerArea_Controller_v2 : MonoBehaviour
{
    public Passenger_Spawner_V2 myPassengerSpawner;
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
    private float secondChanceDis = 3;

    [Space(8)]
    public bool notCountInPssngrDest;

    private bool firstInit;
    private bool imChecked;
    private bool myDistanceProgressChecked;
    private bool imDestination;
    /// <summary>
    /// Set when this area's own passenger boards; it blocks a second pickup and keeps this area
    /// from raising the destination counter.
    /// </summary>
    private bool myPassengerPickedUp;
    private bool playerHadPassenger;
    private bool secondCheck;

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

    public void RevertPassenger()
    {
        // Unlike a plain reset to pickup, the area starts hidden again if the car still carries a
        // passenger, as in Start.
        if (firstInit)
        {
            imChecked = false;
            secondCheck = false;
            imDestination = false;
            myPassengerPickedUp = false;
            playerHadPassenger = false;

            stayChecked = false;
            permitToDropEverywhere = false;

            if (Car_Passenger_Ctrl.havePassenger)
            {
                playerHadPassenger = true;
                HidePassengerArea();
            }
            else
            {
                spriteRenderer.enabled = true;
                areaMode = AreaMode.PickUp;
            }

            myPassengerSpawner.RevertPassenger();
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

    public void PickUpPassenger()
    {
        Car_Passenger_Ctrl.instance.PickUpPassenger(myPassengerSpawner.destinationLenght, myPassengerSpawner.travelCost, myPassengerName);
        Car_Passenger_Ctrl.instance.SetPassengerProfilePic(myPassengerSpawner.passengerProfilePic);
        Car_Passenger_Ctrl.instance.PassengerProfilePicActivation(true);
        // Passenger must be set before this runs, since it is deactivated without a null check.
        Passenger.gameObject.SetActive(false);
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

            if (transform.position.x + dropDistance + 3 <= playerCar.position.x)
            {
                areaMode = AreaMode.Expired;
            }

            // When the car has a passenger but this area is already checked, neither branch runs.
            if (Car_Passenger_Ctrl.havePassenger && !imChecked)
            {
                if (!playerHadPassenger)
                {
                    playerHadPassenger = true;
                }

                // The checkpoint test here does not require the area to be ahead of the car, so it
                // resolves on the first frame the area is at or left of checkPoint_x.
                if (transform.position.x <= checkPoint_x)
                {
                    if (!myPassengerPickedUp && !notCountInPssngrDest)
                    {
                        GameController.instance.passegerAreaCounter++;
                    }

                    // Example: trip length 2 and a counter starting at 0; area A reaches the
                    // checkpoint, makes the counter 1 and hides, then area B makes it 2 and
                    // becomes the drop area.
                    if (Car_Passenger_Ctrl.passengerDestinationLenght <= GameController.instance.passegerAreaCounter && !Car_Passenger_Ctrl.destinationFound)
                    {
                        imDestination = true;
                        Car_Passenger_Ctrl.destinationFound = true;
                        areaMode = AreaMode.Drop;
                        spriteRenderer.enabled = true;
                        spriteRenderer.sprite = dropAreaSpr;

                        if (Passenger != null)
                        {
                            // The figure is only deactivated, so it can be shown again if the area
                            // is later re-offered.
                            Passenger.gameObject.SetActive(false);                   
                        }
                    }
                    else
                    {
                        HidePassengerArea();
                    }
                    imChecked = true;
                }
            }
            else if (!Car_Passenger_Ctrl.havePassenger)
            {
                if (playerHadPassenger && !secondCheck)
                {
                    if (transform.position.x >= secondChanceDis)
                    {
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

                        // The waiting figure is shown again whether or not the area itself was
                        // hidden just above.
                        if (Passenger != null)
                        {
                            Passenger.gameObject.SetActive(true);
                        }

                        playerHadPassenger = false;
                        imChecked = false;

                        secondCheck = true; // Sometimes it takes long time for a secondCheck !... [Small distance to be sure]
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
                        // Boarding happens as soon as the stop is close enough; the area stays in
                        // PickUp mode and myPassengerPickedUp stops it firing again.
                        if (difY < .72f && !myPassengerPickedUp && distanceToPlayerCar <= pickupMaximumDistance)
                        {
                            myPassengerPickedUp = true;
                            PickUpPassenger();
                            MissionDataBase.AddToCountOfPickedUpPassenger(Car_Controller.instance.carClass);
                        }
                    }
                    else if (areaMode == AreaMode.Drop)
                    {
                        // Only horizontal distance is checked here. HidePassengerArea sets Hide,
                        // so FixedUpdate keeps running for the area until its expiry test passes,
                        // and the block below no longer fires for it.
                        if (distanceToPlayerCar <= dropDistance)
                        {
                            Car_Passenger_Ctrl.instance.DropPassenger(false);
                            HidePassengerArea();
                            MissionDataBase.AddToCountOfExactDropedPassenger(Car_Controller.instance.carClass);
                        }
                    }
                }
                else if (stayChecked && Car_Controller.carState != CarState.Stay)
                {
                    stayChecked = false;
                }

                if (imDestination)
                {
                    // The extra 0.1 means the car must be more than dropDistance + 0.1 past the
                    // area, beyond 0.4 for the default 0.3, before dropping anywhere is allowed.
                    if (transform.position.x + dropDistance + .1f < playerCar.position.x && !permitToDropEverywhere)
                    {
                        permitToDropEverywhere = true;
                        Car_Passenger_Ctrl.instance.DropPassengerEverywhere();
                        HidePassengerArea();
                    }
                }
            }
        }
    }
}
