using UnityEngine;

/// <summary>
/// The rival's car in a challenge run: it stands on the road where the player's score reaches the
/// rival's exact score, so passing it is winning.
/// </summary>
public class CompetitorGhostCar : MonoBehaviour {

	public static CompetitorGhostCar instance;

	public SpriteRenderer ghostCarRenderer;

	float competitorScore;
	bool ghostIsShown;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// carNum is the rival's CarModel as an int, exactScore the rival's score as the server sends it.
	/// </summary>
	public void ShowGhostCar(int carNum, string exactScore) {
		ghostCarRenderer.sprite = CarsImageController.instance.GetCarImage(carNum);
		competitorScore = float.Parse(exactScore);
		ghostCarRenderer.gameObject.SetActive(true);
		ghostIsShown = true;
	}

	public void HideGhostCar() {
		ghostIsShown = false;
		ghostCarRenderer.gameObject.SetActive(false);
	}

	void LateUpdate() {
		if (ghostIsShown)
			ScoreTagSpawner.PlaceOnRoad(ghostCarRenderer.transform, competitorScore);
	}
}
