/*
 * Plays passenger dialog clips through one shared AudioSource and keeps a counter for each
 * passenger type that picks which dialog line comes next. Awake publishes the component as the
 * static instance. Start then seeds each of the twenty static counters with a random value from 0
 * to 4, so each type begins its cycle at a random point. Callers ask GetDialogNum for the next
 * index for a type and pass the chosen clip to PlayDialog, which drops the clip if the source is
 * still talking. Mute and StopSound act on the same source.
 */
using UnityEngine;

public class PassengerDialogVoice_Player : MonoBehaviour {

    /// <summary>
    /// Each counter holds the last index returned for its passenger type, and GetDialogNum advances
    /// it in place. Because the counters are static, every component of this class shares them. The
    /// value stays -1 until Start runs, and a GetDialogNum call before that turns -1 into 0, so the
    /// type starts at its first line.
    /// </summary>
    static public int veryLowClassMan_SoundNum = -1;
    static public int lowClassMan_SoundNum = -1;
    static public int normalClassMan_SoundNum = -1;
    static public int highClassMan_SoundNum = -1;
    static public int veryHighClassMan_SoundNum = -1;
    static public int veryLowClassWoman_SoundNum = -1;
    static public int lowClassWoman_SoundNum = -1;
    static public int normalClassWoman_SoundNum = -1;
    static public int highClassWoman_SoundNum = -1;
    static public int veryHighClassWoman_SoundNum = -1;
    static public int batman_SoundNum = -1;
    static public int spiderman_SoundNum = -1;
    static public int charlie_SoundNum = -1;
    static public int undertaker_SoundNum = -1;
    static public int sonic_SoundNum = -1;
    static public int mario_SoundNum = -1;
    static public int nmd_SoundNum = -1;
    static public int raphael_SoundNum = -1;
    static public int looty_SoundNum = -1;
    static public int pinkpanther_SoundNum = -1;
    /// <summary>
    /// Set in Awake, so when more than one component exists, callers reach the last one to wake.
    /// </summary>
    public static PassengerDialogVoice_Player instance;
    /// <summary>
    /// The single source for all passenger dialog; PlayDialog reads its isPlaying so that lines
    /// never overlap.
    /// </summary>
    public AudioSource passengersAudioSource;
    AudioClip lastClip;

    void Awake() {
        instance = this;
    }

    void Start() {
        // Random.Range with int arguments excludes the upper bound, so each seed is 0 to 4. The
        // first GetDialogNum call returns seed+1 or wraps to 0. With a seed of 3 and
        // lastDialogIndex 5 the first line is 4. With a seed of 4 and lastDialogIndex 2 it is 0,
        // because 4 is not below 2.
        veryLowClassMan_SoundNum = Random.Range(0, 5);
        lowClassMan_SoundNum = Random.Range(0, 5);
        normalClassMan_SoundNum = Random.Range(0, 5);
        highClassMan_SoundNum = Random.Range(0, 5);
        veryHighClassMan_SoundNum = Random.Range(0, 5);
        veryLowClassWoman_SoundNum = Random.Range(0, 5);
        lowClassWoman_SoundNum = Random.Range(0, 5);
        normalClassWoman_SoundNum = Random.Range(0, 5);
        highClassWoman_SoundNum = Random.Range(0, 5);
        veryHighClassWoman_SoundNum = Random.Range(0, 5);
        batman_SoundNum = Random.Range(0, 5);
        spiderman_SoundNum = Random.Range(0, 5);
        charlie_SoundNum = Random.Range(0, 5);
        undertaker_SoundNum = Random.Range(0, 5);
        sonic_SoundNum = Random.Range(0, 5);
        mario_SoundNum = Random.Range(0, 5);
        nmd_SoundNum = Random.Range(0, 5);
        raphael_SoundNum = Random.Range(0, 5);
        looty_SoundNum = Random.Range(0, 5);
        pinkpanther_SoundNum = Random.Range(0, 5);
    }

    /// <summary>
    /// Plays the clip at vol only when the source is silent. A clip requested while another
    /// one-shot is still playing is discarded, not queued, so a caller whose line must be heard has
    /// to wait until isPlaying goes false.
    /// </summary>
    public void PlayDialog(AudioClip clip, float vol) {
        if (!passengersAudioSource.isPlaying) {
            passengersAudioSource.PlayOneShot(clip, vol);
            lastClip = clip;
        }
    }

    /// <summary>
    /// Mute silences the source but leaves it playing, so isPlaying can stay true and PlayDialog
    /// keeps refusing new clips until the current one ends.
    /// </summary>
    public void Mute(bool active) {
        passengersAudioSource.mute = active;
    }

    /// <summary>
    /// Stop ends the current playback at once, which lets the next PlayDialog call through.
    /// </summary>
    public void StopSound() {
        passengersAudioSource.Stop();
    }

