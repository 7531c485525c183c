/*
 * Every value sits in PlayerPrefs under a fixed string key, so each load and save pair must use
 * the same key, and a renamed key makes the load fall back to its default. Booleans go through
 * SaveBool and LoadBool as the ints 1 and 0. Most loads pass the field's current value as the
 * default, so a key that was never saved leaves the field unchanged; the mission levels and totals
 * are the exception and default to 0. The missions' End methods first zero a MissionDataBase total
 * and then call the matching ResetSaved* method here, so memory and the saved copy reach zero
 * together.
 */
using System;
using UnityEngine;

/// <summary>
/// Keeps the player's progress in PlayerPrefs. Each Save* writes the value from the field that holds
/// it during play, and StartGameLoad puts every saved value back into that field at the start of
/// the game scene; the ticket fill time alone is loaded by TicketSystem_Controller.LoadTickets. Values
/// kept hidden in memory (DataHider, strings) are read and written only through their own getters
/// and setters.
/// </summary>
public class SaveLoad_Controller : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the missions and other controllers reach the saves through it, so it is null
    /// until this Awake has run.
    /// </summary>
    public static SaveLoad_Controller instance;

    void Awake()
    {
        instance = this;
    }

    #region Load

    /// <summary>
    /// Runs first in GameController.Start. A key that was never saved leaves its field at its
    /// starting value.
    /// Ends by giving the loaded mission slots their missions and starting the mission checks.
    /// </summary>
    public void StartGameLoad()
    {
        PlayerProperty_Controller property = PlayerProperty_Controller.instance;

        // The count setters add to the kept string, so each gets the difference to the saved count.
        property.AddTotalMoney(PlayerPrefs.GetInt("money", property.MoneyStr) - property.MoneyStr);
        // Example: with a saved extraLive of 5 and 2 held in memory, AddExtraLive gets 3 and the
        // count ends at 5. A key that was never saved returns the held count, so 0 is added.
        property.AddExtraLive(PlayerPrefs.GetInt("extraLive", property.ExtraLive) - property.ExtraLive);
        property.AddNitroItem(PlayerPrefs.GetInt("nitroItem", property.NitroItem) - property.NitroItem);
        property.AddSlowMotion(PlayerPrefs.GetInt("slowMotionItem", property.SlowMotionItem) - property.SlowMotionItem);
        property.AddCoinMagnet(PlayerPrefs.GetInt("coinMagnetItem", property.CoinMagnetItem) - property.CoinMagnetItem);
        property.AddSuperPower(PlayerPrefs.GetInt("superPowerItem", property.SuperPowerItem) - property.SuperPowerItem);
        property.AddComboItem(PlayerPrefs.GetInt("comboItem", property.ComboItem) - property.ComboItem);

        // SetCarProperty also counts the car, so an owned car is not set twice.
        foreach (CarModel car in Enum.GetValues(typeof(CarModel)))
        {
            // The key is built from the enum name, as "car_" + car, so renaming a CarModel member
            // loses that car's saved ownership.
            if (PlayerPrefs.GetInt("car_" + car, 0) == 1 && !property.CheckUnlockCar(car))
            {
                property.SetCarProperty(car);
            }
        }
        foreach (DriverName driver in Enum.GetValues(typeof(DriverName)))
        {
            // Drivers are unlocked without the already-owned check that cars get.
            if (PlayerPrefs.GetInt("driver_" + driver, 0) == 1)
            {
                property.SetUnlockDriver(driver);
            }
        }
        // The selected car and driver are kept as enum ints, so reordering CarModel or DriverName
        // changes which one comes back.
        PlayerProperty_Controller.selectedCar = (CarModel)PlayerPrefs.GetInt("selectedCar", (int)PlayerProperty_Controller.selectedCar);
        PlayerProperty_Controller.selectedDriver = (DriverName)PlayerPrefs.GetInt("selectedDriver", (int)PlayerProperty_Controller.selectedDriver);

        // Both name fields hold the player's name.
        SetPlayerName.playerName = PlayerPrefs.GetString("playerName", SetPlayerName.playerName);
        PlayerName_GameVersion_Controller.playerName = SetPlayerName.playerName;

        // PlayerLevel is static while CurrentExprience is read through
        // ExprienceController.instance, so that instance must already exist when this runs.
        ExprienceController.PlayerLevel = PlayerPrefs.GetInt("playerLevel", ExprienceController.PlayerLevel);
        ExprienceController.instance.CurrentExprience = PlayerPrefs.GetInt("currentExprience", ExprienceController.instance.CurrentExprience);

        // Power upgrade levels, each written by its own Save*Level method under the same key.
        ExtraPowers.NitroLevel = PlayerPrefs.GetInt("nitroLevel", ExtraPowers.NitroLevel);
        ExtraPowers.SlowMoLevel = PlayerPrefs.GetInt("slowMoLevel", ExtraPowers.SlowMoLevel);
        ExtraPowers.CoinMagnetLevel = PlayerPrefs.GetInt("coinMagnetLevel", ExtraPowers.CoinMagnetLevel);
        ExtraPowers.SuperPowerLevel = PlayerPrefs.GetInt("superPowerLevel", ExtraPowers.SuperPowerLevel);

        // Stored with SetFloat and read with GetFloat; GameOverSave is the only method here that
        // writes them.
        ScoreController.instance.BestScore = PlayerPrefs.GetFloat("bestScore", ScoreController.instance.BestScore);
        ScoreController.instance.MaxDrivedDistance = PlayerPrefs.GetFloat("maxDrivedDistance", ScoreController.instance.MaxDrivedDistance);
        ScoreController.bestRecordCarNum = PlayerPrefs.GetInt("bestRecordCarNum", ScoreController.bestRecordCarNum);

        // Runs before the missions load, and it may change the ticket fill time through
        // TicketSystem_Controller.
        LoadTelvelinMarketStuff();

        // LoadBool's default is the field's current value, so a flag that was never saved keeps
        // its value.
        AdadPlugin.showBannerAds = LoadBool("showBannerAds", AdadPlugin.showBannerAds);
        scr_ContactUs.getTelegramReward = LoadBool("telegramReward", scr_ContactUs.getTelegramReward);
        scr_ContactUs.getInstagramReward = LoadBool("instagramReward", scr_ContactUs.getInstagramReward);

        // Only keys holding 1 mark a tape bought; a tape with no saved key keeps whatever
        // boughtMusics already holds.
        foreach (MusicList music in Enum.GetValues(typeof(MusicList)))
        {
            if (PlayerPrefs.GetInt("music_" + music, 0) == 1)
            {
                Music_Controller.instance.boughtMusics[(int)music] = true;
            }
        }
        // Kept as the MusicList int; Music_Controller.Start reads it one frame later to choose the
        // first clip.
        Music_Controller.instance.lastPlayedMusic = (MusicList)PlayerPrefs.GetInt("lastPlayedMusic", (int)Music_Controller.instance.lastPlayedMusic);
        // With musicStoped true, ChangeMusic loads the clip but does not play it.
        Music_Controller.musicStoped = LoadBool("musicStoped", Music_Controller.musicStoped);

        // Must stay before the InitMissions call below, and so must the totals.
        LoadMissionsLevel();
        // The totals default to 0 rather than to the field's value, so anything set in memory
        // before this point is overwritten.
        LoadMissionTotalData();

        // Slot mission numbers and counters, all written together by SaveMissionProgress.
        Mission_Controller.currentMissionOneNum = PlayerPrefs.GetInt("currentMissionOneNum", Mission_Controller.currentMissionOneNum);
        Mission_Controller.currentMissionTwoNum = PlayerPrefs.GetInt("currentMissionTwoNum", Mission_Controller.currentMissionTwoNum);
        Mission_Controller.currentMissionThreeNum = PlayerPrefs.GetInt("currentMissionThreeNum", Mission_Controller.currentMissionThreeNum);
        Mission_Controller.lastMissionNum = PlayerPrefs.GetInt("lastMissionNum", Mission_Controller.lastMissionNum);
        Mission_Controller.doneMissionsCounter = PlayerPrefs.GetInt("doneMissionsCounter", Mission_Controller.doneMissionsCounter);
        MissionPageController.boughtMissionCounts = PlayerPrefs.GetInt("boughtMissionCounts", MissionPageController.boughtMissionCounts);

        // Init reads the mission levels loaded above.
        Mission_Controller.instance.InitMissions();
        // Started only after every slot has its mission from InitMissions.
        Mission_Controller.instance.StartWatchingForMissions();

        // The menu shows the loaded coins and level.
        MenuCanvasController.instance.RefreshTotalMoney();
        MenuCanvasController.instance.RefreshPlayerRank();
    }

    /// <summary>
    /// A half ticket time bought earlier halves the scene's fill time again, as the purchase did.
    /// CountDownTimer applies halfCoinItemWatchAds itself.
    /// </summary>
    void LoadTelvelinMarketStuff()
    {
        // Each purchase flag uses the field's current value as its default and is mirrored key for
        // key in SaveTelvelinMarketStuff.
        TelvelinMarketController.parentPrays = LoadBool("parentPrays", TelvelinMarketController.parentPrays);
        TelvelinMarketController.rentPlusOne = LoadBool("rentPlusOne", TelvelinMarketController.rentPlusOne);
        TelvelinMarketController.rentPlusTwo = LoadBool("rentPlusTwo", TelvelinMarketController.rentPlusTwo);
        TelvelinMarketController.providence = LoadBool("providence", TelvelinMarketController.providence);
        TelvelinMarketController.coinMagnetPlus = LoadBool("coinMagnetPlus", TelvelinMarketController.coinMagnetPlus);
        TelvelinMarketController.nitroPlus = LoadBool("nitroPlus", TelvelinMarketController.nitroPlus);
        TelvelinMarketController.slowMoPlus = LoadBool("slowMoPlus", TelvelinMarketController.slowMoPlus);
        TelvelinMarketController.superPowerPlus = LoadBool("superPowerPlus", TelvelinMarketController.superPowerPlus);
        TelvelinMarketController.halfCoinItemWatchAds = LoadBool("halfCoinItemWatchAds", TelvelinMarketController.halfCoinItemWatchAds);
        TelvelinMarketController.halfTicketTime = LoadBool("halfTicketTime", TelvelinMarketController.halfTicketTime);
        TelvelinMarketController.kingCasset = LoadBool("kingCasset", TelvelinMarketController.kingCasset);
        TelvelinMarketController.pinkPantherPassenger = LoadBool("pinkPantherPassenger", TelvelinMarketController.pinkPantherPassenger);
        TelvelinMarketController.spiderManPassenger = LoadBool("spiderManPassenger", TelvelinMarketController.spiderManPassenger);
        TelvelinMarketController.undertakerPassenger = LoadBool("undertakerPassenger", TelvelinMarketController.undertakerPassenger);
        TelvelinMarketController.batmanPassenger = LoadBool("batmanPassenger", TelvelinMarketController.batmanPassenger);
        TelvelinMarketController.sonicPassenger = LoadBool("sonicPassenger", TelvelinMarketController.sonicPassenger);
        TelvelinMarketController.marioPassenger = LoadBool("marioPassenger", TelvelinMarketController.marioPassenger);
        TelvelinMarketController.raphaelPassenger = LoadBool("raphaelPassenger", TelvelinMarketController.raphaelPassenger);
        TelvelinMarketController.noMoreDollPassenger = LoadBool("noMoreDollPassenger", TelvelinMarketController.noMoreDollPassenger);
        TelvelinMarketController.charliePassenger = LoadBool("charliePassenger", TelvelinMarketController.charliePassenger);
        TelvelinMarketController.donate = LoadBool("donate", TelvelinMarketController.donate);

        if (TelvelinMarketController.halfTicketTime)
        {
            TicketSystem_Controller.instance.MakeHalfFillTicketTime();
        }
    }

    /// <summary>
    /// Each Mission_N's level comes back under the key its End saves: "missionN_level". The
    /// setters hide the values through DataHider, as the missions do.
    /// </summary>
    void LoadMissionsLevel()
    {
        // Example: Mission_34.End saves under "mission34" + "_level", which is read back here; a
        // missing key loads level 0.
        Mission_1.MyLevel = PlayerPrefs.GetInt("mission1_level", 0);
        Mission_2.MyLevel = PlayerPrefs.GetInt("mission2_level", 0);
        Mission_3.MyLevel = PlayerPrefs.GetInt("mission3_level", 0);
        Mission_4.MyLevel = PlayerPrefs.GetInt("mission4_level", 0);
        Mission_5.MyLevel = PlayerPrefs.GetInt("mission5_level", 0);
        Mission_6.MyLevel = PlayerPrefs.GetInt("mission6_level", 0);
        Mission_7.MyLevel = PlayerPrefs.GetInt("mission7_level", 0);
        Mission_8.MyLevel = PlayerPrefs.GetInt("mission8_level", 0);
        Mission_9.MyLevel = PlayerPrefs.GetInt("mission9_level", 0);
        Mission_10.MyLevel = PlayerPrefs.GetInt("mission10_level", 0);
        Mission_11.MyLevel = PlayerPrefs.GetInt("mission11_level", 0);
        Mission_12.MyLevel = PlayerPrefs.GetInt("mission12_level", 0);
        Mission_13.MyLevel = PlayerPrefs.GetInt("mission13_level", 0);
        Mission_14.MyLevel = PlayerPrefs.GetInt("mission14_level", 0);
        Mission_15.MyLevel = PlayerPrefs.GetInt("mission15_level", 0);
        Mission_16.MyLevel = PlayerPrefs.GetInt("mission16_level", 0);
        Mission_17.MyLevel = PlayerPrefs.GetInt("mission17_level", 0);
        Mission_18.MyLevel = PlayerPrefs.GetInt("mission18_level", 0);
        Mission_19.MyLevel = PlayerPrefs.GetInt("mission19_level", 0);
        Mission_20.MyLevel = PlayerPrefs.GetInt("mission20_level", 0);
        Mission_21.MyLevel = PlayerPrefs.GetInt("mission21_level", 0);
        Mission_22.MyLevel = PlayerPrefs.GetInt("mission22_level", 0);
        Mission_23.MyLevel = PlayerPrefs.GetInt("mission23_level", 0);
        Mission_24.MyLevel = PlayerPrefs.GetInt("mission24_level", 0);
        Mission_25.MyLevel = PlayerPrefs.GetInt("mission25_level", 0);
        Mission_26.MyLevel = PlayerPrefs.GetInt("mission26_level", 0);
        Mission_27.MyLevel = PlayerPrefs.GetInt("mission27_level", 0);
        Mission_28.MyLevel = PlayerPrefs.GetInt("mission28_level", 0);
        Mission_29.MyLevel = PlayerPrefs.GetInt("mission29_level", 0);
        Mission_30.MyLevel = PlayerPrefs.GetInt("mission30_level", 0);
        Mission_31.MyLevel = PlayerPrefs.GetInt("mission31_level", 0);
        Mission_32.MyLevel = PlayerPrefs.GetInt("mission32_level", 0);
        Mission_33.MyLevel = PlayerPrefs.GetInt("mission33_level", 0);
        Mission_34.MyLevel = PlayerPrefs.GetInt("mission34_level", 0);
        Mission_35.MyLevel = PlayerPrefs.GetInt("mission35_level", 0);
        Mission_36.MyLevel = PlayerPrefs.GetInt("mission36_level", 0);
        Mission_37.MyLevel = PlayerPrefs.GetInt("mission37_level", 0);
        Mission_38.MyLevel = PlayerPrefs.GetInt("mission38_level", 0);
    }

    /// <summary>
    /// Every total shown here defaults to 0 when its key is missing, so a new player starts each
    /// counting mission from zero.
    /// </summary>
    void LoadMissionTotalData()
    {
        // Accident totals for the four PeopleCarType cars, then the overall and barrier totals;
        // SaveMissionTotalData writes them back.
        MissionDataBase.totalCountOfPrideAccident = PlayerPrefs.GetInt("totalCountOfPrideAccident", 0);
        MissionDataBase.totalCountOfNissanAccident = PlayerPrefs.GetInt("totalCountOfNissanAccident", 0);
        MissionDataBase.totalCountOfMinibusAccident = PlayerPrefs.GetInt("totalCountOfMinibusAccident", 0);
        MissionDataBase.totalCountOfBusAccident = PlayerPrefs.GetInt("totalCountOfBusAccident", 0);
        MissionDataBase.totalAccidentCount = PlayerPrefs.GetInt("totalAccidentCount", 0);
        MissionDataBase.totalCountBarrierAccident = PlayerPrefs.GetInt("totalCountBarrierAccident", 0);
        MissionDataBase.totalCountHendooneAccident = PlayerPrefs.GetInt("totalCountHendooneAccident", 0);
        MissionDataBase.totalCountKhakAccident = PlayerPrefs.GetInt("totalCountKhakAccident", 0);
        MissionDataBase.totalCountTrashPrideAccident = PlayerPrefs.GetInt("totalCountTrashPrideAccident", 0);
        MissionDataBase.totalCountOfExtraLiveUsed = PlayerPrefs.GetInt("totalCountOfExtraLiveUsed", 0);
        MissionDataBase.totalCountOfSlowMotionUsed = PlayerPrefs.GetInt("totalCountOfSlowMotionUsed", 0);
        MissionDataBase.totalCountOfNitroUsed = PlayerPrefs.GetInt("totalCountOfNitroUsed", 0);
        MissionDataBase.totalCountOfComboPlusUsed = PlayerPrefs.GetInt("totalCountOfComboPlusUsed", 0);
        MissionDataBase.totalCountOfCoinMagnetUsed = PlayerPrefs.GetInt("totalCountOfCoinMagnetUsed", 0);
        MissionDataBase.totalCountOfSuperPowerUsed = PlayerPrefs.GetInt("totalCountOfSuperPowerUsed", 0);
        MissionDataBase.totalEarnedScore = PlayerPrefs.GetInt("totalEarnedScore", 0);
        MissionDataBase.totalTraveledDistance = PlayerPrefs.GetInt("totalTraveledDistance", 0);
        MissionDataBase.totalBreakLenght = PlayerPrefs.GetInt("totalBreakLenght", 0);
        // This total is written by SaveMissionTotalTakenCoin alone, not by SaveMissionTotalData.
        MissionDataBase.totalTakenCoinCount = PlayerPrefs.GetInt("totalTakenCoinCount", 0);
        MissionDataBase.totalFlierRegister = PlayerPrefs.GetInt("totalFlierRegister", 0);
        MissionDataBase.totalPublicRegisterFlierCount = PlayerPrefs.GetInt("totalPublicRegisterFlierCount", 0);
        MissionDataBase.totalFriendRegisterFlierCount = PlayerPrefs.GetInt("totalFriendRegisterFlierCount", 0);
        MissionDataBase.totalCompetitionWinsCount = PlayerPrefs.GetInt("totalCompetitionWinsCount", 0);

        // The passenger totals, all written back together by SaveMissionTotalData_Passengers.
        MissionDataBase.totalPickUpPassengerCount = PlayerPrefs.GetInt("totalPickUpPassengerCount", 0);
        MissionDataBase.totalExactDropPassengerCount = PlayerPrefs.GetInt("totalExactDropPassengerCount", 0);
        MissionDataBase.totalOverDropPassengerCount = PlayerPrefs.GetInt("totalOverDropPassengerCount", 0);
        MissionDataBase.totalPickUpPassengerCount_CarOne = PlayerPrefs.GetInt("totalPickUpPassengerCount_CarOne", 0);
        MissionDataBase.totalPickUpPassengerCount_CarTwo = PlayerPrefs.GetInt("totalPickUpPassengerCount_CarTwo", 0);
        MissionDataBase.totalPickUpPassengerCount_CarThree = PlayerPrefs.GetInt("totalPickUpPassengerCount_CarThree", 0);
        MissionDataBase.totalPickUpPassengerCount_CarFour = PlayerPrefs.GetInt("totalPickUpPassengerCount_CarFour", 0);
        MissionDataBase.totalPickUpPassengerCount_CarFive = PlayerPrefs.GetInt("totalPickUpPassengerCount_CarFive", 0);
        MissionDataBase.totalExactDropPassengerCount_CarOne = PlayerPrefs.GetInt("totalExactDropPassengerCount_CarOne", 0);
        MissionDataBase.totalExactDropPassengerCount_CarTwo = PlayerPrefs.GetInt("totalExactDropPassengerCount_CarTwo", 0);
        MissionDataBase.totalExactDropPassengerCount_CarThree = PlayerPrefs.GetInt("totalExactDropPassengerCount_CarThree", 0);
        MissionDataBase.totalExactDropPassengerCount_CarFour = PlayerPrefs.GetInt("totalExactDropPassengerCount_CarFour", 0);
        MissionDataBase.totalExactDropPassengerCount_CarFive = PlayerPrefs.GetInt("totalExactDropPassengerCount_CarFive", 0);
        MissionDataBase.totalOverDropPassengerCount_CarOne = PlayerPrefs.GetInt("totalOverDropPassengerCount_CarOne", 0);
        MissionDataBase.totalOverDropPassengerCount_CarTwo = PlayerPrefs.GetInt("totalOverDropPassengerCount_CarTwo", 0);
        MissionDataBase.totalOverDropPassengerCount_CarThree = PlayerPrefs.GetInt("totalOverDropPassengerCount_CarThree", 0);
        MissionDataBase.totalOverDropPassengerCount_CarFour = PlayerPrefs.GetInt("totalOverDropPassengerCount_CarFour", 0);
        MissionDataBase.totalOverDropPassengerCount_CarFive = PlayerPrefs.GetInt("totalOverDropPassengerCount_CarFive", 0);
    }

    /// <summary>
    /// Sets TicketSystem_Controller.totalFillTime from the saved time; false when none was saved.
    /// </summary>
    public bool LoadTotalTicketFillTime()
    {
        // Without the key nothing is read or written, and the caller keeps its own fill time.
        if (!PlayerPrefs.HasKey("totalTicketFillTime"))
        {
            return false;
        }
        // Parses the long text that SaveTotalTicketFillTime wrote; a string that is not a whole
        // number would make long.Parse throw.
        TicketSystem_Controller.totalFillTime = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("totalTicketFillTime")));
        return true;
    }

    /// <summary>
    /// A missing key gives defaultValue as 1 or 0, and any stored int other than 1 reads as false.
    /// </summary>
    bool LoadBool(string key, bool defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    #endregion

    #region Save

    /// <summary>
    /// The run's result after ScoreController.ManageBestScore: best score and distance, and the
    /// coins and items the run changed.
    /// </summary>
    public void GameOverSave()
    {
        // The fields are written as they stand, so they must already hold the new best when this
        // is called.
        PlayerPrefs.SetFloat("bestScore", ScoreController.instance.BestScore);
        PlayerPrefs.SetFloat("maxDrivedDistance", ScoreController.instance.MaxDrivedDistance);
        PlayerPrefs.SetInt("bestRecordCarNum", ScoreController.bestRecordCarNum);
        // Money and all six item counts, each through its own Save method and key.
        SaveMoney();
        SaveExtraLive();
        SaveNitroItem();
        SaveSlowMotionItem();
        SaveCoinMagnetItem();
        SaveSuperPowerItem();
        SaveComboItem();
    }

    public void SaveMoney()
    {
        // Written with SetInt, the same form StartGameLoad reads back with GetInt.
        PlayerPrefs.SetInt("money", PlayerProperty_Controller.instance.MoneyStr);
    }

    public void SaveExprienceProgress()
    {
        // Level and points are written in one call, so a reload finds a matching pair.
        PlayerPrefs.SetInt("playerLevel", ExprienceController.PlayerLevel);
        PlayerPrefs.SetInt("currentExprience", ExprienceController.instance.CurrentExprience);
    }

    /// <summary>
    /// Callers save a car before PlayerProperty_Controller marks it owned, so the car comes from
    /// the argument.
    /// </summary>
    public void SaveCar(CarModel car)
    {
        // Only ownership is written, as 1, under the same "car_" + name key StartGameLoad reads;
        // nothing here clears it.
        PlayerPrefs.SetInt("car_" + car, 1);
    }

    public void SaveSelectedCar(CarModel car)
    {
        // The enum int, which StartGameLoad casts back to CarModel.
        PlayerPrefs.SetInt("selectedCar", (int)car);
    }

    public void SaveDriver(DriverName driver)
    {
        // Written as 1 under "driver_" + name; StartGameLoad unlocks every driver whose key holds
        // 1.
        PlayerPrefs.SetInt("driver_" + driver, 1);
    }

    public void SaveSelectedDriver(DriverName driver)
    {
        PlayerPrefs.SetInt("selectedDriver", (int)driver);
    }

    /// <summary>
    /// SetPlayerName and Leaderboard_Controller set SetPlayerName.playerName, while
    /// PlayerName_GameVersion_Controller sets its own field. The one that differs from the saved
    /// name is the new name, and both fields take it.
    /// </summary>
    public void SavePlayerName()
    {
        // Example: with "A" saved, SetPlayerName setting "B" makes "B" differ from "A", so "B"
        // wins. If only PlayerName_GameVersion_Controller changed to "C", SetPlayerName still
        // holds "A", so "C" is kept.
        string newName = PlayerName_GameVersion_Controller.playerName;
        // When both fields changed, SetPlayerName's value wins.
        if (SetPlayerName.playerName != PlayerPrefs.GetString("playerName", string.Empty))
        {
            newName = SetPlayerName.playerName;
        }
        SetPlayerName.playerName = newName;
        PlayerName_GameVersion_Controller.playerName = newName;
        PlayerPrefs.SetString("playerName", newName);
    }

    public void SaveExtraLive()
    {
        // Each item count has its own key; GameOverSave calls all six item saves along with
        // SaveMoney.
        PlayerPrefs.SetInt("extraLive", PlayerProperty_Controller.instance.ExtraLive);
    }

    public void SaveNitroItem()
    {
        PlayerPrefs.SetInt("nitroItem", PlayerProperty_Controller.instance.NitroItem);
    }

    public void SaveSlowMotionItem()
    {
        PlayerPrefs.SetInt("slowMotionItem", PlayerProperty_Controller.instance.SlowMotionItem);
    }

    public void SaveCoinMagnetItem()
    {
        PlayerPrefs.SetInt("coinMagnetItem", PlayerProperty_Controller.instance.CoinMagnetItem);
    }

    public void SaveSuperPowerItem()
    {
        PlayerPrefs.SetInt("superPowerItem", PlayerProperty_Controller.instance.SuperPowerItem);
    }

    public void SaveComboItem()
    {
        PlayerPrefs.SetInt("comboItem", PlayerProperty_Controller.instance.ComboItem);
    }

    public void SaveNitroLevel()
    {
        // These keys must match the ones StartGameLoad reads: "nitroLevel", "slowMoLevel",
        // "coinMagnetLevel" and "superPowerLevel".
        PlayerPrefs.SetInt("nitroLevel", ExtraPowers.NitroLevel);
    }

    public void SaveSlowMotionLevel()
    {
        PlayerPrefs.SetInt("slowMoLevel", ExtraPowers.SlowMoLevel);
    }

    public void SaveCoinMagnetLevel()
    {
        PlayerPrefs.SetInt("coinMagnetLevel", ExtraPowers.CoinMagnetLevel);
    }

    public void SaveSuperPowerLevel()
    {
        PlayerPrefs.SetInt("superPowerLevel", ExtraPowers.SuperPowerLevel);
    }

    /// <summary>
    /// key is the mission's name + "_level", as every Mission_N.End passes it.
    /// </summary>
    public void SaveMissionsLevel(string key, int level)
    {
        // Any key is accepted, but LoadMissionsLevel reads only the "missionN_level" keys, so a
        // key of any other form is written and never loaded.
        PlayerPrefs.SetInt(key, level);
    }

    /// <summary>
    /// The three slots' mission numbers and the rotation cursor, after slots are replaced.
    /// </summary>
    public void SaveMissionProgress()
    {
        PlayerPrefs.SetInt("currentMissionOneNum", Mission_Controller.currentMissionOneNum);
        PlayerPrefs.SetInt("currentMissionTwoNum", Mission_Controller.currentMissionTwoNum);
        PlayerPrefs.SetInt("currentMissionThreeNum", Mission_Controller.currentMissionThreeNum);
        PlayerPrefs.SetInt("lastMissionNum", Mission_Controller.lastMissionNum);
        PlayerPrefs.SetInt("doneMissionsCounter", Mission_Controller.doneMissionsCounter);
        // boughtMissionCounts belongs to MissionPageController but is saved together with the
        // slots.
        PlayerPrefs.SetInt("boughtMissionCounts", MissionPageController.boughtMissionCounts);
    }

    public void SaveMissionTotalData()
    {
        // Writes the in-memory totals as they are now; a change made after the last call is not in
        // PlayerPrefs until this runs again.
        PlayerPrefs.SetInt("totalCountOfPrideAccident", MissionDataBase.totalCountOfPrideAccident);
        PlayerPrefs.SetInt("totalCountOfNissanAccident", MissionDataBase.totalCountOfNissanAccident);
        PlayerPrefs.SetInt("totalCountOfMinibusAccident", MissionDataBase.totalCountOfMinibusAccident);
        PlayerPrefs.SetInt("totalCountOfBusAccident", MissionDataBase.totalCountOfBusAccident);
        PlayerPrefs.SetInt("totalAccidentCount", MissionDataBase.totalAccidentCount);
        PlayerPrefs.SetInt("totalCountBarrierAccident", MissionDataBase.totalCountBarrierAccident);
        PlayerPrefs.SetInt("totalCountHendooneAccident", MissionDataBase.totalCountHendooneAccident);
        PlayerPrefs.SetInt("totalCountKhakAccident", MissionDataBase.totalCountKhakAccident);
        PlayerPrefs.SetInt("totalCountTrashPrideAccident", MissionDataBase.totalCountTrashPrideAccident);
        PlayerPrefs.SetInt("totalCountOfExtraLiveUsed", MissionDataBase.totalCountOfExtraLiveUsed);
        PlayerPrefs.SetInt("totalCountOfSlowMotionUsed", MissionDataBase.totalCountOfSlowMotionUsed);
        PlayerPrefs.SetInt("totalCountOfNitroUsed", MissionDataBase.totalCountOfNitroUsed);
        PlayerPrefs.SetInt("totalCountOfComboPlusUsed", MissionDataBase.totalCountOfComboPlusUsed);
        PlayerPrefs.SetInt("totalCountOfCoinMagnetUsed", MissionDataBase.totalCountOfCoinMagnetUsed);
        PlayerPrefs.SetInt("totalCountOfSuperPowerUsed", MissionDataBase.totalCountOfSuperPowerUsed);
        PlayerPrefs.SetInt("totalEarnedScore", MissionDataBase.totalEarnedScore);
        PlayerPrefs.SetInt("totalTraveledDistance", MissionDataBase.totalTraveledDistance);
        PlayerPrefs.SetInt("totalBreakLenght", MissionDataBase.totalBreakLenght);
        PlayerPrefs.SetInt("totalFlierRegister", MissionDataBase.totalFlierRegister);
        PlayerPrefs.SetInt("totalPublicRegisterFlierCount", MissionDataBase.totalPublicRegisterFlierCount);
        PlayerPrefs.SetInt("totalFriendRegisterFlierCount", MissionDataBase.totalFriendRegisterFlierCount);
        PlayerPrefs.SetInt("totalCompetitionWinsCount", MissionDataBase.totalCompetitionWinsCount);
    }

    public void SaveMissionTotalData_Passengers()
    {
        // Kept apart from SaveMissionTotalData, so passenger totals and the other totals can be
        // saved at different times.
        PlayerPrefs.SetInt("totalPickUpPassengerCount", MissionDataBase.totalPickUpPassengerCount);
        PlayerPrefs.SetInt("totalExactDropPassengerCount", MissionDataBase.totalExactDropPassengerCount);
        PlayerPrefs.SetInt("totalOverDropPassengerCount", MissionDataBase.totalOverDropPassengerCount);
        PlayerPrefs.SetInt("totalPickUpPassengerCount_CarOne", MissionDataBase.totalPickUpPassengerCount_CarOne);
        PlayerPrefs.SetInt("totalPickUpPassengerCount_CarTwo", MissionDataBase.totalPickUpPassengerCount_CarTwo);
        PlayerPrefs.SetInt("totalPickUpPassengerCount_CarThree", MissionDataBase.totalPickUpPassengerCount_CarThree);
        PlayerPrefs.SetInt("totalPickUpPassengerCount_CarFour", MissionDataBase.totalPickUpPassengerCount_CarFour);
        PlayerPrefs.SetInt("totalPickUpPassengerCount_CarFive", MissionDataBase.totalPickUpPassengerCount_CarFive);
        PlayerPrefs.SetInt("totalExactDropPassengerCount_CarOne", MissionDataBase.totalExactDropPassengerCount_CarOne);
        PlayerPrefs.SetInt("totalExactDropPassengerCount_CarTwo", MissionDataBase.totalExactDropPassengerCount_CarTwo);
        PlayerPrefs.SetInt("totalExactDropPassengerCount_CarThree", MissionDataBase.totalExactDropPassengerCount_CarThree);
        PlayerPrefs.SetInt("totalExactDropPassengerCount_CarFour", MissionDataBase.totalExactDropPassengerCount_CarFour);
        PlayerPrefs.SetInt("totalExactDropPassengerCount_CarFive", MissionDataBase.totalExactDropPassengerCount_CarFive);
        PlayerPrefs.SetInt("totalOverDropPassengerCount_CarOne", MissionDataBase.totalOverDropPassengerCount_CarOne);
        PlayerPrefs.SetInt("totalOverDropPassengerCount_CarTwo", MissionDataBase.totalOverDropPassengerCount_CarTwo);
        PlayerPrefs.SetInt("totalOverDropPassengerCount_CarThree", MissionDataBase.totalOverDropPassengerCount_CarThree);
        PlayerPrefs.SetInt("totalOverDropPassengerCount_CarFour", MissionDataBase.totalOverDropPassengerCount_CarFour);
        PlayerPrefs.SetInt("totalOverDropPassengerCount_CarFive", MissionDataBase.totalOverDropPassengerCount_CarFive);
    }

    public void SaveMissionTotalTakenCoin()
    {
        // The coin total is saved here alone, under the key LoadMissionTotalData reads.
        PlayerPrefs.SetInt("totalTakenCoinCount", MissionDataBase.totalTakenCoinCount);
    }

    /// <summary>
    /// The mission clears the total in memory first; this clears the saved one.
    /// </summary>
    public void ResetMissionTotalData_Passenger(PassengerRelateData data)
    {
        // One case for each of the six PassengerRelateData values; an int cast outside them
        // matches no case and writes nothing.
        switch (data)
        {
            case PassengerRelateData.TotalPickUp:
                PlayerPrefs.SetInt("totalPickUpPassengerCount", 0);
                break;
            case PassengerRelateData.TotalOverDrop:
                PlayerPrefs.SetInt("totalOverDropPassengerCount", 0);
                break;
            case PassengerRelateData.TotalPickUp_CarTwo:
                PlayerPrefs.SetInt("totalPickUpPassengerCount_CarTwo", 0);
                break;
            case PassengerRelateData.TotalPickUp_CarFive:
                PlayerPrefs.SetInt("totalPickUpPassengerCount_CarFive", 0);
                break;
            // Mission_35.End resets this total.
            case PassengerRelateData.TotalExactDrop:
                PlayerPrefs.SetInt("totalExactDropPassengerCount", 0);
                break;
            // Mission_36.End resets this total.
            case PassengerRelateData.TotalExactDrop_CarOne:
                PlayerPrefs.SetInt("totalExactDropPassengerCount_CarOne", 0);
                break;
        }
    }

    /// <summary>
    /// Each ResetSaved* zeroes one saved total under the key LoadMissionTotalData reads; the caller
    /// must zero the MissionDataBase field itself.
    /// </summary>
    public void ResetSavedCompetitionWins()
    {
        PlayerPrefs.SetInt("totalCompetitionWinsCount", 0);
    }

    public void ResetSavedTotalBreakLenght()
    {
        PlayerPrefs.SetInt("totalBreakLenght", 0);
    }

    public void ResetSavedTotalBusAccident()
    {
        PlayerPrefs.SetInt("totalCountOfBusAccident", 0);
    }

    public void ResetSavedTotalEarnedScore()
    {
        PlayerPrefs.SetInt("totalEarnedScore", 0);
    }

    public void ResetSavedTotalFriendFlier()
    {
        PlayerPrefs.SetInt("totalFriendRegisterFlierCount", 0);
    }

    public void ResetSavedTotalHendoonekBarrierAccident()
    {
        PlayerPrefs.SetInt("totalCountHendooneAccident", 0);
    }

    public void ResetSavedTotalKhakBarrierAccident()
    {
        PlayerPrefs.SetInt("totalCountKhakAccident", 0);
    }

    public void ResetSavedTotalNitroUsed()
    {
        PlayerPrefs.SetInt("totalCountOfNitroUsed", 0);
    }

    public void ResetSavedTotalPrideAccident()
    {
        PlayerPrefs.SetInt("totalCountOfPrideAccident", 0);
    }

    public void ResetSavedTotalPublicFlier()
    {
        PlayerPrefs.SetInt("totalPublicRegisterFlierCount", 0);
    }

    public void ResetSavedTotalSlowMotionUsed()
    {
        PlayerPrefs.SetInt("totalCountOfSlowMotionUsed", 0);
    }

    public void ResetSavedTotalTraveledDistance()
    {
        PlayerPrefs.SetInt("totalTraveledDistance", 0);
    }

    /// <summary>
    /// Called from Mission_32.End after it zeroes totalCountOfExtraLiveUsed.
    /// </summary>
    public void ResetSavedTotalExtraLiveUsed()
    {
        PlayerPrefs.SetInt("totalCountOfExtraLiveUsed", 0);
    }

    /// <summary>
    /// Called from Mission_33.End after it zeroes totalCountOfComboPlusUsed.
    /// </summary>
    public void ResetSavedTotalComboPlusUsed()
    {
        PlayerPrefs.SetInt("totalCountOfComboPlusUsed", 0);
    }

    /// <summary>
    /// Called from Mission_34.End after it zeroes totalTakenCoinCount.
    /// </summary>
    public void ResetSavedTotalTakenCoin()
    {
        PlayerPrefs.SetInt("totalTakenCoinCount", 0);
    }

    /// <summary>
    /// Called from Mission_38.End after it zeroes totalCountOfNissanAccident.
    /// </summary>
    public void ResetSavedTotalNissanAccident()
    {
        PlayerPrefs.SetInt("totalCountOfNissanAccident", 0);
    }

    public void SaveTelvelinMarketStuff()
    {
        // The key list mirrors LoadTelvelinMarketStuff, so a flag added to one must be added to
        // the other.
        SaveBool("parentPrays", TelvelinMarketController.parentPrays);
        SaveBool("rentPlusOne", TelvelinMarketController.rentPlusOne);
        SaveBool("rentPlusTwo", TelvelinMarketController.rentPlusTwo);
        SaveBool("providence", TelvelinMarketController.providence);
        SaveBool("coinMagnetPlus", TelvelinMarketController.coinMagnetPlus);
        SaveBool("nitroPlus", TelvelinMarketController.nitroPlus);
        SaveBool("slowMoPlus", TelvelinMarketController.slowMoPlus);
        SaveBool("superPowerPlus", TelvelinMarketController.superPowerPlus);
        SaveBool("halfCoinItemWatchAds", TelvelinMarketController.halfCoinItemWatchAds);
        // A true value saved here makes the next StartGameLoad halve the ticket fill time.
        SaveBool("halfTicketTime", TelvelinMarketController.halfTicketTime);
        SaveBool("kingCasset", TelvelinMarketController.kingCasset);
        SaveBool("pinkPantherPassenger", TelvelinMarketController.pinkPantherPassenger);
        SaveBool("spiderManPassenger", TelvelinMarketController.spiderManPassenger);
        SaveBool("undertakerPassenger", TelvelinMarketController.undertakerPassenger);
        SaveBool("batmanPassenger", TelvelinMarketController.batmanPassenger);
        SaveBool("sonicPassenger", TelvelinMarketController.sonicPassenger);
        SaveBool("marioPassenger", TelvelinMarketController.marioPassenger);
        SaveBool("raphaelPassenger", TelvelinMarketController.raphaelPassenger);
        SaveBool("noMoreDollPassenger", TelvelinMarketController.noMoreDollPassenger);
        SaveBool("charliePassenger", TelvelinMarketController.charliePassenger);
        SaveBool("donate", TelvelinMarketController.donate);
    }

    public void SaveDisableBannerAds()
    {
        // true is saved as 1 and false as 0, and LoadBool reads them back the same way.
        SaveBool("showBannerAds", AdadPlugin.showBannerAds);
    }

    public void SaveTelegramReward()
    {
        SaveBool("telegramReward", scr_ContactUs.getTelegramReward);
    }

    public void SaveInstagramReward()
    {
        SaveBool("instagramReward", scr_ContactUs.getInstagramReward);
    }

    /// <summary>
    /// MusicTape calls this once the tape is paid for; the tape is marked bought in
    /// Music_Controller, where MusicTape reads it on its next enable, and in the saved data.
    /// </summary>
    public void SaveMusic(MusicList music)
    {
        // The array is indexed by the enum int and the key is built from the enum name.
        Music_Controller.instance.boughtMusics[(int)music] = true;
        PlayerPrefs.SetInt("music_" + music, 1);
    }

    public void SaveMusicStoped()
    {
        // Written as 1 or 0; StartGameLoad reads it back with LoadBool.
        SaveBool("musicStoped", Music_Controller.musicStoped);
    }

    public void SaveLastMusicPlayed()
    {
        // LastPlayedMusic returns the same lastPlayedMusic field that StartGameLoad sets, written
        // as its int.
        PlayerPrefs.SetInt("lastPlayedMusic", (int)Music_Controller.instance.LastPlayedMusic);
    }

    /// <summary>
    /// Kept as DateTime.ToBinary, so the time's kind comes back with it.
    /// </summary>
    public void SaveTotalTicketFillTime(DateTime fillTime)
    {
        // ToBinary gives a long, and PlayerPrefs has no long setter, so the value is stored as its
        // decimal text.
        PlayerPrefs.SetString("totalTicketFillTime", fillTime.ToBinary().ToString());
    }

    #endregion

    /// <summary>
    /// Writes 1 for true and 0 for false; LoadBool treats only 1 as true.
    /// </summary>
    void SaveBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }
}
