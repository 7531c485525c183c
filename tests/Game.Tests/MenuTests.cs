using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The menu's jobs, reached as a returning player reaches them (both tutorials done), by host input lines:
// each tap is a button's onClick on the scene's object.
public class MenuTests : IDisposable
{
	/// <summary>
	/// Set only by StartMenu(online: true); it stays null for offline tests, so Dispose stops a
	/// server only when one was started.
	/// </summary>
	ServerFixture server;

	static PlayerProperty_Controller Property { get { return PlayerProperty_Controller.instance; } }

	/// <summary>
	/// xUnit calls this after each test on the instance it built for that test.
	/// </summary>
	public void Dispose()
	{
		if (server != null) server.Dispose();
	}

	// Boots into the menu; online, the server stand-in runs in this process and the online init is done.
	void StartMenu(bool online = false)
	{
		// The extra multiPlayerUiTut int is added to the two tutorial flags, so the prefs JSON
		// holds three ints.
		string dir = Boot.NewDevice(Boot.TutorialsDone + ",\"multiPlayerUiTut\":0");
		if (online) server = new ServerFixture();
		// Boot.Start asserts that sce_game is active and mission slot one has a mission within 10
		// seconds.
		Boot.Start(dir, Boot.MissionsLoaded);
		// Boot.Online waits for InitializeOnline.isInited, which is why the server must already be
		// up.
		if (online) Assert.True(GameHost.Until(Boot.Online, 10));
		GameHost.Wait(1);
	}

	// Runs host input lines; returns what they printed (the game's log and the stand-ins' logs).
	internal static string Run(params string[] lines)
	{
		var log = new StringWriter();
		TextWriter console = Console.Out;
		// The game's output is redirected only while the lines run; the finally restores the
		// previous writer even when a line throws.
		Console.SetOut(log);
		try { foreach (string line in lines) GameHost.Run(line); }
		finally { Console.SetOut(console); }
		// Both checks cover everything the lines printed, so a logged exception fails the calling
		// test even when its own asserts would pass.
		Assert.DoesNotContain("[Exception]", log.ToString());
		Assert.DoesNotContain("[host] no ", log.ToString());
		return log.ToString();
	}

	// Coins from the reward chest.
	static void Coins(int coins)
	{
		// OpenPanel takes coins then experience, here 0 experience. The wait lets the chest open
		// before ClosePanel. Coins(1000) followed by the spider purchase leaves 500.
		Run("tap ArkPanel_Controller.OpenPanel " + coins + " 0", "tap ArkPanel_Controller.OpenArk", "wait 2", "tap ArkPanel_Controller.ClosePanel");
	}

	/// <summary>
	/// The same BuyOrSelectCar tap buys a locked car and selects one already owned; the tests tell
	/// the two apart by the money.
	/// </summary>
	const string NextCar = "tap CarShopUiController.myScrollRectSnap.NextScreen";
	const string BuyCar = "tap CarShopUiController.BuyOrSelectCar";

	[Fact]
	public void GarageBuysAndSelectsACarAndReplacesThePlayerCar()
	{
		StartMenu();
		Coins(1000);
		PlayerCarSpawner spawner = PlayerCarSpawner.instance;
		// A captured reference cannot become null by itself, so the later == null check passes
		// only through the engine's object equality, which reports a destroyed object as null.
		GameObject firstCar = spawner.existPlayerCar;

		Run("tap MenuCanvasController.OpenGarage", NextCar, "frames 2", BuyCar, "frames 2");
		// 1000 - 500 = 500, so the spider costs 500 coins.
		Assert.Equal(500, Property.MoneyStr);
		Assert.True(Property.CheckUnlockCar(CarModel.Zhian_spider));
		Assert.Equal(CarModel.Zhian_spider, PlayerProperty_Controller.selectedCar);
		Assert.True(firstCar == null);
		GameObject spider = spawner.existPlayerCar;
		// The replacement car is spawned under the spawner's carParent.
		Assert.Same(spawner.carParent.transform, spider.transform.parent);

		// A second car, then back a page: the bought spider is selected again, for free.
		Run(NextCar, "frames 2", BuyCar, "frames 2", "tap CarShopUiController.myScrollRectSnap.PreviousScreen", "frames 2", BuyCar, "frames 2");
		// The brezil takes the remaining 500, which leaves 0. Reselecting the owned spider keeps
		// money at 0, so no coins were spent on it.
		Assert.Equal(0, Property.MoneyStr);
		Assert.True(Property.CheckUnlockCar(CarModel.Zhian_brezil));
		Assert.Equal(CarModel.Zhian_spider, PlayerProperty_Controller.selectedCar);
		// The selection is saved as the enum's int value.
		Assert.Equal((int)CarModel.Zhian_spider, PlayerPrefs.GetInt("selectedCar"));
		// Selecting the spider again still destroys the current car and spawns a new one.
		Assert.True(spider == null);
		Assert.Equal(CarModel.Zhian_spider, PlayerCarSpawner.currentCar);
		Assert.NotNull(spawner.existPlayerCar.GetComponent<Car>());
	}

