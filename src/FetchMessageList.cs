using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class MessageButton {
	public string title;
	public string link;
	public int isNew;
	public int type;
	public int loseCoin;
}

[System.Serializable]
class MessageButtonArray {
	public MessageButton[] messageButtons;
}

public class FetchMessageList : MonoBehaviour {

	public static FetchMessageList instance = null;
	public static int newMessagesCount;

	int _newMessageCount;
	private string uID;

	/// <summary>
	/// Built once when the component is created from InitializeOnline.baseUrl.
	/// </summary>
	private string messageListLink = InitializeOnline.baseUrl + "Inbox";

	private List<MessageButton> systemMessages = new List<MessageButton> ();
	private List<MessageButton> competitionMessages = new List<MessageButton> ();
	private List<MessageButton> followMessages = new List<MessageButton> ();

	private bool waitForNet = false;
	private bool fetchBefore= false;


	void Awake(){
		instance = this;
	}

	void Start(){
		uID = SystemInfo.deviceUniqueIdentifier;
		// Start sends the first request, so InitializeOnline data with a player_id must already be
		// loaded by then.
		GetMessageList ();
	}

	public void GetMessageList(){
		// Cancels any fetch in flight, so two responses can never rebuild the lists at the same
		// time.
		StopAllCoroutines ();
		StartCoroutine ("cGetMessageList");
	}

	/// <summary>
	/// Refetches only after one successful fetch, and only while the message page is closed. If the
	/// page is open, nothing is rescheduled.
	/// </summary>
	public void StartReaptingMessageCheck(){
		if (fetchBefore && MenuCanvasController.instance.messagePage.activeSelf == false) {
			StopAllCoroutines ();
			StartCoroutine ("cGetMessageList");
		}
	}

