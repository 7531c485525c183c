using UnityEngine;
using System.Collections;
using System.Collections.Generic;


[System.Serializable]
public class FriendData{
	public string name;
	public string uID;
	public string level;
}

[System.Serializable]
public class FriendDataArray{
	public FriendData[] rows;
}

public class FriendList : MonoBehaviour {
	//	 Instance.
	public static FriendList instance;

	/// <summary>
	/// Both friend lists are read from this same link.
	/// </summary>
	private string friendListLink = InitializeOnline.baseUrl + "Friend_list";
	private string myId;

	//	 Setup instance
	private void Awake(){

		instance = this;
	}

	//	 Get inviting friend list .
	public void GetInvitingFriendList(){
		
		// The id is taken when the request starts, and cGetInvitingFriendList reads it from this
		// field.
		myId = InitializeOnline.Instance.data.return_values.player_id.ToString ();
		InviteRecieverPanel_UI.instance.ActiveWaitPanel (true);

		//Get friend list.
		StopAllCoroutines ();
		// Both list methods share this component's coroutines, so starting one cancels the other
		// if it is still in flight.
		StartCoroutine ("cGetInvitingFriendList");
	}

	//	 Get friend list .
	public void GetFriendList(){
		
		// Also called by FollowButton_Controller after a follow or unfollow, to refresh this list.
		myId = InitializeOnline.Instance.data.return_values.player_id.ToString ();
		FriendList_UI.instance.ActiveLoadingPanel (true);

		//Get friend list.
		StopAllCoroutines ();
		StartCoroutine ("cGetFriendList");
	}

	//	 Call While they are in FriendsList Panel.
	IEnumerator cGetFriendList(){
		
		//Create a new form to use to send to the server.
		WWWForm form = new WWWForm ();

		//Put your parameters on the form.
		form.AddField ("player_id", myId);

		//Make a request object to get data.
		WWW friendListRequest = new WWW (friendListLink , form);
		// The loop below reads rows[i] for each button made, so MakeButton must not return more
		// buttons than rows.
		yield return friendListRequest;

		//Check for a successful connection to the server.
		if(friendListRequest.error == null){
			//Take your json text response and save in it.
			string recieveData = friendListRequest.text;

			//Parse that json response to a file we made with a special script to get the json data.
			FriendDataArray friendListResponse = JsonUtility.FromJson <FriendDataArray>(recieveData);

			//Make as objects as the rows number.
			var friendButtonObjects = FriendList_UI.instance.MakeButton (friendListResponse.rows.Length);

			//fill each button object with thiers playerData.
			for(int i = 0; i < friendButtonObjects.Count ; i++){
				
				//Get the friendlist button version from the primitive object.
				var friendButtonHandler = friendButtonObjects[i].GetComponent<FriendButton_Controller>();

				//fill theirs data on them.
				friendButtonHandler.Initialize(friendListResponse.rows[i].name , friendListResponse.rows[i].level, friendListResponse.rows[i].uID);
			}

			FriendList_UI.instance.ActiveLoadingPanel (false);
		}else{
			// The loading panel is hidden on both outcomes here. The no-net dialog is skipped
			// while the versus panel is open, which is where a follow or unfollow triggers this
			// refresh.
			FriendList_UI.instance.ActiveLoadingPanel (false);

			//show the connection error dialog.
			if(VersusPanelController.instance.versusPanel.activeSelf == false)
				DialogBoxController.instance.ShowNoNetMessage ();
		}
	}

	//	 Call while they are in send race invite to friends Panel.
	IEnumerator cGetInvitingFriendList(){

		//Create a new form to use to send to the server.
		WWWForm form = new WWWForm ();

		//Put your parameters on the form.
		form.AddField ("player_id", myId);

		//Make a request object to get data.
		WWW friendListRequest = new WWW (friendListLink, form);
		// The loop below reads rows[i] for each button, so MakeButton must not return more buttons
		// than rows.
		yield return friendListRequest;

		//Check for a successful connection to the server.
		if(friendListRequest.error == null){

			//Take your json text response and save in it.
			string recieveData = friendListRequest.text;

			//Parse that json response to a file we made with a special script to get the json data.
			FriendDataArray friendListResponse = JsonUtility.FromJson <FriendDataArray>(recieveData);

			//Make as objects as the rows number.
			var friendButtonObjects = InviteRecieverPanel_UI.instance.MakeButton(friendListResponse.rows.Length);

			//fill each button object with thiers playerData .
			for(int i = 0; i < friendButtonObjects.Count; i++){
				
				//Get the friendlist button version from the primitive object.
				var friendButtonHandler = friendButtonObjects[i].GetComponent<FriendButton_InviteFlier>();

				//fill theirs data on them.
				friendButtonHandler.Initialize(friendListResponse.rows[i].name , friendListResponse.rows[i].level, friendListResponse.rows[i].uID);
			}
			InviteRecieverPanel_UI.instance.ActiveWaitPanel (false);
		}else{
			//show the connection error dialog.
			DialogBoxController.instance.ShowNoNetMessage ();
			// On failure the whole invite panel is closed instead of only hiding its wait panel.
			InviteRecieverPanel_UI.instance.CloseFlierMakingInvitePanel ();
		}
	}
}