	[Fact]
	public void GarageRefusesACarForTooFewCoinsAndOpensTheCoinShop()
	{
		StartMenu();
		// 499 is one coin below the spider's 500, the smallest shortfall.
		Coins(499);
		Run("tap MenuCanvasController.OpenGarage", NextCar, "frames 2", BuyCar, "frames 2");
		Assert.Equal(499, Property.MoneyStr);
		Assert.False(Property.CheckUnlockCar(CarModel.Zhian_spider));
		Assert.NotEqual(CarModel.Zhian_spider, PlayerProperty_Controller.selectedCar);
		Assert.True(MenuCanvasController.instance.coinShopPage.activeSelf);
	}

	[Fact]
	public void DriverPageBuysAndSelectsADriverAndChangesTheName()
	{
		StartMenu(online: true);
		Coins(10000);
		// The first buy takes Obleto and the second Calbenor; PreviousScreen then reselects
		// Obleto. Money ends at 0, so the two prices add up to 10000.
		const string next = "tap DriverDenUiController.myScrollRectSnap.NextScreen", buy = "tap DriverDenUiController.BuyOrSelectDriver";
		Run("tap MenuCanvasController.OpenDriverPage", next, "frames 2", buy, next, "frames 2", buy,
			"tap DriverDenUiController.myScrollRectSnap.PreviousScreen", "frames 2", buy);
		Assert.Equal(0, Property.MoneyStr);
		Assert.True(Property.CheckUnlockDriver(DriverName.Obleto) && Property.CheckUnlockDriver(DriverName.Calbenor));
		Assert.Equal(DriverName.Obleto, PlayerProperty_Controller.selectedDriver);
		Assert.Equal((int)DriverName.Obleto, PlayerPrefs.GetInt("selectedDriver"));

		// The first changes are free; after them each one costs changeNameCost coins.
		string[] change = { "tap DriverDenUiController.changeNameButton", "frames 5", "type Rostam", "tap SetPlayerName.confirmButton", "frames 5" };
		// Money stays 0 across these three changes, so at least the first three are free.
		for (int i = 0; i < 3; i++)
		{
			// Index 2 is the typed line. Rewriting it gives Rostam0, Rostam1 and Rostam2, so each
			// pass shows a new name reaching the server.
			change[2] = "type Rostam" + i;
			Run(change);
			Assert.Equal("Rostam" + i, InitializeOnline.Instance.data.return_values.name);
		}
		Assert.Equal(0, Property.MoneyStr);
		// 1500 coins with 500 left after the fourth change puts changeNameCost at 1000.
		Coins(1500);
		Run("tap DriverDenUiController.changeNameButton", "frames 5");
		// A paid change asks first through the dialog, so the name panel stays closed until yes is
		// tapped.
		Assert.False(SetPlayerName.instance.getNamePanel.activeSelf);
		Run("tap DialogBoxController.yesButton", "type Sohrab", "tap SetPlayerName.confirmButton", "frames 5");
		Assert.Equal(500, Property.MoneyStr);
		// The menu's money label shows the new total as plain digits.
		Assert.Equal("500", MenuCanvasController.instance.totalMoneyText.text);
		Assert.Equal("Sohrab", PlayerPrefs.GetString("playerName"));
		Assert.Equal("Sohrab", DriverDenSetName.instance.nameText.text);
	}

