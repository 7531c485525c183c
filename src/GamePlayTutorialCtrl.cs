/*
 * Runs a first-launch driving tutorial as a chain of voiced steps. Each step sets tutState,
 * usually locks both steering flags on Car_Controller, lowers the music and plays one clip on
 * tutAudioSource while raising a matching "played" flag. Update polls those flags every frame and,
 * once the source falls silent, clears the flag, restores steering and volume and moves to what
 * comes next. The intro, six-months-later and go-right steps chain themselves through Invoke, and
 * later steps start through the public Start methods. The death step ends the tutorial: it hands
 * over to UITutorialCtrl and saves completion in PlayerPrefs, which Awake reads to skip everything
 * on later launches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class GamePlayTutorialCtrl : MonoBehaviour
{
    /// <summary>
    /// Awake overwrites isGamePlayTutDone from the saved "gameplayTutorial" key, and the end of the
    /// death step sets it to true; this class does not write isMenuTutDone.
    /// </summary>
    public static bool isGamePlayTutDone= true;
    public static bool isMenuTutDone= true;

    /// <summary>
    /// Assigned in Awake; other code reaches the public step methods through it.
    /// </summary>
    public static GamePlayTutorialCtrl instance;

    /// <summary>
    /// The current step, set by the Start methods, by EndCrossRoadTut and when the extra-life clip
    /// finishes.
    /// </summary>
    public static TutorialState tutState;

    public GameObject tutorialCityParts;
    /// <summary>
    /// Deactivated in Awake only when the tutorial is going to run.
    /// </summary>
    public GameObject[] disablesObjects;

    [Space(9)]
    public GameObject uiBackground;
    [Space(9)]
    public GameObject mainTutorialPanel;
    public GameObject driverTalk;
	public GameObject sixMonthLater;
    [Space(9)]
    public GameObject rightBlocker;
    public GameObject leftBlocker;
    public GameObject righthand;
    public GameObject lefthand;
    
    [Space(9)]
    public AudioSource tutAudioSource;

    [Space(9)]
    public AudioClip firstIntroSound;
	public AudioClip sixMonthLaterSound;
    public AudioClip goRightTutSound;
    public AudioClip goLeftTutSound;
    public AudioClip pickPassengerTutSound;
    public AudioClip dropPassengerTutSound;
    public AudioClip crossRoadsTutSound;
    public AudioClip extraLiveTutSound;
    public AudioClip deathTutSound;

    public AudioClip failPickPassengerSound;
    public AudioClip generalFailSound;

    /// <summary>
    /// Each flag is raised right after its clip is started and cleared by Update once
    /// tutAudioSource stops playing. Because all clips share that one source, a raised flag waits
    /// until every overlapping clip has finished.
    /// </summary>
    bool firstIntroPlayed;
    bool sixMonthLaterPlayed;
    bool goRightPlayed;
    bool goLeftPlayed;
    bool pickPassengerPlayed;
    bool dropPassengerPlayed;
    bool crossRoadPlayed;
    bool extraLivePlayed;
    bool deathPlayed;
    bool generalFailPlayed;

    // Car engine sound
    float minCarEngineSound = 0.2f;
    float maxCarEngineSound = 0.83f;
    float musicOffMaxCarEngineSound = 0.77f;

    /// <summary>
    /// A saved value of 1 means the tutorial was completed before, so the tutorial city is removed
    /// and play starts in Beginner state. Any other value sets up and starts the tutorial.
    /// </summary>
    private void Awake() {
		instance = this;

        if (PlayerPrefs.GetInt("gameplayTutorial", 0) == 1)
        {
            isGamePlayTutDone = true;
            Destroy(tutorialCityParts);
            GameController.gameState = GameState.Beginner;
        }
        else
        {
            isGamePlayTutDone = false;

            for (int i = disablesObjects.Length-1; i >= 0; i--)
            {
                disablesObjects[i].SetActive(false);
            }
            
            mainTutorialPanel.SetActive(true);
            uiBackground.SetActive(true);
            
            driverTalk.SetActive(true);
            
            // Both directions stay locked until the go-right clip finishes.
            Car_Controller.canGoRight = false;
            Car_Controller.canGoLeft = false;
            // Keeps the screen on during the voiced tutorial; the death step restores the system
            // setting.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            StartCoroutine(cStartTutorialIntro());
        }
	}

	/// <summary>
	/// Waits half a second, grants one extra life, plays the intro clip and ducks the music to 0.1,
	/// which stays until the six-months-later clip ends.
	/// </summary>
	IEnumerator cStartTutorialIntro()
    {
        yield return new WaitForSeconds(0.5f);
        PlayerProperty_Controller.instance.ExtraLive = 1;
        tutAudioSource.PlayOneShot(firstIntroSound, 0.7f);
        firstIntroPlayed = true;
        Music_Controller.instance.ChangeVolume(0.1f);
    }

    /// <summary>
    /// Each block fires once per clip, on the first frame the shared source is silent with that
    /// flag set; several blocks can fire in the same frame.
    /// </summary>
    void Update () {
	    if (firstIntroPlayed && !tutAudioSource.isPlaying)
        {
            firstIntroPlayed = false;
            driverTalk.SetActive(false);
            // After the intro ends, the driver is hidden and the six-months-later clip follows 0.7
            // seconds later.
            Invoke ("StartSixMonthAgo" , 0.7f);
        }

        if (sixMonthLaterPlayed && !tutAudioSource.isPlaying)
        {
            sixMonthLaterPlayed = false;
            // The game only starts after both intro clips have played; the HUD is shown and music
            // returns to full volume.
            GameController.GameStarted = true;
			uiBackground.SetActive(false);
            GameCanvas_Controller.instance.ManagePlayerItemText_HUD();
            GameCanvas_Controller.instance.ActiveGameHUD(true);

            Music_Controller.instance.ChangeVolume(Music_Controller.instance.maximumVolume);
            // The engine volume depends on music mute, for example 0.83 with music on and 0.77
            // with music muted.
            if (!Music_Controller.instance.IsMute())
                Car_Controller.instance.SetEngineSoundVolume(maxCarEngineSound);
            else
                Car_Controller.instance.SetEngineSoundVolume(musicOffMaxCarEngineSound);

            sixMonthLater.SetActive(false);
            // Rather than starting a new clip at once, this waits 0.75 seconds and then begins the
            // first steering lesson.
            Invoke("StartGoRightTut", 0.75f);
        }

        if (goRightPlayed && !tutAudioSource.isPlaying)
        {
            goRightPlayed = false;
            // Only right turns are allowed, with the left side blocked and the right hand hint
            // shown.
            Car_Controller.canGoRight = true;
            Car_Controller.canGoLeft = false;
            
            leftBlocker.SetActive(true);
            rightBlocker.SetActive(false);

            lefthand.SetActive(false);
            righthand.SetActive(true);
        }

        if (goLeftPlayed && !tutAudioSource.isPlaying)
        {
            goLeftPlayed = false;
            // Left turns open here, but canGoRight stays false as StartGoLeftTut left it, so right
            // turns stay locked until the passenger clip ends.
            Car_Controller.canGoLeft = true;
            Music_Controller.instance.ChangeVolume(Music_Controller.instance.maximumVolume);

            leftBlocker.SetActive(false);
            rightBlocker.SetActive(true);

            lefthand.SetActive(true);
            righthand.SetActive(false);
        }

        // Both fail sounds share this flag; finishing only restores music and leaves steering and
        // tutState unchanged.
        if (generalFailPlayed && !tutAudioSource.isPlaying)
        {
            generalFailPlayed = false;
            Music_Controller.instance.ChangeVolume(Music_Controller.instance.maximumVolume);
        }

        // The passenger, drop and crossroad steps all finish the same way: both directions
        // unlocked and music at full volume.
        if (pickPassengerPlayed && !tutAudioSource.isPlaying)
        {
            pickPassengerPlayed = false;
            Car_Controller.canGoRight = true;
            Car_Controller.canGoLeft = true;
            Music_Controller.instance.ChangeVolume(Music_Controller.instance.maximumVolume);
        }

        if (dropPassengerPlayed && !tutAudioSource.isPlaying)
        {
            dropPassengerPlayed = false;
            Car_Controller.canGoRight = true;
            Car_Controller.canGoLeft = true;
            Music_Controller.instance.ChangeVolume(Music_Controller.instance.maximumVolume);
        }

        if (crossRoadPlayed && !tutAudioSource.isPlaying)
        {
            crossRoadPlayed = false;
            Car_Controller.canGoRight = true;
            Car_Controller.canGoLeft = true;
            Music_Controller.instance.ChangeVolume(Music_Controller.instance.maximumVolume);
        }

        if (extraLivePlayed && !tutAudioSource.isPlaying)
        {
            extraLivePlayed = false;
            Car_Controller.canGoRight = true;
            Car_Controller.canGoLeft = true;
            // The extra-life clip moves the state to Death; the death clip itself begins only
            // through StartDeathTut.
            tutState = TutorialState.Death;
            Music_Controller.instance.ChangeVolume(Music_Controller.instance.maximumVolume);
        }

        // After the death clip, the tutorial screens close, money is granted and saved, the score
        // is reset and the menu opens.
        if (deathPlayed && !tutAudioSource.isPlaying)
        {
            deathPlayed = false;
            mainTutorialPanel.SetActive(false);
            uiBackground.SetActive(false);
            driverTalk.SetActive(false);
            // Covers the two buys the menu tutorial leads to next: a car (500) and a coin magnet (800).
            PlayerProperty_Controller.instance.AddTotalMoney(1300);
            SaveLoad_Controller.instance.SaveMoney();
            ScoreController.instance.ResetScore();
            

            MenuCanvasController.instance.OpenBottomMenuBar();
            MenuCanvasController.instance.OpenTopMenuBar();
            MenuCanvasController.instance.OpenFirstPage();
            MenuCanvasController.instance.RefreshTotalMoney();

            uiBackground.SetActive(true);
            Music_Controller.instance.ChangeVolume(Music_Controller.instance.maximumVolume);

            isGamePlayTutDone = true;
            GameController.gameState = GameState.Beginner;
            // Both keys are saved, so the next launch skips this tutorial and UITutorialCtrl.Awake
            // sees startUITutorial.
            PlayerPrefs.SetInt("gameplayTutorial", 1);
            PlayerPrefs.SetInt("startUITutorial", 1);            
            // The static flag is set in memory too, and the first menu step starts at once without
            // waiting for another launch.
            UITutorialCtrl.startUITutorial = true;
            UITutorialCtrl.instance.StartStep_BuyingCarTutorial();
            

            Dictionary<string, object> customParameters = new Dictionary<string, object>();
            customParameters.Add("GamePlayTut", "GamePlayTut_Done");
            // Same "EndTutorial" event name that UITutorialCtrl sends, told apart by the parameter
            // key.
            Analytics.CustomEvent("EndTutorial", customParameters);
            
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            Resources.UnloadUnusedAssets();
        }
    }

    /// <summary>
    /// Invoked by name from Update after the intro; raising the flag here lets Update start play
    /// once this clip ends.
    /// </summary>
    void StartSixMonthAgo()
    {
        sixMonthLaterPlayed = true;
        sixMonthLater.SetActive(true);
        tutAudioSource.PlayOneShot(sixMonthLaterSound, 0.7f);
    }

    /// <summary>
    /// Invoked by name after the six-months clip. All hints are cleared while the clip plays, and
    /// Update reveals the right hand once it ends.
    /// </summary>
    void StartGoRightTut()
    {
        tutState = TutorialState.RightTouch;
        leftBlocker.SetActive(false);
        rightBlocker.SetActive(false);
        lefthand.SetActive(false);
        righthand.SetActive(false);

        tutAudioSource.PlayOneShot (goRightTutSound, 0.7f);
        goRightPlayed = true;
    }

    /// <summary>
    /// Locks both directions, clears hints and ducks music; Update's goLeft block reopens only the
    /// left side.
    /// </summary>
    public void StartGoLeftTut()
    {
        tutState = TutorialState.LeftTouch;
        Car_Controller.canGoRight = false;
        Car_Controller.canGoLeft = false;
        leftBlocker.SetActive(false);
        rightBlocker.SetActive(false);
        lefthand.SetActive(false);
        righthand.SetActive(false);

        Music_Controller.instance.ChangeVolume(0.1f);

        tutAudioSource.PlayOneShot(goLeftTutSound, 0.7f);
        goLeftPlayed = true;
    }

    /// <summary>
    /// Locks steering until the passenger clip ends; the hints are cleared after the clip starts,
    /// which has the same effect within the frame.
    /// </summary>
    public void StartPassengerTut()
    {
        tutState = TutorialState.PassenerPick;
        Car_Controller.canGoRight = false;
        Car_Controller.canGoLeft = false;

        Music_Controller.instance.ChangeVolume(0.1f);

        tutAudioSource.PlayOneShot(pickPassengerTutSound, 0.7f);
        pickPassengerPlayed = true;

        leftBlocker.SetActive(false);
        rightBlocker.SetActive(false);
        lefthand.SetActive(false);
        righthand.SetActive(false);
    }

    /// <summary>
    /// Shares generalFailPlayed with PlayGeneralFailSound, so either clip's end restores music
    /// through the same Update block.
    /// </summary>
    public void PlayFailPickPassengerSound()
    {
        Music_Controller.instance.ChangeVolume(0.1f);
        tutAudioSource.PlayOneShot(failPickPassengerSound, 0.7f);
        generalFailPlayed = true;
    }

    public void StartDropPassengerTut()
    {
        tutState = TutorialState.DropPassenger;
        Car_Controller.canGoRight = false;
        Car_Controller.canGoLeft = false;
        Music_Controller.instance.ChangeVolume(0.1f);
        tutAudioSource.PlayOneShot(dropPassengerTutSound, 0.7f);
        dropPassengerPlayed = true;
    }

    /// <summary>
    /// The general fail clip leaves steering and tutState unchanged; only the music is ducked and
    /// later restored.
    /// </summary>
    public void PlayGeneralFailSound()
    {
        Music_Controller.instance.ChangeVolume(0.1f);
        tutAudioSource.PlayOneShot(generalFailSound, 0.7f);
        generalFailPlayed = true;
    }

    public void StartCrossRoadTut()
    {
        tutState = TutorialState.CrossRoad;
        Car_Controller.canGoRight = false;
        Car_Controller.canGoLeft = false;

        Music_Controller.instance.ChangeVolume(0.1f);

        tutAudioSource.PlayOneShot(crossRoadsTutSound, 0.7f);
        crossRoadPlayed = true;
    }

    /// <summary>
    /// Only advances the state; steering is restored when the crossroad clip ends, not here.
    /// </summary>
    public void EndCrossRoadTut()
    {
        tutState = TutorialState.ExtraLives;
    }

    /// <summary>
    /// Leaves tutState unchanged; the state moves to Death when this clip finishes.
    /// </summary>
    public void StartExtraLiveTut()
    {
        extraLivePlayed = true;
        Car_Controller.canGoRight = false;
        Car_Controller.canGoLeft = false;

        Music_Controller.instance.ChangeVolume(0.1f);

        tutAudioSource.PlayOneShot(extraLiveTutSound, 0.7f);
    }

    /// <summary>
    /// The game is marked over immediately, while the death clip and tutorial screens follow 1.4
    /// seconds later.
    /// </summary>
    public void StartDeathTut()
    {
        Invoke("iStartDeathTut" , 1.4f);
        GameController.GameIsOver = true;
    }
    /// <summary>
    /// Public and invoked by name, so it can also run directly without the delay or the game-over
    /// flag.
    /// </summary>
    public void iStartDeathTut()
    {
        Music_Controller.instance.ChangeVolume(0.1f);

        tutAudioSource.PlayOneShot(deathTutSound, 0.7f);
        deathPlayed = true;

        SaveLoad_Controller.instance.SaveMoney();
        // Engine drops to 0.2 while the closing talk plays.
        Car_Controller.instance.SetEngineSoundVolume(minCarEngineSound);

        GameCanvas_Controller.instance.ActiveGameHUD(false);
        mainTutorialPanel.SetActive(true);
        uiBackground.SetActive(true);
        driverTalk.SetActive(true);
    }

    /// <summary>
    /// Shows or hides the tutorial panel without touching any other tutorial state.
    /// </summary>
    public void ActiveMainTutorialPanel(bool active)
    {
        mainTutorialPanel.SetActive(active);
    }
}
