using UnityEngine;
using UnityEngine.UI;

public class FriendButton_InviteFlier : MonoBehaviour {

	public Button friendInviteButton;				// This button invite that spesific friend.
	public Text friendName;							// The friend name to showed.
	public Text friendLevel;						// His Level

	/// <summary>
	/// Set by Initialize. It becomes GameController.inviteReciverId when clicked.
	/// </summary>
	private string friendUid;						// A uid for that spesific friend. This was needed for sending race to that friend.

	private void Start () {
		//Add listener foreatch intractable button on this button.
		friendInviteButton.onClick.AddListener (OnClickFunction);
	}

	//	 Initialize this button
	public void Initialize(string name, string level, string id){
		
		friendName.text = Fa.faConvert (name);
		friendLevel.text = level;
		friendUid = id;
	}

	public void OnClickFunction(){
		
		// Because of &&, UseTicket runs only when the tutorial is off. If no ticket is used, the
		// panel stays open and nothing is sent. The receiver id is stored before
		// GoForFlierMakingGame is called.
		if(UITutorialCtrl.multiPlayerUiTut == false && TicketSystem_Controller.instance.UseTicket() == true){
			//Close the game menu panels.
			InviteRecieverPanel_UI.instance.CloseFlierMakingInvitePanel ();

			//set invite reciever id
			GameController.inviteReciverId = friendUid;

			//call the function and send data to server.
			GameController.instance.GoForFlierMakingGame ();
			ButtonSounds.instance.PlayNornalButtonClick ();
		}
	}
}