	[Fact]
	public void ItemShopUpgradesAPowerWithCoins()
	{
		StartMenu();
		// One slow-mo upgrade takes all 4800 coins: afterwards money is 0 and the level is 2.
		Coins(4800);
		// Super powers already at the cap: the shop opens with their buy and video buttons off.
		Property.AddSuperPower(5);
		Run("tap GameController.GoForPlayGame", "frames 2", "tap ItemShopController.UpgradeSlowMoItem");
		Assert.False(ItemShopController.instance.superPowerBuyButton.interactable || ItemShopController.instance.superPowerVideoButton.interactable);
		Assert.Equal(0, Property.MoneyStr);
		Assert.Equal(2, ExtraPowers.SlowMoLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("slowMoLevel"));
		// The new level and the spent money are both already in PlayerPrefs, not only in memory.
		Assert.Equal(0, PlayerPrefs.GetInt("money"));

		// Too few coins for the next level: nothing changes and the coin shop opens.
		Run("tap ItemShopController.UpgradeSlowMoItem");
		Assert.Equal(2, ExtraPowers.SlowMoLevel);
		Assert.True(MenuCanvasController.instance.coinShopPage.activeSelf);
	}

	[Fact]
	public void MusicTapeIsBoughtAndPlayedAndSwitchesTheMusic()
	{
		StartMenu();
		Coins(100);
		Music_Controller music = Music_Controller.instance;
		// Before any purchase, the first clip is the loaded one.
		Assert.Same(music.musicClips[0], music.musicSource.clip);
		// Bought while the music is off, the tape plays and turns the music back on.
		Run("tap GameOption.MusicButton", "tap GameController.GoForPlayGame", "tap ItemShopUI_Controller.OpenCassetTab", "frames 1");
		Assert.True(music.IsMute());
		Run("tap MusicTapesParent_Controller.tapes[1].TapeButton");
		// 100 - 50 = 50, so tape two costs 50.
		Assert.Equal(50, Property.MoneyStr);
		Assert.True(music.GetBoughtMusic(MusicList.Two));
		Assert.Same(music.musicClips[1], music.musicSource.clip);
		Assert.True(music.musicSource.isPlaying && !music.IsMute());
		Assert.Equal((int)MusicList.Two, PlayerPrefs.GetInt("lastPlayedMusic"));

		// Another tape bought, then the first one played again for free.
		Run("tap MusicTapesParent_Controller.tapes[2].TapeButton", "tap MusicTapesParent_Controller.tapes[1].TapeButton");
		// Tape three takes the last 50, and money stays 0 when tape two is replayed, so the replay
		// was free.
		Assert.Equal(0, Property.MoneyStr);
		Assert.Same(music.musicClips[1], music.musicSource.clip);
		Assert.Equal(MusicList.Two, music.LastPlayedMusic);
		Assert.True(music.GetBoughtMusic(MusicList.Three));
	}

	[Fact]
	public void SoundOptionMutesAndUnmutesTheGameSounds()
	{
		StartMenu();
		Coins(100);
		Run("tap GameController.GoForPlayGame", "tap ItemShopUI_Controller.OpenCassetTab", "frames 1");
		// The sound is muted before a tape is bought, so the purchase sound must be missing from
		// the captured log.
		string log = Run("tap GameOption.soundButton", "tap MusicTapesParent_Controller.tapes[1].TapeButton");
		Assert.Contains("[FMOD] mute all events", log);
		Assert.DoesNotContain("play purchaseSound", log);
		Assert.True(Sound_Controller.instance.IsMute());
		// The sound mute is saved as the string "true", not as an int.
		Assert.Equal("true", PlayerPrefs.GetString("soundMute"));

		// The second tap unmutes, and the next purchase prints its sound again. The 100 coins
		// cover both 50-coin tapes.
		log = Run("tap GameOption.soundButton", "tap MusicTapesParent_Controller.tapes[2].TapeButton");
		Assert.Contains("[FMOD] unmute all events", log);
		Assert.Contains("play purchaseSound", log);
		Assert.False(Sound_Controller.instance.IsMute());
	}

