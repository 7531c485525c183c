/*
 * Forwards two sound requests to the shared ArkPanelSoundController instance and keeps no state of
 * its own.
 */
using UnityEngine;

public class ArkPanel_OnAnimScripts : MonoBehaviour
{
    public void PlayTextAppearSound()
    {
        ArkPanelSoundController.instance.PlayTextSppearSound();
    }

    public void PlayTextStickSound()
    {
        ArkPanelSoundController.instance.PlayStickTextSound();
    }
}
