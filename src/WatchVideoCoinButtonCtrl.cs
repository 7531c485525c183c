/*
 * Shows, hides and moves the video coin offer button between two positions set in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class WatchVideoCoinButtonCtrl : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so the last instance to wake is the one other scripts reach through this
	/// field.
	/// </summary>
	public static WatchVideoCoinButtonCtrl instance;
	public Button videoCoinOfferButton;
	[Space (9f)]
	public Vector3 mainMenuPos;
	public Vector3 gameOverPos;

	void  Awake () 
	{
		instance = this;
	}

	public void ActiveVideoCoinButton( bool active )
	{
		videoCoinOfferButton.gameObject.SetActive( active );
	}


	public void MoveToMenuPos()
	{
		videoCoinOfferButton.transform.localPosition = mainMenuPos;
	}

	public void MoveToGameOverPos()
	{
		videoCoinOfferButton.transform.localPosition = gameOverPos;
	}
	
}
