/*
 * Drives the menu tutorials as chains of tagged steps in UserInterfaceTutorial. Each EndStep
 * method deactivates its own step and activates the next, passing the following EndStep as the end
 * action, so clicking a step's button advances the chain. Progress is saved in PlayerPrefs keys
 * read in Awake, and Start uses them to resume the single-player chain at the car purchase or at
 * the item steps. A separate online chain and two connection prompts are entered through public
 * methods.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class UITutorialCtrl : MonoBehaviour {

    public static UITutorialCtrl instance;

    /// <summary>
    /// Static defaults are true. Awake only ever clears them, and reads buyingCarStep and itemsStep
    /// only while the single-player tutorial is unfinished.
    /// </summary>
    public static bool singlePlayerUiTut = true;
    public bool buyingCarStep = true;
    public bool itemsStep = true;

    public static bool multiPlayerUiTut = true;

    /// <summary>
    /// Set by GamePlayTutorialCtrl when the driving tutorial ends, or from the saved key; cleared
    /// at the end of the online chain.
    /// </summary>
    public static bool startUITutorial;

    private void Awake()
    {
        instance = this;

        // The default 0 means a fresh install does not start the menu tutorial until the driving
        // tutorial sets the key.
        if (PlayerPrefs.GetInt("startUITutorial", 0) == 1)
        {
            startUITutorial = true;
        }

        // SinglePlayer
        if (PlayerPrefs.GetInt("singlePlayerUiTut", 1) == 0)
        {
            singlePlayerUiTut = false;
        }
        else
        {
            if (PlayerPrefs.GetInt("buyingCarStep", 1) == 0)
            {
                buyingCarStep = false;
            }
            if (PlayerPrefs.GetInt("itemsStep", 1) == 0)
            {
                itemsStep = false;
            }
        }

        // MultiPlayer
        if (PlayerPrefs.GetInt("multiPlayerUiTut", 1) == 0)
        {
            multiPlayerUiTut = false;
        }
    }

    /// <summary>
    /// Resumes where the player left off. For example, quitting after BuyingCar_2 saves
    /// buyingCarStep as 0, so the next launch starts at PlaySinglePlayer.
    /// </summary>
    void Start()
    {
        // SinglePlayer
        if (startUITutorial && singlePlayerUiTut)
        {
            if (buyingCarStep)
            {
                StartStep_BuyingCarTutorial();
            }
            else if (itemsStep)
            {
                StartStep_ItemTutorial();
            }
        }
    }

    //Start Block
    public void AfterCheckConnection_main(bool isConnected)
    {
        if (isConnected)
        {
            UserInterfaceTutorial.instance.ActiveStep("StartOnlineTut_main", EmptyEndAction_main);
        }
    }

    public void AfterCheckConnection_over(bool isConnected)
    {
        if (isConnected)
        {
            UserInterfaceTutorial.instance.ActiveStep("StartOnlineTut_over", EmptyEndAction_over);
        }
    }

    public void EmptyEndAction_main()
    {
        UserInterfaceTutorial.instance.DeactiveStep("StartOnlineTut_main");
    }

    public void EmptyEndAction_over()
    {
        UserInterfaceTutorial.instance.DeactiveStep("StartOnlineTut_over");
    }

    //SinglePlayer
    //ItemTutorial
    //Item
    #region Item
    public void StartStep_ItemTutorial()
    {
        UserInterfaceTutorial.instance.ActiveStep("PlaySinglePlayer", EndStep_PlaySinglePlayer);
    }
    #endregion

    //BuyingCarTutorial
    //BuyingCar
    #region BuyingCar
    public void StartStep_BuyingCarTutorial()
    {
        UserInterfaceTutorial.instance.ActiveStep("BuyingCar_1", EndStep_BuyingCar_1);
    }

    public void EndStep_BuyingCar_1()
    {
        UserInterfaceTutorial.instance.DeactiveStep("BuyingCar_1");
        UserInterfaceTutorial.instance.ActiveStep("BuyingCar_2", EndStep_BuyingCar_2);
    }

    /// <summary>
    /// buyingCarStep is saved as done here, before BuyingCar_3 is clicked, so a restart after this
    /// point skips all the car steps.
    /// </summary>
    public void EndStep_BuyingCar_2()
    {
        UserInterfaceTutorial.instance.DeactiveStep("BuyingCar_2");
        UserInterfaceTutorial.instance.ActiveStep("BuyingCar_3", EndStep_BuyingCar_3);
        buyingCarStep = false;
        PlayerPrefs.SetInt("buyingCarStep", 0);
    }

    public void EndStep_BuyingCar_3()
    {
        UserInterfaceTutorial.instance.DeactiveStep("BuyingCar_3");
        UserInterfaceTutorial.instance.ActiveStep("PlaySinglePlayer", EndStep_PlaySinglePlayer);
    }

    public void EndStep_PlaySinglePlayer()
    {
        UserInterfaceTutorial.instance.DeactiveStep("PlaySinglePlayer");
        UserInterfaceTutorial.instance.ActiveStep("ItemPanelIntro", EndStep_ItemPanelIntro);
    }

    #endregion

    //BuyingItemTutorial
    //BuyingItem

    #region BuyingItem
    public void EndStep_ItemPanelIntro()
    {
        UserInterfaceTutorial.instance.DeactiveStep("ItemPanelIntro");
        UserInterfaceTutorial.instance.ActiveStep("WatchExtraLiveInfo", EndStep_WatchExtraLiveInfo);
    }

    public void EndStep_WatchExtraLiveInfo()
    {
        UserInterfaceTutorial.instance.DeactiveStep("WatchExtraLiveInfo");
        UserInterfaceTutorial.instance.ActiveStep("GoToBuyMagnet", EndStep_GoToBuyMagnet);
    }

    public void EndStep_GoToBuyMagnet()
    {
        UserInterfaceTutorial.instance.DeactiveStep("GoToBuyMagnet");
        UserInterfaceTutorial.instance.ActiveStep("BuyingMagnet", EndStep_BuyingMagnet);
    }

    /// <summary>
    /// The single-player keys are saved as done here, before the music, mission and play steps,
    /// whose progress is not saved.
    /// </summary>
    public void EndStep_BuyingMagnet()
    {
        UserInterfaceTutorial.instance.DeactiveStep("BuyingMagnet");
        UserInterfaceTutorial.instance.ActiveStep("GoToMusic", EndStep_GoToMusic);
        PlayerPrefs.SetInt("itemsStep", 0);
        PlayerPrefs.SetInt("singlePlayerUiTut", 0);
    }

    #endregion

    //TutorialEnd
    //PlayGame
    #region Play

    public void EndStep_GoToMusic()
    {
        UserInterfaceTutorial.instance.DeactiveStep("GoToMusic");
        UserInterfaceTutorial.instance.ActiveStep("ChangeMusic", EndStep_ChangeMusic);
    }

    public void EndStep_ChangeMusic()
    {
        UserInterfaceTutorial.instance.DeactiveStep("ChangeMusic");
        UserInterfaceTutorial.instance.ActiveStep("OpenMissionPanel", EndStep_OpenMissionPanel);
    }

    public void EndStep_OpenMissionPanel()
    {
        UserInterfaceTutorial.instance.DeactiveStep("OpenMissionPanel");
        UserInterfaceTutorial.instance.ActiveStep("CloseMissionPanel", EndStep_CloseMissionPanel);
    }

    public void EndStep_CloseMissionPanel()
    {
        UserInterfaceTutorial.instance.DeactiveStep("CloseMissionPanel");
        UserInterfaceTutorial.instance.ActiveStep("PlayGame", EndStep_PlayGame);
    }

    /// <summary>
    /// Clears the in-memory flags that the saved keys already cover, reports completion, and calls
    /// InitSoomla when soomlaInited is false.
    /// </summary>
    public void EndStep_PlayGame()
    {
        UserInterfaceTutorial.instance.DeactiveStep("PlayGame");
        itemsStep = false;
        singlePlayerUiTut = false;

        Dictionary<string, object> customParameters = new Dictionary<string, object>();
        customParameters.Add("UITut", "UITut_Done");
        Analytics.CustomEvent("EndTutorial", customParameters);

        if (!SoomlaInitialiaze.soomlaInited)
        {
            SoomlaInitialiaze.inst.InitSoomla();
        }
    }

    #endregion

    // MultiPlayer
    //OnlineTutorial
    #region OnlineTutorial

    public void StartOnlineTutorial()
    {
        UserInterfaceTutorial.instance.ActiveStep("OnlineIntro_1", EndStep_OnlineIntro_1);
    }

    public void EndStep_OnlineIntro_1()
    {
        UserInterfaceTutorial.instance.DeactiveStep("OnlineIntro_1");
        UserInterfaceTutorial.instance.ActiveStep("OnlineIntro_2", EndStep_OnlineIntro_2);
    }

    public void EndStep_OnlineIntro_2()
    {
        UserInterfaceTutorial.instance.DeactiveStep("OnlineIntro_2");
        UserInterfaceTutorial.instance.ActiveStep("OnlineIntro_3", EndStep_OnlineIntro_3);
    }

    public void EndStep_OnlineIntro_3()
    {
        UserInterfaceTutorial.instance.DeactiveStep("OnlineIntro_3");
        UserInterfaceTutorial.instance.ActiveStep("OnlineIntro_4", EndStep_OnlineIntro_4);
    }

    public void EndStep_OnlineIntro_4()
    {
        UserInterfaceTutorial.instance.DeactiveStep("OnlineIntro_4");
        UserInterfaceTutorial.instance.ActiveStep("GoToFriendList", EndStep_GoToFriendList);
    }

    public void EndStep_GoToFriendList()
    {
        UserInterfaceTutorial.instance.DeactiveStep("GoToFriendList");
        UserInterfaceTutorial.instance.ActiveStep("FriendListIntro_1", EndStep_FriendListIntro_1);
    }

    public void EndStep_FriendListIntro_1()
    {
        UserInterfaceTutorial.instance.DeactiveStep("FriendListIntro_1");
        UserInterfaceTutorial.instance.ActiveStep("FriendListIntro_2", EndStep_FriendListIntro_2);
    }

    public void EndStep_FriendListIntro_2()
    {
        UserInterfaceTutorial.instance.DeactiveStep("FriendListIntro_2");
        UserInterfaceTutorial.instance.ActiveStep("MakePublicFlier_1", EndStep_MakePublicFlier_1);
    }

    public void EndStep_MakePublicFlier_1()
    {
        UserInterfaceTutorial.instance.DeactiveStep("MakePublicFlier_1");
        UserInterfaceTutorial.instance.ActiveStep("MakePublicFlier_2", EndStep_MakePublicFlier_2);
    }

    /// <summary>
    /// The last online step clears startUITutorial and multiPlayerUiTut both in memory and in
    /// PlayerPrefs.
    /// </summary>
    public void EndStep_MakePublicFlier_2()
    {
        UserInterfaceTutorial.instance.DeactiveStep("MakePublicFlier_2");
        startUITutorial = false;
        PlayerPrefs.SetInt("startUITutorial", 0);
        PlayerPrefs.SetInt("multiPlayerUiTut", 0);
        multiPlayerUiTut = false;

        Dictionary<string, object> customParameters = new Dictionary<string, object>();
        customParameters.Add("OnlineTut", "OnlineTut_Done");
        Analytics.CustomEvent("EndTutorial", customParameters);
    }

    #endregion
}
