/*
 * Keeps static mission counters in two tiers: temporary counts for the current run and total
 * counts that build up across runs. Gameplay code reports events through the Add methods: crashes
 * into cars or barriers, passengers picked up or dropped per car class, item use, coin pickups,
 * flier registrations and competition wins. Each total grows only while its permit flag is true,
 * and most total increments are saved at once through SaveLoad_Controller. ResetTemporaryData
 * clears the run-level counts and item-use flags, while totals and permit flags carry over.
 * Everything is static, so all callers share the counters and need no instance of the component.
 */
using UnityEngine;

public class MissionDataBase : MonoBehaviour
{

    #region Passenger Accident

    /// <summary>
    /// Permit flags gate only the total counters; a crash always raises its temporary counter.
    /// While a flag is false, its total never changes.
    /// </summary>
    public static bool permitCountingTotalPrideAccident;
    public static bool permitCountingTotalNissanAccident;
    public static bool permitCountingTotalMinibusAccident;
    public static bool permitCountingTotalBusAccident;

    /// <summary>
    /// Per-run crash counts by car type, raised on every matching AddAccidentCar call and set back
    /// to zero by ResetTemporaryData.
    /// </summary>
    [HideInInspector] public static int tempCountOfPrideAccident;
    [HideInInspector] public static int tempCountOfNissanAccident;
    [HideInInspector] public static int tempCountOfMinibusAccident;
    [HideInInspector] public static int tempCountOfBusAccident;
    /// <summary>
    /// Raised on each AddAccidentCar call with havePassenger true, whatever the car type; unlike
    /// the counts above it has no permit flag and no total.
    /// </summary>
    [HideInInspector] public static int tempCountAccidentWhilePassenger;

    /// <summary>
    /// Lifetime per-type crash counts. Each raise is followed by SaveMissionTotalData, and
    /// ResetTemporaryData leaves them untouched.
    /// </summary>
    [HideInInspector] public static int totalCountOfPrideAccident;
    [HideInInspector] public static int totalCountOfNissanAccident;
    [HideInInspector] public static int totalCountOfMinibusAccident;
    [HideInInspector] public static int totalCountOfBusAccident;

    /// <summary>
    /// The one flag here with an explicit initializer; static bool fields start false anyway, so
    /// every permit flag begins off until other code turns it on.
    /// </summary>
    public static bool permitCountingTotalAccident = false;
    /// <summary>
    /// Counts every car crash while permitCountingTotalAccident is true, regardless of type or
    /// passenger.
    /// </summary>
    [HideInInspector] public static int totalAccidentCount;

    public static bool permitCountingTotalBarrierAccident;
    public static bool permitCountingTotalHendooneAccident;
    public static bool permitCountingTotalKhakAccident;
    public static bool permitCountingTotalTrashPrideAccident;

    /// <summary>
    /// Barrier crash totals. totalCountBarrierAccident counts any barrier type, the other three
    /// each count one BarrierType, and each has its own flag.
    /// </summary>
    [HideInInspector] public static int totalCountBarrierAccident;
    [HideInInspector] public static int totalCountHendooneAccident;
    [HideInInspector] public static int totalCountKhakAccident;
    [HideInInspector] public static int totalCountTrashPrideAccident;

    /// <summary>
    /// Per-run barrier counts; tempCountBarrierAccident rises on every barrier crash with no flag
    /// check.
    /// </summary>
    [HideInInspector] public static int tempCountBarrierAccident;
    [HideInInspector] public static int tempCountHendooneAccident;
    [HideInInspector] public static int tempCountKhakAccident;
    [HideInInspector] public static int tempCountTrashPrideAccident;

    #endregion

    #region Passenger Interactions

    /// <summary>
    /// Passenger totals save through SaveMissionTotalData_Passengers, not SaveMissionTotalData. The
    /// overall flag and each per-class flag are checked independently, so either total can grow
    /// without the other.
    /// </summary>
    public static bool permitCountingTotalPassengerPickUp;
    public static bool permitCountingTotalPassengerExactDroped;
    public static bool permitCountingTotalPassengerOverDroped;

