using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the music tape chosen in the shop. GameOption's music button mutes it (MuteMusic,
/// SwitchMusic); the tapes bought, the last tape and musicStoped are kept by SaveLoad_Controller.
/// </summary>
public class Music_Controller : MonoBehaviour {

	public static Music_Controller instance;

	/// <summary>
	/// True while the music is stopped rather than playing a tape.
	/// </summary>
	public static bool musicStoped;

	public AudioSource musicSource;
	public float maximumVolume = 1f;

	[Space(7)]
	public AudioClip[] musicClips; // One per MusicList, in its order

	/// <summary>
	/// The tapes bought with MusicTape, by MusicList.
	/// </summary>
	public bool[] boughtMusics = new bool[System.Enum.GetValues(typeof(MusicList)).Length];

	public MusicList lastPlayedMusic;
	public MusicList LastPlayedMusic { get { return lastPlayedMusic; } set { lastPlayedMusic = value; } }

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// Waits one frame, so StartGameLoad (GameController.Start) has loaded the last tape first.
	/// </summary>
	IEnumerator Start() {
		musicSource.volume = maximumVolume;
		yield return null;
		ChangeMusic(GetMusicClip(lastPlayedMusic), true);
	}

	public AudioClip GetMusicClip(MusicList music) {
		return musicClips[(int)music];
	}

	public bool GetBoughtMusic(MusicList music) {
		return boughtMusics[(int)music];
	}

	/// <summary>
	/// Loads the clip; with play true it starts at once, unless the music is stopped.
	/// </summary>
	public void ChangeMusic(AudioClip clip, bool play) {
		musicSource.clip = clip;
		musicSource.loop = true;
		if (play && !musicStoped)
			musicSource.Play();
	}

	public void StopMusic() {
		musicSource.Stop();
		musicStoped = true;
	}

	public void ChangeVolume(float volume) {
		musicSource.volume = volume;
	}

	public bool IsMute() {
		return musicSource.mute;
	}

	public void MuteMusic() {
		musicSource.mute = true;
	}

	/// <summary>
	/// Flips the mute; unmuted, the loaded tape plays again if it was stopped meanwhile.
	/// </summary>
	public void SwitchMusic() {
		musicSource.mute = !musicSource.mute;
		if (!musicSource.mute && !musicStoped && !musicSource.isPlaying)
			musicSource.Play();
	}
}
