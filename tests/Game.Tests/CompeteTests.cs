using Xunit;

public class CompeteTests
{
	// A fresh player on its own device (data folder), past the tutorials, named on the server.
	static void StartPlayer(string name)
	{
		Boot.Start(Boot.NewDevice(Boot.TutorialsDone), Boot.Online);
		GameHost.Run("tap SetPlayerName.SetName " + name);
		Assert.True(GameHost.Until(() => InitializeOnline.Instance.data.return_values.name == name, 5));
	}

	// Drives for some seconds, then meets two cars: the first takes the extra life, the second ends the run.
	static void Drive(float seconds)
	{
		foreach (string line in new[] { "frames 5", "tap GameController.StartGame", "frames 5", "touch right" }) GameHost.Run(line);
		GameHost.Wait(seconds);
		GameHost.Run("contact PplCar");
		GameHost.Wait(2);
		GameHost.Run("contact PplCar");
		GameHost.Run("touch none");
	}

	[Fact]
	public void AFlierIsAcceptedPlayedAndWon()
	{
		using (new ServerFixture())
		{
			// One player makes a public flier.
			StartPlayer("Creator");
			GameHost.Run("tap InviteRecieverPanel_UI.PublicInvite");
			Drive(2);
			Assert.True(GameHost.Until(() => GameController.successfullFlierCompete, 5));
			int seed = GameController.randomSeed;

			// Another lists it on the online page and accepts it: a ticket is spent and the run is seeded from the flier.
			StartPlayer("Rider");
			GameHost.Run("tap MenuCanvasController.OpenOnlinePage");
			Assert.True(GameHost.Until(() => GameHost.Find<FlierObject_Controller>() != null, 5));
			FlierObject_Controller row = GameHost.Find<FlierObject_Controller>();
			Assert.Equal("Creator", row.nameText.text);
			GameHost.Run("tap FlierObject_Controller.OnClickFunction");
			Assert.True(DialogBoxController.instance.yesButton.gameObject.activeSelf);
			DialogBoxController.instance.yesButton.onClick.Invoke();
			Assert.True(GameHost.Until(() => GameController.gameMode == GameMode.Compete, 5));
			Assert.Equal(seed, GameController.competitionRandomSeed);
			Assert.InRange(TicketSystem_Controller.instance.GetFullTicketTime(), TicketSystem_Controller.instance.fillTime_minute * 60 - 2, TicketSystem_Controller.instance.fillTime_minute * 60);
			string exactScore = GameController.competeExactScore;

			// A longer run beats the flier's score: the server grants the flier's reward in the chest, then the report shows.
			Drive(12);
			Assert.True(GameHost.Until(() => ArkPanel_Controller.instance.arkPanel.activeSelf, 8));
			Assert.True(ScoreController.instance.Score > int.Parse(exactScore));
			Assert.True(GameController.successfullLastCompete);
			int money = PlayerProperty_Controller.instance.MoneyStr;
			GameHost.Run("tap ArkPanel_Controller.OpenArk");
			GameHost.Wait(3);
			Assert.True(PlayerProperty_Controller.instance.MoneyStr > money);
			GameHost.Run("tap ArkPanel_Controller.ClosePanel");
			Assert.True(GameHost.Until(() => GameOverPage_Controller.instance.competeReportPanel.activeSelf, 5));
		}
	}
}
