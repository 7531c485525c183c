/*
 * Sets up a roadside passenger. After a short delay it rolls a class and a destination length,
 * using weights and ranges picked by GameController.gameState, or takes both from the inspector
 * when forceClass or forceDestination is set. The class picks a paired world sprite and profile
 * picture. The class's gap to Car_Controller.instance.carClass decides whether PassengerArea is
 * hidden or sized small, medium or large, and the length sets travelCost and the area colour.
 * Every change to PassengerArea goes out through SendMessage with no receiver required. A
 * passenger whose class is above the car's becomes inaccessible and only shows a talk balloon when
 * the player car is close.
 */
using UnityEngine;

/// <summary>
/// class of passenger is randoly determined by variable "chance"
/// area of destination is set by easy_minDestinationLenght and easy_MaxDestinationLenght
/// color and size of each pessenger's area depends of destination and class of passenger
/// </summary>
public class Passenger_Controller : MonoBehaviour
{
    /// <summary>
    /// Fare for the ride, always destinationLenght times costRefrence; with the default 20, a
    /// length of 5 gives 100. Set in Start when the destination is forced, otherwise in
    /// SetDestinationLenght.
    /// </summary>
    [HideInInspector]
    public int travelCost;
    /// <summary>
    /// Chosen together with the world sprite in SetPassengerSprite, so the profile picture always
    /// matches the variant shown.
    /// </summary>
    [HideInInspector]
    public Sprite passengerProfilePic;

    /// <summary>
    /// Shown only while the passenger is inaccessible and the car is within activeBaloonDis;
    /// FixedUpdate toggles it.
    /// </summary>
    public GameObject talkBaloonCanvas;

    /// <summary>
    /// Two world-sprite variants per class; SetPassengerSprite uses the same random index for these
    /// and for the matching profile pictures below.
    /// </summary>
    [Space(7f)]
    public Sprite classOne_passengerOne;
    public Sprite classOne_passengerTwo;
    public Sprite classTwo_passengerOne;
    public Sprite classTwo_passengerTwo;
    public Sprite classThree_passengerOne;
    public Sprite classThree_passengerTwo;
    public Sprite classFour_passengerOne;
    public Sprite classFour_passengerTwo;
    public Sprite classFive_passengerOne;
    public Sprite classFive_passengerTwo;

    [Space(7f)]
    public Sprite classOne_ProfilePicOne;
    public Sprite classOne_ProfilePicTwo;
    public Sprite classTwo_ProfilePicOne;
    public Sprite classTwo_ProfilePicTwo;
    public Sprite classThree_ProfilePicOne;
    public Sprite classThree_ProfilePicTwo;
    public Sprite classFour_ProfilePicOne;
    public Sprite classFour_ProfilePicTwo;
    public Sprite classFive_ProfilePicOne;
    public Sprite classFive_ProfilePicTwo;

    [Space(12f)]
    public Transform PassengerArea;
    [Space(7f)]
    public PassengerClass passengerClass;
    [Space(7f)]
    public bool forceClass;
    public bool forceDestination;
    [Space(7f)]
    public int destinationLenght;
    [Space(7f)]
    public int costRefrence = 20;

    [Space(7f)]
    public int easy_minDestinationLenght = 3;
    public int easy_MaxDestinationLenght = 7;
    [Space(7f)]
    public int normal_minDestinationLenght = 5;
    public int normal_maxDestinationLenght = 12;
    [Space(7f)]
    public int hard_mineDestinationLenght = 10;
    public int hard_maxDestinationLenght = 17;
    [Space(7f)]
    public int veryHard_minDestinationLenght = 15;
    public int veryHard_maxDestinationLenght = 22;

