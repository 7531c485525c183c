/*
 * Runs one play session across three modes: single player, match making (a "flier" run that is
 * uploaded afterwards) and compete. A GoFor method hides the menu and offers, shows the item shop,
 * resets the previous run and seeds UnityEngine.Random, then rebuilds the levels. StartGame spends
 * or grants items and shows the HUD. GameOver saves progress and starts the coroutine for the
 * current gameMode. Network results come back as callbacks that open the reward panel, the mission
 * page or the game-over page. Other scripts share state through the static fields and the static
 * instance.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;
using System.Collections;
using System;

public class GameController : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake, so it is only usable after this component has woken. Other controllers
    /// reach this object through it.
    /// </summary>
    public static GameController instance;

    public static bool GameIsOver;

    public static bool GameStarted;

    public static bool PlayerStarted;

    public static bool newCarSpawned;

    /// <summary>
    /// WiningCompete sets this to true and LosingCompeteResult sets it to false. The rate-game
    /// prompt after a compete run is only offered when it is true.
    /// </summary>
    public static bool successfullLastCompete;

    /// <summary>
    /// GameOverAfterSendFlierData sets this to the flier upload result, or to false when the user
    /// cancels the retry.
    /// </summary>
    public static bool successfullFlierCompete;

    public static GameState gameState;

    public static GameMode gameMode;

    /// <summary>
    /// Identifies the compete that SendCompeteResult reports on. The first send and every retry use
    /// it.
    /// </summary>
    public static string activeCompeteId;

    /// <summary>
    /// AfterSendFlier counts the value "-1" as a public flier and any other value as a friend
    /// flier. cSendFlier and SendFlier pass it on unchanged.
    /// </summary>
    public static string inviteReciverId;

    /// <summary>
    /// Passed unchanged to each FillCompeteGameOverPanel call next to this run's rounded-up score.
    /// </summary>
    public static string competeExactScore;

    [HideInInspector]
    public int passegerAreaCounter;

    public GameObject playerCar;

    /// <summary>
    /// Stays true only while no level reset has happened since Start. Start clears it on the
    /// tutorial path, so the first GoFor call after the tutorial resets the run. Otherwise the
    /// first GoFor call skips ResetGame because the run is still fresh.
    /// </summary>
    private bool firstPlay = true;

    /// <summary>
    /// Engine volumes. The minimum is set when a run ends. StartGame uses the maximum when music
    /// plays and the lower music-off value when music is muted.
    /// </summary>
    private float minCarEngineSound = 0.2f;

    private float maxCarEngineSound = 0.83f;

    private float musicOffMaxCarEngineSound = 0.77f;

    private bool increasingExprience;

    /// <summary>
    /// Loaded from PlayerPrefs in Awake. While it is false, Start sends one analytics event per
    /// launch and sets the pref once a send returns Ok.
    /// </summary>
    private bool telegVer;

    public static string appVersion = "1.160";

    /// <summary>
    /// Generated and applied in GoForFlierMakingGame, then uploaded with the flier data so the
    /// run's seed travels with its score.
    /// </summary>
    public static int randomSeed = 100;

    /// <summary>
    /// Applied unchanged in GoForCompeteGame, so a compete run always starts the generator from
    /// this value instead of a time-based one.
    /// </summary>
    public static int competitionRandomSeed = 100;

    /// <summary>
    /// Countdown between rate-game prompts. Each game-over check lowers it by one. When the prompt
    /// shows, it is set to 5 and then lowered to 4 in the same check, so the fifth later check is
    /// the first that can show it again. Checks that don't show it keep lowering it below zero.
    /// </summary>
    public static int lastShowRate = 0;

    void Awake()
    {
        instance = this;
        // The pref defaults to 0, so a new install starts with telegVer false.
        if(PlayerPrefs.GetInt("telegVer", 0) == 1)
        {
            telegVer = true;
        }
    }

    /// <summary>
    /// Start runs as a coroutine so it can wait before the welcome sound and before acting on the
    /// analytics result.
    /// </summary>
    IEnumerator Start()
    {
        // Runs before the tutorial check and the level setup below.
        SaveLoad_Controller.instance.StartGameLoad();

        playerCar.SetActive(true);

        // The tutorial path builds tutorial levels and clears firstPlay. Otherwise normal levels
        // are built and firstPlay stays true.
        if (!GamePlayTutorialCtrl.isGamePlayTutDone)
        {
            LevelPooler.instance.StartWithTutorial();
            firstPlay = false;
        }
        else
        {
            LevelPooler.instance.ResetGameLevels();
        }

        // Waits 0.4 s before the welcome sound. The sound is skipped while gameState is Tutorial
        // or the single-player UI tutorial flag is set.
        yield return new WaitForSeconds(0.4f);

        if (gameState != GameState.Tutorial && !UITutorialCtrl.singlePlayerUiTut)
        {
            DriverGeneralSounds.instance.PlayWelcomSound();
        }

        if (!telegVer)
        {
            // Only an Ok result stores the flag after a one-second wait. Any other result leaves
            // it unset, so the event is sent again on the next launch.
            AnalyticsResult result = Analytics.CustomEvent("Telegram Version", new Dictionary<string, object>
            {
                { "v1.020", "teleg"}
            });

            yield return new WaitForSeconds(1);

            if (result == AnalyticsResult.Ok)
            {
                PlayerPrefs.SetInt("telegVer", 1);
            }
        }
    }

    /// <summary>
    /// Entry point for a single-player run. This is the only mode that enables the item shop close
    /// button. Like the other two GoFor methods, it must be followed by StartGame once the player
    /// leaves the shop.
    /// </summary>
    public void GoForPlayGame()
    {
        if (VideoSpecialOfferCtrl.haveOffer)
        {
            VideoSpecialOfferCtrl.instance.ActiveOfferButton(false);
        }

        WatchVideoCoinButtonCtrl.instance.ActiveVideoCoinButton(false);

        gameMode = GameMode.Singleplayer;

        CompetitorGhostCar.instance.HideGhostCar();

        GameStarted = false;

        CameraMoveController.instance.ResetPosition();

        MenuCanvasController.instance.CloseAllPages();

        MenuCanvasController.instance.CloseBottomMenuBar();

        GameOverPage_Controller.instance.ShowGameOverCanvas(false);

        GameCanvas_Controller.instance.ActiveGameHUD(false);

        GameCanvas_Controller.instance.ShowShopItems(true);
        GameCanvas_Controller.instance.ActiveItemShopCloseButton(true);
        ItemShopUI_Controller.instance.OpenItemTab();

        playerCar.SetActive(true);

        // The first call after a plain Start skips ResetGame and only clears firstPlay, since
        // nothing has been played yet.
        if (!firstPlay)
        {
            ResetGame(false);
        }
        else
        {
            firstPlay = false;
        }

        // Time-based seed that is not stored. For example, Time.time 12.7 gives 12, the current
        // second 30 and a Range draw of 500 (1 to 9998, since the int upper bound is excluded), so
        // the seed is 542.
        UnityEngine.Random.seed = ((int)Time.time + System.DateTime.Now.Second + UnityEngine.Random.Range(1, 9999));

        LevelPooler.instance.ResetGameLevels();
    }

    /// <summary>
    /// Entry point for a match-making run. Unlike single player, it also closes the first menu page
    /// and disables the shop close button.
    /// </summary>
    public void GoForFlierMakingGame()
    {
        if (VideoSpecialOfferCtrl.haveOffer)
        {
            VideoSpecialOfferCtrl.instance.ActiveOfferButton(false);
        }

        WatchVideoCoinButtonCtrl.instance.ActiveVideoCoinButton(false);

        gameMode = GameMode.MatchMaking;

        CompetitorGhostCar.instance.HideGhostCar();

        GameStarted = false;

        CameraMoveController.instance.ResetPosition();

        MenuCanvasController.instance.CloseAllPages();

        MenuCanvasController.instance.CloseBottomMenuBar();

        MenuCanvasController.instance.CloseFirstPage();

        GameOverPage_Controller.instance.ShowGameOverCanvas(false);

        GameCanvas_Controller.instance.ActiveGameHUD(false);

        GameCanvas_Controller.instance.ShowShopItems(true);
        GameCanvas_Controller.instance.ActiveItemShopCloseButton(false);
        ItemShopUI_Controller.instance.OpenItemTab();

        playerCar.SetActive(true);

        if (!firstPlay)
        {
            ResetGame(false);
        }
        else
        {
            firstPlay = false;
        }

        // Built the same way as in single player but kept in randomSeed, because cSendFlier and
        // SendFlier upload it with the flier.
        randomSeed = ((int)Time.time + System.DateTime.Now.Second + UnityEngine.Random.Range(1, 9999));
        UnityEngine.Random.seed = randomSeed;

        LevelPooler.instance.ResetGameLevels();
    }

    /// <summary>
    /// Entry point for a compete run. Unlike the other two modes, it leaves the competitor ghost
    /// car visible.
    /// </summary>
    public void GoForCompeteGame()
    {
        if (VideoSpecialOfferCtrl.haveOffer)
        {
            VideoSpecialOfferCtrl.instance.ActiveOfferButton(false);
        }

        WatchVideoCoinButtonCtrl.instance.ActiveVideoCoinButton(false);

        gameMode = GameMode.Compete;

        GameStarted = false;

        CameraMoveController.instance.ResetPosition();

        MenuCanvasController.instance.CloseAllPages();

        MenuCanvasController.instance.CloseFirstPage();

        MenuCanvasController.instance.CloseBottomMenuBar();

        GameOverPage_Controller.instance.ShowGameOverCanvas(false);

        GameCanvas_Controller.instance.ActiveGameHUD(false);

        GameCanvas_Controller.instance.ShowShopItems(true);
        GameCanvas_Controller.instance.ActiveItemShopCloseButton(false);
        ItemShopUI_Controller.instance.OpenItemTab();

        playerCar.SetActive(true);

        if (!firstPlay)
        {
            ResetGame(false);
        }
        else
        {
            firstPlay = false;
        }

        // The seed is set before ResetGameLevels so the level rebuild draws from the fixed compete
        // seed.
        UnityEngine.Random.seed = competitionRandomSeed;

        LevelPooler.instance.ResetGameLevels();
    }

    /// <summary>
    /// Begins play after the shop. Items are spent or granted before the HUD text is refreshed, and
    /// GameStarted is set last.
    /// </summary>
    public void StartGame()
    {
        ScoreController.instance.GetMainCombo();

        // Spends one combo item per run when any is owned, saves the new count and marks ComboPlus
        // for this run.
        if (PlayerProperty_Controller.instance.ComboItem > 0)
        {
            PlayerProperty_Controller.instance.AddComboItem(-1);
            SaveLoad_Controller.instance.SaveComboItem();
            ExtraPowers.ComboPlus = true;

            MissionDataBase.AddToCountOfUsedComboPlus();
        }

        if(PlayerProperty_Controller.instance.ExtraLive > 0)
        {
            MissionDataBase.usedAnyExtraLive = true;
        }

        // InitCombo runs after the ComboPlus flag may have been set above.
        ScoreController.instance.InitCombo();

        ScoreTagSpawner.instance.SpawnBestScoreTag();

        // The compete HUD is hidden in single-player and match-making runs. Compete runs leave it
        // as it is.
        if(gameMode == GameMode.Singleplayer || gameMode == GameMode.MatchMaking)
        {
            HUD_Controller.instance.ActiveCompeteHUD(false);
        }

        MenuCanvasController.instance.CloseTopMenuBar();

        // Each of these market flags tops its item up to one only when the count is zero. It never
        // adds to an item the player already owns.
        if (TelvelinMarketController.providence && PlayerProperty_Controller.instance.ExtraLive == 0)
        {
            PlayerProperty_Controller.instance.AddExtraLive(1);
        }

        if (TelvelinMarketController.nitroPlus && PlayerProperty_Controller.instance.NitroItem == 0)
        {
            PlayerProperty_Controller.instance.AddNitroItem(1);
        }

        if (TelvelinMarketController.coinMagnetPlus && PlayerProperty_Controller.instance.CoinMagnetItem == 0)
        {
            PlayerProperty_Controller.instance.AddCoinMagnet(1);
        }

        if (TelvelinMarketController.slowMoPlus && PlayerProperty_Controller.instance.SlowMotionItem == 0)
        {
            PlayerProperty_Controller.instance.AddSlowMotion(1);
        }

        if (TelvelinMarketController.superPowerPlus && PlayerProperty_Controller.instance.SuperPowerItem == 0)
        {
            PlayerProperty_Controller.instance.AddSuperPower(1);
        }

        // Refreshes the HUD item counts after the grants above, so they show the granted items.
        GameCanvas_Controller.instance.ManagePlayerItemText_HUD();

        GameCanvas_Controller.instance.ShowShopItems(false);

        GameCanvas_Controller.instance.ActiveGameHUD(true);

        GameCanvas_Controller.instance.PlayOpenAnim_HUD();

        if (!Music_Controller.instance.IsMute())
        {
            Car_Controller.instance.SetEngineSoundVolume(maxCarEngineSound);
        }
        else
        {
            Car_Controller.instance.SetEngineSoundVolume(musicOffMaxCarEngineSound);
        }

        // Banner ads are only enabled in single-player runs. GameOver disables them whenever the
        // flag is set.
        if(AdadPlugin.showBannerAds && gameMode == GameMode.Singleplayer)
        {
            AdadPlugin.instance.EnableBannerAds();
        }

        DriverGeneralSounds.instance.PlayStartGameSound();

        Analytics.CustomEvent("GameStart", new Dictionary<string, object>
        {
            {"LivePurchased", ItemShopController.livePurchased},
            {"ComboPlusPurchased", ItemShopController.comboPlusPurchased},
            {"CoinMagnetPurchased", ItemShopController.coinMagnetPurchased},
            {"SlowMoPurchased", ItemShopController.slowMoPurchased},
            {"NitroPurchased", ItemShopController.nitroPurchased},
            {"SuperPowerPurchased", ItemShopController.superPowerPurchased},
            {"PlayerLevel", ExprienceController.PlayerLevel},
            {"PlayingMusic", Music_Controller.instance.LastPlayedMusic.ToString()},
            {"PlayMode", gameMode.ToString()}
        });

        // Clears this session's purchase flags after they are reported in the event above, so the
        // next report starts fresh.
        ItemShopController.ResetSessionItemPurchase();

        GameStarted = true;
    }

    /// <summary>
    /// Clears run state for a new run. The GoFor methods pass false because they handle the
    /// game-over canvas, shop and levels themselves. Passing true also hides the game-over canvas,
    /// shows the shop and rebuilds the levels.
    /// </summary>
    public void ResetGame(bool backToGame)
    {
        GameIsOver = false;

        PlayerStarted = false;

        ScoreController.instance.ResetScore();

        PlayerProperty_Controller.instance.ResetSessionMoney();

        Car_Controller.instance.ResetCar();

        Car_Passenger_Ctrl.passengerCounter = 0;

        // Searches the scene for active brake-line objects and clears their particles so trails
        // from the last run disappear.
        BrakeLineController[] brakeLines = FindObjectsOfType<BrakeLineController>();
        for (int i = 0; i < brakeLines.Length; i++)
        {
            brakeLines[i].ClearParticle();
        }

        ExtraPowers.instance.ResetExtraPowers();

        MissionDataBase.ResetTemporaryData();

        if (backToGame)
        {
            GameOverPage_Controller.instance.ShowGameOverCanvas(false);

            GameCanvas_Controller.instance.ShowShopItems(true);

            LevelPooler.instance.ResetGameLevels();
        }
    }

    /// <summary>
    /// Ends the current run. It saves progress, adds to the enabled mission totals and starts the
    /// end sequence for gameMode. A gameMode other than the three handled modes gets no end
    /// sequence.
    /// </summary>
    public void GameOver()
    {
        GameIsOver = true;

        if (AdadPlugin.showBannerAds)
        {
            AdadPlugin.instance.DisableBannerAds();
        }

        ScoreController.instance.ManageBestScore();

        SaveLoad_Controller.instance.GameOverSave();
        SaveLoad_Controller.instance.SaveExprienceProgress();

        if (MissionDataBase.permitToCountingTotalTakenCoins)
        {
            SaveLoad_Controller.instance.SaveMissionTotalTakenCoin();
        }

        if (MissionDataBase.permitOfCountingTotalBreakLenght)
        {
            // Each enabled total adds the run value rounded up and saves at once. For example, a
            // break length of 12.3 adds 13. When several totals are enabled, SaveMissionTotalData
            // runs once per total.
            MissionDataBase.totalBreakLenght += (int)Mathf.Ceil(ScoreController.TotalBreakLenght);
            SaveLoad_Controller.instance.SaveMissionTotalData();
        }

        if (MissionDataBase.permitOfCountingTotalTraveledDistance)
        {
            MissionDataBase.totalTraveledDistance += (int)Mathf.Ceil(ScoreController.instance.Metre);
            SaveLoad_Controller.instance.SaveMissionTotalData();
        }

        if (MissionDataBase.permitOfCountingTotalEarnedScore)
        {
            MissionDataBase.totalEarnedScore += (int)Mathf.Ceil(ScoreController.instance.Score);
            SaveLoad_Controller.instance.SaveMissionTotalData();
        }

        // Any exception from the video availability check is logged and reported, so the rest of
        // GameOver still runs.
        try
        {
            if(TapsellController.instance != null)
            {
                TapsellController.instance.CheckVideoAvailable();
            }
        }
        catch (Exception exp)
        {
            Debug.Log(exp.Message);
            Problems.instance.ShowTapsellCheckVideoProblem();
        }

        if(gameMode == GameMode.Singleplayer)
        {
            StartCoroutine(cManageSinglePlayerGameOver());
        }
        else if(gameMode == GameMode.MatchMaking)
        {
            StartCoroutine(cSendFlier());
        }
        else if(gameMode == GameMode.Compete)
        {
            StartCoroutine(cCompeteGameOver_Starter());
        }
    }

    IEnumerator cCompeteGameOver_Starter()
    {
        // Waits one second, then sends the result. Exactly one of the three callbacks is expected
        // to continue the flow while the wait message stays open.
        yield return new WaitForSeconds(1);

        // The score is truncated here but rounded up in the panels. For example, 99.6 is sent as
        // 99 and shown as 100.
        CompeteResult_Controller.instance.SendCompeteResult(activeCompeteId, ((int)ScoreController.instance.Score).ToString(), ((int)PlayerCarSpawner.currentCar).ToString(), ExprienceController.PlayerLevel.ToString(), UnsuccessSendCompeteResult, WiningCompete, LosingCompeteResult);

        Car_Controller.instance.SetEngineSoundVolume(minCarEngineSound);

        GameCanvas_Controller.instance.ShowShopItems(false);

        DialogBoxController.instance.ShowWaitMessage();

        MenuCanvasController.instance.RefreshTotalMoney();
    }

    /// <summary>
    /// Shown when the send fails. The dialog offers RetryGetCompeteResult or
    /// CancelGetCompeteResult.
    /// </summary>
    public void UnsuccessSendCompeteResult()
    {
        GameOverPage_Controller.instance.FillCompeteGameOverPanel(CompeteResultType.UnsuccessSend, ((int)Mathf.Ceil(ScoreController.instance.Score)).ToString(), competeExactScore);

        DialogBoxController.instance.ShowUnsuccessCompeteResultData(RetryGetCompeteResult, CancelGetCompeteResult);
    }

    /// <summary>
    /// Called with the reward as strings. int.Parse throws if either string is not a whole number.
    /// </summary>
    public void WiningCompete(string coinAmount, string exprienceAmount)
    {
        successfullLastCompete = true;
        MissionDataBase.AddToCountOfCompetitionWins();

        DialogBoxController.instance.CloseDialogBox();

        GameOverPage_Controller.instance.FillCompeteGameOverPanel(CompeteResultType.Win, ((int)Mathf.Ceil(ScoreController.instance.Score)).ToString(), competeExactScore);

        // The reward panel's close callback opens the game-over page when no mission is done, or
        // the mission page otherwise.
        if (!Mission_Controller.instance.IsAnyMissionDone())
        {
            ArkPanel_Controller.instance.OpenPanel(int.Parse(coinAmount), int.Parse(exprienceAmount), OpenGameOverAfterArkClose);
        }
        else
        {
            ArkPanel_Controller.instance.OpenPanel(int.Parse(coinAmount), int.Parse(exprienceAmount), MissionPageController.instance.DoneMissionOpen);
        }
    }

    /// <summary>
    /// The mode argument is ignored. Invoke looks up the method by its name string after 0.2 s, so
    /// renaming iOpenGameOverAfterArkClose breaks this delay.
    /// </summary>
    public void OpenGameOverAfterArkClose(GameMode mode)
    {
        Invoke("iOpenGameOverAfterArkClose", 0.2f);
    }

    public void iOpenGameOverAfterArkClose()
    {
        MenuCanvasController.instance.OpenBottomMenuBar();
        MenuCanvasController.instance.OpenTopMenuBar();

        GameOverPage_Controller.instance.ShowGameOverCanvas(true);
        GameOverPage_Controller.instance.ShowGameOverReportPanel(GameMode.Compete);

        if (RateGameController.showRateGameOffer)
        {
            // After a compete run the prompt needs a won compete and a score of at least 1000,
            // plus the countdown at zero or below.
            if (lastShowRate <= 0 && successfullLastCompete && ScoreController.instance.Score >= 1000)
            {
                RateGameController.instance.OpenRateGameMessage();
                lastShowRate = 5;
            }
            lastShowRate--;
        }

        VideoSpecialOfferCtrl.instance.MoveSpecialOffer_ToGameOverPos();
        // Shows an offer button that is already available, or asks for a new offer check when
        // there is none.
        if (!VideoSpecialOfferCtrl.haveOffer)
        {
            VideoSpecialOfferCtrl.instance.CheckSpecialOfferAvailable();
        }
        else
        {
            VideoSpecialOfferCtrl.instance.ActiveOfferButton(true);
        }

        if (TapsellController.canWatchVideoCoin)
        {
            WatchVideoCoinButtonCtrl.instance.ActiveVideoCoinButton(true);
            WatchVideoCoinButtonCtrl.instance.MoveToGameOverPos();
        }
    }

    /// <summary>
    /// A lost compete still shows the panel. The game-over page follows after 0.25 s, or the
    /// mission page opens at once when a mission is done.
    /// </summary>
    public void LosingCompeteResult()
    {
        successfullLastCompete = false;

        DialogBoxController.instance.CloseDialogBox();

        GameOverPage_Controller.instance.FillCompeteGameOverPanel(CompeteResultType.Lose, ((int)Mathf.Ceil(ScoreController.instance.Score)).ToString(), competeExactScore);

        if(!Mission_Controller.instance.IsAnyMissionDone())
        {
            // Stops every coroutine on this component before starting the compete game-over
            // sequence, so only one such sequence runs.
            StopAllCoroutines();
            StartCoroutine(cManageCompeteGameOver(.25f));
        }
        else
        {
            MissionPageController.instance.DoneMissionOpen(GameMode.Compete);
        }
    }

    /// <summary>
    /// Resends with the same arguments as the first attempt, so the same three callbacks handle the
    /// outcome.
    /// </summary>
    public void RetryGetCompeteResult()
    {
        DialogBoxController.instance.ShowWaitMessage();
        CompeteResult_Controller.instance.SendCompeteResult(activeCompeteId, ((int)ScoreController.instance.Score).ToString(), ((int)PlayerCarSpawner.currentCar).ToString(), ExprienceController.PlayerLevel.ToString(), UnsuccessSendCompeteResult, WiningCompete, LosingCompeteResult);
    }

    /// <summary>
    /// Gives up on the result and goes on as if it were lost, but leaves successfullLastCompete
    /// unchanged.
    /// </summary>
    public void CancelGetCompeteResult()
    {
        DialogBoxController.instance.CloseDialogBox();

        if (!Mission_Controller.instance.IsAnyMissionDone())
        {
            StopAllCoroutines();
            StartCoroutine(cManageCompeteGameOver(.25f));
        }
        else
        {
            MissionPageController.instance.DoneMissionOpen(GameMode.Compete);
        }
    }

    IEnumerator cSendFlier()
    {
        // After one second, uploads the distance and score rounded up, plus level, car, randomSeed
        // and the invite target. It also builds the flier image and takes its snapshot.
        yield return new WaitForSeconds(1);

        SendMatchMakingData.instance.SendFlierData(((int)Mathf.Ceil(ScoreController.instance.Metre)).ToString(), ((int)Mathf.Ceil(ScoreController.instance.Score)).ToString(), ExprienceController.PlayerLevel.ToString(), ((int)PlayerCarSpawner.currentCar).ToString(), randomSeed.ToString(), inviteReciverId, AfterSendFlier);

        FlierImageFiller.instance.Init(PlayerName_GameVersion_Controller.playerName, ((int)Mathf.Ceil(ScoreController.instance.Score)).ToString(), CarsImageController.instance.GetCarImage((int)PlayerCarSpawner.currentCar));

        AndroidNativeSharing.instance.TakeFlierSnapShot();

        Car_Controller.instance.SetEngineSoundVolume(minCarEngineSound);

        DialogBoxController.instance.ShowWaitMessage();
    }

    /// <summary>
    /// Retry path from the failure dialog. It resends the same data but takes no new snapshot.
    /// </summary>
    public void SendFlier()
    {
        SendMatchMakingData.instance.SendFlierData(((int)Mathf.Ceil(ScoreController.instance.Metre)).ToString(), ((int)Mathf.Ceil(ScoreController.instance.Score)).ToString(), ExprienceController.PlayerLevel.ToString(), ((int)PlayerCarSpawner.currentCar).ToString(), randomSeed.ToString(), inviteReciverId, AfterSendFlier);
        DialogBoxController.instance.ShowWaitMessage();
    }

    /// <summary>
    /// On success, the game-over flow starts before the dialog closes, and the flier is counted as
    /// public or friend based on inviteReciverId. On failure, the dialog offers retry or cancel.
    /// </summary>
    public void AfterSendFlier(bool success)
    {
        if(success)
        {
            GameOverAfterSendFlierData(true);

            DialogBoxController.instance.CloseDialogBox();

            if(inviteReciverId == "-1")
            {
                MissionDataBase.AddToCountOfRegisteredFlier(ContactType.Public);

                Analytics.CustomEvent("FlierRegistering", new Dictionary<string, object>
                {
                    {"OveralFlier", 1},
                    {"PublicFlier", 1}
                });
            }
            else
            {
                MissionDataBase.AddToCountOfRegisteredFlier(ContactType.Friend);

                Analytics.CustomEvent("FlierRegistering", new Dictionary<string, object>
                {
                    {"OveralFlier", 1},
                    {"PrivateFlier", 1}
                });
            }
        }
        else
        {
            DialogBoxController.instance.ShowUnsuccessSendFlierData(SendFlier, CancelSendingFlier);
        }
    }

    public void CancelSendingFlier()
    {
        DialogBoxController.instance.CloseDialogBox();

        GameOverAfterSendFlierData(false);
    }

    /// <summary>
    /// Records the outcome in successfullFlierCompete and starts the match-making end sequence.
    /// </summary>
    public void GameOverAfterSendFlierData(bool success)
    {
        successfullFlierCompete = success;
        StartCoroutine(cManageAfterSendFlierGameOver(success));
    }

    /// <summary>
    /// The game snapshot is taken after a 0.5 s pause. The engine sound drops after another 0.5 s.
    /// </summary>
    IEnumerator cManageSinglePlayerGameOver()
    {
        yield return new WaitForSeconds(0.5f);

        AndroidNativeSharing.instance.TakeGameSnapShot();

        yield return new WaitForSeconds(.5f);

        Car_Controller.instance.SetEngineSoundVolume(minCarEngineSound);
        
        GameCanvas_Controller.instance.ShowShopItems(false);

        if (!Mission_Controller.instance.IsAnyMissionDone())
        {
            MenuCanvasController.instance.OpenBottomMenuBar();
            MenuCanvasController.instance.OpenTopMenuBar();

            GameOverPage_Controller.instance.ShowGameOverCanvas(true);
            GameOverPage_Controller.instance.ShowGameOverReportPanel(GameMode.Singleplayer);

            VideoSpecialOfferCtrl.instance.MoveSpecialOffer_ToGameOverPos();
            if (!VideoSpecialOfferCtrl.haveOffer)
            {
                VideoSpecialOfferCtrl.instance.CheckSpecialOfferAvailable();
            }
            else
            {
                VideoSpecialOfferCtrl.instance.ActiveOfferButton(true);
            }

            if (TapsellController.canWatchVideoCoin)
            {
                WatchVideoCoinButtonCtrl.instance.ActiveVideoCoinButton(true);
                WatchVideoCoinButtonCtrl.instance.MoveToGameOverPos();
            }

            if (RateGameController.showRateGameOffer)
            {
                // In single player, the prompt also needs a new record and a score of at least
                // 2500.
                if (lastShowRate <= 0 && ScoreController.newRecord && ScoreController.instance.Score >= 2500)
                { 
                    RateGameController.instance.OpenRateGameMessage();
                    lastShowRate = 5;
                }
                lastShowRate--;
            }
        }
        else
        {
            MissionPageController.instance.DoneMissionOpen(GameMode.Singleplayer);
        }

        // The data labels are filled in both branches, whether the game-over page or the mission
        // page opens.
        GameOverPage_Controller.instance.FillGameOverDataLabels();

        MenuCanvasController.instance.RefreshTotalMoney();
    }

    IEnumerator cManageAfterSendFlierGameOver(bool success)
    {
        yield return new WaitForSeconds(0.25f);

        if (success)
        {
            int rewardCoin;

            // Gives 25 coins per whole 1000 m, with a minimum of 25. For example, 2345.2 m becomes
            // 2346, then 2.346, then 2 after flooring, so the reward is 50. A 400 m run floors to
            // 0, is raised to 1 and pays 25.
            rewardCoin = (int)Mathf.Floor(Mathf.Ceil(ScoreController.instance.Metre) * 0.001f);
            rewardCoin = Mathf.Max(1, rewardCoin);
            rewardCoin *= 25;
            // No experience is granted. Closing the panel runs AfterArkClose_SendFlier.
            ArkPanel_Controller.instance.OpenPanel(rewardCoin, 0, AfterArkClose_SendFlier);
        }
        else
        {
            GameCanvas_Controller.instance.ShowShopItems(false);

            if (!Mission_Controller.instance.IsAnyMissionDone())
            {
                MenuCanvasController.instance.OpenBottomMenuBar();
                MenuCanvasController.instance.OpenTopMenuBar();

                GameOverPage_Controller.instance.ShowGameOverCanvas(true);
                GameOverPage_Controller.instance.ShowGameOverReportPanel(GameMode.MatchMaking);

                VideoSpecialOfferCtrl.instance.MoveSpecialOffer_ToGameOverPos();
                if (!VideoSpecialOfferCtrl.haveOffer)
                {
                    VideoSpecialOfferCtrl.instance.CheckSpecialOfferAvailable();
                }
                else
                {
                    VideoSpecialOfferCtrl.instance.ActiveOfferButton(true);
                }

                if (TapsellController.canWatchVideoCoin)
                {
                    WatchVideoCoinButtonCtrl.instance.ActiveVideoCoinButton(true);
                    WatchVideoCoinButtonCtrl.instance.MoveToGameOverPos();
                }

                if (RateGameController.showRateGameOffer)
                {
                    // A failed upload never shows the prompt but still counts down.
                    lastShowRate--;
                }
            }
            else
            {
                MissionPageController.instance.DoneMissionOpen(GameMode.MatchMaking);
            }
        }

        // Filled for both outcomes after the branch above.
        GameOverPage_Controller.instance.FillMatchMakingGameOverPanel(success);

        MenuCanvasController.instance.RefreshTotalMoney();
    }

    /// <summary>
    /// Runs when the flier reward panel closes. The mode argument is not read.
    /// </summary>
    public void AfterArkClose_SendFlier(GameMode mode)
    {
        GameCanvas_Controller.instance.ShowShopItems(false);

        if (!Mission_Controller.instance.IsAnyMissionDone())
        {
            MenuCanvasController.instance.OpenBottomMenuBar();
            MenuCanvasController.instance.OpenTopMenuBar();

            GameOverPage_Controller.instance.ShowGameOverCanvas(true);
            GameOverPage_Controller.instance.ShowGameOverReportPanel(GameMode.MatchMaking);

            VideoSpecialOfferCtrl.instance.MoveSpecialOffer_ToGameOverPos();
            if (!VideoSpecialOfferCtrl.haveOffer)
            {
                VideoSpecialOfferCtrl.instance.CheckSpecialOfferAvailable();
            }
            else
            {
                VideoSpecialOfferCtrl.instance.ActiveOfferButton(true);
            }

            if (TapsellController.canWatchVideoCoin)
            {
                WatchVideoCoinButtonCtrl.instance.ActiveVideoCoinButton(true);
                WatchVideoCoinButtonCtrl.instance.MoveToGameOverPos();
            }

            if (RateGameController.showRateGameOffer)
            {
                // After a flier run, the prompt needs a score of at least 2500 but no new record.
                if (lastShowRate <= 0 && ScoreController.instance.Score >= 2500)
                {
                    RateGameController.instance.OpenRateGameMessage();
                    lastShowRate = 5;
                }
                lastShowRate--;
            }
        }
        else
        {
            MissionPageController.instance.DoneMissionOpen(GameMode.MatchMaking);
        }
    }

    /// <summary>
    /// Shared end of a lost or abandoned compete. It waits firstDelay seconds before opening the
    /// menus and the game-over page.
    /// </summary>
    IEnumerator cManageCompeteGameOver(float firstDelay)
    {
        yield return new WaitForSeconds(firstDelay);

        MenuCanvasController.instance.OpenBottomMenuBar();
        MenuCanvasController.instance.OpenTopMenuBar();

        GameOverPage_Controller.instance.ShowGameOverCanvas(true);
        GameOverPage_Controller.instance.ShowGameOverReportPanel(GameMode.Compete);

        VideoSpecialOfferCtrl.instance.MoveSpecialOffer_ToGameOverPos();
        if (!VideoSpecialOfferCtrl.haveOffer)
        {
            VideoSpecialOfferCtrl.instance.CheckSpecialOfferAvailable();
        }
        else
        {
            VideoSpecialOfferCtrl.instance.ActiveOfferButton(true);
        }

        if (TapsellController.canWatchVideoCoin)
        {
            WatchVideoCoinButtonCtrl.instance.ActiveVideoCoinButton(true);
            WatchVideoCoinButtonCtrl.instance.MoveToGameOverPos();
        }
    }
}