    /// <summary>
    /// Suffixes One to Five match CarClass.One to CarClass.Five in the switch statements below.
    /// </summary>
    public static bool permitCountingTotalPassengerPickedUp_CarOne;
    public static bool permitCountingTotalPassengerPickedUp_CarTwo;
    public static bool permitCountingTotalPassengerPickedUp_CarThree;
    public static bool permitCountingTotalPassengerPickedUp_CarFour;
    public static bool permitCountingTotalPassengerPickedUp_CarFive;

    public static bool permitCountingTotalPassengerExactDroped_CarOne;
    public static bool permitCountingTotalPassengerExactDroped_CarTwo;
    public static bool permitCountingTotalPassengerExactDroped_CarThree;
    public static bool permitCountingTotalPassengerExactDroped_CarFour;
    public static bool permitCountingTotalPassengerExactDroped_CarFive;

    public static bool permitCountingTotalPassengerOverDroped_CarOne;
    public static bool permitCountingTotalPassengerOverDroped_CarTwo;
    public static bool permitCountingTotalPassengerOverDroped_CarThree;
    public static bool permitCountingTotalPassengerOverDroped_CarFour;
    public static bool permitCountingTotalPassengerOverDroped_CarFive;


    /// <summary>
    /// Per-run passenger counts, raised on every call with no flag check and cleared by
    /// ResetTemporaryData.
    /// </summary>
    [HideInInspector] public static int tempPassengerPickUpCount;
    [HideInInspector] public static int tempPassengerExactDropCount;
    [HideInInspector] public static int tempPassengerOverDropCount;

    [HideInInspector] public static int tempPassengerPickUpCount_CarOne;
    [HideInInspector] public static int tempPassengerPickUpCount_CarTwo;
    [HideInInspector] public static int tempPassengerPickUpCount_CarThree;
    [HideInInspector] public static int tempPassengerPickUpCount_CarFour;
    [HideInInspector] public static int tempPassengerPickUpCount_CarFive;

    [HideInInspector] public static int tempPassengerExactDropCount_CarOne;
    [HideInInspector] public static int tempPassengerExactDropCount_CarTwo;
    [HideInInspector] public static int tempPassengerExactDropCount_CarThree;
    [HideInInspector] public static int tempPassengerExactDropCount_CarFour;
    [HideInInspector] public static int tempPassengerExactDropCount_CarFive;

    [HideInInspector] public static int tempPassengerOverDropCount_CarOne;
    [HideInInspector] public static int tempPassengerOverDropCount_CarTwo;
    [HideInInspector] public static int tempPassengerOverDropCount_CarThree;
    [HideInInspector] public static int tempPassengerOverDropCount_CarFour;
    [HideInInspector] public static int tempPassengerOverDropCount_CarFive;

    /// <summary>
    /// Lifetime passenger counts, changed only under their permit flags.
    /// </summary>
    [HideInInspector] public static int totalPickUpPassengerCount;
    [HideInInspector] public static int totalExactDropPassengerCount;
    [HideInInspector] public static int totalOverDropPassengerCount;

    [HideInInspector] public static int totalPickUpPassengerCount_CarOne;
    [HideInInspector] public static int totalPickUpPassengerCount_CarTwo;
    [HideInInspector] public static int totalPickUpPassengerCount_CarThree;
    [HideInInspector] public static int totalPickUpPassengerCount_CarFour;
    [HideInInspector] public static int totalPickUpPassengerCount_CarFive;

    [HideInInspector] public static int totalExactDropPassengerCount_CarOne;
    [HideInInspector] public static int totalExactDropPassengerCount_CarTwo;
    [HideInInspector] public static int totalExactDropPassengerCount_CarThree;
    [HideInInspector] public static int totalExactDropPassengerCount_CarFour;
    [HideInInspector] public static int totalExactDropPassengerCount_CarFive;

    [HideInInspector] public static int totalOverDropPassengerCount_CarOne;
    [HideInInspector] public static int totalOverDropPassengerCount_CarTwo;
    [HideInInspector] public static int totalOverDropPassengerCount_CarThree;
    [HideInInspector] public static int totalOverDropPassengerCount_CarFour;
    [HideInInspector] public static int totalOverDropPassengerCount_CarFive;