    [Space(7f)]
    public int easy_classOneChance = 50;
    public int easy_classTwoChance = 20;
    public int easy_classThreeChance = 10;
    public int easy_classFourChance = 10;
    public int easy_classFiveChance = 10;
    [Space(7f)]
    public int normal_classOneChance = 50;
    public int normal_classTwoChance = 20;
    public int normal_classThreeChance = 10;
    public int normal_classFourChance = 10;
    public int normal_classFiveChance = 10;
    [Space(7f)]
    public int hard_classOneChance = 50;
    public int hard_classTwoChance = 20;
    public int hard_classThreeChance = 10;
    public int hard_classFourChance = 10;
    public int hard_classFiveChance = 10;
    [Space(7f)]
    public int veryHard_classOneChance = 50;
    public int veryHard_classTwoChance = 20;
    public int veryHard_classThreeChance = 10;
    public int veryHard_classFourChance = 10;
    public int veryHard_classFiveChance = 10;

    /// <summary>
    /// Cleared when the passenger's class is above the car's; after that only the talk balloon
    /// logic in FixedUpdate acts on this passenger.
    /// </summary>
    private bool accessable = true;
    private int chance;

    /// <summary>
    /// Horizontal distance in world units, measured on either side of the car.
    /// </summary>
    private float activeBaloonDis = 2.5f;

    private Transform playerCar;
    private SpriteRenderer spriteRenderer;

    void Awake()
    {
        // Moves the passenger up one level so it no longer follows its spawning parent; if that
        // parent has no parent itself, the passenger becomes a root object.
        if (transform.parent != null)
        {
            transform.parent = transform.parent.parent;
        }

        // Cached here because Start and SetClass both call SetPassengerSprite, which writes to it.
        spriteRenderer = transform.GetComponent<SpriteRenderer>();
    }

    // Use this for initialization
    void Start()
    {
        // The class roll waits 0.15 s and the destination roll below waits 0.1 s, so the colour is
        // sent before the size or the hide. accessable is still true at this point, so the
        // destination is rolled even for a passenger that SetClass later hides.
        if (!forceClass)
            Invoke("SetClass", 0.15f);
        else
        {
            // A forced class gets its sprite at once instead of after the delay.
            SetPassengerSprite(passengerClass);

            // Same rule as in SetClass: a class number above the car's makes the passenger
            // unreachable, e.g. class 3 in a class 2 car.
            if ((int)passengerClass > (int)Car_Controller.instance.carClass)
            {
                accessable = false;
                PassengerArea.SendMessage("HidePassengerArea", SendMessageOptions.DontRequireReceiver);
            }
        }

        if (accessable)
        {
            if (!forceDestination)
                Invoke("SetDestinationLenght", 0.1f);
            else
            {
                // A forced length goes through the same cost and colour steps as a rolled one.
                travelCost = destinationLenght * costRefrence;
                SetAreaColor();
            }
        }
        // An object tagged PlayerCar must exist when Start runs; FixedUpdate checks playerCar for
        // null before using it.
        playerCar = GameObject.FindGameObjectWithTag("PlayerCar").transform;
    }

    void FixedUpdate()
    {
        // Only inaccessible passengers drive the balloon; for accessible ones it is left as it is.
        if (accessable == false && playerCar != null)
        {
            // Uses the absolute gap, so the balloon opens whether the car is ahead or behind; a
            // gap of 2.0 opens it and 3.0 closes it.
            if (Mathf.Abs(transform.position.x - playerCar.position.x) < activeBaloonDis)
            {
                if (!talkBaloonCanvas.activeSelf)
                    talkBaloonCanvas.SetActive(true);
            }
            else
            {
                if (talkBaloonCanvas.activeSelf)
                    talkBaloonCanvas.SetActive(false);
            }
        }

    }

