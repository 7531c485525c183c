using UnityEngine;
using System.Collections;
using UnityEngine.Events;

/// <summary>
/// The player's level and the experience gathered inside it. Each level needs more experience than
/// the one before; the overflow of a level-up carries into the next level.
/// SaveExprienceProgress and StartGameLoad keep PlayerLevel and CurrentExprience.
/// </summary>
public class ExprienceController : MonoBehaviour {

	public static ExprienceController instance;

	public static int PlayerLevel = 1;

	/// <summary>
	/// Experience gathered since the last level-up.
	/// </summary>
	public int CurrentExprience;

	[Space(7)]
	public int firstLevelExprience = 100;
	public int levelExprienceStep = 50;

	[Space(7)]
	public float increasingSpeed = 200f; // Experience per second while IncreaseExprience animates

	/// <summary>
	/// Experience the current level needs: 100 at level 1, 150 at level 2, and so on.
	/// </summary>
	public int NextLevelExprience {
		get { return firstLevelExprience + (PlayerLevel - 1) * levelExprienceStep; }
	}

	void Awake() {
		instance = this;
	}

	public float GetLevelProgress() {
		return (float)CurrentExprience / NextLevelExprience;
	}

	/// <summary>
	/// Adds the amount a little each frame, so a progress bar polling GetLevelProgress fills up.
	/// levelUp gets true at every level passed, and done gets true once all of it is added.
	/// </summary>
	public void IncreaseExprience(int amount, UnityAction<bool> done, UnityAction<bool> levelUp) {
		StartCoroutine(cIncreaseExprience(amount, done, levelUp));
	}

	IEnumerator cIncreaseExprience(int amount, UnityAction<bool> done, UnityAction<bool> levelUp) {
		float added = 0;
		int given = 0;
		while (given < amount) {
			yield return null;
			added = Mathf.Min(amount, added + increasingSpeed * Time.deltaTime);
			AddExprience((int)added - given, levelUp);
			given = (int)added;
		}
		SaveLoad_Controller.instance.SaveExprienceProgress();
		done(true);
	}

	public void InstantlyIncreaseExpr(int amount) {
		AddExprience(amount, null);
	}

	void AddExprience(int amount, UnityAction<bool> levelUp) {
		CurrentExprience += amount;
		while (CurrentExprience >= NextLevelExprience) {
			CurrentExprience -= NextLevelExprience;
			PlayerLevel++;
			if (levelUp != null)
				levelUp(true);
		}
	}
}
