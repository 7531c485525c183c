/*
 * Wraps one AudioSource for one-shot effects and muting, with an optional callback that fires
 * after playback ends. Each PlayOneShot overload raises a flag. Update polls every frame and, once
 * the source reports it is no longer playing, clears the flag and runs the stored callback once.
 * Because isPlaying covers all overlapping one-shots, the callback waits until every clip on the
 * source has finished. The two overloads without a callback leave any earlier callback pending.
 */
using UnityEngine;
using UnityEngine.Events;

public class Sound_Controller : MonoBehaviour {

    public static Sound_Controller instance;
    public AudioSource audioSource;

    bool somthingPlaying;
    UnityAction afterPlayingFunc;

    void Awake() {
        instance = this;
    }

    public void SoundSwitch() {
        audioSource.mute = !audioSource.mute;
    }

    public void MuteSound() {
        audioSource.mute = true;
    }

    public bool IsMute() {
        return audioSource.mute;
    }

    public void PlayOneShot(AudioClip clip) {
        audioSource.PlayOneShot(clip);
        somthingPlaying = true;
    }
    public void PlayOneShot(AudioClip clip, UnityAction _afterFunc) {
        afterPlayingFunc = _afterFunc;
        audioSource.PlayOneShot(clip);
        somthingPlaying = true;
    }
    public void PlayOneShot(AudioClip clip, float vol) {
        audioSource.PlayOneShot(clip, vol);
        somthingPlaying = true;
    }
    
    void Update() {
        if (somthingPlaying) {
            if (!audioSource.isPlaying) {
                somthingPlaying = false;
                if (afterPlayingFunc != null) {
                    // Cleared before it runs, so a callback that starts a new one-shot with its
                    // own callback keeps that one.
                    UnityAction func = afterPlayingFunc;
                    afterPlayingFunc = null;
                    func();
                }
            }
        }
    }

}
