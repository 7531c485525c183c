using UnityEngine;
using System.Collections;

[System.Serializable]
public class ServerReward{
	public string coin_amount;
	public string exp_amount;
}

public class GetServerReward : MonoBehaviour {

	public static GetServerReward instance;

	/// <summary>
	/// Kept as an int because it is sent as a numeric form field.
	/// </summary>
	private int rewardType;		//	Reward from the leaderboard or from the match results?
	private string rewardID;	//	The id you want to get reward with.

	private string getRewardLink = InitializeOnline.baseUrl + "Get_reward";

	private void Awake(){
		instance = this;
	}

	/// <summary>
	/// Must run before GetReward. Otherwise the request carries the values from the last call (null
	/// and 0 before any call).
	/// </summary>
	public void Initialize(RewardType type , string rID){
		rewardType = (int)type;
		rewardID = rID;
	}

	//	 This functin is called when you press the Get button.
	public void GetReward(){
		//Wait message.
		DialogBoxController.instance.ShowWaitMessage(15f,StopGetReward);

		//Connct to the server and get reward.
		StopAllCoroutines ();
		StartCoroutine ("cGetReward");
	}

	public void StopGetReward(){
		//onDisconnected
		StopAllCoroutines();
		//Connection error dialog
		DialogBoxController.instance.ShowConnectionErrorMessage ();
	}

	//	 Connect to the server.
	IEnumerator cGetReward(){

		//Create a new form to use to send to the server.
		WWWForm form = new WWWForm ();

		//Put your parameters on the form.
		form.AddField ("id", rewardID);
		form.AddField ("type", rewardType);
		form.AddField ("uID", SystemInfo.deviceUniqueIdentifier);
		form.AddField ("player_id", InitializeOnline.Instance.data.return_values.player_id);


		//Make a request object to get data.
		WWW getRewardRequest = new WWW(getRewardLink , form);
		yield return getRewardRequest;

		//Check for a successful connection to the server.
		if(getRewardRequest.error == null){

			//Take your json text response and save in it.
			string recieveData = getRewardRequest.text;

			//Parse that json response to a file we made with a special script to get the json data.
			ServerReward rewardResponse = JsonUtility.FromJson <ServerReward>(recieveData);

			// TryParse leaves 0 for a missing or non-numeric amount. For example, coin_amount
			// "abc" opens the panel with 0 coins instead of throwing.
			int _coinAmount = 0	, _expAmount = 0;
			int.TryParse (rewardResponse.coin_amount , out _coinAmount);
			int.TryParse (rewardResponse.exp_amount , out _expAmount);

			// Only the button of the matching message type is disabled. Other reward types disable
			// none.
			if (rewardType == (int)RewardType.Leaderboard) {
				MessagesPanelController.instance.GetMessageContoller (MessageType.LeaderboardReward).ActiveLeaderboardRewardButton (false);
			} else if (rewardType == (int)RewardType.Competition) {
				MessagesPanelController.instance.GetMessageContoller (MessageType.CompetitionResult).ActiveCompetitionRewardButton (false);
			}
			
			// The wait dialog is closed before the reward panel opens.
			DialogBoxController.instance.CloseDialogBox ();
			ArkPanel_Controller.instance.OpenPanel (_coinAmount , _expAmount);
		}else{
			//show the connection error dialog.
			DialogBoxController.instance.ShowNoNetMessage ();
		}
	}
}
