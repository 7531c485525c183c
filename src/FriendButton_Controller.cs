using UnityEngine;
using UnityEngine.UI;

public class FriendButton_Controller : MonoBehaviour 
{
	public Text nameText;			// This is for showing name of friends.
	public Text levelText;			// This is for showing level of friends.

	[Space(8)]
	public Button openFriendStatsButton;			// This is for opening the stats of friends.

	private string friendUid;			// friend uid for connecting to that friend.

	/// <summary>
	/// The listener is added in Start, so Initialize may be called before it and the data will
	/// still be used on click.
	/// </summary>
	private void Start(){

		//Add listener foreatch intractable button on this button.
		openFriendStatsButton.onClick.AddListener (OpenFriendStats);
	}

	//	 Initialize friendList button.
	public void Initialize(string name , string level , string id){
		
		//Fill this friend description.
		nameText.text = Fa.faConvert (name);
		levelText.text = level;
		friendUid = id;
	}


	//	 Open friend stats panel and get this friends data.
	public void OpenFriendStats(){

		// Clicks are ignored while the multiplayer UI tutorial runs, so no panel opens and no
		// sound plays.
		if(UITutorialCtrl.multiPlayerUiTut == false){
			//Open versus Panel and get this friend stats and show in versus panel.
			GetVersusData.instance.GetVersusPanelData_OpenPanel (friendUid);
			
			//Play that click sound.
			ButtonSounds.instance.PlayNornalButtonClick ();
		}
	}

	public void MatchWithFriend(){
	}
}
