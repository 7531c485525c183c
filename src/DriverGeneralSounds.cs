/*
 * Casts PlayerProperty_Controller.selectedDriver to an int, uses it as the index into the chosen
 * array and plays that clip once at volume scale 0.8, unless sound is muted.
 */
using UnityEngine;

/// <summary>
/// The selected driver's own lines: each array holds one clip per DriverName, in its order.
/// </summary>
public class DriverGeneralSounds : MonoBehaviour {

	public static DriverGeneralSounds instance;

	public AudioSource audioSource;

	[Space(7)]
	public AudioClip[] welcomSounds;
	public AudioClip[] startGameSounds;
	public AudioClip[] buyNewCarSounds;
	public AudioClip[] accidentSounds;
	public AudioClip[] newRecordSounds;

	private float volScale = 0.8f;

	void Awake() {
		instance = this;
	}

	public void PlayWelcomSound() {
		PlayDriverSound(welcomSounds);
	}

	public void PlayStartGameSound() {
		PlayDriverSound(startGameSounds);
	}

	public void PlayBuyNewCarSound() {
		PlayDriverSound(buyNewCarSounds);
	}

	public void PlayAccidentSound() {
		PlayDriverSound(accidentSounds);
	}

	public void PlayNewRecordSound() {
		PlayDriverSound(newRecordSounds);
	}

	/// <summary>
	/// Each array needs at least selectedDriver's index plus one clips, or the lookup throws
	/// IndexOutOfRangeException.
	/// </summary>
	void PlayDriverSound(AudioClip[] driverClips) {
		if (!GameOption.soundIsMute)
			audioSource.PlayOneShot(driverClips[(int)PlayerProperty_Controller.selectedDriver], volScale);
	}
}
