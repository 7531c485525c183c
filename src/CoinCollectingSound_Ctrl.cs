using UnityEngine;

/// <summary>
/// The coin sound. In a quick run of coins each one sounds a step higher; Car_Collision resets the
/// pitch shortly after the last coin. GameOption mutes it through Mute.
/// </summary>
public class CoinCollectingSound_Ctrl : MonoBehaviour {

	public static CoinCollectingSound_Ctrl instance;

	public AudioSource audioSource;
	public AudioClip coinClip;

	[Space(7)]
	public float startPitch = 1f;
	public float pitchStep = 0.05f;
	public float maximumPitch = 2f;

	void Awake() {
		instance = this;
		audioSource.pitch = startPitch;
	}

	public void PlayCoinSound() {
		audioSource.PlayOneShot(coinClip);
		audioSource.pitch = Mathf.Min(audioSource.pitch + pitchStep, maximumPitch);
	}

	public void ResetPitch() {
		audioSource.pitch = startPitch;
	}

	public void Mute(bool active) {
		audioSource.mute = active;
	}
}
