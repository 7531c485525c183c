/*
 * Plays a passenger voice line when a passenger is picked up, or dropped off well or badly. Each
 * public method maps a PassengerName to one of that passenger's three clip arrays, draws a random
 * clip from it, records the clip in shared fields and plays it on a single AudioSource unless the
 * game's mute flag is set. Callers reach the component through the static instance set in Awake,
 * so Awake must run before any sound is requested. The three methods share tempAudio and lastClip,
 * so any call can see the clip left behind by a previous call of any of them.
 */
using UnityEngine;

/// <summary>
/// Holds three clip arrays per passenger type, all assigned in the Inspector. Every array used by a
/// reachable case must be non-null and hold at least one clip.
/// </summary>
public class DriverPassengerSounds_calbenor : MonoBehaviour
{
    /// <summary>
    /// Set in Awake without checking for an existing value, so if several of these components wake,
    /// the last one to do so is the one every caller uses.
    /// </summary>
    public static DriverPassengerSounds_calbenor instance;
    /// <summary>
    /// Every clip plays on this one source through PlayOneShot, which leaves clips already playing
    /// running, so overlapping lines mix rather than cut each other off.
    /// </summary>
    public AudioSource audioSource;

    [Space(15)]
    public AudioClip[] veryLowClassMan_Pick;
    public AudioClip[] veryLowClassMan_BadDrop;
    public AudioClip[] veryLowClassMan_GoodDrop;

    [Space(9)]
    public AudioClip[] lowClassMan_Pick;
    public AudioClip[] lowClassMan_BadDrop;
    public AudioClip[] lowClassMan_GoodDrop;

    [Space(9)]
    public AudioClip[] normalClassMan_Pick;
    public AudioClip[] normalClassMan_BadDrop;
    public AudioClip[] normalClassMan_GoodDrop;

    [Space(9)]
    public AudioClip[] highClassMan_Pick;
    public AudioClip[] highClassMan_BadDrop;
    public AudioClip[] highClassMan_GoodDrop;

    [Space(9)]
    public AudioClip[] veryHighClassMan_Pick;
    public AudioClip[] veryHighClassMan_BadDrop;
    public AudioClip[] veryHighClassMan_GoodDrop;

    [Space(15)]
    public AudioClip[] veryLowClassWoman_Pick;
    public AudioClip[] veryLowClassWoman_BadDrop;
    public AudioClip[] veryLowClassWoman_GoodDrop;

    [Space(9)]
    public AudioClip[] lowClassWoman_Pick;
    public AudioClip[] lowClassWoman_BadDrop;
    public AudioClip[] lowClassWoman_GoodDrop;

    [Space(9)]
    public AudioClip[] normalClassWoman_Pick;
    public AudioClip[] normalClassWoman_BadDrop;
    public AudioClip[] normalClassWoman_GoodDrop;

    [Space(9)]
    public AudioClip[] highClassWoman_Pick;
    public AudioClip[] highClassWoman_BadDrop;
    public AudioClip[] highClassWoman_GoodDrop;

    [Space(9)]
    public AudioClip[] veryHighClassWoman_Pick;
    public AudioClip[] veryHighClassWoman_BadDrop;
    public AudioClip[] veryHighClassWoman_GoodDrop;

    [Space(15)]
    public AudioClip[] batman_pick;
    public AudioClip[] batman_BadDrop;
    public AudioClip[] batman_GoodDrop;

    [Space(9)]
    public AudioClip[] spiderMan_pick;
    public AudioClip[] spiderMan_BadDrop;
    public AudioClip[] spiderMan_GoodDrop;

    [Space(9)]
    public AudioClip[] looty_pick;
    public AudioClip[] looty_BadDrop;
    public AudioClip[] looty_GoodDrop;

    [Space(9)]
    public AudioClip[] mario_pick;
    public AudioClip[] mario_BadDrop;
    public AudioClip[] mario_GoodDrop;

    [Space(9)]
    public AudioClip[] sonic_pick;
    public AudioClip[] sonic_BadDrop;
    public AudioClip[] sonic_GoodDrop;

    [Space(9)]
    public AudioClip[] raphael_pick;
    public AudioClip[] raphael_BadDrop;
    public AudioClip[] raphael_GoodDrop;

    [Space(9)]
    public AudioClip[] charlie_pick;
    public AudioClip[] charlie_BadDrop;
    public AudioClip[] charlie_GoodDrop;

