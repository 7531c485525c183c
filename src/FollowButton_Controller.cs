using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class FollowButton_Controller : MonoBehaviour {
	
	private string setFollowLink = InitializeOnline.baseUrl + "Follow_unfollow";

	/// <summary>
	/// Must equal the server's key. The hash sent below is built from it.
	/// </summary>
	private const string hashKey = "YOUR_FOLLOW_HASH_KEY";					// This is a hash key. If you changed this you have to change that in php file too.

	private string myId;
	private string otherId;

	public void Initialize(string _otherId , string _myId){
		otherId = _otherId;
		myId =_myId;
	}


	//	When unfolloew friend click.
	public void FollowOnClick(){
		StopAllCoroutines();
		// If the reply takes longer than 15 seconds, StopFollowFriend cancels the request and
		// shows the connection error.
		DialogBoxController.instance.ShowWaitMessage(15f,StopFollowFriend);
		StartCoroutine("cSetFollow");
	}

	public void StopFollowFriend(){
		StopAllCoroutines();
		DialogBoxController.instance.ShowConnectionErrorMessage ();
	}

	IEnumerator cSetFollow(){
		
		// The order must match the server's check. For example, otherId "7" and myId "3" hash "73"
		// followed by the key.
		string hashInput = otherId + myId + hashKey;
		string hash = MD5Test.Md5Sum(hashInput);

		
		//Create a new form to use to send to the server.
		WWWForm form = new WWWForm ();


		//Put your parameters on the form.
		form.AddField("other_id", otherId);
		form.AddField("my_id", myId);
		form.AddField("hash", hash);


		//Make a WWW object to get your data.
		WWW followRequest = new WWW (setFollowLink , form);
		//wait for Downloading.
		yield return followRequest;

		//Check for a successful connection to the server.
		if(followRequest.error == null){

			//If we follow successfully.
			if( followRequest.text == "followed"){
				// The server answers in plain text. Only "followed" and "unfollowed" change the
				// button; any other reply is logged, and the dialog still closes.
				VersusPanelController.instance.SetFollowButtonState(true);
				FriendList.instance.GetFriendList();

				var TempDic = new Dictionary<string , object>();
				TempDic.Add ("Follow" , 1);
				Analytics.CustomEvent("FollowShip" ,  TempDic);
			}

			//If we Unfollow successfully.
			else if( followRequest.text == "unfollowed"){
				VersusPanelController.instance.SetFollowButtonState(false);
				FriendList.instance.GetFriendList();

				var TempDic = new Dictionary<string , object>();
				TempDic.Add ("UnFollow" , 1);
				Analytics.CustomEvent("FollowShip" ,  TempDic);
			}
		
			//If we have a error 
			else{
				Debug.Log (followRequest.text);
			}

			DialogBoxController.instance.CloseDialogBox();
		}else{
			//show the connection error dialog.
			DialogBoxController.instance.ShowNoNetMessage();
		}
		followRequest.Dispose();
	}
}
