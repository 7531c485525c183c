/*
 * Plays the horn sound unless muted, runs the passenger action that was last registered, and shows
 * or hides the horn button.
 */
using UnityEngine;
using UnityEngine.Events;

public class CarHorn : MonoBehaviour {

	public static CarHorn instance;

	public AudioClip horn_1;
	public GameObject hornButton;
	public Animator anim;
	
	private AudioClip selectedHorn;
	private UnityAction takePassengerAction;

	private void Awake()
	{
		instance = this;
		selectedHorn = horn_1;
	}

	public void Hoot()
	{
		if(!GameOption.soundIsMute)
		{
			Sound_Controller.instance.PlayOneShot (selectedHorn, 0.9f);
		}

		// Only one action is kept: each SetTakePassengerAction call replaces it, and passing null
		// disables it.
		if (takePassengerAction != null)
		{
			takePassengerAction ();
		}
	}

	public void SetTakePassengerAction(UnityAction action)
	{
		takePassengerAction = action;
	}

	public void ActiveHornButton(bool active)
	{
		hornButton.SetActive (active);

		if (active)
		{
			anim.SetTrigger ("Open");
		}
	}

	public bool HornIsActive()
	{
		// activeSelf reads the button's own flag and ignores whether its parents are active.
		return hornButton.activeSelf;
	}
}