	[Fact]
	public void MissionsPageSkipsAMissionWithCoins()
	{
		StartMenu();
		// One skip takes all 800 coins, which leaves none for the skip of slot two below.
		Coins(800);
		int slotOne = Mission_Controller.currentMissionOneNum, exprience = ExprienceController.instance.CurrentExprience;
		Run("tap MissionPageController.NormalOpen");
		Assert.True(MenuCanvasController.instance.missionsPage.activeSelf);
		Assert.True(MissionPageController.instance.missionOneBuyButton.activeSelf);
		Run("tap MissionPageController.BuyMissionOne", "wait 4");
		Assert.Equal(0, Property.MoneyStr);
		Assert.NotEqual(slotOne, Mission_Controller.currentMissionOneNum);
		Assert.Equal(Mission_Controller.currentMissionOneNum, PlayerPrefs.GetInt("currentMissionOneNum"));
		// The check also accepts a level-up, after which the experience count need not exceed its
		// old value.
		Assert.True(ExprienceController.instance.CurrentExprience > exprience || ExprienceController.PlayerLevel > 1);
		// The -1 default makes a missing key fail instead of matching a zero.
		Assert.Equal(ExprienceController.instance.CurrentExprience, PlayerPrefs.GetInt("currentExprience", -1));
		Assert.True(MenuCanvasController.permitToChangePage);

		// Too few coins: the coin shop opens (page changes are allowed again) and the slot stays.
		int slotTwo = Mission_Controller.currentMissionTwoNum;
		Run("tap MissionPageController.BuyMissionTwo");
		Assert.Equal(slotTwo, Mission_Controller.currentMissionTwoNum);
		Assert.True(MenuCanvasController.instance.coinShopPage.activeSelf);
	}

	[Fact]
	public void CoinShopGrantsVideoCoinsWithTheirCooldown()
	{
		StartMenu(online: true);
		TapsellController tapsell = TapsellController.instance;
		// Precondition: on a new device the video coin can be watched and its button is live.
		Assert.True(TapsellController.canWatchVideoCoin && tapsell.mainCoinWatchVideoButton.interactable);
		string log = Run("tap MenuCanvasController.OpenCoinShop", "tap CoinShop_UI.OpenFreeCoinTab", "tap TapsellController.mainCoinWatchVideoButton", "frames 2");
		Assert.Equal(tapsell.coinReward, Property.MoneyStr);
		Assert.Equal(Property.MoneyStr, PlayerPrefs.GetInt("money"));
		// A notification for when the video can be watched again.
		Assert.Matches(@"\[Notifications\] scheduled 1 in 0(0:59:59|1:00:00)", log);
		Assert.False(TapsellController.canWatchVideoCoin || tapsell.mainCoinWatchVideoButton.interactable);
		// A tap while the cooldown runs grants nothing, so money stays at one reward.
		Run("tap TapsellController.mainCoinWatchVideoButton", "frames 2");
		Assert.Equal(tapsell.coinReward, Property.MoneyStr);
		Assert.True(CountDownTimer.instance.coinTimerText.gameObject.activeSelf);

		// The server's clock moves on and the game asks Init_online again (its P key): half an hour on the
		// button is still locked, an hour on it is back.
		server.Server.State.TimeShift += TimeSpan.FromMinutes(30);
		Run("key P", "frames 5");
		Assert.False(tapsell.mainCoinWatchVideoButton.interactable);
		// 30 + 31 = 61 minutes of server time, past the one-hour cooldown.
		server.Server.State.TimeShift += TimeSpan.FromMinutes(31);
		Run("key P", "frames 5");
		Assert.True(TapsellController.canWatchVideoCoin && tapsell.mainCoinWatchVideoButton.interactable);
		Run("tap TapsellController.mainCoinWatchVideoButton", "frames 2");
		// A second reward is added, giving two rewards in total.
		Assert.Equal(2 * tapsell.coinReward, Property.MoneyStr);
	}

