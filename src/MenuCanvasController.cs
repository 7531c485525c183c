/*
 * Opens and closes the menu pages, refreshes the money, rank and message-count labels, and counts
 * page opens in static counters. Most Open and Close methods are gated by the static
 * permitToChangePage flag. An Open method goes through CloseAllPages first and is skipped if its
 * page is already active; a Close method only fires the page animator's Close trigger. The
 * leaderboard and online pages open only when InitializeOnline data shows the server up, no update
 * needed and a name other than NoName, fetching that data or prompting for a name first when
 * needed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuCanvasController : MonoBehaviour {

	public static MenuCanvasController instance;

	/// <summary>
	/// While this is false, the gated Open and Close methods ignore calls. CloseTopMenuBar,
	/// CloseBottomMenuBar, CloseFirstPage and ActiveMenuBlackBack are not gated and still act.
	/// </summary>
	public static bool permitToChangePage = true;

	public GameObject menuBlackBack;

	[Space(10)]
	public GameObject topMenuBar;
	public GameObject bottomMenuBar;
	public GameObject firstPage;
	public GameObject gameOverPage;
	public GameObject garagePage;
	public GameObject morePage;
	public GameObject leaderboardPage;
	public GameObject onlinePage;
	public GameObject missionsPage;
	public GameObject coinShopPage;
	public GameObject messagePage;
	public GameObject driverPage;
	
	[Space(10)]
	public Animator garageAnim;
	public Animator coinShopAnim;
	public Animator messageBoxAnim;
	public Animator leaderboardAnim;
	public Animator moreAnim;
	public Animator missionAnim;
	public Animator onlineAnim;
	public Animator driverAnim;

	[Space(10)]
	public Text totalMoneyText;

	[Space(10)]
	public Text playerRankText;
	public Text playerExprienceText;
	public Image playerExprienceBar;

	[Space(10)]
	public Text gameOverScore;
	public Text gameOverBestScore;
	public Text gameOverPassenger;

	[Space(8)]
	public Text newMessageCountText;

	/// <summary>
	/// Incremented on each successful open and never reset in this class; the more and driver pages
	/// have no counter.
	/// </summary>
	public static int garageOpenTimes = 0, onlineOpenTimes = 0, leaderboardOpenTimes = 0, missionPageOpenTimes = 0, coinShopOpenTimes = 0, messagePanelOpenTimes = 0;

	void Awake(){
		instance = this;
	}

	/// <summary>
	/// The null checks let a scene leave any of these pages unassigned. The banner ad is disabled
	/// even when permitToChangePage is false, because that check sits outside the gate.
	/// </summary>
	public void CloseAllPages(){

		if (permitToChangePage) {
			
			if (garagePage != null) {
				garagePage.SetActive (false);
			}

			if (morePage != null) {
				morePage.SetActive (false);
			}

			if (leaderboardPage != null) {
				leaderboardPage.SetActive (false);
			}

			if (onlinePage != null) {
				onlinePage.SetActive (false);
			}

			if (missionsPage != null) {
				missionsPage.SetActive (false);
			}

			if (coinShopPage != null) {
				coinShopPage.SetActive (false);
			}
			
			if (messagePage != null) {
				messagePage.SetActive (false);
			}

			if (driverPage != null) {
				driverPage.SetActive (false);
			}

		}

		if (AdadPlugin.showBannerAds) {
			AdadPlugin.instance.DisableBannerAds ();
		}

	}

	public void ActiveMenuBlackBack(bool active){
	
		menuBlackBack.SetActive (active);
	
	}

	public void OpenTopMenuBar(){

		if (permitToChangePage) {
			
			topMenuBar.SetActive (true);
		
		}

	}

	public void CloseTopMenuBar(){
		topMenuBar.SetActive (false);
	}

	public void OpenBottomMenuBar(){

		if (permitToChangePage) {
			
			bottomMenuBar.SetActive (true);
		
		}

	}

	public void CloseBottomMenuBar(){
		bottomMenuBar.SetActive (false);
	}

	/// <summary>
	/// Shows the page and the black backdrop together; CloseFirstPage hides the page but leaves the
	/// backdrop for ActiveMenuBlackBack to clear.
	/// </summary>
	public void OpenFirstPage(){

		if (permitToChangePage) {
			
			firstPage.SetActive (true);
			ActiveMenuBlackBack (true);

		}

	}

	public void CloseFirstPage(){
		firstPage.SetActive (false);
	}

	public void OpenGarage(){

		if (permitToChangePage) {
			
			// The already-active check turns a repeat click into a no-op, so neither the Open
			// trigger nor garageOpenTimes fires twice.
			if (!garagePage.activeSelf) {
			
				CloseAllPages ();

				garagePage.SetActive (true);

				garageAnim.SetTrigger ("Open");

				garageOpenTimes++;

			}

		}

	}

	/// <summary>
	/// Only fires the Close trigger. garagePage stays active here, so OpenGarage keeps skipping
	/// until something deactivates it, for example CloseAllPages.
	/// </summary>
	public void CloseGarage(){

		if (permitToChangePage) {
			
			garageAnim.SetTrigger("Close");
		
		}

	}

	public void OpenDriverPage(){
	
		if (permitToChangePage) {
		
			if (!driverPage.activeSelf) {
			
				CloseAllPages ();

				driverPage.SetActive (true);

				driverAnim.SetTrigger ("Open");
			
			}
		
		}
	
	}

	public void CloseDriverPage(){
	
		if (permitToChangePage) {
		
			driverAnim.SetTrigger ("Close");
		
		}
	
	}

	public void OpenCoinShop(){

		if (permitToChangePage) {
			
			if (!coinShopPage.activeSelf) {
			
				CloseAllPages ();

				coinShopPage.SetActive (true);

				// The social media UI is refreshed before the open animation. coinTimerIsOpen is
				// set true here and false in CloseCoinShop, so the two calls must stay paired.
				CoinShop_UI.instance.ManageSocialMedia_UI ();

				CountDownTimer.coinTimerIsOpen = true;

				coinShopAnim.SetTrigger ("Open");

				// Always starts on the coin packs tab, whichever tab was shown last.
				CoinShop_UI.instance.OpenCoinPacksTab();

				coinShopOpenTimes++;

			} 

		}

	}

	/// <summary>
	/// The flag is cleared only inside the gate, so while permitToChangePage is false,
	/// coinTimerIsOpen stays true.
	/// </summary>
	public void CloseCoinShop(){

		if (permitToChangePage) {

			CountDownTimer.coinTimerIsOpen = false;

			coinShopAnim.SetTrigger("Close");
			
		}

	}

	public void OpenMorePage(){

		if (permitToChangePage) {
			
			if (!morePage.activeSelf) {
			
				CloseAllPages ();

				morePage.SetActive (true);

				moreAnim.SetTrigger ("Open");

			}
		
		}

	}

	public void CloseMorePage(){

		if (permitToChangePage) {

			moreAnim.SetTrigger ("Close");
		
		}

	}

	public void OpenLeaderboardPage(){

		if (permitToChangePage) {
			
			if (!leaderboardPage.activeSelf) {
			
				CloseAllPages ();

				// In the cached-data branches below, this wait dialog is either closed or replaced
				// by another message. When the data has not been fetched yet, the dialog stays up
				// until AfterInitOnline_leaderboard runs.
				DialogBoxController.instance.ShowWaitMessage ();

				// With isInited set, the server, version and name checks run at once on the held
				// data; otherwise GetInitData fetches it first.
				if (InitializeOnline.Instance.isInited) {

					if (InitializeOnline.Instance.data.server_status.is_up
						&& !InitializeOnline.Instance.data.return_values.version_check.need_update) {
					
						// A name equal to NoName sends the player to the name panel. Its callback,
						// OpenLeaderboardAfterGetName, opens the page without a connectivity
						// check.
						if (InitializeOnline.Instance.data.return_values.name != "NoName") {

							// Connectivity is checked only once a name is set; 15f is passed to
							// CheckConnection, and the result arrives in
							// AfterCheckNet_leaderboard.
							InternetConnection.Instance.CheckConnection (AfterCheckNet_leaderboard, 15f);

						} else {

							DialogBoxController.instance.CloseDialogBox ();

							SetPlayerName.instance.ActiveInputNamePanel (true , OpenLeaderboardAfterGetName);

						}

					}	else if (!InitializeOnline.Instance.data.server_status.is_up) {

						DialogBoxController.instance.ShowCustomeMessage (
							Fa.faConvert (InitializeOnline.Instance.data.server_status.error) , 
							DialogBoxController.instance.normalOkeyButtonText ,
							DialogBoxController.instance.CloseDialogBox);

					}	else if (InitializeOnline.Instance.data.return_values.version_check.need_update) {

						DialogBoxController.instance.ShowUpdateGameMessage (
							InitializeOnline.Instance.data.return_values.version_check.error);

					}

				}	else {

					InitializeOnline.Instance.GetInitData (AfterInitOnline_leaderboard);

				}

			}

		}

	}

	/// <summary>
	/// Closes the wait dialog before branching, so either the page opens or the no-net message
	/// takes its place. The open sequence is: send stats, activate the page, load the overall
	/// board, highlight its tab, fire Open, count the open.
	/// </summary>
	void AfterCheckNet_leaderboard(bool netIsOn){

		DialogBoxController.instance.CloseDialogBox ();

		if (netIsOn) {
			
			SendPlayerStats.instance.Send ();

			leaderboardPage.SetActive (true);

			Leaderboard_Controller.instance.OpenOverallLeaderboard ();

			LeaderboardUI_Controller.instance.ActiveOverallTab ();

			leaderboardAnim.SetTrigger ("Open");

			leaderboardOpenTimes++;

		} else {
			
			DialogBoxController.instance.ShowNoNetMessage ();

		}

	}

	/// <summary>
	/// Like the cached path, this callback checks need_update before opening.
	/// </summary>
	void AfterInitOnline_leaderboard(bool isInit){

		// A successful fetch opens the page directly, with no CheckConnection call; a failed fetch
		// shows the no-net message.
		if (isInit) {
			
			if (InitializeOnline.Instance.data.server_status.is_up
				&& !InitializeOnline.Instance.data.return_values.version_check.need_update) {
				
				DialogBoxController.instance.CloseDialogBox ();

				if (InitializeOnline.Instance.data.return_values.name != "NoName") {
					
					SendPlayerStats.instance.Send ();

					leaderboardPage.SetActive (true);

					Leaderboard_Controller.instance.OpenOverallLeaderboard ();

					LeaderboardUI_Controller.instance.ActiveOverallTab ();

					leaderboardAnim.SetTrigger ("Open");

					leaderboardOpenTimes++;

				} else {
					
					SetPlayerName.instance.ActiveInputNamePanel (true , OpenLeaderboardAfterGetName);

				}

			} else if (!InitializeOnline.Instance.data.server_status.is_up) {
				
				DialogBoxController.instance.ShowCustomeMessage (
					Fa.faConvert (InitializeOnline.Instance.data.server_status.error) , 
					DialogBoxController.instance.normalOkeyButtonText ,
					DialogBoxController.instance.CloseDialogBox);

			} else {

				DialogBoxController.instance.ShowUpdateGameMessage (
					InitializeOnline.Instance.data.return_values.version_check.error);

			}

		} else {

			DialogBoxController.instance.ShowNoNetMessage ();

		}

	}

	/// <summary>
	/// Runs the same open sequence as AfterCheckNet_leaderboard once a name has been entered, but
	/// without any connectivity check.
	/// </summary>
	void OpenLeaderboardAfterGetName(){

		SendPlayerStats.instance.Send ();

		leaderboardPage.SetActive (true);

		Leaderboard_Controller.instance.OpenOverallLeaderboard ();

		LeaderboardUI_Controller.instance.ActiveOverallTab ();

		leaderboardAnim.SetTrigger ("Open");

		leaderboardOpenTimes++;

	}

	public void CloseLeaderboardPage(){

		if (permitToChangePage) {
			
			leaderboardAnim.SetTrigger ("Close");

		}

	}

	public void OpenOnlinePage(){

		if (permitToChangePage) {
			
			if (!onlinePage.activeSelf) {

				CloseAllPages ();

				// Follows OpenLeaderboardPage step for step, using AfterCheckNet_online,
				// AfterInitOnline_online and OpenOnlinePageAfterGetName as its callbacks.
				DialogBoxController.instance.ShowWaitMessage ();

				if (InitializeOnline.Instance.isInited) {

					if (InitializeOnline.Instance.data.server_status.is_up
						&& !InitializeOnline.Instance.data.return_values.version_check.need_update) {
						
						if (InitializeOnline.Instance.data.return_values.name != "NoName") {

							InternetConnection.Instance.CheckConnection (AfterCheckNet_online, 15f);

						} else {

							DialogBoxController.instance.CloseDialogBox ();

							SetPlayerName.instance.ActiveInputNamePanel (true, OpenOnlinePageAfterGetName);

						}

					} else if (!InitializeOnline.Instance.data.server_status.is_up) {

						DialogBoxController.instance.ShowCustomeMessage (
							Fa.faConvert (InitializeOnline.Instance.data.server_status.error), 
							DialogBoxController.instance.normalOkeyButtonText,
							DialogBoxController.instance.CloseDialogBox);

					} else if (InitializeOnline.Instance.data.return_values.version_check.need_update) {

						DialogBoxController.instance.ShowUpdateGameMessage (
							InitializeOnline.Instance.data.return_values.version_check.error);

					}

				} else {

					InitializeOnline.Instance.GetInitData (AfterInitOnline_online);

				}

			}

		}

	}

	/// <summary>
	/// Mirrors the leaderboard init callback.
	/// </summary>
	void AfterInitOnline_online(bool inited){

		// The wait dialog is closed inside both name branches rather than before them. On server
		// down or update needed, an error dialog is shown instead.
		if (inited) {
			
			if (InitializeOnline.Instance.data.server_status.is_up 
				&& !InitializeOnline.Instance.data.return_values.version_check.need_update ) {
				
				if (InitializeOnline.Instance.data.return_values.name != "NoName") {

					DialogBoxController.instance.CloseDialogBox ();

					SendPlayerStats.instance.Send ();

					onlinePage.SetActive (true);

					onlineAnim.SetTrigger ("Open");

					// Every online open path loads the public flier list and tickets after the
					// Open trigger and starts the online tutorial when multiPlayerUiTut is set. It
					// also enables the banner ad, which CloseOnlinePage and CloseAllPages disable
					// again.
					OnlinePage_UI_Controller.instance.OpenPublicFlierList ();

					TicketSystem_Controller.instance.LoadTickets ();

					onlineOpenTimes++;

					if (UITutorialCtrl.multiPlayerUiTut) {
						
						UITutorialCtrl.instance.StartOnlineTutorial ();

					}

					if (AdadPlugin.showBannerAds) {
						
						AdadPlugin.instance.EnableBannerAds ();

					}

				} else {
					
					DialogBoxController.instance.CloseDialogBox ();

					SetPlayerName.instance.ActiveInputNamePanel (true , OpenOnlinePageAfterGetName);

				}

			} else if (!InitializeOnline.Instance.data.server_status.is_up) {
				
				DialogBoxController.instance.ShowCustomeMessage (
					Fa.faConvert (InitializeOnline.Instance.data.server_status.error) , 
					DialogBoxController.instance.normalOkeyButtonText ,
					DialogBoxController.instance.CloseDialogBox);

			} else if (InitializeOnline.Instance.data.return_values.version_check.need_update) {
				
				DialogBoxController.instance.ShowUpdateGameMessage (
					InitializeOnline.Instance.data.return_values.version_check.error);
						
			}

		} else {

			DialogBoxController.instance.ShowNoNetMessage ();

		}

	}

	/// <summary>
	/// Unlike OpenLeaderboardAfterGetName, this closes the dialog box before opening the page.
	/// </summary>
	void OpenOnlinePageAfterGetName(){

		DialogBoxController.instance.CloseDialogBox ();

		SendPlayerStats.instance.Send ();

		onlinePage.SetActive (true);

		onlineAnim.SetTrigger ("Open");

		OnlinePage_UI_Controller.instance.OpenPublicFlierList ();

		TicketSystem_Controller.instance.LoadTickets ();

		onlineOpenTimes++;

		if (UITutorialCtrl.multiPlayerUiTut) {
			
			UITutorialCtrl.instance.StartOnlineTutorial ();

		}

		if (AdadPlugin.showBannerAds) {
			
			AdadPlugin.instance.EnableBannerAds ();

		}

	}

	/// <summary>
	/// Reached on the cached-data path only after the name check has passed and CheckConnection has
	/// reported back.
	/// </summary>
	void AfterCheckNet_online(bool netIsOn){

		DialogBoxController.instance.CloseDialogBox ();

		if (netIsOn) {
			
			SendPlayerStats.instance.Send ();

			onlinePage.SetActive (true);

			onlineAnim.SetTrigger ("Open");

			OnlinePage_UI_Controller.instance.OpenPublicFlierList ();

			TicketSystem_Controller.instance.LoadTickets ();

			onlineOpenTimes++;

			if (UITutorialCtrl.multiPlayerUiTut) {
				
				UITutorialCtrl.instance.StartOnlineTutorial ();

			}

			if (AdadPlugin.showBannerAds) {
				
				AdadPlugin.instance.EnableBannerAds ();

			}
		
		} else {
			
			DialogBoxController.instance.ShowNoNetMessage ();

		}

	}

	/// <summary>
	/// The banner is disabled even when page changes are blocked, since this check sits outside the
	/// gate, as in CloseAllPages.
	/// </summary>
	public void CloseOnlinePage(){

		if (permitToChangePage) {
			
			onlineAnim.SetTrigger ("Close");

		}

		if (AdadPlugin.showBannerAds) {
			AdadPlugin.instance.DisableBannerAds ();
		}

	}

	public void OpenMissionsPage(){

		if (permitToChangePage) {
			
			if (!missionsPage.activeSelf) {
			
				CloseAllPages ();

				missionsPage.SetActive (true);

				missionAnim.SetTrigger ("Open");

				missionPageOpenTimes++;

			}
		
		}

	}

	public void CloseMissionsPage(){

		if (permitToChangePage) {
			
			missionAnim.SetTrigger ("Close");
		
		}

	}

	public void OpenMessagePage(){

		if (permitToChangePage) {
			
			if (!messagePage.activeSelf) {
				
				CloseAllPages ();

				messagePage.SetActive (true);

				messageBoxAnim.SetTrigger ("Open");

				// Always opens on the competition tab.
				MessageBoxController.instance.CompetitionTab_ButtonClick ();

				messagePanelOpenTimes++;

			}

		}

	}

	public void CloseMessagePage(){

		if (permitToChangePage) {

			// The repeating message check is restarted each time the page closes, before the Close
			// trigger fires.
			FetchMessageList.instance.StartReaptingMessageCheck ();
			
			messageBoxAnim.SetTrigger ("Close");

		}

	}

	public void RefreshTotalMoney(){

		totalMoneyText.text = PlayerProperty_Controller.instance.MoneyStr.ToString ();

	}

	/// <summary>
	/// The label shows current and next-level experience; for example, 40 and 100 give "40/100".
	/// The bar fill comes from GetLevelProgress.
	/// </summary>
	public void RefreshPlayerRank(){
	
		playerRankText.text = ExprienceController.PlayerLevel.ToString ();

		playerExprienceText.text = ExprienceController.instance.CurrentExprience.ToString () + "/" + ExprienceController.instance.NextLevelExprience.ToString ();

		playerExprienceBar.fillAmount = ExprienceController.instance.GetLevelProgress ();
	
	}

	/// <summary>
	/// A zero or negative count clears the badge, so 0 shows nothing rather than "0", while 3 shows
	/// "3".
	/// </summary>
	public void SetNewMessageCountNotif(int count){
	
		if (count <= 0) {

			newMessageCountText.text = string.Empty;

		} else {
		
			newMessageCountText.text = count.ToString ();
		
		}
	
	}

}