    #endregion

    #region Store items

    /// <summary>
    /// The usedAny flags record whether an item was used at all in the current run. Each use sets
    /// its item's flag and usedAnyItem, and ResetTemporaryData sets them back to false.
    /// </summary>
    public static bool permitCountingTotalExtraLive;
    public static bool permitCountingTotalSlowMotion;
    public static bool permitCountingTotalNitro;
    public static bool permitCountingTotalComboPlus;
    public static bool permitToCountingTotalCoinMagnet;
    public static bool permitToCountingTotalSuperPower;
    public static bool permitCountingExtraLive;
    public static bool permitCountingSlowMotion;
    public static bool permitCountingNitro;
    public static bool permitCountingComboPlus;
    public static bool permitToCountingCoinMagnet;
    public static bool permitToCountingSuperPower;
    public static bool usedAnySlowMotionItem;
    public static bool usedAnyNitroItem;
    public static bool usedAnyExtraLive;
    public static bool usedAnyComboPlusItem;
    public static bool usedAnyCoinMagnetItem;
    public static bool usedAnySuperPowerItem;
    public static bool usedAnyItem;

    /// <summary>
    /// Per-run item use counts, raised on every use with no flag check.
    /// </summary>
    [HideInInspector] public static int tempCountOfExtraLive;
    [HideInInspector] public static int tempCountOfSlowMotionUsed;
    [HideInInspector] public static int tempCountOfNitroUsed;
    [HideInInspector] public static int tempCountOfComboPlusUsed;
    [HideInInspector] public static int tempCountOfCoinMagnetUsed;
    [HideInInspector] public static int tempCountOfSuperPowerUsed;


    /// <summary>
    /// Lifetime item use counts, each raised only under its own permit flag and saved right after.
    /// </summary>
    [HideInInspector] public static int totalCountOfExtraLiveUsed;
    [HideInInspector] public static int totalCountOfSlowMotionUsed;
    [HideInInspector] public static int totalCountOfNitroUsed;
    [HideInInspector] public static int totalCountOfComboPlusUsed;
    [HideInInspector] public static int totalCountOfCoinMagnetUsed;
    [HideInInspector] public static int totalCountOfSuperPowerUsed;

    #endregion

    #region break Lenght

    public static bool permitOfCountingBreakLenght;

    public static bool permitOfCountingTotalEarnedScore;
    public static bool permitOfCountingTotalTraveledDistance;
    public static bool permitOfCountingTotalBreakLenght;

    [HideInInspector] public static int totalEarnedScore;
    [HideInInspector] public static int totalTraveledDistance;
    [HideInInspector] public static int totalBreakLenght;



    #endregion

    #region Taken Coins

    /// <summary>
    /// Coin counters follow a different rule from the other tiers: the run count also needs a flag,
    /// the two counts are checked independently, and AddToCountOfTakeCoins calls no save method.
    /// </summary>
    [HideInInspector] public static int tempTakenCoinCount;
    [HideInInspector] public static int totalTakenCoinCount;
    public static bool permitToCountingTakenCoins;
    public static bool permitToCountingTotalTakenCoins;


    #endregion

    #region Register Flier count

    /// <summary>
    /// totalFlierRegister counts every registration while its flag is on, whatever the ContactType.
    /// It can therefore exceed the sum of the public and friend counts when their flags are off.
    /// </summary>
    [HideInInspector] public static int totalFlierRegister;
    [HideInInspector] public static int totalPublicRegisterFlierCount;
    [HideInInspector] public static int totalFriendRegisterFlierCount;

    public static bool permitOfCountingTotalFlier;
    public static bool permitOfCountingFriendRegisterFlier;
    public static bool permitOfCountingPublicRegisterFlier;


    #endregion

    #region Multyplayer

    /// <summary>
    /// Raised and saved by AddToCountOfCompetitionWins only while permitOfCountingTotalCompWin is
    /// true; there is no run-level count.
    /// </summary>
    [HideInInspector] public static int totalCompetitionWinsCount;