	[Fact]
	public void CoinShopGrantsEachSocialRewardOnce()
	{
		StartMenu(online: true);
		Run("tap MenuCanvasController.OpenCoinShop", "tap CoinShop_UI.OpenFreeCoinTab");
		Assert.True(CoinShop_UI.instance.telegramButton.interactable);
		string log = Run("tap scr_ContactUs.OpenTelegram", "frames 5", "tap scr_ContactUs.OpenInstagram", "frames 5");
		// Each link pays its own reward once; the coin total is the sum of the two.
		Assert.Equal(scr_ContactUs.telegramReward + scr_ContactUs.instagramReward, Property.MoneyStr);
		Assert.Contains("OpenURL " + scr_ContactUs.instance.telegramLink, log);
		Assert.Contains("OpenURL " + scr_ContactUs.instance.instagramLink, log);
		Assert.False(CoinShop_UI.instance.telegramButton.interactable || CoinShop_UI.instance.instagramButton.interactable);
		// The claim is saved, so it persists across sessions.
		Assert.Equal(1, PlayerPrefs.GetInt("telegramReward"));

		// The links open again; the rewards do not come again.
		log = Run("tap scr_ContactUs.OpenTelegram", "frames 5", "tap scr_ContactUs.OpenInstagram", "frames 5");
		Assert.Contains("OpenURL " + scr_ContactUs.instance.telegramLink, log);
		Assert.Equal(scr_ContactUs.telegramReward + scr_ContactUs.instagramReward, Property.MoneyStr);
	}

	[Fact]
	public void SpecialMarketPerkComesWithACompletedPurchase()
	{
		StartMenu();
		Run("tap GameController.GoForPlayGame", "tap ItemShopUI_Controller.OpenTelvelinMarketTab");
		Assert.False(TelvelinMarketController.parentPrays);
		Assert.True(TelvelinMarketUI.instance.parentPrayButton.interactable);

		// Only a purchase the market completes (raised here by the test) grants the perk.
		Soomla.Store.StoreEvents.RaiseMarketPurchase("parentPrays", "YOUR_PURCHASE_PAYLOAD", new Dictionary<string, string>());
		Assert.True(TelvelinMarketController.parentPrays);
		Assert.False(TelvelinMarketUI.instance.parentPrayButton.interactable);
		Assert.Equal(1, PlayerPrefs.GetInt("parentPrays"));
	}

	[Fact]
	public void TicketsAreUsedAndBoughtWithCoins()
	{
		StartMenu();
		TicketSystem_Controller tickets = TicketSystem_Controller.instance;
		int count = tickets.tickets.Length;
		// Uses all tickets but one directly, so that the last use goes through the host and its
		// printed notification is captured.
		for (int i = 1; i < count; i++) Assert.True(tickets.UseTicket());
		string log = Run("tap TicketSystem_Controller.UseTicket");
		Assert.False(tickets.HaveTicket());
		Assert.Equal(0f, tickets.tickets[0].ticketImage.fillAmount);
		// The full-ticket notification comes when all have refilled (a fill time each).
		TimeSpan full = TimeSpan.FromMinutes(count * tickets.fillTime_minute);
		// count tickets times fillTime_minute each; for example, 3 tickets of 20 minutes give
		// 01:00:00. The 00:59:59 form allows one second of lag.
		Assert.Matches(@"\[Notifications\] scheduled 2 in (" + full.Add(TimeSpan.FromSeconds(-1)) + "|" + full + ")", log);

		// Buying (the dialog's buy button) with too few coins opens the coin shop; with enough it fills them all.
		Run("tap TicketSystem_Controller.buyingTicketButton", "tap DialogBoxController.okeyButton");
		Assert.False(tickets.HaveTicket());
		Assert.True(MenuCanvasController.instance.coinShopPage.activeSelf);
		// The refill takes all 3000 coins.
		Coins(3000);
		log = Run("tap TicketSystem_Controller.buyingTicketButton", "tap DialogBoxController.okeyButton");
		// Refilling cancels notification 2, the full-ticket one scheduled above.
		Assert.Contains("[Notifications] cancelled 2", log);
		Assert.Equal(0, Property.MoneyStr);
		Assert.True(tickets.HaveTicket());
		Assert.Equal(1f, tickets.tickets[count - 1].ticketImage.fillAmount);
		Assert.False(DialogBoxController.instance.dialogBoxObject.activeSelf);
	}

