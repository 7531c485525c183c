/*
 * Fills one flier status row. Init picks one of three assigned sprites from the status, writes the
 * status text and both names through Fa.faConvert, and writes the two score strings unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlierStatusObject_Controller : MonoBehaviour 
{
	public Sprite winSpr;
	public Sprite loseSpr;
	public Sprite waitingSpr;

	[Space(8)]
	public Image statusImage;
	public Text statusText;
	public Text creatorNameText;
	public Text competitorNameText;
	public Text creatorScoreText;
	public Text competitorScoreText;


	public void Init(FlierStatus status ,string _statusText , string _creatorName , string _creatorScore ,string _competitorName ,string _competitorScore){
		// A status other than Lose, Win or Waiting keeps whatever sprite statusImage already
		// shows.
		switch(status){
			case FlierStatus.Lose:
				statusImage.sprite = loseSpr;
				break;

			case FlierStatus.Win:
				statusImage.sprite = winSpr;
				break;

			case FlierStatus.Waiting:
				statusImage.sprite = waitingSpr;
				break;
		}

		statusText.text = Fa.faConvert (_statusText);
		creatorNameText.text = Fa.faConvert (_creatorName);
		creatorScoreText.text = _creatorScore;
		competitorNameText.text = Fa.faConvert (_competitorName);
		competitorScoreText.text = _competitorScore;
	}
}
