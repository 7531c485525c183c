/*
 * Keeps the music and sound mute switches in step across PlayerPrefs, the button sprites and the
 * audio controllers. Start applies a saved muted state for each channel, and the two button
 * handlers flip it, storing the strings "true" or "false" under "musicMute" and "soundMute". The
 * static flags mirror the current state for other code to read. Each handler picks its direction
 * from the controller's own IsMute, not from these flags.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;


public class GameOption : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so it refers to the last GameOption that woke.
    /// </summary>
    public static GameOption instance = null;

    /// <summary>
    /// ChangeGameQuality swaps only High and Low; any other value stays as it is.
    /// </summary>
    public static GameQualityMode quality;
    public static bool soundIsMute;
    public static bool musicIsMute;

    public Image musicImage;
    public Image soundImage;

    [Space(7)]
    public Image musicButtonImage;
    public Image soundButtonImage;

    [Space(7)]
    public Sprite onButtonImage;
    public Sprite offButtonImage;

    [Space(7)]
    public Sprite musicIsOneSpr, musicIsOffSpr;
    public Sprite soundIsOnSpr, soundIsOffSpr;

    [Space(7)]
    public Button musicButton;
    public Button soundButton;


    private void Awake()
    {
        instance = this;
    }


    void Start () {

        soundButton.onClick.AddListener(SoundButton);
        musicButton.onClick.AddListener(MusicButton);


        // A missing key reads as "false", so audio starts unmuted. Only the muted case is applied
        // here, and the sprites are left untouched otherwise.
        if (PlayerPrefs.GetString("soundMute", "false") == "true")
        {

            Sound_Controller.instance.MuteSound();

            soundImage.sprite = soundIsOffSpr;
            soundButtonImage.sprite = offButtonImage;

            soundIsMute = true;

            // Muting sound reaches three places: every FMOD event, the coin sound and the
            // passenger voice. SoundButton reverses the same three.
            FMODUnity.RuntimeManager.MuteAllEvents(true);
            CoinCollectingSound_Ctrl.instance.Mute(true);
            PassengerDialogVoice_Player.instance.Mute(true);
        }

        if (PlayerPrefs.GetString("musicMute", "false") == "true")
        {
            Music_Controller.instance.MuteMusic();

            musicImage.sprite = musicIsOffSpr;
            musicButtonImage.sprite = offButtonImage;

            musicIsMute = true;
        }


    }
	

	public void ChangeGameQuality () {

        if (quality == GameQualityMode.High)
        {

            quality = GameQualityMode.Low;

        }
        else if (quality == GameQualityMode.Low)
        {

            quality = GameQualityMode.High;

        }

	}


    public void MusicButton()
    {

        if (!Music_Controller.instance.IsMute())
        {

            // The playing tape is cached before all tapes are stopped, so ResumeLastPlayingTape_UI
            // in the other branch can bring it back.
            MusicTapesParent_Controller.instance.CacheLastPlayingTape();
            MusicTapesParent_Controller.instance.UnplayAllTapes_UI();

            musicImage.sprite = musicIsOffSpr;
            musicButtonImage.sprite = offButtonImage;
            PlayerPrefs.SetString("musicMute", "true");

            musicIsMute = true;

        }
        else
        {

            MusicTapesParent_Controller.instance.ResumeLastPlayingTape_UI();

            musicImage.sprite = musicIsOneSpr;
            musicButtonImage.sprite = onButtonImage;
            PlayerPrefs.SetString("musicMute", "false");

            musicIsMute = false;

        }

        // Runs after the branch, so the IsMute check above still saw the state from before the
        // switch.
        Music_Controller.instance.SwitchMusic();

    }


    public void SoundButton()
    {
        // As in MusicButton, the direction comes from the controller's IsMute, and SoundSwitch at
        // the end flips the controller itself.
        if (!Sound_Controller.instance.IsMute())
        {

           
            soundImage.sprite = soundIsOffSpr;
            soundButtonImage.sprite = offButtonImage;
            PlayerPrefs.SetString("soundMute", "true");

            soundIsMute = true;

            FMODUnity.RuntimeManager.MuteAllEvents(true);
            CoinCollectingSound_Ctrl.instance.Mute(true);
            PassengerDialogVoice_Player.instance.Mute(true);
        }
        else
        {
            
            soundImage.sprite = soundIsOnSpr;
            soundButtonImage.sprite = onButtonImage;
            PlayerPrefs.SetString("soundMute", "false");

            soundIsMute = false;


            FMODUnity.RuntimeManager.MuteAllEvents(false);
            CoinCollectingSound_Ctrl.instance.Mute(false);
            PassengerDialogVoice_Player.instance.Mute(false);
        }

        Sound_Controller.instance.SoundSwitch();

    }



}
