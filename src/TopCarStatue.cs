/*
 * Shows one statue sprite at a time for the active power-ups, with activeStatues holding keys in
 * the order they were first activated. Each Active method adds its key if absent, cancels any
 * pending hide and shows its sprite with a wiggle. CloseStatue removes a key and falls back to the
 * last remaining one, or plays the close animation and hides the holder after half a second when
 * none remain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TopCarStatue : MonoBehaviour
{
    public static TopCarStatue instance;

    public Transform statueHolder; // Enable / Disable This

    public Animator statueAnim;
    public SpriteRenderer statueSprRenderer;

    [Space(7)]
    public Sprite slowMoStatue;
    public Sprite coinMagnetStatue;
    public Sprite superPowerStatue;

    List<string> activeStatues = new List<string>();

    private void Awake()
    {
        instance = this;
    }

    public void ActiveSlowMoStatue()
    {
        if (!activeStatues.Contains("SlowMotion"))
            activeStatues.Add("SlowMotion");
        // The coroutine is stopped by name, so it must also be started by name as below; this
        // keeps a pending hide from switching off a statue shown during the close.
        StopCoroutine("cDisableStatue");
        statueHolder.gameObject.SetActive(true);
        statueSprRenderer.sprite = slowMoStatue;
        statueAnim.SetTrigger("Wiggle");
    }

    public void ActiveCoinMagnetStatue()
    {
        if (!activeStatues.Contains("CoinMagnet"))
            activeStatues.Add("CoinMagnet");
        StopCoroutine("cDisableStatue");
        statueHolder.gameObject.SetActive(true);
        statueSprRenderer.sprite = coinMagnetStatue;
        statueAnim.SetTrigger("Wiggle");
    }

    public void ActiveSuperPowerStatue()
    {
        if (!activeStatues.Contains("SuperPower"))
            activeStatues.Add("SuperPower");
        StopCoroutine("cDisableStatue");
        statueHolder.gameObject.SetActive(true);
        statueSprRenderer.sprite = superPowerStatue;
        statueAnim.SetTrigger("Wiggle");
    }

    public void CloseStatue(string statueKey)
    {
        if (statueHolder.gameObject.activeSelf)
        {
            if (activeStatues.Contains(statueKey))
            {
                activeStatues.Remove(statueKey);
                if (activeStatues.Count > 0)
                {
                    // Re-activating a key does not move it, so the fallback follows
                    // first-activation order: with SlowMotion then CoinMagnet active, closing
                    // CoinMagnet shows SlowMotion again.
                    switch (activeStatues[activeStatues.Count - 1])
                    {
                        case "SlowMotion":
                            ActiveSlowMoStatue();
                            break;
                        case "CoinMagnet":
                            ActiveCoinMagnetStatue();
                            break;
                        case "SuperPower":
                            ActiveSuperPowerStatue();
                            break;
                    }
                }
                else
                {
                    statueAnim.SetTrigger("Close");
                    StartCoroutine("cDisableStatue");
                }
            }
            else
            {
                // A key not in the list still closes the statue, even when other keys remain.
                statueAnim.SetTrigger("Close");
                StartCoroutine("cDisableStatue");
            }
        }
    }

    public void ForceCloseStatue()
    {
        activeStatues.Clear();
        if (statueHolder.gameObject.activeSelf)
            statueAnim.SetTrigger("Close");
        // Started even if the holder is already inactive, in which case it only deactivates it
        // again.
        StartCoroutine("cDisableStatue");
    }

    IEnumerator cDisableStatue()
    {
        yield return new WaitForSeconds(.5f);
        statueHolder.gameObject.SetActive(false);
    }
}