    [Space(9)]
    public AudioClip[] undertaker_pick;
    public AudioClip[] undertaker_BadDrop;
    public AudioClip[] undertaker_GoodDrop;

    [Space(9)]
    public AudioClip[] pinkPanther_pick;
    public AudioClip[] pinkPanther_BadDrop;
    public AudioClip[] pinkPanther_GoodDrop;

    [Space(9)]
    public AudioClip[] ragdoll_pick;
    public AudioClip[] ragdoll_BadDrop;
    public AudioClip[] ragdoll_GoodDrop;

    /// <summary>
    /// Scratch holder for the chosen clip, shared by all three play methods. A call whose passenger
    /// matches no case leaves it holding the clip from the last call that did match.
    /// </summary>
    private AudioClip tempAudio;
    /// <summary>
    /// Written on every play request, including muted ones, so it reflects the last clip chosen
    /// rather than the last clip heard.
    /// </summary>
    private AudioClip lastClip;

    private bool waitingToPlay;

    /// <summary>
    /// Passed as PlayOneShot's volume scale, which multiplies the source's own volume. With a
    /// source volume of 0.5, a clip plays at 0.4.
    /// </summary>
    private float volScale = 0.8f;

    void Awake()
    {
        // Registers this component as the shared instance. Because Awake runs before Start on
        // scene objects, other scripts can already call it from their Start.
        instance = this;
    }

    /// <summary>
    /// Chooses a pickup line for the given passenger and plays it once.
    /// </summary>
    public void PlayPickPassengerSound(PassengerName pName)
    {
        // Random.Range with int arguments excludes the upper bound, so an array of 3 clips gives
        // index 0, 1 or 2 with equal chance. An empty array gives Random.Range(0, 0), which
        // returns 0, and indexing the empty array at 0 throws.
        switch (pName)
        {
            case PassengerName.VeryLowClassMan:
                tempAudio = veryLowClassMan_Pick[Random.Range(0, veryLowClassMan_Pick.Length)];
                break;
            case PassengerName.LowClassMan:
                tempAudio = lowClassMan_Pick[Random.Range(0, lowClassMan_Pick.Length)];
                break;
            case PassengerName.NormalClassMan:
                tempAudio = normalClassMan_Pick[Random.Range(0, normalClassMan_Pick.Length)];
                break;
            case PassengerName.HighClassMan:
                tempAudio = highClassMan_Pick[Random.Range(0, highClassMan_Pick.Length)];
                break;
            case PassengerName.VeryHighClassMan:
                tempAudio = veryHighClassMan_Pick[Random.Range(0, veryHighClassMan_Pick.Length)];
                break;

            case PassengerName.VeryLowClassWoman:
                tempAudio = veryLowClassWoman_Pick[Random.Range(0, veryLowClassWoman_Pick.Length)];
                break;
            case PassengerName.LowClassWoman:
                tempAudio = lowClassWoman_Pick[Random.Range(0, lowClassWoman_Pick.Length)];
                break;
            case PassengerName.NormalClassWoman:
                tempAudio = normalClassWoman_Pick[Random.Range(0, normalClassWoman_Pick.Length)];
                break;
            case PassengerName.HighClassWoman:
                tempAudio = highClassWoman_Pick[Random.Range(0, highClassWoman_Pick.Length)];
                break;
            case PassengerName.VeryHighClassWoman:
                tempAudio = veryHighClassWoman_Pick[Random.Range(0, veryHighClassWoman_Pick.Length)];
                break;

            case PassengerName.Batman:
                tempAudio = batman_pick[Random.Range(0, batman_pick.Length)];
                break;
            case PassengerName.SpiderMan:
                tempAudio = spiderMan_pick[Random.Range(0, spiderMan_pick.Length)];
                break;
            case PassengerName.Looty:
                tempAudio = looty_pick[Random.Range(0, looty_pick.Length)];
                break;
            case PassengerName.Mario:
                tempAudio = mario_pick[Random.Range(0, mario_pick.Length)];
                break;
            case PassengerName.Sonic:
                tempAudio = sonic_pick[Random.Range(0, sonic_pick.Length)];
                break;

            case PassengerName.Raphael:
                tempAudio = raphael_pick[Random.Range(0, raphael_pick.Length)];
                break;
            // NMD passengers take their clips from the ragdoll arrays.
            case PassengerName.NMD:
                tempAudio = ragdoll_pick[Random.Range(0, ragdoll_pick.Length)];
                break;
            case PassengerName.Undertaker:
                tempAudio = undertaker_pick[Random.Range(0, undertaker_pick.Length)];
                break;
            case PassengerName.PinkPanther:
                tempAudio = pinkPanther_pick[Random.Range(0, pinkPanther_pick.Length)];
                break;
            case PassengerName.Charlie:
                tempAudio = charlie_pick[Random.Range(0, charlie_pick.Length)];
                break;
        }


        // Recorded before the mute check, so muting skips only playback, not selection.
        lastClip = tempAudio;

        // The mute flag is read on every call, so toggling it takes effect on the next requested
        // line without any setup here.
        if (!GameOption.soundIsMute)
        {
            audioSource.PlayOneShot(tempAudio, volScale);
        }
    }

