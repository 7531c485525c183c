/*
 * Shows and hides a ring light sprite: ShowRingLight turns it on at full alpha, while
 * HideRingLight plays a flashing fade before deactivating it. The SpriteRenderer is cached in
 * Start, so the show and hide calls need Start to have run.
 */
using UnityEngine;
using System.Collections;

public class RingLightControl : MonoBehaviour {

	public static RingLightControl instance;
	public GameObject ringLightObject;
	SpriteRenderer ringSprRender;  

    void Awake()
    {
        instance=this;

    }


	void Start()
	{
		ringSprRender=ringLightObject.transform.GetComponent<SpriteRenderer>();


	}

	public void ShowRingLight()
	{
        ringSprRender.color = new Color(255, 255, 255, 1);
        // Stops a flash still running from HideRingLight, which would otherwise deactivate the
        // light right after it was shown.
        StopAllCoroutines();
        ringLightObject.SetActive(true);
	}

	public void HideRingLight()
	{
		StopAllCoroutines();
		StartCoroutine("FlashingRingLight");
	}

	public void InstantHide()
	{
		ringLightObject.SetActive(false);
	}

	/// <summary>
	/// After 0.5 s, alternates alpha between 0.35 and 1 with waits shrinking from 0.35 s to 0.1 s,
	/// about 2.4 s in all, then deactivates the object.
	/// </summary>
	IEnumerator FlashingRingLight()
	{
		yield return new WaitForSeconds(0.5f);
		ringSprRender.color= new Color(255,255,255,0.35f);
		yield return new WaitForSeconds(0.35f);
		ringSprRender.color= new Color(255,255,255,1f);
		yield return new WaitForSeconds(0.35f);
		ringSprRender.color= new Color(255,255,255,0.35f);
		yield return new WaitForSeconds(0.3f);
		ringSprRender.color= new Color(255,255,255,1f);
		yield return new WaitForSeconds(0.3f);
		ringSprRender.color= new Color(255,255,255,0.35f);
		yield return new WaitForSeconds(0.2f);
		ringSprRender.color= new Color(255,255,255,1f);
		yield return new WaitForSeconds(0.2f);
        ringSprRender.color = new Color(255, 255, 255, 0.35f);
        yield return new WaitForSeconds(0.1f);
        ringSprRender.color = new Color(255, 255, 255, 1f);
        yield return new WaitForSeconds(0.1f);
        ringLightObject.gameObject.SetActive(false);


    }
}
