/*
 * Plays the mission tick clip at 0.7 volume scale and the slide clip at full scale through
 * Sound_Controller.instance; its own instance is set in Start.
 */
using UnityEngine;

public class MissionSounds : MonoBehaviour {

	public AudioClip missionTikClip;
	public AudioClip missionSliseClip;

	public static MissionSounds instance = null;

	// Use this for initialization
	void Start () {
		instance = this;
	}

	public void PlayTikSound() {
		Sound_Controller.instance.PlayOneShot (missionTikClip, 0.7f);
	}

	public void PlaySlideSound() {
		Sound_Controller.instance.PlayOneShot (missionSliseClip, 1);
	}
}