    /// <summary>
    /// Chooses a line for a good drop-off of the given passenger, using the same selection,
    /// recording and mute rules as PlayPickPassengerSound.
    /// </summary>
    public void PlayGoodDropPassengerSound(PassengerName pName)
    {
        // The cases match the pickup switch one for one. A PassengerName with no case here replays
        // whatever tempAudio held from the previous call.
        switch (pName) { 
            case PassengerName.VeryLowClassMan:
                tempAudio = veryLowClassMan_GoodDrop[Random.Range(0, veryLowClassMan_GoodDrop.Length)];
                break;
            case PassengerName.LowClassMan:
                tempAudio = lowClassMan_GoodDrop[Random.Range(0, lowClassMan_GoodDrop.Length)];
                break;
            case PassengerName.NormalClassMan:
                tempAudio = normalClassMan_GoodDrop[Random.Range(0, normalClassMan_GoodDrop.Length)];
                break;
            case PassengerName.HighClassMan:
                tempAudio = highClassMan_GoodDrop[Random.Range(0, highClassMan_GoodDrop.Length)];
                break;
            case PassengerName.VeryHighClassMan:
                tempAudio = veryHighClassMan_GoodDrop[Random.Range(0, veryHighClassMan_GoodDrop.Length)];
                break;

            case PassengerName.VeryLowClassWoman:
                tempAudio = veryLowClassWoman_GoodDrop[Random.Range(0, veryLowClassWoman_GoodDrop.Length)];
                break;
            case PassengerName.LowClassWoman:
                tempAudio = lowClassWoman_GoodDrop[Random.Range(0, lowClassWoman_GoodDrop.Length)];
                break;
            case PassengerName.NormalClassWoman:
                tempAudio = normalClassWoman_GoodDrop[Random.Range(0, normalClassWoman_GoodDrop.Length)];
                break;
            case PassengerName.HighClassWoman:
                tempAudio = highClassWoman_GoodDrop[Random.Range(0, highClassWoman_GoodDrop.Length)];
                break;
            case PassengerName.VeryHighClassWoman:
                tempAudio = veryHighClassWoman_GoodDrop[Random.Range(0, veryHighClassWoman_GoodDrop.Length)];
                break;

            case PassengerName.Batman:
                tempAudio = batman_GoodDrop[Random.Range(0, batman_GoodDrop.Length)];
                break;
            case PassengerName.SpiderMan:
                tempAudio = spiderMan_GoodDrop[Random.Range(0, spiderMan_GoodDrop.Length)];
                break;
            case PassengerName.Looty:
                tempAudio = looty_GoodDrop[Random.Range(0, looty_GoodDrop.Length)];
                break;
            case PassengerName.Mario:
                tempAudio = mario_GoodDrop[Random.Range(0, mario_GoodDrop.Length)];
                break;
            case PassengerName.Sonic:
                tempAudio = sonic_GoodDrop[Random.Range(0, sonic_GoodDrop.Length)];
                break;

            case PassengerName.Raphael:
                tempAudio = raphael_GoodDrop[Random.Range(0, raphael_GoodDrop.Length)];
                break;
            // As in the pickup switch, NMD maps to the ragdoll arrays.
            case PassengerName.NMD:
                tempAudio = ragdoll_GoodDrop[Random.Range(0, ragdoll_GoodDrop.Length)];
                break;
            case PassengerName.Undertaker:
                tempAudio = undertaker_GoodDrop[Random.Range(0, undertaker_GoodDrop.Length)];
                break;
            case PassengerName.PinkPanther:
                tempAudio = pinkPanther_GoodDrop[Random.Range(0, pinkPanther_GoodDrop.Length)];
                break;
            case PassengerName.Charlie:
                tempAudio = charlie_GoodDrop[Random.Range(0, charlie_GoodDrop.Length)];
                break;
        }

        // Shared with the other two methods, so after this call lastClip names a good-drop clip
        // whichever sound came before.
        lastClip = tempAudio;

        // Same mute gate as the pickup path. The random draw above has already happened even when
        // sound is muted.
        if (!GameOption.soundIsMute)
        {
            audioSource.PlayOneShot(tempAudio, volScale);
        }
    }

