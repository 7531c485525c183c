using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The flier picture (drawn by AndroidNativeSharing's flier camera) of the player's new flier:
/// name, score and car.
/// </summary>
public class FlierImageFiller : MonoBehaviour {

	public static FlierImageFiller instance;

	public Text playerNameText;
	public Text scoreText;
	public Image carImage;

	void Awake(){
		instance = this;
	}

	public void Init(string _name, string _score, Sprite _car){
		playerNameText.text = Fa.faConvert (_name);
		scoreText.text = _score;
		carImage.sprite = _car;
	}
}
