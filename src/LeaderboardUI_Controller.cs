/*
 * Drives the highlight state of four leaderboard tab buttons through their animators; it does not
 * show or hide any panel itself. Each Active method first fires deactiveTabTrigger on all four
 * animators and then fires activeTabTrigger on the chosen one. The chosen animator therefore
 * receives both triggers within the same call.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardUI_Controller : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake; MenuCanvasController calls ActiveOverallTab through it whenever the
	/// leaderboard page opens.
	/// </summary>
	public static LeaderboardUI_Controller instance;

	public Button overallLeaderboardButton;
	public Button dailyLeaderboardButton;
	public Button weeklyLeaderboardButton;
	public Button bigEventLeaderboardButton;

	[Space(8)]
	public Animator overalAnim;
	public Animator dailyAnim;
	public Animator weeklyAnim;
	public Animator bigEventAnim;

	[Space(8)]
	public string activeTabTrigger;
	public string deactiveTabTrigger;
	
	void Awake(){
		instance = this;
	}

	void Start () {
		
		overallLeaderboardButton.onClick.AddListener (ActiveOverallTab);
		dailyLeaderboardButton.onClick.AddListener (ActiveDailyTab);
		weeklyLeaderboardButton.onClick.AddListener (ActiveWeeklyTab);
		bigEventLeaderboardButton.onClick.AddListener (ActiveBigEventTab);

	}

	void DeactiveAllTabButtons(){
		overalAnim.SetTrigger (deactiveTabTrigger);
		dailyAnim.SetTrigger (deactiveTabTrigger);
		weeklyAnim.SetTrigger (deactiveTabTrigger);
		bigEventAnim.SetTrigger (deactiveTabTrigger);
	}

	public void ActiveOverallTab(){

		DeactiveAllTabButtons ();
		overalAnim.SetTrigger (activeTabTrigger);

	}

	public void ActiveDailyTab(){

		DeactiveAllTabButtons ();
		dailyAnim.SetTrigger (activeTabTrigger);

	}

	public void ActiveWeeklyTab(){

		DeactiveAllTabButtons ();
		weeklyAnim.SetTrigger (activeTabTrigger);

	}

	public void ActiveBigEventTab(){

		DeactiveAllTabButtons();
		bigEventAnim.SetTrigger (activeTabTrigger);

	}

}
