using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// The fare popups of a dropped passenger: the fare and the extra coin. Each popup flies from where
/// it opens to the money counter and pays its amount through the action it was handed on arrival.
/// </summary>
public class MoneyText_Controller : MonoBehaviour {

	public static MoneyText_Controller instance;

	public Transform moneyPlaceHolder;

	[Space(8)]
	public Transform normalMoneyTrans;
	public Text normalMoneyText;
	public Animator normalMoneyAnim;

	[Space(8)]
	public Transform extraMoneyTrans;
	public Text extraMoneyText;
	public Animator extraMoneyAnim;

	[Space(8)]
	public float moveSpeed = 12F;

	UnityAction<int> normalPayAction, extraPayAction;
	int normalAmount, extraAmount;

	void Awake() {
		instance = this;
	}

	public void OpenNormalMoneyText(Vector3 spawnPos, string text, int amount, UnityAction<int> payAction) {
		// A popup still on its way pays before it is opened again.
		Pay(normalMoneyTrans, ref normalPayAction, normalAmount);
		OpenText(normalMoneyTrans, normalMoneyText, normalMoneyAnim, spawnPos, text);
		normalAmount = amount;
		normalPayAction = payAction;
	}

	public void OpenExtraMoneyText(Vector3 spawnPos, string text, int amount, UnityAction<int> payAction) {
		Pay(extraMoneyTrans, ref extraPayAction, extraAmount);
		OpenText(extraMoneyTrans, extraMoneyText, extraMoneyAnim, spawnPos, text);
		extraAmount = amount;
		extraPayAction = payAction;
	}

	void OpenText(Transform trans, Text moneyText, Animator anim, Vector3 spawnPos, string text) {
		trans.position = spawnPos;
		moneyText.text = text;
		trans.gameObject.SetActive(true);
		anim.SetTrigger("Open");
	}

	void Update() {
		if (normalPayAction != null && ReachPlace(normalMoneyTrans))
			Pay(normalMoneyTrans, ref normalPayAction, normalAmount);
		if (extraPayAction != null && ReachPlace(extraMoneyTrans))
			Pay(extraMoneyTrans, ref extraPayAction, extraAmount);
	}

	/// <summary>
	/// Moves the popup one step in x and y towards the counter; true once it is within 0.15 units.
	/// </summary>
	bool ReachPlace(Transform trans) {
		Vector3 target = new Vector3(moneyPlaceHolder.position.x, moneyPlaceHolder.position.y, trans.position.z);
		trans.position = Vector3.MoveTowards(trans.position, target, moveSpeed * Time.deltaTime);
		return Vector3.Distance(trans.position, target) <= 0.15F;
	}

	/// <summary>
	/// Pays a popup's amount, if it still carries one, and hides it.
	/// </summary>
	void Pay(Transform trans, ref UnityAction<int> payAction, int amount) {
		if (payAction != null) {
			payAction(amount);
			payAction = null;
			trans.gameObject.SetActive(false);
		}
	}
}
