/*
 * Shows a full-screen white flash and fades it out. Flash starts a coroutine that shows the image
 * at full alpha and waits; after that, Update lowers the alpha each frame until it reaches zero
 * and then hides the image.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class WhiteFlash : MonoBehaviour {

	public static WhiteFlash instance;

	public Image whiteFlash;
	public float flashSpeed;
	public float flashWaitTime = 0.2f;

	private bool  _flash = false;
	private float _flashWaitTime;
	private float _flashSpeed;

	void  Awake (){
		instance = this;
	}

	public void Flash()
	{
		_flashSpeed = flashSpeed;
		// Cancels any pending wait, and resetting _flash stops a fade in progress, so a new flash
		// always restarts from full alpha.
		StopAllCoroutines();
		_flash = false;
		StartCoroutine( "flashWait" );
	}

	public void Flash( float speed , float waitTime )
	{
		_flashWaitTime = waitTime;
		_flashSpeed = speed;
		StopAllCoroutines();
		_flash = false;
		StartCoroutine( "customFlashWait" );
	}

	private IEnumerator flashWait () 
	{
		whiteFlash.gameObject.SetActive( true );
        whiteFlash.color = new Color( 255f, 255f, 255f, 1f );
		
		yield return new WaitForSeconds( flashWaitTime );
		
		_flash = true;
	}

	private IEnumerator customFlashWait () 
	{
		whiteFlash.gameObject.SetActive( true );
        whiteFlash.color = new Color( 255f, 255f, 255f, 1f );
		yield return new WaitForSeconds( _flashWaitTime );
		
		_flash = true;
	}

	private void Update () 
	{
		if( _flash )
		{
			// Alpha falls by _flashSpeed times timeScale each frame: with a speed of 0.05 at
			// timeScale 1 it goes from 1 to 0 in 20 frames, and at timeScale 0 it does not change.
			whiteFlash.color =
	            new Color( 255f, 255f, 255f, Mathf.MoveTowards( whiteFlash.color.a , 0f , _flashSpeed * Time.timeScale ) );
			
			// MoveTowards never overshoots its target, so alpha lands exactly on 0 and this
			// equality test is reached.
			if( whiteFlash.color.a == 0f )
			{
				whiteFlash.gameObject.SetActive( false );
				_flash = false;
			}
		}
	}
}
