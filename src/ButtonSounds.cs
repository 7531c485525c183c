/*
 * Plays the click and purchase clips once each on one AudioSource, through the static instance set
 * in Awake, unless GameOption.soundIsMute is true.
 */
using UnityEngine;

public class ButtonSounds : MonoBehaviour {

	public static ButtonSounds instance;

	public AudioSource audioSource;

	[Space(7)]
	public AudioClip normalButtonClick;
	public AudioClip purchaseSound;

	void Awake() {
		instance = this;
	}

	public void PlayNornalButtonClick() {
		if (!GameOption.soundIsMute)
			audioSource.PlayOneShot(normalButtonClick);
	}

	public void PlayPurchaseSound() {
		if (!GameOption.soundIsMute)
			audioSource.PlayOneShot(purchaseSound);
	}
}
