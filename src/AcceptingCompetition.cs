using UnityEngine;
using System.Collections;

/// <summary>
/// Accepts a flier's challenge: tells the server, spends a ticket and starts the compete run on
/// the flier's seed, with the rival's car and score shown.
/// </summary>
public class AcceptingCompetition : MonoBehaviour {

	public static AcceptingCompetition instance;
	private const string hashKey = "YOUR_MATCH_HASH_KEY";					// The same hash key as SendMatchMakingData; the php file checks it.

	private string acceptLink = InitializeOnline.baseUrl + "Onlinematch/Accept";

	private string myId;
	private string competitionId;
	private string competitorName;
	private string competitionExactScore;
	private int competitorCarNum;
	private int randomSeed;

	private void Awake(){
		instance = this;
	}

	public void Accept(string _id, string _name, string _exactScore, int _car, int _seed){
		competitionId = _id;
		competitorName = _name;
		competitionExactScore = _exactScore;
		competitorCarNum = _car;
		randomSeed = _seed;

		DialogBoxController.instance.ShowWaitMessage ();

		StopAllCoroutines ();
		StartCoroutine ("cAccept");

		CancelInvoke ("AcceptTimeOut");
		Invoke ("AcceptTimeOut", 12f);
	}

	//	 If we have time out in accepting.
	public void AcceptTimeOut(){
		StopAllCoroutines ();
		DialogBoxController.instance.ShowNoNetMessage ();
	}

	private IEnumerator cAccept(){
		myId = InitializeOnline.Instance.data.return_values.player_id.ToString ();

		string hash = MD5Test.Md5Sum (myId + competitionId + hashKey);

		WWWForm form = new WWWForm ();
		form.AddField ("player_id", myId);
		form.AddField ("match_id", competitionId);
		form.AddField ("hash", hash);

		WWW acceptRequest = new WWW (acceptLink, form);
		yield return acceptRequest;

		CancelInvoke ("AcceptTimeOut");

		if (acceptRequest.error == null) {
			// The answer has the shape of set_name's.
			SetNameJson response = JsonUtility.FromJson<SetNameJson> (acceptRequest.text);

			if (response.error_bool) {
				// Unknown, the player's own, or already played by this player.
				DialogBoxController.instance.ShowNotAvailableFlier ();
			} else {
				DialogBoxController.instance.CloseDialogBox ();

				if (TicketSystem_Controller.instance.UseTicket ()) {
					StartCompetition ();
				}
			}
		} else {
			DialogBoxController.instance.ShowNoNetMessage ();
		}
	}

	private void StartCompetition(){
		if (MenuCanvasController.instance.messagePage.activeSelf) {
			MenuCanvasController.instance.CloseMessagePage ();
		}
		if (MessagesPanelController.instance.competitionInviteMessagePanel.activeSelf) {
			MessagesPanelController.instance.CloseMessage ();
		}

		GameController.activeCompeteId = competitionId;
		GameController.competeExactScore = competitionExactScore;
		GameController.competitionRandomSeed = randomSeed;

		GameController.instance.GoForCompeteGame ();

		CompetitorGhostCar.instance.ShowGhostCar (competitorCarNum);
		HUD_Controller.instance.ActiveCompeteHUD (true, Fa.faConvert (competitorName), int.Parse (competitionExactScore));
	}
}
