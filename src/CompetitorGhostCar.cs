using UnityEngine;

/// <summary>
/// The rival's car in a challenge run: it stands on the road where the player's score reaches the
/// rival's exact score (HUD_Controller.CompetitorScore), so passing it is winning.
/// </summary>
public class CompetitorGhostCar : MonoBehaviour {

	public static CompetitorGhostCar instance;

	public SpriteRenderer ghostCarRenderer;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// carNum is the rival's CarModel as an int.
	/// </summary>
	public void ShowGhostCar(int carNum) {
		ghostCarRenderer.sprite = CarsImageController.instance.GetCarImage(carNum);
		ghostCarRenderer.gameObject.SetActive(true);
	}

	public void HideGhostCar() {
		ghostCarRenderer.gameObject.SetActive(false);
	}

	void LateUpdate() {
		if (ghostCarRenderer.gameObject.activeSelf)
			ScoreTagSpawner.PlaceOnRoad(ghostCarRenderer.transform, HUD_Controller.instance.CompetitorScore);
	}
}