    //======================================================================================================
    // SET PASSENGER'S DESTINATION LENGHT BASED ON LEVEL GAME
    //======================================================================================================
    void SetDestinationLenght()
    {
        // Beginner shares the easy range.
        if (GameController.gameState == GameState.Beginner || GameController.gameState == GameState.Easy)
        {
            destinationLenght = Random.Range(easy_minDestinationLenght, easy_MaxDestinationLenght);
        }
        else if (GameController.gameState == GameState.Normal)
        {
            destinationLenght = Random.Range(normal_minDestinationLenght, normal_maxDestinationLenght);
        }
        else if (GameController.gameState == GameState.Hard)
        {
            destinationLenght = Random.Range(hard_mineDestinationLenght, hard_maxDestinationLenght);
        }
        else if (GameController.gameState == GameState.VeryHard)
        {
            destinationLenght = Random.Range(veryHard_minDestinationLenght, veryHard_maxDestinationLenght);
        }

        // Runs for every state, so an unmatched state prices the previous destinationLenght.
        travelCost = destinationLenght * costRefrence;
        SetAreaColor();
    }

    //============================================================
    // SET PASSENGER;S CLASS BASED ON LEVEL GAME
    // EACH CLASS HAS A SPECIAL PROBABILITY
    //============================================================
    void SetClass()
    {
        if (GameController.gameState == GameState.Easy || GameController.gameState == GameState.Beginner)
        {
            // Draws on the summed weights and walks the cumulative bounds. With the defaults
            // 50/20/10/10/10 the draw is 0 to 99: 0–49 gives One, 50–69 Two, 70–79 Three, 80–89
            // Four and 90–99 Five. If all weights are zero the draw is 0, no branch matches and
            // passengerClass keeps its previous value.
            chance = Random.Range(0, easy_classOneChance + easy_classTwoChance + easy_classThreeChance + easy_classFourChance + easy_classFiveChance);

            if (chance < easy_classOneChance)
            {
                passengerClass = PassengerClass.One;
            }
            else if (chance >= easy_classOneChance && chance < (easy_classOneChance + easy_classTwoChance))
            {
                passengerClass = PassengerClass.Two;
            }
            else if (chance >= (easy_classOneChance + easy_classTwoChance) && chance < (easy_classOneChance + easy_classTwoChance + easy_classThreeChance))
            {
                passengerClass = PassengerClass.Three;
            }
            else if (chance >= (easy_classOneChance + easy_classTwoChance + easy_classThreeChance) && chance < (easy_classOneChance + easy_classTwoChance + easy_classThreeChance + easy_classFourChance))
            {
                passengerClass = PassengerClass.Four;
            }
            else if (chance >= (easy_classOneChance + easy_classTwoChance + easy_classThreeChance + easy_classFourChance) && chance < (easy_classOneChance + easy_classTwoChance + easy_classThreeChance + easy_classFourChance + easy_classFiveChance))
            {
                passengerClass = PassengerClass.Five;
            }
        }
        else if (GameController.gameState == GameState.Normal)
        {
            // Same cumulative scheme as the easy branch, using the normal weights.
            chance = Random.Range(0, normal_classOneChance + normal_classTwoChance + normal_classThreeChance + normal_classFourChance + normal_classFiveChance);

            if (chance < normal_classOneChance)
            {
                passengerClass = PassengerClass.One;
            }
            else if (chance >= normal_classOneChance && chance < (normal_classOneChance + normal_classTwoChance))
            {
                passengerClass = PassengerClass.Two;
            }
            else if (chance >= (normal_classOneChance + normal_classTwoChance) && chance < (normal_classOneChance + normal_classTwoChance + normal_classThreeChance))
            {
                passengerClass = PassengerClass.Three;
            }
            else if (chance >= (normal_classOneChance + normal_classTwoChance + normal_classThreeChance) && chance < (normal_classOneChance + normal_classTwoChance + normal_classThreeChance + normal_classFourChance))
            {
                passengerClass = PassengerClass.Four;
            }
            else if (chance >= (normal_classOneChance + normal_classTwoChance + normal_classThreeChance + normal_classFourChance) && chance < (normal_classOneChance + normal_classTwoChance + normal_classThreeChance + normal_classFourChance + normal_classFiveChance))
            {
                passengerClass = PassengerClass.Five;
            }
        }
        else if (GameController.gameState == GameState.Hard)
        {
            chance = Random.Range(0, hard_classOneChance + hard_classTwoChance + hard_classThreeChance + hard_classFourChance + hard_classFiveChance);

            if (chance < hard_classOneChance)
            {
                passengerClass = PassengerClass.One;
            }
            else if (chance >= hard_classOneChance && chance < (hard_classOneChance + hard_classTwoChance))
            {
                passengerClass = PassengerClass.Two;
            }
            else if (chance >= (hard_classOneChance + hard_classTwoChance) && chance < (hard_classOneChance + hard_classTwoChance + hard_classThreeChance))
            {
                passengerClass = PassengerClass.Three;
            }
            else if (chance >= (hard_classOneChance + hard_classTwoChance + hard_classThreeChance) && chance < (hard_classOneChance + hard_classTwoChance + hard_classThreeChance + hard_classFourChance))
            {
                passengerClass = PassengerClass.Four;
            }
            else if (chance >= (hard_classOneChance + hard_classTwoChance + hard_classThreeChance + hard_classFourChance) && chance < (hard_classOneChance + hard_classTwoChance + hard_classThreeChance + hard_classFourChance + hard_classFiveChance))
            {
                passengerClass = PassengerClass.Five;
            }
        }
        else if (GameController.gameState == GameState.VeryHard)
        {
            chance = Random.Range(0, veryHard_classOneChance + veryHard_classTwoChance + veryHard_classThreeChance + veryHard_classFourChance + veryHard_classFiveChance);

            if (chance < veryHard_classOneChance)
            {
                passengerClass = PassengerClass.One;
            }
            else if (chance >= veryHard_classOneChance && chance < (veryHard_classOneChance + veryHard_classTwoChance))
            {
                passengerClass = PassengerClass.Two;
            }
            else if (chance >= (veryHard_classOneChance + veryHard_classTwoChance) && chance < (veryHard_classOneChance + veryHard_classTwoChance + veryHard_classThreeChance))
            {
                passengerClass = PassengerClass.Three;
            }
            else if (chance >= (veryHard_classOneChance + veryHard_classTwoChance + veryHard_classThreeChance) && chance < (veryHard_classOneChance + veryHard_classTwoChance + veryHard_classThreeChance + veryHard_classFourChance))
            {
                passengerClass = PassengerClass.Four;
            }
            else if (chance >= (veryHard_classOneChance + veryHard_classTwoChance + veryHard_classThreeChance + veryHard_classFourChance) && chance < (veryHard_classOneChance + veryHard_classTwoChance + veryHard_classThreeChance + veryHard_classFourChance + veryHard_classFiveChance))
            {
                passengerClass = PassengerClass.Five;
            }
        }

        // The sprite is chosen before the accessibility check, so a hidden passenger still gets a
        // look that matches its class.
        SetPassengerSprite(passengerClass);

        //set area sisez
        int classDif = (int)Car_Controller.instance.carClass - (int)passengerClass;

        // classDif is the car's class number minus the passenger's; car 4 and passenger 2 give 2,
        // a medium area. A negative value means the car cannot take this passenger. A difference
        // above 4 matches no branch, so no size message is sent.
        if (classDif < 0)
        {
            accessable = false;
            PassengerArea.SendMessage("HidePassengerArea", SendMessageOptions.DontRequireReceiver);
        }
        else if (classDif == 0 || classDif == 1)
        {
            PassengerArea.SendMessage("SetAreaSize", AreaSize.Small, SendMessageOptions.DontRequireReceiver);
        }
        else if (classDif == 2)
        {
            PassengerArea.SendMessage("SetAreaSize", AreaSize.Medium, SendMessageOptions.DontRequireReceiver);
        }
        else if (classDif == 3 || classDif == 4)
        {
            PassengerArea.SendMessage("SetAreaSize", AreaSize.Large, SendMessageOptions.DontRequireReceiver);
        }
    }

