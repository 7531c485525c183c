/*
 * Drives one track button: it shows a price until the track is owned, then a play or stop icon.
 * OnEnable rebuilds the owned and playing state, TapeButton starts or buys the track, and
 * MusicTapesParent_Controller resets the other tapes' icons.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicTape : MonoBehaviour {

	public MusicList musicNum;

	[Space(7)]
	public bool defaultOpen = false;

	[Space(7)]
	public int myCost = 50;

	[Space(7)]
	public Image pausePlayImage;
	public Text costText;

	[Space(7)]
	public Sprite stopIcon;
	public Sprite playIcon;

	AudioClip myClip;

	bool iBought = false;

	bool iPlaying = false;

	public bool IsPlaying {
		get {
			return iPlaying;
		}
	}

	// Use this for initialization
	void Start () {
		// Start runs after the first OnEnable; myClip is only read later, in PlayeMe.
		myClip = Music_Controller.instance.GetMusicClip (musicNum);
	}

	void OnEnable () {

		// Once kingCasset is copied in as true, defaultOpen stays true for every later enable.
		if (false == defaultOpen) {
			defaultOpen = TelvelinMarketController.kingCasset;
		}

		if (false == defaultOpen) {
			iBought = Music_Controller.instance.GetBoughtMusic (musicNum);
		} else {
			iBought = true;
		}

		// OnEnable only ever sets iPlaying to true; clearing it is left to UnplayMe.
		if (Music_Controller.instance.LastPlayedMusic == musicNum && Music_Controller.musicStoped == false) {
			iPlaying = true;
		}

		if (iBought) {

			costText.gameObject.SetActive (false);
			pausePlayImage.gameObject.SetActive (true);

			if (iPlaying && Music_Controller.musicStoped == false && false == Music_Controller.instance.IsMute ()) {
				pausePlayImage.sprite = stopIcon;
			} else {
				pausePlayImage.sprite = playIcon;
			}

		} else {
			// For an unowned tape only the price text changes; the active states of costText and
			// pausePlayImage are left as they are.
			costText.text = myCost.ToString ().faConvert ();
		}
	}

	/// <summary>
	/// Tapping a tape that is already playing does nothing. UnplayAllTapes_UI runs before PlayeMe
	/// because it also resets this tape; in the other order this tape would end with the play icon
	/// and iPlaying false.
	/// </summary>
	public void TapeButton() {
		if (iBought) {
			if (iPlaying == false) {
				MusicTapesParent_Controller.instance.UnplayAllTapes_UI ();
				PlayeMe ();
				if (Music_Controller.instance.IsMute ()) {
					MusicTapesParent_Controller.instance.ClearLastPlatyingCache ();
					GameOption.instance.MusicButton ();
				}
				SaveLoad_Controller.instance.SaveLastMusicPlayed ();
				SaveLoad_Controller.instance.SaveMusicStoped ();

				ButtonSounds.instance.PlayNornalButtonClick ();
			}
		} else {
			// When ConsumeMoney returns false, nothing on this tape changes.
			if (PlayerProperty_Controller.instance.ConsumeMoney (myCost)) {
				iBought = true;

				costText.gameObject.SetActive (false);
				pausePlayImage.gameObject.SetActive (true);

				MusicTapesParent_Controller.instance.UnplayAllTapes_UI ();
				PlayeMe ();
				if (Music_Controller.instance.IsMute ()) {
					MusicTapesParent_Controller.instance.ClearLastPlatyingCache ();
					GameOption.instance.MusicButton ();
				}
				SaveLoad_Controller.instance.SaveMusicStoped ();
				SaveLoad_Controller.instance.SaveMusic (musicNum);
				SaveLoad_Controller.instance.SaveLastMusicPlayed ();
				MenuCanvasController.instance.RefreshTotalMoney ();
				ButtonSounds.instance.PlayPurchaseSound ();
			}
		}
	}

	public void UnplayMe() {
		iPlaying = false;
		if (iBought) {
			pausePlayImage.sprite = playIcon;
		}
	}

	/// <summary>
	/// musicStoped ends false whichever branch runs, since it is set after ChangeMusic.
	/// </summary>
	public void PlayeMe() {
		pausePlayImage.sprite = stopIcon;
		iPlaying = true;
		if (Music_Controller.instance.IsMute ()) {
			Music_Controller.instance.StopMusic ();
			Music_Controller.musicStoped = true;
		}
		Music_Controller.instance.ChangeMusic (myClip, true);
		Music_Controller.instance.lastPlayedMusic = musicNum;
		Music_Controller.musicStoped = false;
	}

	/// <summary>
	/// Restores only the flag and stop icon; Music_Controller is not asked to play.
	/// </summary>
	public void ResumeMe() {
		iPlaying = true;
		pausePlayImage.sprite = stopIcon;
	}
}
