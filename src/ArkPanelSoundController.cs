/*
 * Plays each clip once on a single shared AudioSource, reached through the static instance set in
 * Awake. Every public method hands its own clip to PlaySound, so the six sounds can overlap
 * instead of cutting each other off.
 */
using UnityEngine;

/// <summary>
/// The reward chest's sounds, for ArkPanel_Controller and the animation events of its panel.
/// </summary>
public class ArkPanelSoundController : MonoBehaviour {

	public static ArkPanelSoundController instance;

	public AudioSource audioSource;

	[Space(7)]
	public AudioClip arkComingClip;
	public AudioClip openArkClip;
	public AudioClip closeButtonClickClip;
	public AudioClip closeButtonAppearClip;
	public AudioClip textAppearClip;
	public AudioClip stickTextClip;

	void Awake() {
		instance = this;
	}

	public void PlayArkComingSound() {
		PlaySound(arkComingClip);
	}

	public void PlayOpenArkSound() {
		PlaySound(openArkClip);
	}

	public void PlayCloseButtonClickSound() {
		PlaySound(closeButtonClickClip);
	}

	public void PlayCloseButtonAppearSound() {
		PlaySound(closeButtonAppearClip);
	}

	public void PlayTextSppearSound() {
		PlaySound(textAppearClip);
	}

	public void PlayStickTextSound() {
		PlaySound(stickTextClip);
	}

	/// <summary>
	/// The one mute check for all six sounds: nothing plays while GameOption.soundIsMute is true.
	/// </summary>
	void PlaySound(AudioClip clip) {
		if (!GameOption.soundIsMute)
			audioSource.PlayOneShot(clip);
	}
}
