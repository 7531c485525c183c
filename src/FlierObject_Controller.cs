/*
 * Initialize fills the row's texts and car picture and keeps the match id, the competitor's name,
 * the exact score, the car and the seed. A click asks for confirmation only when
 * TicketSystem_Controller reports a ticket, and confirming hands those kept values to
 * AcceptingCompetition.Accept.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of the public and friends flier lists; its button accepts that flier's challenge.
/// </summary>
public class FlierObject_Controller : MonoBehaviour {

	public Button acceptButton;
	public Image carImage;

	[Space(8)]
	public Text nameText;
	public Text levelText;
	public Text scoreRangeText;
	public Text coinText;
	public Text expText;

	private string matchID;
	private string competitorName;
	private string exactScore;
	private int carID;
	private int randomSeed;

	private void Start(){
		acceptButton.onClick.AddListener (OnClickFunction);
	}

	public void Initialize(string _matchID, string _name, string _level, string _scoreRange, string _exactScore, string _coin, string _exp, int _carID, int _seed){
		matchID = _matchID;
		competitorName = _name;
		exactScore = _exactScore;
		carID = _carID;
		randomSeed = _seed;

		// Only the shown name goes through Fa.faConvert; competitorName keeps the text as passed
		// in, and that is what Accept receives.
		nameText.text = Fa.faConvert (_name);
		levelText.text = _level;
		scoreRangeText.text = _scoreRange;
		coinText.text = _coin;
		expText.text = _exp;
		carImage.sprite = CarsImageController.instance.GetCarImage (_carID);
	}

	public void OnClickFunction(){
		// Without a ticket the click does nothing here, and no dialog opens.
		if (TicketSystem_Controller.instance.HaveTicket ()) {
			DialogBoxController.instance.ShowCompeteEnsureQuestion (SureToAcceptCompetition, DialogBoxController.instance.CloseDialogBox);
		}
	}

	public void SureToAcceptCompetition(){
		AcceptingCompetition.instance.Accept (matchID, competitorName, exactScore, carID, randomSeed);
	}
}
