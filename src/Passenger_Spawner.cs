/*
 * Fills one passenger spot: it picks a free object from pools of pre-placed passenger objects,
 * activates it at this spawner's position, and then sets the trip length, the fare and the colour
 * of the spot's area. Start does this once after a short delay, and RevertPassenger does it again
 * on demand. Both follow the same order: select, SpawnPassenger, then either length, colour and
 * fare, or hiding the area. The selection methods hand their result to SpawnPassenger through the
 * shared fields selectedPassenger, passengerProfilePic, passengerClass and accessable. The fare
 * depends on destinationLenght, so SetDestinationLenght must run before SetTravelCost.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Each instance fills one spot and keeps its own selection state in the fields below. Whether a
/// pool object may be picked depends only on its active flag, so anything else that activates or
/// deactivates pool objects changes what this class can pick.
/// </summary>
public class Passenger_Spawner : MonoBehaviour
{
    /// <summary>
    /// Set together with selectedPassenger by whichever selection branch picks a passenger, so it
    /// matches the pool that passenger came from. It is left unchanged when no free passenger is
    /// found, so it can still hold the previous passenger's picture.
    /// </summary>
    [HideInInspector]
    public Sprite passengerProfilePic;
    /// <summary>
    /// Fare for the current trip: destinationLenght times the rate for the class. SetTravelCost
    /// writes it only when the spot is accessible, so an inaccessible spot keeps its previous fare.
    /// </summary>
    [HideInInspector]
    public int travelCost;
    /// <summary>
    /// Receives the SetColorSprite and HidePassengerArea messages. It must carry a
    /// PassengerArea_Controller, which SpawnPassenger fetches to hand over the passenger and its
    /// name.
    /// </summary>
    public Transform PassengerArea;
    [Space(7)]
    public bool forceClass = false;
    /// <summary>
    /// When true, SetDestinationLenght is skipped and destinationLenght keeps whatever value it
    /// already has. That value then drives both the area colour and the fare.
    /// </summary>
    public bool forceDestination = false;
    [Space(7)]
    public PassengerClass passengerClass;
    [Space(12)]
    public GameObject[] veryLowClassMan_passenger;
    public GameObject[] veryLowClassWoman_passenger;
    public GameObject[] lowClassMan_passenger;
    public GameObject[] lowClassWoman_passenger;
    public GameObject[] normalClassMan_passenger;
    public GameObject[] normalClassWoman_passenger;
    public GameObject[] highClassMan_passenger;
    public GameObject[] highClassWoman_passenger;
    public GameObject[] veryHighClassMan_passenger;
    public GameObject[] veryHighClassWoman_passenger;
    [Space(7)]
    public GameObject[] batman_passenger;
    public GameObject[] raphael_passenger;
    public GameObject[] looty_passenger;
    public GameObject[] ragdoll_passenger;
    public GameObject[] sonic_passenger;
    public GameObject[] mario_passenger;
    public GameObject[] spiderman_passenger;
    public GameObject[] pinkPanther_passenger;
    public GameObject[] undertaker_passenger;
    public GameObject[] charllie_passenger;
    [Space(7)]
    public Sprite veryLowClassMan_profilePic;
    public Sprite veryLowClassWoman_profilePic;
    public Sprite lowClassMan_profilePic;
    public Sprite lowClassWoman_profilePic;
    public Sprite normalClassMan_profilePic;
    public Sprite normalClassWoman_profilePic;
    public Sprite highClassMan_profilePic;
    public Sprite highClassWoman_profilePic;
    public Sprite veryHighClassMan_profilePic;
    public Sprite veryHighClassWoman_profilePic;
    [Space(7)]
    public Sprite batman_profilePic;
    public Sprite raphael_prifilePic;
    public Sprite looty_profilePic;
    public Sprite ragdoll_profilePic;
    public Sprite sonic_profilePic;
    public Sprite mario_profilePic;
    public Sprite spiderman_profilePic;
    public Sprite pinkpanther_profilePic;
    public Sprite undertaker_profilePic;
    public Sprite charllie_profilePic;
    [Space(7)]
    public PassengerSide mySide = PassengerSide.UpSide;
    [Space(7)]
    public int classOneCostRefrence = 10;
    public int classTwoCostRefrence = 15;
    public int classThreeCostRefrence = 20;
    public int classFourCostRefrence = 25;
    public int classFiveCostRefrence = 30;
    public int specialClassCostRefrence = 25;
    [Space(7)]
    public int easy_minDestinationLenght = 3;
    public int easy_MaxDestinationLenght = 7;
    [Space(7)]
    public int normal_minDestinationLenght = 5;
    public int normal_maxDestinationLenght = 12;
    [Space(7)]
    public int hard_mineDestinationLenght = 10;
    public int hard_maxDestinationLenght = 17;
    [Space(7)]
    public int veryHard_minDestinationLenght = 15;
    public int veryHard_maxDestinationLenght = 22;
    [Space(7)]
    public int destinationLenght;
    [Space(7)]
    public float easy_classOneChance = 0.5f;
    public float easy_classTwoChance = 0.2f;
    public float easy_classThreeChance = 0.1f;
    public float easy_classFourChance = 0.1f;
    public float easy_classFiveChance = 0.1f;
    [Space(7)]
    public float normal_classOneChance = 0.5f;
    public float normal_classTwoChance = 0.2f;
    public float normal_classThreeChance = 0.1f;
    public float normal_classFourChance = 0.1f;
    public float normal_classFiveChance = 0.1f;
    [Space(7)]
    public float hard_classOneChance = 0.5f;
    public float hard_classTwoChance = 0.2f;
    public float hard_classThreeChance = 0.1f;
    public float hard_classFourChance = 0.1f;
    public float hard_classFiveChance = 0.1f;
    [Space(7)]
    public float veryHard_classOneChance = 0.5f;
    public float veryHard_classTwoChance = 0.2f;
    public float veryHard_classThreeChance = 0.1f;
    public float veryHard_classFourChance = 0.1f;
    public float veryHard_classFiveChance = 0.1f;
    /// <summary>
    /// This is set by every selection method (and cleared by SpawnPassenger when nothing was
    /// selected) and read by Start, RevertPassenger and SpawnPassenger.
    /// The selection methods pass state through shared fields rather than through return values.
    /// </summary>
    bool accessable = true;
    /// <summary>
    /// Scratch value for every roll in the selection methods. Each roll overwrites it, so it
    /// carries nothing from one roll to the next.
    /// </summary>
    float chance;
    /// <summary>
    /// Per-roll chance of picking the car's own character when the player's car is special. The
    /// roll runs from 0 to 1 and succeeds at 0.3 or below.
    /// </summary>
    float specialClassChance = 0.3f;
    /// <summary>
    /// Result of the last selection, reset to null at the start of each selection method; null
    /// means no free object was found.
    /// </summary>
    GameObject selectedPassenger;
    /// <summary>
    /// The object most recently activated by SpawnPassenger. A later spawn replaces this reference
    /// without deactivating the earlier object.
    /// </summary>
    GameObject spawnedPassenger;
    /// <summary>
    /// Loop flag for the retry loops in Start and RevertPassenger, holding SelectRandomPassenger's
    /// last result.
    /// </summary>
    bool isSelectedPassenger = false;
    // Use this for initialization

    IEnumerator Start()
    {
        // Unity runs Start as a coroutine because it returns IEnumerator, so nothing is selected
        // until 0.25 seconds after start-up. The singletons read during selection,
        // Car_Controller.instance and PlayerCarSpawner.instance, must exist by then.
        yield return new WaitForSeconds(0.25f);

        if (!forceClass)
        {
            // Reset so that the loop always makes at least one roll, even when an earlier run left
            // the flag true.
            isSelectedPassenger = false;
            // Selection repeats, with new random rolls each time, until one of the pools yields an
            // inactive passenger; a failed roll waits a frame, so while every pool is in use the
            // spot stays empty and the game runs on.
            while (!isSelectedPassenger)
            {
                isSelectedPassenger = SelectRandomPassenger();
                if (!isSelectedPassenger) yield return null;
            }
        }
        else
        {
            // A forced Special class takes the car's own character. Any other forced class
            // searches the man or woman pool of that class.
            if (passengerClass == PassengerClass.Special)
            {
                SelectSpecialPassenger();
            }
            else
            {
                SelectCertainPassenger();
            }
        }
        // Runs on whatever the selection produced. With no selected passenger it sets accessable
        // to false, which sends control to the hiding branch below.
        SpawnPassenger();
        // accessable now reflects both the car-class check and whether anything was spawned. For
        // an accessible spot the trip length is set first, because SetAreaColor and SetTravelCost
        // both read it.
        if (accessable)
        {
            if (!forceDestination)
            {
                SetDestinationLenght();
            }
            SetAreaColor();
            SetTravelCost();
        }
        else
        {
            // An inaccessible spot is hidden. If a passenger was spawned despite a too-low car
            // class, it stays active, with accessable false copied to its controller.
            HidePassengerArea();
        }
    }
    /// <summary>
    /// Repeats Start's selection and setup at once, for code that wants the spot filled again.
    /// Unlike Start, the retry loop below does not wait a frame between rolls, so all retries
    /// happen within this one call.
    /// </summary>
    public void RevertPassenger()
    {
        if (!forceClass)
        {
            isSelectedPassenger = false;
            while (!isSelectedPassenger)
            {
                // Each iteration is a fresh roll; the loop ends only when SelectRandomPassenger
                // finds an inactive object.
                isSelectedPassenger = SelectRandomPassenger();
            }
        }
        else
        {
            if (passengerClass == PassengerClass.Special)
            {
                SelectSpecialPassenger();
            }
            else
            {
                SelectCertainPassenger();
            }

        }
        // Same order as in Start: spawn, then length, colour and fare for an accessible spot, or
        // hide the area.
        SpawnPassenger();
        if (accessable)
        {
            if (!forceDestination)
            {
                SetDestinationLenght();
            }
            SetAreaColor();
            SetTravelCost();
        }
        else
        {
            HidePassengerArea();
        }
    }
    /// <summary>
    /// Picks a free passenger of the forced class and decides accessibility from the car's class.
    /// Only classes One to Five have a case, so any other class leaves selectedPassenger null. A
    /// float roll from 0 to 2 chooses the pool, with a roll below 1 meaning the man pool. Only that
    /// pool is searched, so a full man pool yields null even when a woman passenger is free.
    /// </summary>
    void SelectCertainPassenger()
    {
        selectedPassenger = null;
        switch (passengerClass)
        {
            case PassengerClass.One:
                chance = Random.Range(0.0f, 2.0f);
                if (chance < 1)
                {
                    // Searching from the last index down and breaking at the first hit picks the
                    // highest-index inactive object. An empty or fully active array leaves
                    // selectedPassenger null.
                    for (int i = veryLowClassMan_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!veryLowClassMan_passenger[i].activeSelf)
                        {
                            selectedPassenger = veryLowClassMan_passenger[i];
                            passengerProfilePic = veryLowClassMan_profilePic;
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = veryLowClassWoman_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!veryLowClassWoman_passenger[i].activeSelf)
                        {
                            selectedPassenger = veryLowClassWoman_passenger[i];
                            passengerProfilePic = veryLowClassWoman_profilePic;
                            break;
                        }
                    }
                }
                break;
            case PassengerClass.Two:
                chance = Random.Range(0.0f, 2.0f);
                if (chance < 1)
                {
                    for (int i = lowClassMan_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!lowClassMan_passenger[i].activeSelf)
                        {
                            selectedPassenger = lowClassMan_passenger[i];
                            passengerProfilePic = lowClassMan_profilePic;
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = lowClassWoman_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!lowClassWoman_passenger[i].activeSelf)
                        {
                            selectedPassenger = lowClassWoman_passenger[i];
                            passengerProfilePic = lowClassWoman_profilePic;
                            break;
                        }
                    }
                }
                break;
            case PassengerClass.Three:
                chance = Random.Range(0.0f, 2.0f);
                if (chance < 1)
                {
                    for (int i = normalClassMan_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!normalClassMan_passenger[i].activeSelf)
                        {
                            selectedPassenger = normalClassMan_passenger[i];
                            passengerProfilePic = normalClassMan_profilePic;
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = normalClassWoman_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!normalClassWoman_passenger[i].activeSelf)
                        {
                            selectedPassenger = normalClassWoman_passenger[i];
                            passengerProfilePic = normalClassWoman_profilePic;
                            break;
                        }
                    }
                }
                break;
            case PassengerClass.Four:
                chance = Random.Range(0.0f, 2.0f);
                if (chance < 1)
                {
                    for (int i = highClassMan_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!highClassMan_passenger[i].activeSelf)
                        {
                            selectedPassenger = highClassMan_passenger[i];
                            passengerProfilePic = highClassMan_profilePic;
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = highClassWoman_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!highClassWoman_passenger[i].activeSelf)
                        {
                            selectedPassenger = highClassWoman_passenger[i];
                            passengerProfilePic = highClassWoman_profilePic;
                            break;
                        }
                    }
                }
                break;
            case PassengerClass.Five:
                chance = Random.Range(0.0f, 2.0f);
                if (chance < 1)
                {
                    for (int i = veryHighClassMan_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!veryHighClassMan_passenger[i].activeSelf)
                        {
                            selectedPassenger = veryHighClassMan_passenger[i];
                            passengerProfilePic = veryHighClassMan_profilePic;
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = veryHighClassWoman_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!veryHighClassWoman_passenger[i].activeSelf)
                        {
                            selectedPassenger = veryHighClassWoman_passenger[i];
                            passengerProfilePic = veryHighClassWoman_profilePic;
                            break;
                        }
                    }
                }
                break;

        }
        // Compares the enums' underlying integer values: the spot is accessible only when the
        // car's class value is at least the passenger's. This is set even when no passenger was
        // found, in which case SpawnPassenger then overrides it with false.
        if ((int)Car_Controller.instance.carClass < (int)passengerClass)
        {
            accessable = false;
        }
        else
        {
            accessable = true;
        }
    }
    /// <summary>
    /// Picks the character that belongs to the selected car model and marks the spot accessible
    /// regardless of the car's class. passengerClass is left as it is, which is Special on the
    /// paths that call this method.
    /// </summary>
    void SelectSpecialPassenger()
    {
        selectedPassenger = null;
        // A car model with no case here leaves selectedPassenger null. SpawnPassenger, which runs
        // next in Start and RevertPassenger, then spawns nothing and the area is hidden.
        switch (PlayerProperty_Controller.selectedCar)
        {
            case CarModel.Zhian_spider:
                // There is no break here, so the loop runs down to index 0 and keeps the last
                // inactive object it meets, the lowest-index free one. The same holds for every
                // case below.
                for (int i = spiderman_passenger.Length - 1; i >= 0; i--)
                {
                    if (!spiderman_passenger[i].activeSelf)
                    {
                        selectedPassenger = spiderman_passenger[i];
                        passengerProfilePic = spiderman_profilePic;
                    }
                }
                break;
            case CarModel.Renault5_mario:
                for (int i = mario_passenger.Length - 1; i >= 0; i--)
                {
                    if (!mario_passenger[i].activeSelf)
                    {
                        selectedPassenger = mario_passenger[i];
                        passengerProfilePic = mario_profilePic;
                    }
                }
                break;
            case CarModel.Peykan_javanan:
                for (int i = looty_passenger.Length - 1; i >= 0; i--)
                {
                    if (!looty_passenger[i].activeSelf)
                    {
                        selectedPassenger = looty_passenger[i];
                        passengerProfilePic = looty_profilePic;
                    }
                }
                break;
            case CarModel.Pride_frank:
                for (int i = batman_passenger.Length - 1; i >= 0; i--)
                {
                    if (!batman_passenger[i].activeSelf)
                    {
                        selectedPassenger = batman_passenger[i];
                        passengerProfilePic = batman_profilePic;
                    }
                }
                break;
            case CarModel.VolksWagen_turtles:
                for (int i = raphael_passenger.Length - 1; i >= 0; i--)
                {
                    if (!raphael_passenger[i].activeSelf)
                    {
                        selectedPassenger = raphael_passenger[i];
                        passengerProfilePic = raphael_prifilePic;
                    }
                }
                break;
            case CarModel.Chevrolet_undertaker:
                for (int i = undertaker_passenger.Length - 1; i >= 0; i--)
                {
                    if (!undertaker_passenger[i].activeSelf)
                    {
                        selectedPassenger = undertaker_passenger[i];
                        passengerProfilePic = undertaker_profilePic;
                    }
                }
                break;
            case CarModel.Patrol_sonic:
                for (int i = sonic_passenger.Length - 1; i >= 0; i--)
                {
                    if (!sonic_passenger[i].activeSelf)
                    {
                        selectedPassenger = sonic_passenger[i];
                        passengerProfilePic = sonic_profilePic;
                    }
                }
                break;
            case CarModel.Pontiac_pinkPanther:
                for (int i = pinkPanther_passenger.Length - 1; i >= 0; i--)
                {
                    if (!pinkPanther_passenger[i].activeSelf)
                    {
                        selectedPassenger = pinkPanther_passenger[i];
                        passengerProfilePic = pinkpanther_profilePic;
                    }
                }
                break;
            case CarModel.Benz_NMD:
                for (int i = ragdoll_passenger.Length - 1; i >= 0; i--)
                {
                    if (!ragdoll_passenger[i].activeSelf)
                    {
                        selectedPassenger = ragdoll_passenger[i];
                        passengerProfilePic = ragdoll_profilePic;
                    }
                }
                break;
            case CarModel.BMW_chaplin:
                for (int i = charllie_passenger.Length - 1; i >= 0; i--)
                {
                    if (!charllie_passenger[i].activeSelf)
                    {
                        selectedPassenger = charllie_passenger[i];
                        passengerProfilePic = charllie_profilePic;
                    }
                }
                break;


        }
        // Set unconditionally, but SpawnPassenger turns it back to false if no passenger was
        // found.
        accessable = true;
    }
    /// <summary>
    /// Picks a passenger with up to three rolls and returns whether one was found, leaving the pick
    /// in selectedPassenger and the class in passengerClass. On a special car, the first roll gives
    /// the car's own character with chance 0.3. Otherwise a market character comes up with chance
    /// 0.4 when any is bought, and failing that a class is drawn from the difficulty weights. For a
    /// special car with bought characters, that gives 0.3 own character, 0.7 * 0.4 = 0.28 market
    /// character and 0.42 class passenger.
    /// </summary>
    bool SelectRandomPassenger()
    {
        selectedPassenger = null;
        // This roll decides only the car-character branch; the market branch rolls again.
        chance = Random.Range(0.0f, 1.0f);
        // Reads the Car component of the player's current car on every call, so
        // PlayerCarSpawner.instance.existPlayerCar must be set whenever this runs.
        if (PlayerCarSpawner.instance.existPlayerCar.transform.GetComponent<Car>().isSpecialCar && chance <= specialClassChance)
        {
            // A car model with no case leaves selectedPassenger null. The method then returns
            // false and the caller rolls again, possibly landing in another branch.
            switch (PlayerProperty_Controller.selectedCar)
            {
                case CarModel.Zhian_spider:
                    // As in SelectSpecialPassenger, these loops have no break and keep the
                    // lowest-index inactive object.
                    for (int i = spiderman_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!spiderman_passenger[i].activeSelf)
                        {
                            selectedPassenger = spiderman_passenger[i];
                            passengerProfilePic = spiderman_profilePic;
                        }
                    }
                    break;
                case CarModel.Renault5_mario:
                    for (int i = mario_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!mario_passenger[i].activeSelf)
                        {
                            selectedPassenger = mario_passenger[i];
                            passengerProfilePic = mario_profilePic;
                        }
                    }
                    break;
                case CarModel.Peykan_javanan:
                    for (int i = looty_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!looty_passenger[i].activeSelf)
                        {
                            selectedPassenger = looty_passenger[i];
                            passengerProfilePic = looty_profilePic;
                        }
                    }
                    break;
                case CarModel.Pride_frank:
                    for (int i = batman_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!batman_passenger[i].activeSelf)
                        {
                            selectedPassenger = batman_passenger[i];
                            passengerProfilePic = batman_profilePic;
                        }
                    }
                    break;
                case CarModel.VolksWagen_turtles:
                    for (int i = raphael_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!raphael_passenger[i].activeSelf)
                        {
                            selectedPassenger = raphael_passenger[i];
                            passengerProfilePic = raphael_prifilePic;
                        }
                    }
                    break;
                case CarModel.Chevrolet_undertaker:
                    for (int i = undertaker_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!undertaker_passenger[i].activeSelf)
                        {
                            selectedPassenger = undertaker_passenger[i];
                            passengerProfilePic = undertaker_profilePic;
                        }
                    }
                    break;
                case CarModel.Patrol_sonic:
                    for (int i = sonic_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!sonic_passenger[i].activeSelf)
                        {
                            selectedPassenger = sonic_passenger[i];
                            passengerProfilePic = sonic_profilePic;
                        }
                    }
                    break;
                case CarModel.Pontiac_pinkPanther:
                    for (int i = pinkPanther_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!pinkPanther_passenger[i].activeSelf)
                        {
                            selectedPassenger = pinkPanther_passenger[i];
                            passengerProfilePic = pinkpanther_profilePic;
                        }
                    }
                    break;
                case CarModel.Benz_NMD:
                    for (int i = ragdoll_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!ragdoll_passenger[i].activeSelf)
                        {
                            selectedPassenger = ragdoll_passenger[i];
                            passengerProfilePic = ragdoll_profilePic;
                        }
                    }
                    break;
                case CarModel.BMW_chaplin:
                    for (int i = charllie_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!charllie_passenger[i].activeSelf)
                        {
                            selectedPassenger = charllie_passenger[i];
                            passengerProfilePic = charllie_profilePic;
                        }
                    }
                    break;


            }
            // A car's own character is always accessible, and its fare is the special rate.
            accessable = true;
            passengerClass = PassengerClass.Special;
        }
        else
        {
            // Fresh roll for the market branch, independent of the first one.
            chance = Random.Range(0.0f, 1.0f);
            if (TelvelinMarketController.IsAnySpecialPassengerBought() && chance < 0.4f)
            {
                // sum is 0.15 for each bought character among these eight, so each bought
                // character gets an equal share. looty_passenger and charllie_passenger are not
                // part of this sum and are reached only through the car branch. For example, with
                // only pinkPanther and sonic bought, sum is 0.30.
                float sum = ((TelvelinMarketController.pinkPantherPassenger) ? 0.15f : 0) +
                     ((TelvelinMarketController.spiderManPassenger) ? 0.15f : 0) +
                     ((TelvelinMarketController.undertakerPassenger) ? 0.15f : 0) +
                     ((TelvelinMarketController.batmanPassenger) ? 0.15f : 0) +
                     ((TelvelinMarketController.sonicPassenger) ? 0.15f : 0) +
                     ((TelvelinMarketController.marioPassenger) ? 0.15f : 0) +
                     ((TelvelinMarketController.raphaelPassenger) ? 0.15f : 0) +
                     ((TelvelinMarketController.noMoreDollPassenger) ? 0.15f : 0);
                // The chain below gives each character a slice of the range from 0 to sum, in a
                // fixed order. A character that is not bought has a slice of width 0 that no roll
                // can hit. With pinkPanther and sonic bought, a roll below 0.15 picks pinkPanther,
                // the spiderman, undertaker and batman slices are empty, and 0.15 to 0.30 picks
                // sonic.
                chance = Random.Range(0.0f, sum);
                // Each else-if below rebuilds the running total inline. Its lower bound is the sum
                // of the earlier slices, and its upper bound adds its own 0.15 when that character
                // is bought.
                if (chance < ((TelvelinMarketController.pinkPantherPassenger) ? 0.15f : 0))
                {
                    // These market loops have no break and run down to index 0. The last inactive
                    // entry they meet is kept, which is the lowest inactive entry.
                    for (int i = pinkPanther_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!pinkPanther_passenger[i].activeSelf)
                        {
                            selectedPassenger = pinkPanther_passenger[i];
                            passengerProfilePic = pinkpanther_profilePic;
                        }
                    }
                }
                else if (chance >= ((TelvelinMarketController.pinkPantherPassenger) ? 0.15f : 0) && chance < ((TelvelinMarketController.pinkPantherPassenger) ? 0.15f : 0) + ((TelvelinMarketController.spiderManPassenger) ? 0.15f : 0))
                {
                    for (int i = spiderman_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!spiderman_passenger[i].activeSelf)
                        {
                            selectedPassenger = spiderman_passenger[i];
                            passengerProfilePic = spiderman_profilePic;
                        }
                    }
                }
                else if (chance >= ((TelvelinMarketController.pinkPantherPassenger) ? 0.15f : 0) + ((TelvelinMarketController.spiderManPassenger) ? 0.15f : 0) && chance < ((TelvelinMarketController.pinkPantherPassenger) ? 0.15f : 0) + ((TelvelinMarketController.spiderManPassenger) ? 0.15f : 0) + ((TelvelinMarketController.undertakerPassenger) ? 0.15f : 0))
                {
                    for (int i = undertaker_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!undertaker_passenger[i].activeSelf)
                        {
                            selectedPassenger = undertaker_passenger[i];
                            passengerProfilePic = undertaker_profilePic;
                        }
                    }
                }
                else if (chance >= ((TelvelinMarketController.pinkPantherPassenger) ? 0.15f : 0) + ((TelvelinMarketController.spiderManPassenger) ? 0.15f : 0) + ((TelvelinMarketController.undertakerPassenger) ? 0.15f : 0) && chance < ((TelvelinMarketController.pinkPantherPassenger) ? 0.15f : 0) + ((TelvelinMarketController.spiderManPassenger) ? 0.15f : 0) + ((TelvelinMarketController.undertakerPassenger) ? 0.15f : 0) + ((TelvelinMarketController.batmanPassenger) ? 0.15f : 0))
                {
                    for (int i = batman_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!batman_passenger[i].activeSelf)
                        {
                            selectedPassenger = batman_passenger[i];
                            passengerProfilePic = batman_profilePic;
                        }
                    }
                }
                else if (chance >= ((TelvelinMarketController.pinkPantherPassenger) ? 0.15f : 0) + ((TelvelinMarketController.spiderManPassenger) ? 0.15f : 0) + ((TelvelinMarketController.undertakerPassenger) ? 0.15f : 0) + ((TelvelinMarketController.batmanPassenger) ? 0.15f : 0) && chance < ((TelvelinMarketController.pinkPantherPassenger) ? 0.15f : 0) + ((TelvelinMarketController.spiderManPassenger) ? 0.15f : 0) + ((TelvelinMarketController.undertakerPassenger) ? 0.15f : 0) + ((TelvelinMarketController.batmanPassenger) ? 0.15f : 0) + ((TelvelinMarketController.sonicPassenger) ? 0.15f : 0))
                {
                    for (int i = sonic_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!sonic_passenger[i].activeSelf)
                        {
                            selectedPassenger = sonic_passenger[i];
                            passengerProfilePic = sonic_profilePic;
                        }
                    }
                }
                else if (chance >= ((TelvelinMarketController.pinkPantherPassenger) ? 0.15f : 0) + ((TelvelinMarketController.spiderManPassenger) ? 0.15f : 0) + ((TelvelinMarketController.undertakerPassenger) ? 0.15f : 0) + ((TelvelinMarketController.batmanPassenger) ? 0.15f : 0) + ((TelvelinMarketController.sonicPassenger) ? 0.15f : 0) && chance < ((TelvelinMarketController.pinkPantherPassenger) ? 0.15f : 0) + ((TelvelinMarketController.spiderManPassenger) ? 0.15f : 0) + ((TelvelinMarketController.undertakerPassenger) ? 0.15f : 0) + ((TelvelinMarketController.batmanPassenger) ? 0.15f : 0) + ((TelvelinMarketController.sonicPassenger) ? 0.15f : 0) + ((TelvelinMarketController.marioPassenger) ? 0.15f : 0))
                {
                    for (int i = mario_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!mario_passenger[i].activeSelf)
                        {
                            selectedPassenger = mario_passenger[i];
                            passengerProfilePic = mario_profilePic;
                        }
                    }
                }
                else if (chance >= ((TelvelinMarketController.pinkPantherPassenger) ? 0.15f : 0) + ((TelvelinMarketController.spiderManPassenger) ? 0.15f : 0) + ((TelvelinMarketController.undertakerPassenger) ? 0.15f : 0) + ((TelvelinMarketController.batmanPassenger) ? 0.15f : 0) + ((TelvelinMarketController.sonicPassenger) ? 0.15f : 0) + ((TelvelinMarketController.marioPassenger) ? 0.15f : 0) && chance < ((TelvelinMarketController.pinkPantherPassenger) ? 0.15f : 0) + ((TelvelinMarketController.spiderManPassenger) ? 0.15f : 0) + ((TelvelinMarketController.undertakerPassenger) ? 0.15f : 0) + ((TelvelinMarketController.batmanPassenger) ? 0.15f : 0) + ((TelvelinMarketController.sonicPassenger) ? 0.15f : 0) + ((TelvelinMarketController.marioPassenger) ? 0.15f : 0) + ((TelvelinMarketController.raphaelPassenger) ? 0.15f : 0))
                {
                    for (int i = raphael_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!raphael_passenger[i].activeSelf)
                        {
                            selectedPassenger = raphael_passenger[i];
                            passengerProfilePic = raphael_prifilePic;
                        }
                    }
                }
                else if (chance >= ((TelvelinMarketController.pinkPantherPassenger) ? 0.15f : 0) + ((TelvelinMarketController.spiderManPassenger) ? 0.15f : 0) + ((TelvelinMarketController.undertakerPassenger) ? 0.15f : 0) + ((TelvelinMarketController.batmanPassenger) ? 0.15f : 0) + ((TelvelinMarketController.sonicPassenger) ? 0.15f : 0) + ((TelvelinMarketController.marioPassenger) ? 0.15f : 0) + ((TelvelinMarketController.raphaelPassenger) ? 0.15f : 0) && chance < ((TelvelinMarketController.pinkPantherPassenger) ? 0.15f : 0) + ((TelvelinMarketController.spiderManPassenger) ? 0.15f : 0) + ((TelvelinMarketController.undertakerPassenger) ? 0.15f : 0) + ((TelvelinMarketController.batmanPassenger) ? 0.15f : 0) + ((TelvelinMarketController.sonicPassenger) ? 0.15f : 0) + ((TelvelinMarketController.marioPassenger) ? 0.15f : 0) + ((TelvelinMarketController.raphaelPassenger) ? 0.15f : 0) + ((TelvelinMarketController.noMoreDollPassenger) ? 0.15f : 0))
                {
                    // The ragdoll pool is the last slice and is reached through the
                    // noMoreDollPassenger flag.
                    for (int i = ragdoll_passenger.Length - 1; i >= 0; i--)
                    {
                        if (!ragdoll_passenger[i].activeSelf)
                        {
                            selectedPassenger = ragdoll_passenger[i];
                            passengerProfilePic = ragdoll_profilePic;
                        }
                    }
                }
                // A bought character is always accessible, without any check on the car's class,
                // and its fare is the special rate.
                accessable = true;
                // Set even when the chosen pool had no free object. The method then returns false,
                // and the next roll overwrites passengerClass again.
                passengerClass = PassengerClass.Special;
            }
            else
            {
                // Beginner, Easy and Started share the easy weights. A game state not named in
                // this chain or in the VeryHard check below rolls no class, so passengerClass
                // keeps its last value, which can be Special from an earlier roll. The switch
                // below has no Special case and would then leave selectedPassenger null.
                if (GameController.gameState == GameState.Easy || GameController.gameState == GameState.Beginner || GameController.gameState == GameState.Started)
                {
                    // The roll runs between 0 and the total weight, which is 0 to 1.0 with the
                    // defaults.
                    chance = Random.Range(0.0f, (easy_classOneChance + easy_classTwoChance + easy_classThreeChance + easy_classFourChance + easy_classFiveChance));
                    // With the default weights the slices are: One below 0.5, Two from 0.5 to 0.7,
                    // Three from 0.7 to 0.8, Four from 0.8 to 0.9, and Five from 0.9 to 1.0. A
                    // roll of 0.65 gives class Two.
                    if (chance < (easy_classOneChance))
                    {
                        passengerClass = PassengerClass.One;
                    }
                    else if (chance >= easy_classOneChance && chance < easy_classOneChance + easy_classTwoChance)
                    {
                        passengerClass = PassengerClass.Two;
                    }
                    else if (chance >= easy_classOneChance + easy_classTwoChance && chance < easy_classOneChance + easy_classTwoChance + easy_classThreeChance)
                    {
                        passengerClass = PassengerClass.Three;
                    }
                    else if (chance >= easy_classOneChance + easy_classTwoChance + easy_classThreeChance && chance < easy_classOneChance + easy_classTwoChance + easy_classThreeChance + easy_classFourChance)
                    {
                        passengerClass = PassengerClass.Four;
                    }
                    else if (chance >= easy_classOneChance + easy_classTwoChance + easy_classThreeChance + easy_classFourChance && chance < easy_classOneChance + easy_classTwoChance + easy_classThreeChance + easy_classFourChance + easy_classFiveChance)
                    {
                        passengerClass = PassengerClass.Five;
                    }
                }
                else if (GameController.gameState == GameState.Normal)
                {
                    // Same slicing, using the Normal weights.
                    chance = Random.Range(0.0f, (normal_classOneChance + normal_classTwoChance + normal_classThreeChance + normal_classFourChance + normal_classFiveChance));
                    if (chance < (normal_classOneChance))
                    {
                        passengerClass = PassengerClass.One;
                    }
                    else if (chance >= normal_classOneChance && chance < normal_classOneChance + normal_classTwoChance)
                    {
                        passengerClass = PassengerClass.Two;
                    }
                    else if (chance >= normal_classOneChance + normal_classTwoChance && chance < normal_classOneChance + normal_classTwoChance + normal_classThreeChance)
                    {
                        passengerClass = PassengerClass.Three;
                    }
                    else if (chance >= normal_classOneChance + normal_classTwoChance + normal_classThreeChance && chance < normal_classOneChance + normal_classTwoChance + normal_classThreeChance + normal_classFourChance)
                    {
                        passengerClass = PassengerClass.Four;
                    }
                    else if (chance >= normal_classOneChance + normal_classTwoChance + normal_classThreeChance + normal_classFourChance && chance < normal_classOneChance + normal_classTwoChance + normal_classThreeChance + normal_classFourChance + normal_classFiveChance)
                    {
                        passengerClass = PassengerClass.Five;
                    }
                }
                else if (GameController.gameState == GameState.Hard)
                {
                    // Same slicing, using the Hard weights.
                    chance = Random.Range(0.0f, (hard_classOneChance + hard_classTwoChance + hard_classThreeChance + hard_classFourChance + hard_classFiveChance));
                    if (chance < (hard_classOneChance))
                    {
                        passengerClass = PassengerClass.One;
                    }
                    else if (chance >= hard_classOneChance && chance < hard_classOneChance + hard_classTwoChance)
                    {
                        passengerClass = PassengerClass.Two;
                    }
                    else if (chance >= hard_classOneChance + hard_classTwoChance && chance < hard_classOneChance + hard_classTwoChance + hard_classThreeChance)
                    {
                        passengerClass = PassengerClass.Three;
                    }
                    else if (chance >= hard_classOneChance + hard_classTwoChance + hard_classThreeChance && chance < hard_classOneChance + hard_classTwoChance + hard_classThreeChance + hard_classFourChance)
                    {
                        passengerClass = PassengerClass.Four;
                    }
                    else if (chance >= hard_classOneChance + hard_classTwoChance + hard_classThreeChance + hard_classFourChance && chance < hard_classOneChance + hard_classTwoChance + hard_classThreeChance + hard_classFourChance + hard_classFiveChance)
                    {
                        passengerClass = PassengerClass.Five;
                    }
                }
                // This is a separate if rather than part of the chain, but gameState holds one
                // value, so at most one of these blocks runs.
                if (GameController.gameState == GameState.VeryHard)
                {
                    // Same slicing, using the VeryHard weights.
                    chance = Random.Range(0.0f, (veryHard_classOneChance + veryHard_classTwoChance + veryHard_classThreeChance + veryHard_classFourChance + veryHard_classFiveChance));
                    if (chance < (veryHard_classOneChance))
                    {
                        passengerClass = PassengerClass.One;
                    }
                    else if (chance >= veryHard_classOneChance && chance < veryHard_classOneChance + veryHard_classTwoChance)
                    {
                        passengerClass = PassengerClass.Two;
                    }
                    else if (chance >= veryHard_classOneChance + veryHard_classTwoChance && chance < veryHard_classOneChance + veryHard_classTwoChance + veryHard_classThreeChance)
                    {
                        passengerClass = PassengerClass.Three;
                    }
                    else if (chance >= veryHard_classOneChance + veryHard_classTwoChance + veryHard_classThreeChance && chance < veryHard_classOneChance + veryHard_classTwoChance + veryHard_classThreeChance + veryHard_classFourChance)
                    {
                        passengerClass = PassengerClass.Four;
                    }
                    else if (chance >= veryHard_classOneChance + veryHard_classTwoChance + veryHard_classThreeChance + veryHard_classFourChance && chance < veryHard_classOneChance + veryHard_classTwoChance + veryHard_classThreeChance + veryHard_classFourChance + veryHard_classFiveChance)
                    {
                        passengerClass = PassengerClass.Five;
                    }
                }


                // Same man-or-woman search as in SelectCertainPassenger: a coin flip picks one
                // pool, the search stops at the highest-index free object, and a full pool leaves
                // selectedPassenger null.
                switch (passengerClass)
                {
                    case PassengerClass.One:
                        chance = Random.Range(0.0f, 2.0f);
                        if (chance < 1)
                        {
                            for (int i = veryLowClassMan_passenger.Length - 1; i >= 0; i--)
                            {
                                if (!veryLowClassMan_passenger[i].activeSelf)
                                {
                                    selectedPassenger = veryLowClassMan_passenger[i];
                                    passengerProfilePic = veryLowClassMan_profilePic;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            for (int i = veryLowClassWoman_passenger.Length - 1; i >= 0; i--)
                            {
                                if (!veryLowClassWoman_passenger[i].activeSelf)
                                {
                                    selectedPassenger = veryLowClassWoman_passenger[i];
                                    passengerProfilePic = veryLowClassWoman_profilePic;
                                    break;
                                }
                            }
                        }
                        break;
                    case PassengerClass.Two:
                        chance = Random.Range(0.0f, 2.0f);
                        if (chance < 1)
                        {
                            for (int i = lowClassMan_passenger.Length - 1; i >= 0; i--)
                            {
                                if (!lowClassMan_passenger[i].activeSelf)
                                {
                                    selectedPassenger = lowClassMan_passenger[i];
                                    passengerProfilePic = lowClassMan_profilePic;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            for (int i = lowClassWoman_passenger.Length - 1; i >= 0; i--)
                            {
                                if (!lowClassWoman_passenger[i].activeSelf)
                                {
                                    selectedPassenger = lowClassWoman_passenger[i];
                                    passengerProfilePic = lowClassWoman_profilePic;
                                    break;
                                }
                            }
                        }
                        break;
                    case PassengerClass.Three:
                        chance = Random.Range(0.0f, 2.0f);
                        if (chance < 1)
                        {
                            for (int i = normalClassMan_passenger.Length - 1; i >= 0; i--)
                            {
                                if (!normalClassMan_passenger[i].activeSelf)
                                {
                                    selectedPassenger = normalClassMan_passenger[i];
                                    passengerProfilePic = normalClassMan_profilePic;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            for (int i = normalClassWoman_passenger.Length - 1; i >= 0; i--)
                            {
                                if (!normalClassWoman_passenger[i].activeSelf)
                                {
                                    selectedPassenger = normalClassWoman_passenger[i];
                                    passengerProfilePic = normalClassWoman_profilePic;
                                    break;
                                }
                            }
                        }
                        break;
                    case PassengerClass.Four:
                        chance = Random.Range(0.0f, 2.0f);
                        if (chance < 1)
                        {
                            for (int i = highClassMan_passenger.Length - 1; i >= 0; i--)
                            {
                                if (!highClassMan_passenger[i].activeSelf)
                                {
                                    selectedPassenger = highClassMan_passenger[i];
                                    passengerProfilePic = highClassMan_profilePic;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            for (int i = highClassWoman_passenger.Length - 1; i >= 0; i--)
                            {
                                if (!highClassWoman_passenger[i].activeSelf)
                                {
                                    selectedPassenger = highClassWoman_passenger[i];
                                    passengerProfilePic = highClassWoman_profilePic;
                                    break;
                                }
                            }
                        }
                        break;
                    case PassengerClass.Five:
                        chance = Random.Range(0.0f, 2.0f);
                        if (chance < 1)
                        {
                            for (int i = veryHighClassMan_passenger.Length - 1; i >= 0; i--)
                            {
                                if (!veryHighClassMan_passenger[i].activeSelf)
                                {
                                    selectedPassenger = veryHighClassMan_passenger[i];
                                    passengerProfilePic = veryHighClassMan_profilePic;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            for (int i = veryHighClassWoman_passenger.Length - 1; i >= 0; i--)
                            {
                                if (!veryHighClassWoman_passenger[i].activeSelf)
                                {
                                    selectedPassenger = veryHighClassWoman_passenger[i];
                                    passengerProfilePic = veryHighClassWoman_profilePic;
                                    break;
                                }
                            }
                        }
                        break;

                }
                // Only a found passenger updates accessable; the car-class check is the same as in
                // SelectCertainPassenger.
                if (selectedPassenger != null)
                {
                    if ((int)Car_Controller.instance.carClass >= (int)passengerClass)
                    {
                        accessable = true;
                    }
                    else
                    {
                        accessable = false;
                    }
                }
            }
        }
        // The result is whether selectedPassenger was set, whichever branch ran; Start and
        // RevertPassenger retry on false.
        if (selectedPassenger == null)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Draws the trip length from the bounds of the current difficulty, using Unity's integer
    /// Random.Range with an exclusive upper bound. Game states not listed here leave
    /// destinationLenght unchanged.
    /// </summary>
    void SetDestinationLenght()
    {
        if (GameController.gameState == GameState.Beginner || GameController.gameState == GameState.Easy || GameController.gameState == GameState.Started)
        {
            // With the defaults this gives lengths 3 to 6.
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

    }

    /// <summary>
    /// Multiplies destinationLenght by the rate for passengerClass; a class with no case leaves
    /// travelCost unchanged. It must run after SetDestinationLenght, as Start and RevertPassenger
    /// arrange. For example, a class Five trip of length 12 costs 12 * 30 = 360.
    /// </summary>
    void SetTravelCost()
    {
        switch (passengerClass)
        {
            case PassengerClass.One:
                travelCost = destinationLenght * classOneCostRefrence;
                break;
            case PassengerClass.Two:
                travelCost = destinationLenght * classTwoCostRefrence;
                break;
            case PassengerClass.Three:
                travelCost = destinationLenght * classThreeCostRefrence;
                break;
            case PassengerClass.Four:
                travelCost = destinationLenght * classFourCostRefrence;
                break;
            case PassengerClass.Five:
                travelCost = destinationLenght * classFiveCostRefrence;
                break;
            case PassengerClass.Special:
                travelCost = destinationLenght * specialClassCostRefrence;
                break;
        }
    }

    /// <summary>
    /// Colours the passenger area by trip length, using thresholds at one and two thirds of
    /// easy_minDestinationLenght plus veryHard_maxDestinationLenght.
    /// </summary>
    public void SetAreaColor()
    {
        // Mathf.Floor applies to the sum before the cast, and the division is integer division.
        // With the defaults, 3 + 22 = 25 and 25 / 3 = 8, so lengths up to 8 are green, 9 to 15
        // yellow, and 16 or more red.
        int lenght = (int)Mathf.Floor(easy_minDestinationLenght + veryHard_maxDestinationLenght) / 3;
        // With the default bounds, every Easy trip (3 to 6) is green and Normal trips (5 to 11)
        // are green or yellow. Hard trips (10 to 16) are yellow except 16, and VeryHard trips (15
        // to 21) are red except 15.
        if (destinationLenght <= lenght)
        {
            // DontRequireReceiver means nothing is reported when no component on PassengerArea has
            // a SetColorSprite method.
            PassengerArea.SendMessage("SetColorSprite", AreaColor.Green, SendMessageOptions.DontRequireReceiver);
        }
        else if (destinationLenght > lenght && destinationLenght < lenght * 2)
        {
            PassengerArea.SendMessage("SetColorSprite", AreaColor.Yellow, SendMessageOptions.DontRequireReceiver);
        }
        else if (destinationLenght >= lenght * 2)
        {
            PassengerArea.SendMessage("SetColorSprite", AreaColor.Red, SendMessageOptions.DontRequireReceiver);
        }



    }

    /// <summary>
    /// Unlike the colour messages, this SendMessage uses the default option, so Unity logs an error
    /// if no component on PassengerArea has a HidePassengerArea method.
    /// </summary>
    public void HidePassengerArea()
    {
        PassengerArea.SendMessage("HidePassengerArea");
    }

    /// <summary>
    /// SpawnPassenger expects selectedPassenger to be set already; with none (a forced class or car
    /// with no free passenger) it spawns nothing and marks the spot inaccessible, so the area is
    /// hidden. It activates the chosen pool object instead of creating a new one, and an active
    /// object is skipped by every later search.
    /// </summary>
    void SpawnPassenger()
    {
        if (selectedPassenger == null)
        {
            accessable = false;
            return;
        }
        selectedPassenger.SetActive(true);
        spawnedPassenger = selectedPassenger;
        // The passenger is placed at the spawner's own position and re-parented to the spawner's
        // grandparent. The spawner must therefore have a parent, since transform.parent.parent is
        // read.
        spawnedPassenger.transform.position = transform.position;
        spawnedPassenger.transform.parent = transform.parent.parent;
        // Every pool object must carry a Passenger_Controller_v2. It receives this spot's
        // accessable value before RevertMe is called on it.
        Passenger_Controller_v2 tempPassengerController = spawnedPassenger.transform.GetComponent<Passenger_Controller_v2>();
        tempPassengerController.accessable = accessable;
        tempPassengerController.RevertMe();
        // GetComponent is called twice on PassengerArea, and both calls must find a
        // PassengerArea_Controller. That controller receives the passenger's transform and the
        // name taken from the passenger's own controller.
        PassengerArea.GetComponent<PassengerArea_Controller>().Passenger = spawnedPassenger.transform;
        PassengerArea.GetComponent<PassengerArea_Controller>().myPassengerName = tempPassengerController.myName;
        // The side messages use DontRequireReceiver, so a passenger object without these methods
        // is left as it is.
        if (mySide == PassengerSide.UpSide)
        {
            spawnedPassenger.transform.SendMessage("SetSpriteLayerForUpSide", SendMessageOptions.DontRequireReceiver);
            spawnedPassenger.transform.SendMessage("LookAtRight", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            spawnedPassenger.transform.SendMessage("SetSpriteLayerForDownSide", SendMessageOptions.DontRequireReceiver);
            spawnedPassenger.transform.SendMessage("LookAtLeft", SendMessageOptions.DontRequireReceiver);
        }
    }
}
