using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The online jobs, reached from the start the way a player reaches them (the host's input lines).
public class ServerTests : IClassFixture<ServerFixture>
{
	readonly ServerFixture fixture;

	public ServerTests(ServerFixture fixture) { this.fixture = fixture; }

	// The start on that device (data folder), until Init_online has answered.
	static void Start(string device) { Boot.Start(device, Boot.Online); }

	static void Input(params string[] lines) { foreach (string line in lines) GameHost.Run(line); }

	static int Id { get { return InitializeOnline.Instance.data.return_values.player_id; } }

	// The online page asks a new player's name first and opens once the server takes it.
	static void Register(string name)
	{
		Input("tap MenuCanvasController.OpenOnlinePage", "wait 1", "type " + name, "tap SetPlayerName.ConfirmInputField", "wait 1");
		Assert.Equal(name, InitializeOnline.Instance.data.return_values.name);
		Assert.True(MenuCanvasController.instance.onlinePage.activeSelf);
	}

	// A run in the current mode: start, drive, meet two cars (the extra life, then the end).
	static void Drive()
	{
		Input("tap GameController.StartGame", "touch right", "wait 6", "touch none", "contact PplCar", "wait 1", "contact PplCar", "wait 5");
		Assert.True(ScoreController.instance.Score > 0);
	}

	static T[] Shown<T>() where T : Component { return UnityEngine.Object.FindObjectsOfType<T>().Where(c => c.gameObject.activeInHierarchy).ToArray(); }

	static void Open(string title)
	{
		Shown<MessageButtonsController>().First(b => b.myTtileText.text == title).myButton.onClick.Invoke();
		GameHost.Wait(1);
	}

	[Fact]
	public void ANewPlayerGetsAnIdANameAndARankThenFindsAndFollowsASecondPlayer()
	{
		string second = Boot.NewDevice();
		Start(second);
		int secondId = Id;
		// The first open this session (Init_online not answered yet): the wait message gives way to the name panel.
		DialogBoxController dialog = DialogBoxController.instance;
		InitializeOnline.Instance.isInited = false;
		Input("tap MenuCanvasController.OpenLeaderboardPage", "wait 1");
		Assert.True(SetPlayerName.instance.getNamePanel.activeSelf);
		Assert.False(dialog.dialogBoxObject.activeSelf);
		Input("type Babak", "tap SetPlayerName.ConfirmInputField", "wait 1");
		Assert.Equal("Babak", PlayerPrefs.GetString("playerName"));
		// With a name it opens the page, and the wait message closes too.
		MenuCanvasController.instance.leaderboardPage.SetActive(false);
		InitializeOnline.Instance.isInited = false;
		Input("tap MenuCanvasController.OpenLeaderboardPage", "wait 1");
		Assert.True(MenuCanvasController.instance.leaderboardPage.activeSelf);
		Assert.False(dialog.dialogBoxObject.activeSelf);

		Start(Boot.NewDevice());
		Assert.NotEqual(secondId, Id);
		Assert.Equal("NoName", InitializeOnline.Instance.data.return_values.name);
		Input("tap GameController.GoForPlayGame", "wait 1");
		Drive();
		string score = Mathf.Ceil(ScoreController.instance.BestScore).ToString();

		Input("tap MenuCanvasController.OpenLeaderboardPage", "wait 1", "type Rostam", "tap SetPlayerName.ConfirmInputField", "wait 1");
		Leaderboard_Controller board = Leaderboard_Controller.instance;
		LBButton_Controller[] rows = null;
		foreach (string period in new[] { "Overall", "Weekly", "Daily" })
		{
			Input("tap Leaderboard_Controller.Open" + period + "Leaderboard", "wait 1");
			rows = board.bestsRankButtons.Select(b => b.GetComponent<LBButton_Controller>()).Where(b => b.myName.text != "").ToArray();
			int mine = Array.FindIndex(rows, b => b.myName.text == "Rostam");
			Assert.Equal(score, rows[mine].myScore.text);
			Assert.Equal((mine + 1).ToString(), board.myRankButton.GetComponent<LBButton_Controller>().myRank.text);
			Assert.Contains(rows.Skip(mine), b => (b.myName.text, b.myScore.text) == ("Babak", "0"));
		}

		// A row (the i-th shown row, as the host picks it) opens the versus panel with that player; the own row
		// shows the stats sent when the page opened.
		VersusPanelController versus = VersusPanelController.instance;
		int row = Array.IndexOf(Shown<LBButton_Controller>(), rows.First(b => b.myName.text == "Babak"));
		Input("tap LBButton_Controller[" + row + "].myButton", "wait 1");
		Assert.Equal("Babak", versus.otherPlayerName.text);
		Assert.True(versus.followButton.gameObject.activeSelf);
		board.myRankButton.GetComponent<LBButton_Controller>().myButton.onClick.Invoke();
		GameHost.Wait(1);
		Assert.Equal(Mathf.Ceil(ScoreController.instance.MaxDrivedDistance).ToString(), versus.myMaxDistance.text);
		Assert.False(versus.followButton.gameObject.activeSelf);

		// Search finds the second player; follow puts them on the friend list.
		Input("tap VersusPanelController.ClosePanel", "tap MenuCanvasController.OpenOnlinePage", "wait 1", "type Babak", "tap SearchFirend.searchButton", "wait 1");
		Assert.Equal("Babak", versus.otherPlayerName.text);
		Input("tap FollowButton_Controller.FollowOnClick", "wait 1", "tap OnlinePage_UI_Controller.OpenFriendList", "wait 1");
		Assert.Equal(new[] { "Babak" }, Shown<FriendButton_Controller>().Select(f => f.nameText.text));

		// The second player, back on their device, finds the follow in the inbox.
		Start(second);
		Assert.Equal(secondId, Id);
		Assert.True(GameHost.Until(() => FetchMessageList.newMessagesCount == 2, 3));
		Input("tap MenuCanvasController.OpenMessagePage", "tap MessageBoxController.followerTabButton");
		Open("Rostam follows you");
		Assert.StartsWith("Rostam (level 1) follows you", MessagesPanelController.instance.followFriendMessageController.followDescriptionText.text);
		Assert.Equal(1, FetchMessageList.newMessagesCount);
	}

	[Fact]
	public void ATakenNameIsRefusedByBothNameServicesAndAFreeOneIsKept()
	{
		Start(Boot.NewDevice());
		Register("Kaveh");

		string device = Boot.NewDevice();
		Start(device);
		int id = Id;
		Input("tap MenuCanvasController.OpenOnlinePage", "wait 1", "type Kaveh", "tap SetPlayerName.ConfirmInputField", "wait 1");
		Assert.Equal("This name is taken", SetPlayerName.instance.errorText.text);
		Assert.Equal("NoName", InitializeOnline.Instance.data.return_values.name);
		Assert.False(MenuCanvasController.instance.onlinePage.activeSelf);

		// The maker's set_name.php answers the same way; a free name is taken there.
		PlayerName_GameVersion_Controller names = PlayerName_GameVersion_Controller.instance;
		names.errorText.text = "";
		Input("tap PlayerName_GameVersion_Controller.ConfirmInputField", "wait 1");
		Assert.Equal("This name is taken", names.errorText.text);
		Input("type Darya", "tap PlayerName_GameVersion_Controller.ConfirmInputField", "wait 1");
		Assert.Equal("Darya", PlayerName_GameVersion_Controller.playerName);
		Assert.False(names.getNamePanel.activeSelf);

		// The server keeps the player by device: the next start has the same id and the name.
		Start(device);
		Assert.Equal(id, Id);
		Assert.Equal("Darya", InitializeOnline.Instance.data.return_values.name);
		Input("tap MenuCanvasController.OpenOnlinePage", "wait 1");
		Assert.True(MenuCanvasController.instance.onlinePage.activeSelf);
	}

	[Fact]
	public void FliersArePostedPublicAndForAFriendAndTheInviteIsAcceptedFromTheInbox()
	{
		string friend = Boot.NewDevice();
		Start(friend);
		Register("Sohrab");

		Start(Boot.NewDevice());
		Register("Tahmineh");
		foreach (string step in new[] { "OnlineIntro_1", "OnlineIntro_2", "OnlineIntro_3", "OnlineIntro_4", "GoToFriendList",
			"FriendListIntro_1", "FriendListIntro_2", "MakePublicFlier_1", "MakePublicFlier_2" })
			Input("tap UITutorialCtrl.EndStep_" + step);
		Input("type Sohrab", "tap SearchFirend.searchButton", "wait 1", "tap FollowButton_Controller.FollowOnClick", "wait 1", "tap VersusPanelController.ClosePanel");

		Input("tap InviteRecieverPanel_UI.OpenFlierMakingInvitePanel", "wait 1", "tap InviteRecieverPanel_UI.publicInviteButton");
		Assert.Equal(GameMode.MatchMaking, GameController.gameMode);
		Drive();
		// The flier's reward (25 coins under 1000 m) comes as coins, not as experience.
		int money = PlayerProperty_Controller.instance.MoneyStr, exp = ExprienceController.instance.CurrentExprience;
		Input("tap ArkPanel_Controller.arkButton", "wait 3");
		Assert.Equal(money + 25, PlayerProperty_Controller.instance.MoneyStr);
		Assert.Equal(exp, ExprienceController.instance.CurrentExprience);
		Input("tap MenuCanvasController.OpenOnlinePage", "wait 1", "tap InviteRecieverPanel_UI.OpenFlierMakingInvitePanel", "wait 1");
		Assert.Equal(new[] { "Sohrab" }, Shown<FriendButton_InviteFlier>().Select(f => f.friendName.text));
		Input("tap FriendButton_InviteFlier.friendInviteButton");
		Assert.Equal(GameMode.MatchMaking, GameController.gameMode);
		Drive();
		string score = ((int)Mathf.Ceil(ScoreController.instance.Score)).ToString();

		Input("tap MenuCanvasController.OpenOnlinePage", "wait 1", "tap OnlinePage_UI_Controller.OpenFliersStatus", "wait 1");
		Assert.Equal(2, Shown<FlierStatusObject_Controller>().Count(s => s.statusText.text == "Waiting for a rival" && s.creatorNameText.text == "Tahmineh"));

		// The friend sees the public flier, the one for them, and the invite in the inbox.
		Start(friend);
		Input("tap MenuCanvasController.OpenOnlinePage", "wait 1");
		Assert.Equal(new[] { "Tahmineh" }, Shown<FlierObject_Controller>().Select(f => f.nameText.text));
		Input("tap OnlinePage_UI_Controller.OpenFriendsFlierList", "wait 1");
		Assert.Equal(new[] { "Tahmineh" }, Shown<FlierObject_Controller>().Select(f => f.nameText.text));

		Input("tap MenuCanvasController.OpenMessagePage");
		Open("Tahmineh challenges you");
		Assert.Equal("Tahmineh", MessagesPanelController.instance.competitionInviteMessageController.inviterNameText.text);
		Input("tap MessagesPanelController.competitionInviteMessageController.acceptButton", "tap DialogBoxController.yesButton", "wait 1");
		Assert.Equal(GameMode.Compete, GameController.gameMode);
		Assert.Equal(score, GameController.competeExactScore);
		Assert.False(MenuCanvasController.instance.messagePage.activeSelf);
	}

	[Fact]
	public void TheInboxOpensItsMessagesAndPaysALeaderboardPrizeOnce()
	{
		string device = Boot.NewDevice();
		Start(device);
		Input("tap MenuCanvasController.OpenLeaderboardPage", "wait 1", "type Zal", "tap SetPlayerName.ConfirmInputField", "wait 1");

		// A week on, the daily and weekly boards have closed and paid their top five.
		fixture.Server.State.TimeShift += TimeSpan.FromDays(7);
		Start(device);
		Assert.True(GameHost.Until(() => FetchMessageList.newMessagesCount == 3, 3));
		Input("tap MenuCanvasController.OpenMessagePage", "tap MessageBoxController.systemTabButton");
		MessagesPanelController panel = MessagesPanelController.instance;
		Open("Welcome to the online game");
		Assert.StartsWith("Your driver number is " + Id, panel.systemMessageController.bigText.text);

		Open("Leaderboard prize");
		MessageController prize = panel.leaderboardRewardMessageController;
		int coins = int.Parse(Regex.Match(prize.leaderboardRewardText.text, @"won (\d+) coins").Groups[1].Value);
		int money = PlayerProperty_Controller.instance.MoneyStr;
		Input("tap MessagesPanelController.leaderboardRewardMessageController.getLeaderboardCoinButton", "wait 1", "tap ArkPanel_Controller.arkButton", "wait 3");
		Assert.Equal(money + coins, PlayerProperty_Controller.instance.MoneyStr);
		Assert.Equal(1, FetchMessageList.newMessagesCount);

		// Opened again, the paid prize has no button.
		Input("tap ArkPanel_Controller.ClosePanelButton");
		Open("Leaderboard prize");
		Assert.False(prize.getLeaderboardCoinButton.gameObject.activeSelf);
	}

	[Fact]
	public void AGiftCodeGivesItsGift()
	{
		Start(Boot.NewDevice());
		int money = PlayerProperty_Controller.instance.MoneyStr;
		DialogBoxController dialog = DialogBoxController.instance;
		Input("tap MenuCanvasController.OpenMorePage", "tap MorePageController.OpenSettingTab", "frames 1");
		foreach (var (code, answer) in new[] { ("lamber", "1000 coins were added"), ("freecar", "A new car is in your garage") })
		{
			Input("tap GiftCodeController.enterGiftCodeButton", "type " + code, "wait 1");
			Assert.Equal(answer, dialog.messageText.text);
			Input("tap DialogBoxController.okeyButton");
		}
		Assert.Equal(money + 1000, PlayerProperty_Controller.instance.MoneyStr);
		Assert.True(PlayerProperty_Controller.instance.CheckUnlockCar((CarModel)3));
	}

	[Fact]
	public void ThePushTokenDeliveredAtStartIsSentToTheServer()
	{
		Start(Boot.NewDevice());
		Assert.Equal("fcm-" + SystemInfo.deviceUniqueIdentifier, PlayerPrefs.GetString("fcmToken"));
	}
}