	[Fact]
	public void RewardChestAddsCoinsAndExperience()
	{
		StartMenu();
		int exprience = ExprienceController.instance.CurrentExprience;
		// OpenPanel 300 40 gives 300 coins and 40 experience. The ClosePanelButton tap before the
		// chest is opened does not stop the arkButton tap from paying out.
		Run("tap ArkPanel_Controller.OpenPanel 300 40", "tap ArkPanel_Controller.ClosePanelButton", "tap ArkPanel_Controller.arkButton", "wait 3");
		Assert.Equal(300, Property.MoneyStr);
		Assert.Equal(exprience + 40, ExprienceController.instance.CurrentExprience);
		Assert.Equal(300, PlayerPrefs.GetInt("money"));
		Assert.Equal(exprience + 40, PlayerPrefs.GetInt("currentExprience"));

		// A second tap on the open chest gives nothing more; the close button, shown now, closes it.
		Run("tap ArkPanel_Controller.arkButton", "wait 3", "tap ArkPanel_Controller.ClosePanelButton");
		Assert.Equal(300, Property.MoneyStr);
		Assert.False(ArkPanel_Controller.instance.arkPanel.activeSelf);
	}

	[Fact]
	public void ScreenshotIsSharedThroughTheAndroidIntent()
	{
		StartMenu();
		string log = Run("tap AndroidNativeSharing.TakeGameSnapShot", "frames 2", "tap AndroidNativeSharing.ShareGameScreenShot");
		string shot = Path.Combine(Application.persistentDataPath, "DastFarmoonScreenShot", "gameScreenShot.png");
		Assert.True(File.Exists(shot));
		// The expected URI is built from persistentDataPath with forward slashes and the same
		// folder and file name as above.
		Assert.Contains("android.net.Uri.parse(\"file://" + Application.persistentDataPath + "/DastFarmoonScreenShot/gameScreenShot.png\")", log);
		Assert.Contains("startActivity(android.content.Intent)", log);
	}

	[Fact]
	public void AGiftCodeWithoutTheServerKeepsItsNoNetMessage()
	{
		StartMenu();
		DialogBoxController dialog = DialogBoxController.instance;
		// A known text, so the assert can tell the no-net message from the wait message.
		dialog.noNetMessageText = "No net";
		// Offline, the no-net message replaces the gift's timed wait; the wait's 15 s timeout must not replace it later.
		Run("tap MenuCanvasController.OpenMorePage", "tap MorePageController.OpenSettingTab", "frames 1",
			"tap GiftCodeController.enterGiftCodeButton", "type lamber", "wait 16");
		Assert.Equal("No net", dialog.messageText.text);
	}

	[Fact]
	public void EachAcceptedSpecialOfferStartsOneVideo()
	{
		StartMenu();
		VideoSpecialOfferCtrl offer = VideoSpecialOfferCtrl.instance;
		Run("tap GameController.GoForPlayGame", "frames 2");
		for (int i = 0; i < 2; i++)
		{
			// Calls CheckSpecialOfferAvailable up to 200 times, stopping at the first true, before
			// the offer is tapped.
			for (int tries = 0; tries < 200 && !offer.CheckSpecialOfferAvailable(); tries++) { }
			string log = Run("tap VideoSpecialOfferCtrl.watchOfferButton", "tap VideoSpecialOfferCtrl.acceptButton", "frames 2");
			// Exactly one show-video line is required in each of the two rounds, so accepting
			// again must not start extra videos.
			Assert.Single(Regex.Matches(log, @"\[Tapsell\] show video"));
		}
	}

	[Fact]
	public void RatePromptOpensTheStorePageOnce()
	{
		StartMenu();
		string log = Run("tap RateGameController.OpenRateGameMessage", "tap DialogBoxController.yesButton");
		Assert.Contains("parse(\"bazaar://details?id=", log);
		Assert.Contains("startActivity(android.content.Intent)", log);
		Assert.False(RateGameController.showRateGameOffer);
		Assert.Equal(0, PlayerPrefs.GetInt("showRateGameOffer"));
		Assert.False(DialogBoxController.instance.dialogBoxObject.activeSelf);
	}

