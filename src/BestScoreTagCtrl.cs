/*
 * Shows the best score, rounded up to a whole number, in a text label.
 */
using UnityEngine;
using UnityEngine.UI;

public class BestScoreTagCtrl : MonoBehaviour {

	public Text bestScoreText;
	
	public void SetBestScoreText()
	{
		bestScoreText.text = Mathf.Ceil(ScoreController.instance.BestScore).ToString();
	}
}