	IEnumerator cGetMessageList(){
		
		// Reset on every fetch. It is counted across all three categories below.
		_newMessageCount = 0;
		
		//Create a new form to use to send to the server.
		WWWForm form = new WWWForm();

		//Put your parameters on the form.
		form.AddField("uID", uID);
		form.AddField ("player_id", InitializeOnline.Instance.data.return_values.player_id);

		//Make a WWW object to get your data.
		WWW messageListRequest = new WWW(messageListLink, form);
		yield return messageListRequest;

		//Check for a successful connection to the server.
		if(messageListRequest.error == null){

			//Take your json text response.
			string recieveData = messageListRequest.text;

			//Parse that json response to a file we made with a special script to get the json data.
			MessageButtonArray messageButtonResponse = JsonUtility.FromJson <MessageButtonArray>(recieveData);

			//If we have some messages in the game
			if(messageButtonResponse.messageButtons.Length > 0){
				
				//Activeate the buffering in the message page.
				MessageBoxController.instance.ActiveMessageStatus(false);
				
				//Loop foreatch message and fill theirs Info.
				systemMessages.Clear();
				competitionMessages.Clear();
				followMessages.Clear();

				// Types outside these branches are dropped and never shown. The lists are cleared
				// only when the response has messages, so an empty reply keeps the earlier ones.
				for(int i = 0 ; i < messageButtonResponse.messageButtons.Length ; i++){
					//Put message object on their message contaner.
					if (messageButtonResponse.messageButtons [i].type == (int)MessageType.System || messageButtonResponse.messageButtons [i].type == (int)MessageType.LeaderboardReward) {
						systemMessages.Add (messageButtonResponse.messageButtons [i]);
					}else if (messageButtonResponse.messageButtons [i].type == (int)MessageType.CompetitionInvite || messageButtonResponse.messageButtons [i].type == (int)MessageType.CompetitionResult) {
						competitionMessages.Add (messageButtonResponse.messageButtons [i]);
					}else if (messageButtonResponse.messageButtons [i].type == (int)MessageType.FollowFriend) {
						followMessages.Add (messageButtonResponse.messageButtons [i]);
					}
				}

				//Get the object count that was in the answer and make an object foreatch and put that in the message scroll and return the gameobject list.
				var systemMessageObjects = MessageBoxController.instance.MakeMessageButtonObjects (systemMessages.Count);
				var competitionMessageObjects = MessageBoxController.instance.MakeCompetitionMessageButtonObjects (competitionMessages.Count);
				var followMessageObjects = MessageBoxController.instance.MakeFollowerMessageButtonObjects (followMessages.Count);

				// Both values are reassigned for every message, so nothing carries over between
				// the three loops.
				bool tempIsNew = false;
				MessageType tempType;

				//loops forEatch message subject that we got from the response fill thiers dcripction.
				for (int i = 0; i < systemMessageObjects.Count; i++) {
					//Take the message if is new or not.
					if (systemMessages [i].isNew == 1) {
						tempIsNew = true;
						_newMessageCount++;
					} else {
						tempIsNew = false;
					}

					//Take the message type
					tempType = (MessageType)systemMessages [i].type;
					//set the message data on that gameobject.
					systemMessageObjects [i].transform.GetComponent <MessageButtonsController> ().Init (systemMessages [i].link, systemMessages [i].title, tempIsNew, tempType);
				}

				for (int i = 0; i < competitionMessageObjects.Count; i++) {
					//Take the message if is new or not.
					if (competitionMessages [i].isNew == 1) {
						tempIsNew = true;
						_newMessageCount++;
					} else {
						tempIsNew = false;
					}

					//Take the message type
					tempType = (MessageType)competitionMessages [i].type;

					//take coins after losing.
					if (tempType == MessageType.CompetitionResult) {
						// Adds loseCoin to the total and saves right away. This runs on every
						// fetch whose response holds a CompetitionResult message.
						PlayerProperty_Controller.instance.AddTotalMoney (competitionMessages [i].loseCoin);
						MenuCanvasController.instance.RefreshTotalMoney ();

						SaveLoad_Controller.instance.SaveMoney ();
					}

					//set the message data on that gameobject.
					competitionMessageObjects [i].transform.GetComponent <MessageButtonsController> ().Init (competitionMessages [i].link, competitionMessages [i].title, tempIsNew, tempType);
				}

				for (int i = 0; i < followMessageObjects.Count; i++) {
					//Take the message if is new or not.
					if (followMessages [i].isNew == 1) {
						tempIsNew = true;
						_newMessageCount++;
					} else {
						tempIsNew = false;
					}

					//Take the message type
					tempType = (MessageType)followMessages [i].type;
					//set the message data on that gameobject.
					followMessageObjects [i].transform.GetComponent <MessageButtonsController> ().Init (followMessages [i].link, followMessages [i].title, tempIsNew, tempType);
				}

				//save the number of new messages.
				FetchMessageList.newMessagesCount = _newMessageCount;

				//set the number of new messages on the notif sprite on the side bar.
				MenuCanvasController.instance.SetNewMessageCountNotif (FetchMessageList.newMessagesCount);
				// After the first success, failures and empty replies no longer touch the page's
				// status or the "no new message" text.
				fetchBefore = true;

				// Next check in 180 seconds. This chain only continues after a non-empty response.
				Invoke ("StartReaptingMessageCheck" , 180);
			} else {
				// Only before the first success; a later empty reply leaves the existing list on
				// screen.
				if (fetchBefore == false) {
					//Take off the buffering in the message page.
					MessageBoxController.instance.ActiveMessageStatus (true);
					//Show you have no new message in the message page.
					MessageBoxController.instance.ShowNoNewMessage ();
				}
			}
			// Drops the reconnect listener once a request succeeds, so reconnect events stop
			// triggering fetches.
			if (waitForNet == true) {
				waitForNet = false;
				NotificationManager.instance.RemoveListeners (this, "InternetConnected");
			}
		}else{
			
			if (fetchBefore == false) {
				//Take off the buffering in the message page.
				MessageBoxController.instance.ActiveMessageStatus (true);
			}
			// Marks that a reconnect listener is registered, so the next success removes it.
			waitForNet = true;
			NotificationManager.instance.AddListeners (this , "InternetConnected" );
		}
	}

	/// <summary>
	/// Called through NotificationManager by the name "InternetConnected". Renaming the method
	/// breaks the retry.
	/// </summary>
	public void InternetConnected(Component sender)
	{
		if (fetchBefore == false) {
			GetMessageList ();
		} else {
			StartReaptingMessageCheck ();
		}
	}
}
