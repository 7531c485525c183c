using UnityEngine;
using System.Collections;

public class SendMatchMakingData : MonoBehaviour {

	public static SendMatchMakingData instance;
	private const string hashKey = "YOUR_MATCH_HASH_KEY";					// This is a hash key. If you changed this you have to change that in php file too.

	private string sendFlierDataLink = InitializeOnline.baseUrl + "Onlinematch/Create";		// The php link for get data in it.

	private string myId;
	private string flierScore;
	private string flierDistance;
	private string playerLevel;
	private string playerCarNumber;
	private string randomSeed;
	private string recieverID = "-1";

	/// <summary>
	/// Called exactly once per send: true on a successful request, false on a network error or
	/// timeout.
	/// </summary>
	private UnityEngine.Events.UnityAction<bool> afterSendFlierDataFunc;

	private void Awake(){
		instance = this;
	}

	//	 Send flier data to server.
	public void SendFlierData(string _distance, string _score ,string _playerLevel,string _playerCarNum , string _randomSeed , string _reciverId, UnityEngine.Events.UnityAction<bool> _afterSendFunc){

		//Setting variables.
		afterSendFlierDataFunc = _afterSendFunc;

		flierDistance = _distance;
		flierScore = _score;
		playerLevel = _playerLevel;
		playerCarNumber = _playerCarNum;
		randomSeed = _randomSeed;
		recieverID = _reciverId;


		// A new send cancels the previous request and restarts the 12-second timeout.
		StopAllCoroutines();
		StartCoroutine("cSendFlierData");

		CancelInvoke ("SendFlierTimeOut");
		Invoke ("SendFlierTimeOut" , 12f);
	}


	//	 If we have time out in Sending data to server.
	public void SendFlierTimeOut(){
		// Stopping the coroutine first means a late reply cannot also call the callback.
		StopAllCoroutines();

		//if we set function to do after that , do it.
		if(afterSendFlierDataFunc != null)
			afterSendFlierDataFunc(false);
	}

	private IEnumerator cSendFlierData(){


		// Read when the coroutine runs, not when SendFlierData was called.
		myId = InitializeOnline.Instance.data.return_values.player_id.ToString ();

		// The order must match the server's check. randomSeed is sent but not hashed. For example,
		// id "5", car "2", score "100", distance "300", level "4", receiver "-1" give
		// "521003004-1" followed by the key.
		string hashInput = myId + playerCarNumber + flierScore + flierDistance + playerLevel + recieverID + hashKey;
		string hash = MD5Test.Md5Sum(hashInput); 

		//Create a new form to use to send to the server.
		WWWForm form = new WWWForm ();

		//Put your parameters on the form.
		form.AddField ("player_id", myId);
		form.AddField ("distance", flierDistance);
		form.AddField ("score", flierScore);
		form.AddField ("player_level", playerLevel);
		form.AddField ("carID", playerCarNumber);
		form.AddField ("random_seed", randomSeed);
		form.AddField ("forfriend_id", recieverID);

		form.AddField("hash", hash);

		//Make a WWW object to send your data to the server.
		WWW sendFlierRequest = new WWW(sendFlierDataLink , form);

		yield return sendFlierRequest;

		//Check for a successful connection to the server.
		if(sendFlierRequest.error == null){

			//If we have function call that after finished.
			if(afterSendFlierDataFunc != null)
				afterSendFlierDataFunc(true);
		}
		else{
			
			//If we have function call that after finished.
			if(afterSendFlierDataFunc != null)
				afterSendFlierDataFunc(false);
		}
		// Runs on both outcomes. Cancelling the timeout here keeps the callback from firing a
		// second time.
		DialogBoxController.instance.CloseDialogBox();
		CancelInvoke ("SendFlierTimeOut");
	}
}
