/*
 * Drives the message counter's Animator. The Wiggle trigger starts the animation, and isWiggle
 * lets the Exit trigger fire only after a wiggle has started.
 */
using UnityEngine;

public class MessageBoxCountText : MonoBehaviour
{
    public static MessageBoxCountText instance;

    public Animator messageCountAnim;
    private bool isWiggle = false;

    public void WiggleCountText()
    {
        messageCountAnim.SetTrigger("Wiggle");
        isWiggle = true;
    }

    public void StopWiggleCountText()
    {
        if (isWiggle)
        {
            messageCountAnim.SetTrigger("Exit");
            isWiggle = false;
        }
    }

    void Awake()
    {
        instance = this;
    }
}
