using UnityEngine;

/// <summary>
/// The crash of the player's car, and the "behesht" line played when an extra life is spent.
/// </summary>
public class CarCrashSound : MonoBehaviour {

	public static CarCrashSound instance;

	public AudioSource audioSource;

	[Space(7)]
	public AudioClip carCrashClip;
	public AudioClip beheshtClip;

	void Awake() {
		instance = this;
	}

	public void PlayerCarCrashSound() {
		if (!GameOption.soundIsMute)
			audioSource.PlayOneShot(carCrashClip);
	}

	public void PlayBeheshtSound() {
		if (!GameOption.soundIsMute)
			audioSource.PlayOneShot(beheshtClip);
	}
}
