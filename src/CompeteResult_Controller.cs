/*
 * Posts a compete run's score, car and level with a hash to the server and turns the answer into
 * one of three callbacks. SendCompeteResult stores the inputs and callbacks in fields, restarts
 * the upload coroutine and arms a 12-second timeout. Whichever comes first, the reply or the
 * timeout, stops the other, so each call fires only one callback. A second call stops the first
 * upload and replaces its callbacks.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;

/// <summary>
/// JsonUtility fills this, so the field names must match the reply's keys; coin and exp stay
/// strings and are passed to winFunc unchanged.
/// </summary>
[System.Serializable]
public class CompeteResultData{
	public bool error_bool;
	public string result;
	public string coin;
	public string exp;
}

/// <summary>
/// Sends a compete run's result; the server answers win (with the coin and experience it grants)
/// or lose.
/// </summary>
public class CompeteResult_Controller : MonoBehaviour {

	public static CompeteResult_Controller instance;
	private const string hashKey = "YOUR_MATCH_HASH_KEY";					// The same hash key as SendMatchMakingData; the php file checks it.

	private string sendResultLink = InitializeOnline.baseUrl + "Onlinematch/Result";

	private string myId;
	private string competeId;
	private string score;
	private string carNumber;
	private string playerLevel;

	private UnityAction failFunc;
	private UnityAction<string, string> winFunc;
	private UnityAction loseFunc;

	private void Awake(){
		instance = this;
	}

	public void SendCompeteResult(string _id, string _score, string _car, string _level, UnityAction _failFunc, UnityAction<string, string> _winFunc, UnityAction _loseFunc){
		competeId = _id;
		score = _score;
		carNumber = _car;
		playerLevel = _level;

		failFunc = _failFunc;
		winFunc = _winFunc;
		loseFunc = _loseFunc;

		StopAllCoroutines ();
		StartCoroutine ("cSendCompeteResult");

		CancelInvoke ("SendResultTimeOut");
		Invoke ("SendResultTimeOut", 12f);
	}

	//	 If we have time out in sending the result.
	public void SendResultTimeOut(){
		StopAllCoroutines ();
		failFunc ();
	}

	private IEnumerator cSendCompeteResult(){
		myId = InitializeOnline.Instance.data.return_values.player_id.ToString ();

		string hash = MD5Test.Md5Sum (myId + competeId + score + carNumber + playerLevel + hashKey);

		WWWForm form = new WWWForm ();
		form.AddField ("player_id", myId);
		form.AddField ("match_id", competeId);
		form.AddField ("score", score);
		form.AddField ("carID", carNumber);
		form.AddField ("player_level", playerLevel);
		form.AddField ("hash", hash);

		WWW sendResultRequest = new WWW (sendResultLink, form);
		yield return sendResultRequest;

		CancelInvoke ("SendResultTimeOut");

		if (sendResultRequest.error == null) {
			CompeteResultData response = JsonUtility.FromJson<CompeteResultData> (sendResultRequest.text);

			if (response.error_bool) {
				failFunc ();
			} else if (response.result == "win") {
				winFunc (response.coin, response.exp);
			} else {
				loseFunc ();
			}
		} else {
			failFunc ();
		}
	}
}