    public static bool permitOfCountingTotalCompWin;


    #endregion

    #region Methods

    /// <summary>
    /// Zeroes every temporary counter and usedAny flag for a new run. Totals and permit flags are
    /// not touched, so a permit flag set before a run keeps counting totals through it.
    /// </summary>
    public static void ResetTemporaryData()
    {
        tempCountOfPrideAccident = 0;
        tempCountOfNissanAccident = 0;
        tempCountOfMinibusAccident = 0;
        tempCountOfBusAccident = 0;
        tempCountAccidentWhilePassenger = 0;

        tempCountBarrierAccident = 0;
        tempCountHendooneAccident = 0;
        tempCountKhakAccident = 0;
        tempCountTrashPrideAccident = 0;

        tempPassengerPickUpCount = 0;
        tempPassengerExactDropCount = 0;
        tempPassengerOverDropCount = 0;

        tempPassengerPickUpCount_CarOne = 0;
        tempPassengerPickUpCount_CarTwo = 0;
        tempPassengerPickUpCount_CarThree = 0;
        tempPassengerPickUpCount_CarFour = 0;
        tempPassengerPickUpCount_CarFive = 0;

        tempPassengerExactDropCount_CarOne = 0;
        tempPassengerExactDropCount_CarTwo = 0;
        tempPassengerExactDropCount_CarThree = 0;
        tempPassengerExactDropCount_CarFour = 0;
        tempPassengerExactDropCount_CarFive = 0;

        tempPassengerOverDropCount_CarOne = 0;
        tempPassengerOverDropCount_CarTwo = 0;
        tempPassengerOverDropCount_CarThree = 0;
        tempPassengerOverDropCount_CarFour = 0;
        tempPassengerOverDropCount_CarFive = 0;



        tempCountOfSuperPowerUsed = 0;
        tempCountOfCoinMagnetUsed = 0;
        tempCountOfSlowMotionUsed = 0;
        tempCountOfNitroUsed = 0;
        tempCountOfComboPlusUsed = 0;
        tempCountOfExtraLive = 0;

        usedAnySlowMotionItem = false;
        usedAnyNitroItem = false;
        usedAnyExtraLive = false;
        usedAnyComboPlusItem = false;
        usedAnySuperPowerItem = false;
        usedAnyCoinMagnetItem = false;

        usedAnyItem = false;

        tempTakenCoinCount = 0;
    }

    /// <summary>
    /// Counts one crash into a car. A Pride crash with a passenger and both
    /// permitCountingTotalAccident and permitCountingTotalPrideAccident true raises
    /// totalAccidentCount, tempCountAccidentWhilePassenger, tempCountOfPrideAccident and
    /// totalCountOfPrideAccident by one each, and it saves twice. With both flags false, only the
    /// two temporary counts change and nothing is saved.
    /// </summary>
    public static void AddAccidentCar(PeopleCarType type , bool havePassenger)
    {
        if (permitCountingTotalAccident)
        {
            totalAccidentCount++;

            SaveLoad_Controller.instance.SaveMissionTotalData();
        }

        if(havePassenger)
        {
            tempCountAccidentWhilePassenger++;
        }

        // A type with no case here changes only the counts raised above the switch.
        switch (type)
        {
            case PeopleCarType.Bus:
                tempCountOfBusAccident++;
                if (permitCountingTotalBusAccident)
                {
                    totalCountOfBusAccident++;
                    SaveLoad_Controller.instance.SaveMissionTotalData();
                }
                break;
            case PeopleCarType.Minibus:
                tempCountOfMinibusAccident++;
                if (permitCountingTotalMinibusAccident)
                {
                    totalCountOfMinibusAccident++;
                    SaveLoad_Controller.instance.SaveMissionTotalData();
                }
                break;
            case PeopleCarType.Pride:
                tempCountOfPrideAccident++;
                if (permitCountingTotalPrideAccident)
                {
                    totalCountOfPrideAccident++;
                    SaveLoad_Controller.instance.SaveMissionTotalData();
                }
                break;
            case PeopleCarType.Nissan:
                tempCountOfNissanAccident++;
                if (permitCountingTotalNissanAccident)
                {
                    totalCountOfNissanAccident++;
                    SaveLoad_Controller.instance.SaveMissionTotalData();
                }
                break;
        }


    }

