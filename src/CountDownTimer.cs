using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the server's time going with the game's clock (RealTime), runs the cooldowns of the video
/// rewards and counts the custom coin pack down to its expiry. The cooldown stamps are kept in
/// PlayerPrefs, so a cooldown goes on while the game is closed.
/// </summary>
public class CountDownTimer : MonoBehaviour {

	public static CountDownTimer instance;

	public static bool canWatchForItem;
	public static bool coinTimerIsOpen;
	public static bool itemTimerIsOpen;

	[Space(8)]
	public int watchVideoCoinWaitMinute = 60;
	public int watchVideoItemWaitMinute = 30;

	[Space(8)]
	public Text coinTimerText;
	public Text itemTimerText;
	public Text customPackTimerText;

	private static readonly DateTime unixStart = new DateTime (1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
	private static DateTime baseTime;
	private static float baseRealtime;
	private static bool baseTimeIsSet;

	private const string coinStampKey = "watchVideoCoinStamp";
	private const string itemStampKey = "watchVideoItemStamp";

	private int watchVideoCoinWaitSecond;
	private int watchVideoItemWaitSecond;
	private bool coinTimerRunning;
	private bool itemTimerRunning;
	private DateTime coinTimeStamp;
	private DateTime itemTimeStamp;

	private bool customPackTimerIsActive;
	private DateTime customPackExpireTime;

	/// <summary>
	/// The server's time from the last SetSeverCurrentTime, moved on by the time the game has run
	/// since; the device's time until the server has answered.
	/// </summary>
	public static DateTime RealTime {
		get {
			if (!baseTimeIsSet) {
				baseTime = DateTime.UtcNow;
				baseRealtime = Time.realtimeSinceStartup;
				baseTimeIsSet = true;
			}
			return baseTime.AddSeconds (Time.realtimeSinceStartup - baseRealtime);
		}
	}

	void Awake(){
		instance = this;
		watchVideoCoinWaitSecond = watchVideoCoinWaitMinute * 60;
		watchVideoItemWaitSecond = watchVideoItemWaitMinute * 60;
	}

	IEnumerator Start(){
		// One frame later the saved purchases are loaded (GameController.Start) and the video
		// buttons have been locked (TapsellController.Start).
		yield return null;

		if (TelvelinMarketController.halfCoinItemWatchAds) {
			MakeHalfWatchVideoCoinTime ();
			MakeHalfWatchVideoItemTime ();
		}

		if (PlayerPrefs.HasKey (coinStampKey)) {
			coinTimeStamp = new DateTime (long.Parse (PlayerPrefs.GetString (coinStampKey)), DateTimeKind.Utc);
			coinTimerRunning = true;
		} else {
			ResetWatchVideoCoinTimer ();
		}

		if (PlayerPrefs.HasKey (itemStampKey)) {
			itemTimeStamp = new DateTime (long.Parse (PlayerPrefs.GetString (itemStampKey)), DateTimeKind.Utc);
			itemTimerRunning = true;
		} else {
			ResetWatchVideoItemTimer ();
		}
	}

	void Update(){
		if (coinTimerRunning && !CountDown (coinTimeStamp, watchVideoCoinWaitSecond, coinTimerText, coinTimerIsOpen)) {
			ResetWatchVideoCoinTimer ();
		}

		if (itemTimerRunning && !CountDown (itemTimeStamp, watchVideoItemWaitSecond, itemTimerText, itemTimerIsOpen)) {
			ResetWatchVideoItemTimer ();
		}

		// The custom pack can be bought only before its expiry.
		if (customPackTimerIsActive) {
			TimeSpan remain = customPackExpireTime - RealTime;
			if (remain.TotalSeconds > 0) {
				CustomPackageDataFetcher.instance.buyCustomPackButton.interactable = true;
				if (coinTimerIsOpen) {
					customPackTimerText.text = TimeToText (remain);
				}
			} else {
				customPackTimerIsActive = false;
				CustomPackageDataFetcher.instance.buyCustomPackButton.interactable = false;
				customPackTimerText.text = TimeToText (TimeSpan.Zero);
			}
		}
	}

	public void SetSeverCurrentTime(double unixTime){
		baseTime = unixStart.AddSeconds (unixTime);
		baseRealtime = Time.realtimeSinceStartup;
		baseTimeIsSet = true;
	}

	#region Watch video timers
	public void SetTimeStampForCoin(){
		coinTimeStamp = RealTime;
		PlayerPrefs.SetString (coinStampKey, coinTimeStamp.Ticks.ToString ());
		coinTimerRunning = true;
	}

	public void SetTimeStampForItems(){
		itemTimeStamp = RealTime;
		PlayerPrefs.SetString (itemStampKey, itemTimeStamp.Ticks.ToString ());
		canWatchForItem = false;
		itemTimerRunning = true;
	}

	// Half of the inspector time, so calling these again does not halve it twice.
	public void MakeHalfWatchVideoCoinTime(){
		watchVideoCoinWaitSecond = (watchVideoCoinWaitMinute * 60) / 2;
	}

	public void MakeHalfWatchVideoItemTime(){
		watchVideoItemWaitSecond = (watchVideoItemWaitMinute * 60) / 2;
	}

	public TimeSpan GetWatchVideoCoinRemainTime(){
		return coinTimeStamp.AddSeconds (watchVideoCoinWaitSecond) - RealTime;
	}

	/// <summary>
	/// False once the wait from stamp is over; until then an open timer text shows what is left.
	/// </summary>
	bool CountDown(DateTime stamp, int waitSecond, Text timerText, bool timerIsOpen){
		TimeSpan remain = stamp.AddSeconds (waitSecond) - RealTime;
		if (remain.TotalSeconds <= 0) {
			return false;
		}
		if (timerIsOpen) {
			timerText.gameObject.SetActive (true);
			timerText.text = TimeToText (remain);
		}
		return true;
	}

	public void ResetWatchVideoCoinTimer(){
		coinTimerRunning = false;
		PlayerPrefs.DeleteKey (coinStampKey);
		coinTimerText.gameObject.SetActive (false);

		TapsellController.canWatchVideoCoin = true;
		TapsellController.instance.ActiveCoinVideoButtons ();
	}

	public void ResetWatchVideoItemTimer(){
		itemTimerRunning = false;
		PlayerPrefs.DeleteKey (itemStampKey);
		itemTimerText.gameObject.SetActive (false);

		canWatchForItem = true;
		// An open item shop shows its video buttons again, as it does when it opens.
		if (itemTimerIsOpen && !UITutorialCtrl.startUITutorial && !UITutorialCtrl.singlePlayerUiTut) {
			TapsellController.instance.ShowItemsVideoButtons ();
			ItemShopController.instance.ManageBuyingItemButtons ();
		}
	}
	#endregion

	public void SetCustomCoinPackageTimer(bool active, double expireDate){
		customPackTimerIsActive = active;
		customPackExpireTime = unixStart.AddSeconds (expireDate);
		if (!active) {
			CustomPackageDataFetcher.instance.buyCustomPackButton.interactable = false;
		}
	}

	string TimeToText(TimeSpan time){
		return string.Format ("{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
	}
}