    /// <summary>
    /// Chooses a line for a bad drop-off. Apart from reading the BadDrop arrays, it works exactly
    /// like the good-drop method.
    /// </summary>
    public void PlayBadDropPassengerSound(PassengerName pName)
    {
        // Each case needs its BadDrop array filled in the Inspector. A null array throws here,
        // before anything plays.
        switch (pName) { 
            case PassengerName.VeryLowClassMan:
                tempAudio = veryLowClassMan_BadDrop[Random.Range(0, veryLowClassMan_BadDrop.Length)];
                break;
            case PassengerName.LowClassMan:
                tempAudio = lowClassMan_BadDrop[Random.Range(0, lowClassMan_BadDrop.Length)];
                break;
            case PassengerName.NormalClassMan:
                tempAudio = normalClassMan_BadDrop[Random.Range(0, normalClassMan_BadDrop.Length)];
                break;
            case PassengerName.HighClassMan:
                tempAudio = highClassMan_BadDrop[Random.Range(0, highClassMan_BadDrop.Length)];
                break;
            case PassengerName.VeryHighClassMan:
                tempAudio = veryHighClassMan_BadDrop[Random.Range(0, veryHighClassMan_BadDrop.Length)];
                break;

            case PassengerName.VeryLowClassWoman:
                tempAudio = veryLowClassWoman_BadDrop[Random.Range(0, veryLowClassWoman_BadDrop.Length)];
                break;
            case PassengerName.LowClassWoman:
                tempAudio = lowClassWoman_BadDrop[Random.Range(0, lowClassWoman_BadDrop.Length)];
                break;
            case PassengerName.NormalClassWoman:
                tempAudio = normalClassWoman_BadDrop[Random.Range(0, normalClassWoman_BadDrop.Length)];
                break;
            case PassengerName.HighClassWoman:
                tempAudio = highClassWoman_BadDrop[Random.Range(0, highClassWoman_BadDrop.Length)];
                break;
            case PassengerName.VeryHighClassWoman:
                tempAudio = veryHighClassWoman_BadDrop[Random.Range(0, veryHighClassWoman_BadDrop.Length)];
                break;

            case PassengerName.Batman:
                tempAudio = batman_BadDrop[Random.Range(0, batman_BadDrop.Length)];
                break;
            case PassengerName.SpiderMan:
                tempAudio = spiderMan_BadDrop[Random.Range(0, spiderMan_BadDrop.Length)];
                break;
            case PassengerName.Looty:
                tempAudio = looty_BadDrop[Random.Range(0, looty_BadDrop.Length)];
                break;
            case PassengerName.Mario:
                tempAudio = mario_BadDrop[Random.Range(0, mario_BadDrop.Length)];
                break;
            case PassengerName.Sonic:
                tempAudio = sonic_BadDrop[Random.Range(0, sonic_BadDrop.Length)];
                break;

            case PassengerName.Raphael:
                tempAudio = raphael_BadDrop[Random.Range(0, raphael_BadDrop.Length)];
                break;
            // NMD again reads the ragdoll set, keeping the mapping the same across all three
            // methods.
            case PassengerName.NMD:
                tempAudio = ragdoll_BadDrop[Random.Range(0, ragdoll_BadDrop.Length)];
                break;
            case PassengerName.Undertaker:
                tempAudio = undertaker_BadDrop[Random.Range(0, undertaker_BadDrop.Length)];
                break;
            case PassengerName.PinkPanther:
                tempAudio = pinkPanther_BadDrop[Random.Range(0, pinkPanther_BadDrop.Length)];
                break;
            case PassengerName.Charlie:
                tempAudio = charlie_BadDrop[Random.Range(0, charlie_BadDrop.Length)];
                break;
        }

        // Overwrites whatever clip the pickup or good-drop method last stored.
        lastClip = tempAudio;

        if (!GameOption.soundIsMute)
        {
            // Scaled by the same volScale as pickup and good-drop lines, so all three kinds of
            // sound share one volume factor on this source.
            audioSource.PlayOneShot(tempAudio, volScale);
        }
    }
}