    /// <summary>
    /// Counts one barrier crash. The all-barrier counters rise first, then the switch adds one to
    /// the counters of the matching BarrierType. With permitCountingTotalBarrierAccident and
    /// permitCountingTotalKhakAccident both true, a Khak crash raises four counters and saves
    /// twice.
    /// </summary>
    public static void AddAccidentBarrier(BarrierType type)
    {
        tempCountBarrierAccident++;
        if (permitCountingTotalBarrierAccident)
        {
            totalCountBarrierAccident++;
            SaveLoad_Controller.instance.SaveMissionTotalData();
        }

        switch (type)
        {
            case BarrierType.Khak:
                tempCountKhakAccident++;
                if(permitCountingTotalKhakAccident)
                {
                    totalCountKhakAccident++;
                    SaveLoad_Controller.instance.SaveMissionTotalData();
                }
                break;

            case BarrierType.NissanHendonoe:
                tempCountHendooneAccident++;
                if(permitCountingTotalHendooneAccident)
                {
                    totalCountHendooneAccident++;
                    SaveLoad_Controller.instance.SaveMissionTotalData();
                }
                break;

            case BarrierType.TrashPride:
                tempCountTrashPrideAccident++;
                if(permitCountingTotalTrashPrideAccident)
                {
                    totalCountTrashPrideAccident++;
                    SaveLoad_Controller.instance.SaveMissionTotalData();
                }
                break;
        }

    }

    /// <summary>
    /// Counts one passenger pick-up overall and for the car class. A pick-up in CarClass.Three with
    /// only permitCountingTotalPassengerPickedUp_CarThree true raises tempPassengerPickUpCount,
    /// tempPassengerPickUpCount_CarThree and totalPickUpPassengerCount_CarThree. It leaves
    /// totalPickUpPassengerCount unchanged and saves once.
    /// </summary>
    public static void AddToCountOfPickedUpPassenger(CarClass carClass)
    {
        tempPassengerPickUpCount++;
        if(permitCountingTotalPassengerPickUp)
        {
            totalPickUpPassengerCount++;
            SaveLoad_Controller.instance.SaveMissionTotalData_Passengers();
        }

        switch (carClass)
        {
            case CarClass.One:
                tempPassengerPickUpCount_CarOne++;
                if (permitCountingTotalPassengerPickedUp_CarOne)
                {
                    totalPickUpPassengerCount_CarOne++;
                    SaveLoad_Controller.instance.SaveMissionTotalData_Passengers();
                }
                break;
            case CarClass.Two:
                tempPassengerPickUpCount_CarTwo++;
                if (permitCountingTotalPassengerPickedUp_CarTwo)
                {
                    totalPickUpPassengerCount_CarTwo++;
                    SaveLoad_Controller.instance.SaveMissionTotalData_Passengers();
                }
                break;
            case CarClass.Three:
                tempPassengerPickUpCount_CarThree++;
                if (permitCountingTotalPassengerPickedUp_CarThree)
                {
                    totalPickUpPassengerCount_CarThree++;
                    SaveLoad_Controller.instance.SaveMissionTotalData_Passengers();
                }
                break;
            case CarClass.Four:
                tempPassengerPickUpCount_CarFour++;
                if (permitCountingTotalPassengerPickedUp_CarFour)
                {
                    totalPickUpPassengerCount_CarFour++;
                    SaveLoad_Controller.instance.SaveMissionTotalData_Passengers();
                }
                break;
            case CarClass.Five:
                tempPassengerPickUpCount_CarFive++;
                if (permitCountingTotalPassengerPickedUp_CarFive)
                {
                    totalPickUpPassengerCount_CarFive++;
                    SaveLoad_Controller.instance.SaveMissionTotalData_Passengers();
                }
                break;
        }
        
    }

