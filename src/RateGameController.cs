using UnityEngine;

/// <summary>
/// Asks the player to rate the game; on yes it opens the game's page in Cafe Bazaar and does not
/// ask again.
/// </summary>
public class RateGameController : MonoBehaviour {

	public static RateGameController instance;

	public static bool showRateGameOffer = true;

	[TextArea]
	public string rateGameText;
	public string rateButtonText;
	public string laterButtonText;

	void Awake(){
		instance = this;
		showRateGameOffer = PlayerPrefs.GetInt ("showRateGameOffer", 1) == 1;
	}

	public void OpenRateGameMessage(){
		DialogBoxController.instance.ShowCustomeMessage (rateGameText, laterButtonText, rateButtonText, RateGame, DialogBoxController.instance.CloseDialogBox);
	}

	public void RateGame(){
		showRateGameOffer = false;
		PlayerPrefs.SetInt ("showRateGameOffer", 0);

		DialogBoxController.instance.CloseDialogBox ();

		new CafeBazaarRate ().Rate ();
	}
}
