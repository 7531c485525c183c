using System.Collections;
using UnityEngine;

/// <summary>
/// Victory banner with text, animation, sound and particles.
/// </summary>
public class CompeteWinParticleCtrl : MonoBehaviour
{
    public static CompeteWinParticleCtrl instance;
    public ParticleSystem particleSys;
    public Animator anim;
    public GameObject TextCanvasObj;
    public AudioClip winAudioClip;

    private void Awake()
    {
        instance = this;
    }

    public void ShowVictory()
    {
        TextCanvasObj.SetActive(true);
        // The Animator must define a trigger named "Start".
        anim.SetTrigger("Start");
        Sound_Controller.instance.PlayOneShot(winAudioClip);
    }

    public void PlayParticle()
    {
        particleSys.Play();
    }

    public void Hide()
    {
        // Restarting cancels an earlier pending hide so the 2.5-second timer starts fresh.
        StopAllCoroutines();
        StartCoroutine("cHide");
    }

    private IEnumerator cHide()
    {
        yield return new WaitForSeconds(2.5f);
        TextCanvasObj.SetActive(false);
    }

    private void Update()
    {
        // Pressing Q shows the banner, in the editor only.
#if UNITY_EDITOR
        if (Input.GetKeyDown(KeyCode.Q))
            ShowVictory();
#endif
    }
}