    /// <summary>
    /// Advances the index for the given passenger type and returns it. The increment happens while
    /// the index is below lastDialogIndex, so the value returned can equal lastDialogIndex itself:
    /// with a lastDialogIndex of 5 the sequence runs 1,2,3,4,5 then 0. Callers indexing a list must
    /// allow for that.
    /// </summary>
    public int GetDialogNum(PassengerName name, int lastDialogIndex) {
        // Every case applies the same rule to its own static counter: below lastDialogIndex it
        // steps up by one, otherwise it resets to 0, and the new value is returned. The check is
        // made against the stored value, so a lastDialogIndex smaller than the stored counter also
        // resets it to 0 instead of returning a larger value. Counters are kept per type only, so
        // two passengers of the same type share one sequence.
        switch (name) {
            case PassengerName.VeryLowClassMan:
                if (veryLowClassMan_SoundNum < lastDialogIndex) {
                    veryLowClassMan_SoundNum++;
                } else {
                    veryLowClassMan_SoundNum = 0;
                }
                return veryLowClassMan_SoundNum;
            case PassengerName.LowClassMan:
                if (lowClassMan_SoundNum < lastDialogIndex) {
                    lowClassMan_SoundNum++;
                } else {
                    lowClassMan_SoundNum = 0;
                }
                return lowClassMan_SoundNum;
            case PassengerName.NormalClassMan:
                if (normalClassMan_SoundNum < lastDialogIndex) {
                    normalClassMan_SoundNum++;
                } else {
                    normalClassMan_SoundNum = 0;
                }
                return normalClassMan_SoundNum;
            case PassengerName.HighClassMan:
                if (highClassMan_SoundNum < lastDialogIndex) {
                    highClassMan_SoundNum++;
                } else {
                    highClassMan_SoundNum = 0;
                }
                return highClassMan_SoundNum;
            case PassengerName.VeryHighClassMan:
                if (veryHighClassMan_SoundNum < lastDialogIndex) {
                    veryHighClassMan_SoundNum++;
                } else {
                    veryHighClassMan_SoundNum = 0;
                }
                return veryHighClassMan_SoundNum;


            case PassengerName.VeryLowClassWoman:
                if (veryLowClassWoman_SoundNum < lastDialogIndex) {
                    veryLowClassWoman_SoundNum++;
                } else {
                    veryLowClassWoman_SoundNum = 0;
                }
                return veryLowClassWoman_SoundNum;
            case PassengerName.LowClassWoman:
                if (lowClassWoman_SoundNum < lastDialogIndex) {
                    lowClassWoman_SoundNum++;
                } else {
                    lowClassWoman_SoundNum = 0;
                }
                return lowClassWoman_SoundNum;
            case PassengerName.NormalClassWoman:
                if (normalClassWoman_SoundNum < lastDialogIndex) {
                    normalClassWoman_SoundNum++;
                } else {
                    normalClassWoman_SoundNum = 0;
                }
                return normalClassWoman_SoundNum;
            case PassengerName.HighClassWoman:
                if (highClassWoman_SoundNum < lastDialogIndex) {
                    highClassWoman_SoundNum++;
                } else {
                    highClassWoman_SoundNum = 0;
                }
                return highClassWoman_SoundNum;
            case PassengerName.VeryHighClassWoman:
                if (veryHighClassWoman_SoundNum < lastDialogIndex) {
                    veryHighClassWoman_SoundNum++;
                } else {
                    veryHighClassWoman_SoundNum = 0;
                }
                return veryHighClassWoman_SoundNum;



            // The remaining ten types use the same step-and-wrap logic. The case order here
            // differs from the field order, but each case touches only its own counter.
            case PassengerName.SpiderMan:
                if (spiderman_SoundNum < lastDialogIndex) {
                    spiderman_SoundNum++;
                } else {
                    spiderman_SoundNum = 0;
                }
                return spiderman_SoundNum;
            case PassengerName.Undertaker:
                if (undertaker_SoundNum < lastDialogIndex) {
                    undertaker_SoundNum++;
                } else {
                    undertaker_SoundNum = 0;
                }
                return undertaker_SoundNum;
            case PassengerName.Sonic:
                if (sonic_SoundNum < lastDialogIndex) {
                    sonic_SoundNum++;
                } else {
                    sonic_SoundNum = 0;
                }
                return sonic_SoundNum;
            case PassengerName.Batman:
                if (batman_SoundNum < lastDialogIndex) {
                    batman_SoundNum++;
                } else {
                    batman_SoundNum = 0;
                }
                return batman_SoundNum;
            case PassengerName.Mario:
                if (mario_SoundNum < lastDialogIndex) {
                    mario_SoundNum++;
                } else {
                    mario_SoundNum = 0;
                }
                return mario_SoundNum;
            case PassengerName.PinkPanther:
                if (pinkpanther_SoundNum < lastDialogIndex) {
                    pinkpanther_SoundNum++;
                } else {
                    pinkpanther_SoundNum = 0;
                }
                return pinkpanther_SoundNum;
            case PassengerName.Raphael:
                if (raphael_SoundNum < lastDialogIndex) {
                    raphael_SoundNum++;
                } else {
                    raphael_SoundNum = 0;
                }
                return raphael_SoundNum;
            case PassengerName.Looty:
                if (looty_SoundNum < lastDialogIndex) {
                    looty_SoundNum++;
                } else {
                    looty_SoundNum = 0;
                }
                return looty_SoundNum;
            case PassengerName.Charlie:
                if (charlie_SoundNum < lastDialogIndex) {
                    charlie_SoundNum++;
                } else {
                    charlie_SoundNum = 0;
                }
                return charlie_SoundNum;
            case PassengerName.NMD:
                if (nmd_SoundNum < lastDialogIndex) {
                    nmd_SoundNum++;
                } else {
                    nmd_SoundNum = 0;
                }
                return nmd_SoundNum;
            // A PassengerName with no case here gets 0 and changes no counter, so every call for
            // it returns the first line.
            default: return 0;
        }
    }

}