    /// <summary>
    /// Same two-level pattern as the pick-up method, for exact drops: first the overall counters,
    /// then the counters of carClass, with each total saved right after it rises.
    /// </summary>
    public static void AddToCountOfExactDropedPassenger(CarClass carClass)
    {
        tempPassengerExactDropCount++;
        if (permitCountingTotalPassengerExactDroped)
        {
            totalExactDropPassengerCount++;
            SaveLoad_Controller.instance.SaveMissionTotalData_Passengers();
        }

        switch (carClass)
        {
            case CarClass.One:
                tempPassengerExactDropCount_CarOne++;
                if (permitCountingTotalPassengerExactDroped_CarOne)
                {
                    totalExactDropPassengerCount_CarOne++;
                    SaveLoad_Controller.instance.SaveMissionTotalData_Passengers();
                }
                break;
            case CarClass.Two:
                tempPassengerExactDropCount_CarTwo++;
                if (permitCountingTotalPassengerExactDroped_CarTwo)
                {
                    totalExactDropPassengerCount_CarTwo++;
                    SaveLoad_Controller.instance.SaveMissionTotalData_Passengers();
                }
                break;
            case CarClass.Three:
                tempPassengerExactDropCount_CarThree++;
                if (permitCountingTotalPassengerExactDroped_CarThree)
                {
                    totalExactDropPassengerCount_CarThree++;
                    SaveLoad_Controller.instance.SaveMissionTotalData_Passengers();
                }
                break;
            case CarClass.Four:
                tempPassengerExactDropCount_CarFour++;
                if (permitCountingTotalPassengerExactDroped_CarFour)
                {
                    totalExactDropPassengerCount_CarFour++;
                    SaveLoad_Controller.instance.SaveMissionTotalData_Passengers();
                }
                break;
            case CarClass.Five:
                tempPassengerExactDropCount_CarFive++;
                if (permitCountingTotalPassengerExactDroped_CarFive)
                {
                    totalExactDropPassengerCount_CarFive++;
                    SaveLoad_Controller.instance.SaveMissionTotalData_Passengers();
                }
                break;
        }
    }

    /// <summary>
    /// Mirrors the exact-drop method for over drops; only the counter set differs, and the flags
    /// and saves follow the same rule.
    /// </summary>
    public static void AddToCountOfOverDropedPassenger(CarClass carClass)
    {
        tempPassengerOverDropCount++;
        if (permitCountingTotalPassengerOverDroped)
        {
            totalOverDropPassengerCount++;
            SaveLoad_Controller.instance.SaveMissionTotalData_Passengers();
        }

        switch (carClass)
        {
            case CarClass.One:
                tempPassengerOverDropCount_CarOne++;
                if (permitCountingTotalPassengerOverDroped_CarOne)
                {
                    totalOverDropPassengerCount_CarOne++;
                    SaveLoad_Controller.instance.SaveMissionTotalData_Passengers();
                }
                break;

            case CarClass.Two:
                tempPassengerOverDropCount_CarTwo++;
                if (permitCountingTotalPassengerOverDroped_CarTwo)
                {
                    totalOverDropPassengerCount_CarTwo++;
                    SaveLoad_Controller.instance.SaveMissionTotalData_Passengers();
                }
                break;

            case CarClass.Three:
                tempPassengerOverDropCount_CarThree++;
                if (permitCountingTotalPassengerOverDroped_CarThree)
                {
                    totalOverDropPassengerCount_CarThree++;
                    SaveLoad_Controller.instance.SaveMissionTotalData_Passengers();
                }
                break;

            case CarClass.Four:
                tempPassengerOverDropCount_CarFour++;
                if (permitCountingTotalPassengerOverDroped_CarFour)
                {
                    totalOverDropPassengerCount_CarFour++;
                    SaveLoad_Controller.instance.SaveMissionTotalData_Passengers();
                }
                break;

            case CarClass.Five:
                tempPassengerOverDropCount_CarFive++;
                if (permitCountingTotalPassengerOverDroped_CarFive)
                {
                    totalOverDropPassengerCount_CarFive++;
                    SaveLoad_Controller.instance.SaveMissionTotalData_Passengers();
                }
                break;

        }
    }


