/*
 * Labels a level marker. After each SetMyLevelNumber call, the first time the marker's x falls
 * left of the main camera's x, it records that level as passed and calls ManageGameHardness.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelNumber : MonoBehaviour {

	public Text levelText;
	public string levelFaText;
	[HideInInspector]
	public int myLevel;

	private bool imChecked;
	
	void FixedUpdate () {
	
		if (!imChecked) {
		
			if (transform.position.x < Camera.main.transform.position.x) {
			
				imChecked = true;

				LevelPooler.passedLevel = myLevel;

				GameHardnessManager.instance.ManageGameHardness ();

			}
		
		}

	}

	public void SetMyLevelNumber(){
	
		imChecked = false;

		myLevel = LevelPooler.currentGameLevel;

		levelText.text = LevelPooler.currentGameLevel.ToString () + Fa.faConvert(levelFaText);
	
	}

}
