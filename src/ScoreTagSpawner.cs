using UnityEngine;

/// <summary>
/// Puts the best-score tag on the road at the place where this run's score reaches the best score,
/// so driving past the tag is a new record.
/// </summary>
public class ScoreTagSpawner : MonoBehaviour {

	public static ScoreTagSpawner instance;

	public BestScoreTagCtrl bestScoreTag;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// Called as a run starts, after the combo is set. With no best score yet the tag stays hidden.
	/// </summary>
	public void SpawnBestScoreTag() {
		bestScoreTag.gameObject.SetActive(ScoreController.instance.BestScore > 0);
		if (bestScoreTag.gameObject.activeSelf) {
			bestScoreTag.SetBestScoreText();
			PlaceOnRoad(bestScoreTag.transform, ScoreController.instance.BestScore);
		}
	}

	void LateUpdate() {
		if (bestScoreTag.gameObject.activeSelf)
			PlaceOnRoad(bestScoreTag.transform, ScoreController.instance.BestScore);
	}

	/// <summary>
	/// Places obj ahead of the player's car by the road still to drive until the score reaches
	/// score: the score left over the combo gives metres, over scoreRateScale road units. Behind
	/// the car once passed.
	/// </summary>
	public static void PlaceOnRoad(Transform obj, float score) {
		float distance = (score - ScoreController.instance.Score) / ScoreController.instance.Combo / ScoreController.instance.scoreRateScale;
		obj.position = new Vector3(Car_Controller.instance.transform.position.x + distance, obj.position.y, obj.position.z);
	}
}