    /// <summary>
    /// Each item-use method follows one pattern: mark usedAnyItem and the item's own usedAny flag,
    /// raise the run count, then raise and save the total only under its permit flag. A second use
    /// in the same run leaves the flags true and brings the run count to 2.
    /// </summary>
    public static void AddToCountOfUsedExtraLive()
    {
        usedAnyItem = true;
        usedAnyExtraLive = true;
        tempCountOfExtraLive++;
        if (permitCountingTotalExtraLive)
        {
            totalCountOfExtraLiveUsed++;
            SaveLoad_Controller.instance.SaveMissionTotalData();
        }
    }

    public static void AddToCountOfUsedNitro()
    {
        usedAnyItem = true;
        usedAnyNitroItem = true;
        tempCountOfNitroUsed++;
        if (permitCountingTotalNitro)
        {
            totalCountOfNitroUsed++;
            SaveLoad_Controller.instance.SaveMissionTotalData();
        }
    }

    public static void AddToCountOfUsedSlowMotion()
    {
        usedAnyItem = true;
        usedAnySlowMotionItem = true;
        tempCountOfSlowMotionUsed++;
        if(permitCountingTotalSlowMotion)
        {
            totalCountOfSlowMotionUsed++;
            SaveLoad_Controller.instance.SaveMissionTotalData();
        }
    }

    public static void AddToCountOfUsedComboPlus()
    {
        usedAnyItem = true;
        usedAnyComboPlusItem = true;
        tempCountOfComboPlusUsed++;
        if (permitCountingTotalComboPlus)
        {
            totalCountOfComboPlusUsed++;
            SaveLoad_Controller.instance.SaveMissionTotalData();
        }
    }

    public static void AddToCountOfUsedCoinMagnet()
    {
        usedAnyItem = true;
        usedAnyCoinMagnetItem = true;
        tempCountOfCoinMagnetUsed++;
        if (permitToCountingTotalCoinMagnet)
        {
            totalCountOfCoinMagnetUsed++;
            SaveLoad_Controller.instance.SaveMissionTotalData();
        }
    }

    public static void AddToCountOfUsedSuperPower()
    {
        usedAnyItem = true;
        usedAnySuperPowerItem = true;
        tempCountOfSuperPowerUsed++;
        if (permitToCountingTotalSuperPower)
        {
            totalCountOfSuperPowerUsed++;
            SaveLoad_Controller.instance.SaveMissionTotalData();
        }
    }

    /// <summary>
    /// Either flag can be on alone: with only the total flag on, a pickup raises
    /// totalTakenCoinCount while tempTakenCoinCount stays where it was.
    /// </summary>
    public static void AddToCountOfTakeCoins()
    {
        if(permitToCountingTakenCoins)
        {
            tempTakenCoinCount++;
        }

        if(permitToCountingTotalTakenCoins)
        {
            totalTakenCoinCount++;
        }
    }

    /// <summary>
    /// The else-if means a registration adds to at most one of the public and friend counts, and
    /// only when the flag for its own type is on. A Friend registration with only the public flag
    /// on adds to neither.
    /// </summary>
    public static void AddToCountOfRegisteredFlier(ContactType type)
    {
        if (permitOfCountingPublicRegisterFlier && type == ContactType.Public)
        {
            totalPublicRegisterFlierCount++;
        }
        else if (permitOfCountingFriendRegisterFlier && type == ContactType.Friend)
        {
            totalFriendRegisterFlierCount++;
        }

        if (permitOfCountingTotalFlier)
        {
            totalFlierRegister++;
        }

        // The save runs whenever any of the three flags is on, even if this call changed nothing,
        // as with a Public registration when only the friend flag is on.
        if (permitOfCountingFriendRegisterFlier || permitOfCountingPublicRegisterFlier || permitOfCountingTotalFlier)
        {
            SaveLoad_Controller.instance.SaveMissionTotalData();
        }
    }

    public static void AddToCountOfCompetitionWins()
    {
        if(permitOfCountingTotalCompWin)
        {
            totalCompetitionWinsCount++;
            SaveLoad_Controller.instance.SaveMissionTotalData();
        }
    }


    #endregion
}