    void SetAreaColor()
    {
        // using convert a int to float
        int colorBand = Mathf.FloorToInt((easy_minDestinationLenght + veryHard_maxDestinationLenght) / 3);

        // colorBand uses integer division before FloorToInt, so the defaults give (3 + 22) / 3 =
        // 8. Lengths up to 8 are green, 9 to 15 yellow, and 16 and above red. Easy lengths 3–6 are
        // therefore always green, and very hard lengths 15–21 are yellow only at 15.
        if (destinationLenght <= colorBand)
        {
            PassengerArea.SendMessage("SetColorSprite", AreaColor.Green, SendMessageOptions.DontRequireReceiver);
        }
        else if (destinationLenght > colorBand && destinationLenght < (colorBand * 2))
        {
            PassengerArea.SendMessage("SetColorSprite", AreaColor.Yellow, SendMessageOptions.DontRequireReceiver);
            
        }
        else if (destinationLenght >= (colorBand * 2))
        {
            PassengerArea.SendMessage("SetColorSprite", AreaColor.Red, SendMessageOptions.DontRequireReceiver);           
        }
    }

    /// <summary>
    /// Public re-run of the colour and size steps from the current passengerClass and
    /// destinationLenght; it re-rolls neither and leaves the sprite alone. The size logic matches
    /// SetClass, including clearing accessable when the class is above the car's.
    /// </summary>
    public void SetPassengerArea()
    {
        SetAreaColor();

        int classDif = (int)Car_Controller.instance.carClass - (int)passengerClass;

        //set area sisez
        if (classDif < 0)
        {
            accessable = false;
            PassengerArea.SendMessage("HidePassengerArea", SendMessageOptions.DontRequireReceiver);
        }
        else if (classDif == 0 || classDif == 1)
        {
            PassengerArea.SendMessage("SetAreaSize", AreaSize.Small, SendMessageOptions.DontRequireReceiver);
        }
        else if (classDif == 2)
        {
            PassengerArea.SendMessage("SetAreaSize", AreaSize.Medium, SendMessageOptions.DontRequireReceiver);
        }
        else if (classDif == 3 || classDif == 4)
        {
            PassengerArea.SendMessage("SetAreaSize", AreaSize.Large, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// set passenger's sprite in passenger area dependes on passenger class
    /// </summary>
    public void SetPassengerSprite(PassengerClass pClass)
    {
        //range(min,max) max is exclusive
        int chancePassengerType = Random.Range(1, 3);

        // chancePassengerType is 1 or 2 because the max is exclusive; 1 picks the One sprite and
        // profile, 2 the Two pair. A pClass that matches no branch leaves both unchanged.
        if (pClass == PassengerClass.One)
        {
            spriteRenderer.sprite = (chancePassengerType == 1) ? classOne_passengerOne : classOne_passengerTwo;
            passengerProfilePic = (chancePassengerType == 1) ? classOne_ProfilePicOne : classOne_ProfilePicTwo;
        }
        else if (pClass == PassengerClass.Two)
        {
            spriteRenderer.sprite = (chancePassengerType == 1) ? classTwo_passengerOne : classTwo_passengerTwo;
            passengerProfilePic = (chancePassengerType == 1) ? classTwo_ProfilePicOne : classTwo_ProfilePicTwo;
        }
        else if (pClass == PassengerClass.Three)
        {
            spriteRenderer.sprite = (chancePassengerType == 1) ? classThree_passengerOne : classThree_passengerTwo;
            passengerProfilePic = (chancePassengerType == 1) ? classThree_ProfilePicOne : classThree_ProfilePicTwo;
        }
        else if (pClass == PassengerClass.Four)
        {
            spriteRenderer.sprite = (chancePassengerType == 1) ? classFour_passengerOne : classFour_passengerTwo;
            passengerProfilePic = (chancePassengerType == 1) ? classFour_ProfilePicOne : classFour_ProfilePicTwo;
        }
        else if (pClass == PassengerClass.Five)
        {
            spriteRenderer.sprite = (chancePassengerType == 1) ? classFive_passengerOne : classFive_passengerTwo;
            passengerProfilePic = (chancePassengerType == 1) ? classFive_ProfilePicOne : classFive_ProfilePicTwo;
        }
    }
}