	// Rules that the invite, inbox, options and voice jobs rest on.
	[Fact]
	public void AnInviteTheTutorialBlocksSpendsNoTicket()
	{
		StartMenu();
		// With this flag on, both invite paths are blocked. Afterwards every ticket can still be
		// used once, so neither path spent one.
		UITutorialCtrl.multiPlayerUiTut = true;
		Run("tap SendFlierButton_Controller.OnClickFunction");
		// A copy of the friend-invite button is instantiated and its handler is called directly.
		UnityEngine.Object.Instantiate(InviteRecieverPanel_UI.instance.friendInviteButton).GetComponent<FriendButton_InviteFlier>().OnClickFunction();
		TicketSystem_Controller tickets = TicketSystem_Controller.instance;
		for (int i = 0; i < tickets.tickets.Length; i++) Assert.True(tickets.UseTicket());
	}

	[Fact]
	public void ASystemMessageLinkButtonShowsOnlyWithALinkAndOpensItOnceAndASettingsTabStaysOpen()
	{
		StartMenu();
		MessageController system = MessagesPanelController.instance.systemMessageController;
		// Hidden first, so that filling with a "not_found" link must leave it hidden by itself.
		system.smallbutton.gameObject.SetActive(false);
		system.FillSystemMessage("text", "not_found", "title");
		Assert.False(system.smallbutton.gameObject.activeSelf);

		// The same view filled by one message after another: a click opens the last link once.
		system.FillSystemMessage_BigImage(null, "http://a.example/", "title");
		system.FillSystemMessage_BigImage(null, "http://b.example/", "title");
		system.FillSystemMessage_SmallImage(null, "text", "http://b.example/", "title");
		system.FillSystemMessage("text", "http://b.example/", "title");
		foreach (string button in new[] { "bigButton", "smallbutton" })
			Assert.Single(Run("tap MessagesPanelController.systemMessageController." + button).Split('\n'), l => l.Contains("OpenURL"));

		MorePageController more = MorePageController.instance;
		// The tab triggers are set here, so the animator state checks below can be named by these
		// tags.
		more.tabActiveTrigger = "open";
		more.tabDeactiveTrigger = "close";
		Run("tap MenuCanvasController.OpenMorePage", "tap MorePageController.OpenSettingTab", "tap MorePageController.OpenContactTab");
		// Opening contact after settings leaves settings in its close state, while contact is
		// open.
		Assert.True(more.contactAnim.GetCurrentAnimatorStateInfo(0).IsTag("open"));
		Assert.True(more.settingAnim.GetCurrentAnimatorStateInfo(0).IsTag("close"));
	}

	[Fact]
	public void EveryVoiceClipOfADriverCanPlay()
	{
		StartMenu();
		foreach (string driver in new[] { "DriverPassengerSounds", "DriverPassengerSounds_calbenor", "DriverPassengerSounds_obleto" })
			foreach (string kind in new[] { "Pick", "GoodDrop", "BadDrop" })
			{
				string log = "";
				// Sixty plays per kind are logged together, and every clip in the driver's
				// matching array must appear among them.
				for (int i = 0; i < 60; i++) log += Run("tap " + driver + ".Play" + kind + "PassengerSound VeryLowClassMan");
				Component sounds = GameHost.Find(driver);
				// Reflection reads the public field veryLowClassMan_Pick, veryLowClassMan_GoodDrop
				// or veryLowClassMan_BadDrop, matching kind.
				foreach (AudioClip clip in (AudioClip[])sounds.GetType().GetField("veryLowClassMan_" + kind).GetValue(sounds))
					Assert.Contains("play " + clip.name, log);
			}
	}

	[Fact]
	public void TheCompetitionWinsMissionShowsNoMoreThanItsTarget()
	{
		// Runs without booting. The counter is set 5 above the target, and DoneAmount must show
		// MissionValue, not MissionValue + 5.
		Mission_11 mission = new Mission_11();
		mission.Init();
		MissionDataBase.totalCompetitionWinsCount = Mission_11.MissionValue + 5;
		Assert.Equal(Mission_11.MissionValue.ToString(), mission.DoneAmount());
	}
}
