/*
 * Runs the missions page: it fills three mission panels, shows buy buttons and prices, and
 * animates completed or bought missions being replaced. NormalOpen is the plain menu entry.
 * DoneMissionOpen is used after a game and runs cDoneMissionOpen, which rewards each finished
 * mission in turn, saves, and then hands over to the game-over page. The Buy methods charge
 * MissionCost and run cBuyMission. Both coroutines start an experience increase and then poll the
 * shared continueCoroutine flag, which the IncreasingExprience callback sets, before they move on;
 * ManageMissionsCost re-prices from the player level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Analytics;
using System.Collections.Generic;
using DataHiderTool;

public class MissionPageController : MonoBehaviour 
{
	/// <summary>
	/// Static reference assigned in Awake; if several instances exist, the last one to wake wins.
	/// </summary>
	public static MissionPageController instance = null;

	/// <summary>
	/// Incremented once for each purchase that succeeds in the three Buy methods; nothing in this
	/// class resets it.
	/// </summary>
	public static int boughtMissionCounts;

	public MissionTextsControllers missionOneTextController;
	public MissionTextsControllers missionTwoTextController;
	public MissionTextsControllers missionThreeTextController;

	[Space(8)]
	public Sprite toggleBackSpr_red;
	public Sprite toggleBackSpr_green;

	[Space(8)]
	public Toggle missionOneCheckBox;
	public Toggle missionTwoCheckBox;
	public Toggle missionThreeCheckBox;

	[Space(8)]
	public Image toggleOneBackground;
	public Image toggleTwoBackground;
	public Image toggleThreeBackground;

	[Space(8)]
	public GameObject missionOneInfo;
	public GameObject missionTwoInfo;
	public GameObject missionThreeInfo;

	[Space(8)]
	public GameObject missionOneBuyButton;
	public GameObject missionTwoBuyButton;
	public GameObject missionThreeBuyButton;

	[Space(8)]
	public Animator panelOneAnim;
	public Animator panelTwoAnim;
	public Animator panelThreeAnim;

	[Space(8)]
	public GameObject closePageButton;

	[Space(8)]
	public Text rankText;

	[Space(8)]
	public Image exprienceProgressBar;

	[Space(8)]
	public Text missionOneCostText;
	public Text missionTwoCostText;
	public Text missionThreeCostText;

	/// <summary>
	/// Backing field for MissionCost; it holds 200 until ManageMissionsCost first assigns the
	/// property.
	/// </summary>
	int missionCost = 200;
	/// <summary>
	/// The getter and setter both use the key "missionCost" and pass this same field by reference
	/// to DataHider, so change the value only through the property.
	/// </summary>
	int MissionCost
	{
		get
		{
			return DataHider.GetIntTrueValue("missionCost", ref missionCost);

		}
		set
		{
			missionCost = value;

			DataHider.HideIntegerVariable("missionCost", ref missionCost);
		}
	}


	/// <summary>
	/// Handshake between the experience callback and the coroutines: IncreasingExprience sets it,
	/// each waiting loop polls it once per frame, and the loop resets it to false so the next
	/// reward waits again.
	/// </summary>
	bool continueCoroutine = false;

	/// <summary>
	/// Awake runs before any Start, so other objects can use instance from their own Start.
	/// </summary>
	void Awake()
	{
		instance = this;
	}


	/// <summary>
	/// Shows the page for browsing: the close button and info panels are visible, the checkboxes
	/// are hidden, and each buy button shows only where CheckHaveMission returns true for that
	/// slot.
	/// </summary>
	public void NormalOpen()
	{
		closePageButton.SetActive(true);

		missionOneTextController.GetMyText();
		missionTwoTextController.GetMyText();
		missionThreeTextController.GetMyText();
		

		missionOneCheckBox.gameObject.SetActive(false);
		missionTwoCheckBox.gameObject.SetActive(false);
		missionThreeCheckBox.gameObject.SetActive(false);

		missionOneInfo.SetActive(true);
		missionTwoInfo.SetActive(true);
		missionThreeInfo.SetActive(true);

		missionOneBuyButton.SetActive(Mission_Controller.instance.CheckHaveMission(MissionNumber.One));
		missionTwoBuyButton.SetActive(Mission_Controller.instance.CheckHaveMission(MissionNumber.Two));
		missionThreeBuyButton.SetActive(Mission_Controller.instance.CheckHaveMission(MissionNumber.Three));

		rankText.text = ExprienceController.PlayerLevel.ToString();
		exprienceProgressBar.fillAmount = ExprienceController.instance.GetLevelProgress();

		MenuCanvasController.instance.OpenMissionsPage();

		// Called last so the cost labels match the player level that was just shown.
		ManageMissionsCost();
	}

	/// <summary>
	/// Opens the page after a game with the menu bars and close button hidden, so the player can't
	/// leave while rewards are animating; the coroutine restores them.
	/// </summary>
	public void DoneMissionOpen(GameMode mode)
	{
		MenuCanvasController.instance.CloseTopMenuBar();
		MenuCanvasController.instance.CloseBottomMenuBar();

		closePageButton.SetActive(false);

		missionOneTextController.GetMyText();
		missionTwoTextController.GetMyText();
		missionThreeTextController.GetMyText();


		missionOneCheckBox.gameObject.SetActive(true);
		missionTwoCheckBox.gameObject.SetActive(true);
		missionThreeCheckBox.gameObject.SetActive(true);

		// Every checkbox starts red and unchecked, so only the missions that cDoneMissionOpen
		// finds done turn green.
		toggleOneBackground.sprite = toggleBackSpr_red;
		toggleTwoBackground.sprite = toggleBackSpr_red;
		toggleThreeBackground.sprite = toggleBackSpr_red;

		missionOneInfo.SetActive(false);
		missionTwoInfo.SetActive(false);
		missionThreeInfo.SetActive(false);

		missionOneBuyButton.SetActive(false);
		missionTwoBuyButton.SetActive(false);
		missionThreeBuyButton.SetActive(false);

		missionOneCheckBox.isOn = false;
		missionTwoCheckBox.isOn = false;
		missionThreeCheckBox.isOn = false;

		rankText.text = ExprienceController.PlayerLevel.ToString();

		MenuCanvasController.instance.OpenMissionsPage();

		Debug.Log("Mission Menu Opened");

		// The string must match the coroutine method name; mode is passed through as its single
		// argument.
		StartCoroutine("cDoneMissionOpen", mode);
	}

	/// <summary>
	/// Goes through missions one, two and three in that order, and only the ones marked done take
	/// part. Each done mission turns green, is swapped for a new active mission, grants experience,
	/// waits for the experience callback, and then slides out and back in with refreshed text.
	/// After the experience wait each mission adds 0.5 + 0.75 + 0.15 + 0.6 = 2.0 s, so two done
	/// missions take 1 s + 2 × (experience wait + 2.0 s) + 1.5 s before the game-over page appears.
	/// </summary>
	IEnumerator cDoneMissionOpen(GameMode mode)
	{
		yield return new WaitForSeconds(1f);

		if(Mission_Controller.instance.mission_one_Done == true)
		{
			

			toggleOneBackground.sprite = toggleBackSpr_green;

			MissionSounds.instance.PlayTikSound();
			missionOneCheckBox.isOn = true;
			Mission_Controller.instance.SetNewActiveMissionOne();
			// IncreasingExprience is the completion callback that releases the loop below, and
			// LevelUpStuff refreshes the rank text on a level-up.
			ExprienceController.instance.IncreaseExprience(Mission_Controller.exprienceAmount, IncreasingExprience, LevelUpStuff);
			// Redraws the progress bar and rank each frame while the experience rises; if the
			// callback never passes true, the coroutine stays here.
			while(continueCoroutine != true)
			{
				exprienceProgressBar.fillAmount = ExprienceController.instance.GetLevelProgress();
				MenuCanvasController.instance.RefreshPlayerRank();
				rankText.text = ExprienceController.PlayerLevel.ToString();
				yield return null;
			}
			continueCoroutine = false;
			yield return new WaitForSeconds(0.5f);

			MissionSounds.instance.PlaySlideSound();
			// The 0.75 s wait lets the "Out" animation play before the checkbox, sprite and text
			// are reset for the new mission.
			panelOneAnim.SetTrigger("Out");
			yield return new WaitForSeconds(0.75f);

			missionOneCheckBox.isOn = false;
			toggleOneBackground.sprite = toggleBackSpr_red;
			missionOneTextController.GetMyText();
			missionOneCheckBox.isOn = false;

			panelOneAnim.SetTrigger("In");
			yield return new WaitForSeconds(0.15f);
			MissionSounds.instance.PlaySlideSound();
			yield return new WaitForSeconds(0.6f);
		}

		// Mirrors the mission-one block for slot two, and it runs only after slot one has finished
		// animating.
		if(Mission_Controller.instance.mission_two_Done == true)
		{
			

			toggleTwoBackground.sprite = toggleBackSpr_green;

			MissionSounds.instance.PlayTikSound();
			missionTwoCheckBox.isOn = true;
			Mission_Controller.instance.SetNewActiveMissionTwo();
			ExprienceController.instance.IncreaseExprience(Mission_Controller.exprienceAmount, IncreasingExprience, LevelUpStuff);
			while(continueCoroutine != true)
			{
				exprienceProgressBar.fillAmount = ExprienceController.instance.GetLevelProgress();
				MenuCanvasController.instance.RefreshPlayerRank();
				rankText.text = ExprienceController.PlayerLevel.ToString();
				yield return null;
			}
			continueCoroutine = false;
			yield return new WaitForSeconds(0.5f);
			MissionSounds.instance.PlaySlideSound();
			panelTwoAnim.SetTrigger("Out");
			yield return new WaitForSeconds(0.75f);

			missionTwoCheckBox.isOn = false;
			toggleTwoBackground.sprite = toggleBackSpr_red;
			missionTwoTextController.GetMyText();
			missionTwoCheckBox.isOn = false;

			panelTwoAnim.SetTrigger("In");
			yield return new WaitForSeconds(0.15f);
			MissionSounds.instance.PlaySlideSound();
			yield return new WaitForSeconds(0.6f);
		}

		// Mirrors the mission-one block for slot three.
		if(Mission_Controller.instance.mission_three_Done == true)
		{
			

			toggleThreeBackground.sprite = toggleBackSpr_green;

			MissionSounds.instance.PlayTikSound();
			missionThreeCheckBox.isOn = true;
			Mission_Controller.instance.SetNewActiveMissionThree();
			ExprienceController.instance.IncreaseExprience(Mission_Controller.exprienceAmount, IncreasingExprience, LevelUpStuff);
			while(continueCoroutine != true)
			{
				exprienceProgressBar.fillAmount = ExprienceController.instance.GetLevelProgress();
				MenuCanvasController.instance.RefreshPlayerRank();
				rankText.text = ExprienceController.PlayerLevel.ToString();
				yield return null;
			}
			continueCoroutine = false;
			yield return new WaitForSeconds(0.5f);
			MissionSounds.instance.PlaySlideSound();
			panelThreeAnim.SetTrigger("Out");
			yield return new WaitForSeconds(0.75f);

			missionThreeCheckBox.isOn = false;
			toggleThreeBackground.sprite = toggleBackSpr_red;
			missionThreeTextController.GetMyText();
			missionThreeCheckBox.isOn = false;

			panelThreeAnim.SetTrigger("In");
			yield return new WaitForSeconds(0.15f);
			MissionSounds.instance.PlaySlideSound();
			yield return new WaitForSeconds(0.6f);
		}

		

		// Saved once, after every done mission has been replaced, so the new active missions are
		// stored together.
		SaveLoad_Controller.instance.SaveMissionProgress();

		yield return new WaitForSeconds(1.5f);
		MenuCanvasController.instance.OpenBottomMenuBar();
		MenuCanvasController.instance.OpenTopMenuBar();
		MenuCanvasController.instance.CloseMissionsPage();

		// Hands control to the game-over page; each game mode below shows its own report panel and
		// has its own rule for the rating prompt.
		GameOverPage_Controller.instance.ShowGameOverCanvas(true);
		if(mode == GameMode.Singleplayer)
		{
			GameOverPage_Controller.instance.ShowGameOverReportPanel(GameMode.Singleplayer);

			if(RateGameController.showRateGameOffer == true)
			{
				// The prompt needs the counter at 0 or below, a new record and a score of at least
				// 2500. Setting the counter to 5 is followed by the decrement below, so it ends at
				// 4; it then reaches 0 after four more games, and the fifth game after a prompt is
				// the first one that can show it again.
				if(GameController.lastShowRate <= 0 && ScoreController.newRecord == true && ScoreController.instance.Score>=2500)
				{
					RateGameController.instance.OpenRateGameMessage();

					GameController.lastShowRate = 5;
				}
				// While the offer flag is on, this runs on every game in this mode, whether the
				// prompt showed or not.
				GameController.lastShowRate--;
			}
		}
		else if(mode == GameMode.MatchMaking)
		{
			GameOverPage_Controller.instance.ShowGameOverReportPanel(GameMode.MatchMaking);

			if(RateGameController.showRateGameOffer == true)
			{
				// Matchmaking uses successfullFlierCompete in place of a new record, with the same
				// 2500 score bar.
				if(GameController.lastShowRate <= 0&&GameController.successfullFlierCompete == true && ScoreController.instance.Score >= 2500)
				{
					RateGameController.instance.OpenRateGameMessage();

					GameController.lastShowRate = 5;
				}
				GameController.lastShowRate--;
			}
		}
		else if(mode == GameMode.Compete)
		{
			GameOverPage_Controller.instance.ShowGameOverReportPanel(GameMode.Compete);

			if(RateGameController.showRateGameOffer == true)
			{
				// Compete mode uses successfullLastCompete and a lower score bar of 1000.
				if(GameController.lastShowRate <= 0 && GameController.successfullLastCompete == true && ScoreController.instance.Score>=1000)
				{
					RateGameController.instance.OpenRateGameMessage();

					GameController.lastShowRate = 5;
				}
				GameController.lastShowRate--;
			}
		}

		// If no special offer is held yet, availability is checked; otherwise the existing offer's
		// button is shown.
		VideoSpecialOfferCtrl.instance.MoveSpecialOffer_ToGameOverPos();
		if(VideoSpecialOfferCtrl.haveOffer == false)
		{
			VideoSpecialOfferCtrl.instance.CheckSpecialOfferAvailable();
		}
		else
		{
			VideoSpecialOfferCtrl.instance.ActiveOfferButton(true);
		}


		// The video-coin button is shown and moved to its game-over position only when the static
		// flag allows a video.
		if(TapsellController.canWatchVideoCoin == true)
		{
			WatchVideoCoinButtonCtrl.instance.ActiveVideoCoinButton(true);
			WatchVideoCoinButtonCtrl.instance.MoveToGameOverPos();
		}
	}

	/// <summary>
	/// ConsumeMoney's result decides the branch. On success the mission is bought at the current
	/// MissionCost; otherwise the coin shop opens and a normal click sound plays.
	/// </summary>
	public void BuyMissionOne()
	{
		if(PlayerProperty_Controller.instance.ConsumeMoney(MissionCost) == true)
		{
			// Hiding all three buy buttons stops another purchase from starting while cBuyMission
			// runs; the coroutine shows them again from CheckHaveMission.
			missionOneBuyButton.gameObject.SetActive(false);
			missionTwoBuyButton.gameObject.SetActive(false);
			missionThreeBuyButton.gameObject.SetActive(false);

			MenuCanvasController.instance.RefreshTotalMoney();


			StartCoroutine("cBuyMission", MissionNumber.One);


			boughtMissionCounts++;
			ButtonSounds.instance.PlayPurchaseSound();

			// Sends an analytics event named "BuyMission" whose value tells which slot was bought.
			Analytics.CustomEvent("BuyMission", new Dictionary<string, object>
			{
				{ "BuyMission", "One" }
			});
		}
		else
		{
			MenuCanvasController.instance.OpenCoinShop();
			ButtonSounds.instance.PlayNornalButtonClick();
		}
	}
	/// <summary>
	/// Same as BuyMissionOne for slot Two, except the branch for too little money only opens the
	/// coin shop.
	/// </summary>
	public void BuyMissionTwo()
	{
		if(PlayerProperty_Controller.instance.ConsumeMoney(MissionCost) == true)
		{
			missionOneBuyButton.gameObject.SetActive(false);
			missionTwoBuyButton.gameObject.SetActive(false);
			missionThreeBuyButton.gameObject.SetActive(false);

			MenuCanvasController.instance.RefreshTotalMoney();


			StartCoroutine("cBuyMission", MissionNumber.Two);


			boughtMissionCounts++;
			ButtonSounds.instance.PlayPurchaseSound();

			Analytics.CustomEvent("BuyMission", new Dictionary<string, object>
			{
				{ "BuyMission", "Two" }
			});
		}
		else
		{
			MenuCanvasController.instance.OpenCoinShop();
		}
	}
	/// <summary>
	/// Same as BuyMissionTwo for slot Three.
	/// </summary>
	public void BuyMissionThree()
	{
		if(PlayerProperty_Controller.instance.ConsumeMoney(MissionCost) == true)
		{
			missionOneBuyButton.gameObject.SetActive(false);
			missionTwoBuyButton.gameObject.SetActive(false);
			missionThreeBuyButton.gameObject.SetActive(false);

			MenuCanvasController.instance.RefreshTotalMoney();


			StartCoroutine("cBuyMission", MissionNumber.Three);


			boughtMissionCounts++;
			ButtonSounds.instance.PlayPurchaseSound();

			Analytics.CustomEvent("BuyMission", new Dictionary<string, object>
			{
				{ "BuyMission", "Three" }
			});
		}
		else
		{
			MenuCanvasController.instance.OpenCoinShop();
		}
	}


	/// <summary>
	/// Completes the bought mission at once by setting its done flag, replaces it with a new active
	/// mission, and grants the same experience as a finished mission. Page changes and the close
	/// button stay locked until the end, so only the bought slot animates and the rest of the page
	/// stays in place.
	/// </summary>
	IEnumerator cBuyMission(MissionNumber mn)
	{
		closePageButton.SetActive(false);
		// Cleared here and set back only in the last lines, together with the close button.
		MenuCanvasController.permitToChangePage = false;

		if(mn == MissionNumber.One)
		{
			Mission_Controller.instance.mission_one_Done = true;

			Mission_Controller.instance.SetNewActiveMissionOne();

			ExprienceController.instance.IncreaseExprience(Mission_Controller.exprienceAmount, IncreasingExprience, LevelUpStuff);
			while(continueCoroutine != true)
			{
				exprienceProgressBar.fillAmount = ExprienceController.instance.GetLevelProgress();
				MenuCanvasController.instance.RefreshPlayerRank();
				yield return null;
			}
			continueCoroutine = false;

			MissionSounds.instance.PlaySlideSound();
			panelOneAnim.SetTrigger("Out");
			yield return new WaitForSeconds(0.75f);

			// Buy buttons for all three slots come back from CheckHaveMission after the new
			// mission is set.
			missionOneBuyButton.gameObject.SetActive(Mission_Controller.instance.CheckHaveMission(MissionNumber.One));
			missionTwoBuyButton.gameObject.SetActive(Mission_Controller.instance.CheckHaveMission(MissionNumber.Two));
			missionThreeBuyButton.gameObject.SetActive(Mission_Controller.instance.CheckHaveMission(MissionNumber.Three));
			missionOneTextController.GetMyText();

			panelOneAnim.SetTrigger("In");
			yield return new WaitForSeconds(0.15f);
			MissionSounds.instance.PlaySlideSound();
		}
		if(mn == MissionNumber.Two)
		{
			Mission_Controller.instance.mission_two_Done = true;
			
			Mission_Controller.instance.SetNewActiveMissionTwo();

			ExprienceController.instance.IncreaseExprience(Mission_Controller.exprienceAmount, IncreasingExprience, LevelUpStuff);
			while(continueCoroutine != true)
			{
				exprienceProgressBar.fillAmount = ExprienceController.instance.GetLevelProgress();
				MenuCanvasController.instance.RefreshPlayerRank();
				yield return null;
			}
			continueCoroutine = false;

			MissionSounds.instance.PlaySlideSound();
			panelTwoAnim.SetTrigger("Out");
			yield return new WaitForSeconds(0.75f);

			missionOneBuyButton.gameObject.SetActive(Mission_Controller.instance.CheckHaveMission(MissionNumber.One));
			missionTwoBuyButton.gameObject.SetActive(Mission_Controller.instance.CheckHaveMission(MissionNumber.Two));
			missionThreeBuyButton.gameObject.SetActive(Mission_Controller.instance.CheckHaveMission(MissionNumber.Three));
			missionTwoTextController.GetMyText();

			panelTwoAnim.SetTrigger("In");
			yield return new WaitForSeconds(0.15f);
			MissionSounds.instance.PlaySlideSound();
		}
		if(mn == MissionNumber.Three)
		{
			Mission_Controller.instance.mission_three_Done = true;

			Mission_Controller.instance.SetNewActiveMissionThree();

			ExprienceController.instance.IncreaseExprience(Mission_Controller.exprienceAmount, IncreasingExprience, LevelUpStuff);
			while(continueCoroutine != true)
			{
				exprienceProgressBar.fillAmount = ExprienceController.instance.GetLevelProgress();
				MenuCanvasController.instance.RefreshPlayerRank();
				yield return null;
			}
			continueCoroutine = false;

			MissionSounds.instance.PlaySlideSound();
			panelThreeAnim.SetTrigger("Out");
			yield return new WaitForSeconds(0.75f);

			missionOneBuyButton.gameObject.SetActive(Mission_Controller.instance.CheckHaveMission(MissionNumber.One));
			missionTwoBuyButton.gameObject.SetActive(Mission_Controller.instance.CheckHaveMission(MissionNumber.Two));
			missionThreeBuyButton.gameObject.SetActive(Mission_Controller.instance.CheckHaveMission(MissionNumber.Three));
			missionThreeTextController.GetMyText();

			panelThreeAnim.SetTrigger("In");
			yield return new WaitForSeconds(0.15f);
			MissionSounds.instance.PlaySlideSound();
		}


		// Saves after the done flag and the new mission are set, so the purchase is stored along
		// with the progress.
		SaveLoad_Controller.instance.SaveMissionProgress();

		// When the player car object is active, every object tagged "MissionText" is told to
		// refresh; DontRequireReceiver lets tagged objects that have no GetMyText be skipped
		// without an error.
		if(GameController.instance.playerCar.activeSelf == true)
		{
			GameObject[] texts = GameObject.FindGameObjectsWithTag("MissionText");
			foreach(GameObject one in texts)
			{
				one.transform.SendMessage("GetMyText", SendMessageOptions.DontRequireReceiver);
			}
		}


		// Re-priced here because the experience just granted may have raised the player level.
		ManageMissionsCost();

		MenuCanvasController.permitToChangePage = true;
		closePageButton.SetActive(true);
	}

	/// <summary>
	/// Experience callback: it passes the done flag straight into continueCoroutine, which ends the
	/// waiting loop in whichever coroutine is polling it.
	/// </summary>
	public void IncreasingExprience(bool done)
	{
		continueCoroutine = done;
	}

	/// <summary>
	/// Level-up callback: it refreshes the page's rank text and the menu's rank display, whatever
	/// the value of levelUp.
	/// </summary>
	public void LevelUpStuff(bool levelUp)
	{
		rankText.text = ExprienceController.PlayerLevel.ToString();
		MenuCanvasController.instance.RefreshPlayerRank();
	}

	/// <summary>
	/// Sets the price in steps of two levels, and every integer level falls into exactly one
	/// branch. For example, level 5 costs 2000, level 12 costs 6000 and level 17 or above costs
	/// 15000. The three cost labels always show the same price.
	/// </summary>
	public void ManageMissionsCost()
	{
		if(ExprienceController.PlayerLevel <= 2)
		{
			MissionCost = 800;
		}
		else if(ExprienceController.PlayerLevel > 2 && ExprienceController.PlayerLevel <= 4)
		{
			MissionCost = 1200;
		}
		else if(ExprienceController.PlayerLevel > 4 && ExprienceController.PlayerLevel <= 6)
		{
			MissionCost = 2000;
		}
		else if(ExprienceController.PlayerLevel > 6 && ExprienceController.PlayerLevel <= 8)
		{
			MissionCost = 3000;
		}
		else if(ExprienceController.PlayerLevel > 8 && ExprienceController.PlayerLevel <= 10)
		{
			MissionCost = 4000;
		}
		else if(ExprienceController.PlayerLevel > 10 && ExprienceController.PlayerLevel <= 12)
		{
			MissionCost = 6000;
		}
		else if(ExprienceController.PlayerLevel > 12 && ExprienceController.PlayerLevel <= 14)
		{
			MissionCost = 8000;
		}
		else if(ExprienceController.PlayerLevel > 14 && ExprienceController.PlayerLevel <= 16)
		{
			MissionCost = 12000;
		}
		else if(ExprienceController.PlayerLevel > 16)
		{
			MissionCost = 15000;
		}

		missionOneCostText.text = MissionCost.ToString();
		missionTwoCostText.text = MissionCost.ToString();
		missionThreeCostText.text = MissionCost.ToString();
	}
}
