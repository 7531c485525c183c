using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests
{
	// Boots into sce_game; prefs (JSON ints) stand for an earlier session's save, null for a first start.
	static void StartGame(string prefs = null)
	{
		Boot.Start(Boot.NewDevice(prefs), () => GameController.instance != null);
		GameHost.Wait(1);
	}

	static PassengerArea_Controller[] Zones()
	{
		return LevelPooler.instance.spawnedParts.SelectMany(p => p.GetComponent<City_Part_Controller>().myPassengers)
			.Select(t => t.GetComponent<PassengerArea_Controller>()).ToArray();
	}
	static bool Shows(PassengerArea_Controller z) { return z.GetComponent<SpriteRenderer>().enabled; }
	static Transform NextPickUp() { return Zones().Where(z => Shows(z) && z.transform.position.x > 3).Select(z => z.transform).FirstOrDefault(); }
	static Transform DropZone() { return Zones().Where(z => Shows(z) && z.GetComponent<SpriteRenderer>().sprite == z.dropAreaSpr).Select(z => z.transform).FirstOrDefault(); }

	// The player drives on and lifts the finger when the zone is at braking distance (the car stands at x 0).
	static void StopAt(Func<Transform> zone, string side = "right")
	{
		GameHost.Run("touch " + side);
		Assert.True(GameHost.Until(() =>
		{
			float v = WorldSpeed_Controller.currentWorldSpeed, d = v * Time.deltaTime;
			for (float s = v; s > 0; d += s * Time.deltaTime) s = Mathf.Max(0, s - Car_Controller.instance.myBrakeSpeed * Time.deltaTime);
			return zone() != null && zone().position.x <= d;
		}, 120));
		GameHost.Run("touch none");
		Assert.True(GameHost.Until(() => Car_Controller.carState == CarState.Stay, 5));
		Assert.True(Car_Controller.instance.carObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("stay"));
		GameHost.Frames(2);
	}

	[Fact]
	public void AReturningPlayerStartsAtTheMenuWithTheSaveAndTheWelcomeVoice()
	{
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try { StartGame(Boot.TutorialsDone + ",\"money\":1234,\"playerLevel\":3"); }
		finally { Console.SetOut(console); }
		Assert.Equal(1234, PlayerProperty_Controller.instance.MoneyStr);
		Assert.Equal(3, ExprienceController.PlayerLevel);
		Assert.Equal("1234", MenuCanvasController.instance.totalMoneyText.text);
		Assert.True(MenuCanvasController.instance.firstPage.activeInHierarchy);
		Assert.Equal(GameState.Easy, GameController.gameState);
		Assert.Contains("[Audio] play welcomSounds[0]", output.ToString());
	}

	[Fact]
	public void ASoloRunGoesFromThePlayButtonToGameOver()
	{
		StartGame(Boot.TutorialsDone + ",\"money\":20000");
		PlayerProperty_Controller property = PlayerProperty_Controller.instance;
		GameHost.Run("tap GameController.GoForPlayGame");
		GameHost.Run("tap ItemShopController.BuyExtraLive");
		GameHost.Run("tap ItemShopController.BuyCoinMagnetItem");
		Assert.Equal(1, property.ExtraLive);
		Assert.Equal(1, property.CoinMagnetItem);
		GameHost.Run("tap GameController.StartGame");
		Assert.True(GameController.GameStarted);
		Transform[] firstParts = LevelPooler.instance.spawnedParts.ToArray();

		// Each side's touch drives on and steers towards its lane.
		GameHost.Run("touch left");
		GameHost.Wait(0.5f);
		Assert.True(Car_Controller.instance.transform.position.y > 0);
		GameHost.Run("touch right");
		GameHost.Wait(1);
		Assert.True(Car_Controller.instance.transform.position.y < 0);

		// Stopping by a pick-up zone raises the horn; hooting takes the passenger.
		StopAt(NextPickUp);
		Assert.True(CarHorn.instance.HornIsActive());
		GameHost.Run("tap CarHorn.Hoot");
		Assert.True(Car_Passenger_Ctrl.havePassenger);
		int fare = Car_Passenger_Ctrl.passengerRent, money = property.MoneyStr, exp = ExprienceController.instance.CurrentExprience;

		// Stopping on the destination drops them: the popups pay the fare and a fifth more, and experience rises.
		StopAt(DropZone);
		Assert.False(Car_Passenger_Ctrl.havePassenger);
		GameHost.Wait(2);
		Assert.Equal(money + fare + fare / 5, property.MoneyStr);
		Assert.Equal(exp + 15, ExprienceController.instance.CurrentExprience);

		GameHost.Run("contact Coin");
		Assert.Equal(money + fare + fare / 5 + 1, property.MoneyStr);

		// The road recycles its parts, the levels pass and the difficulty rises.
		GameHost.Run("touch left");
		Assert.True(GameHost.Until(() => GameController.gameState == GameState.Normal, 90));
		Assert.Equal(6, LevelPooler.passedLevel);
		Assert.False(firstParts[0].gameObject.activeSelf);
		Assert.Contains(LevelPooler.instance.spawnedParts, p => !firstParts.Contains(p));
		Assert.True(ScoreController.instance.Metre > 250);

		// An accident with an extra life spends it and the run goes on; the next one ends it.
		GameHost.Run("contact PplCar");
		Assert.Equal(0, property.ExtraLive);
		GameHost.Wait(1);
		Assert.False(GameController.GameIsOver);
		Assert.True(WorldSpeed_Controller.currentWorldSpeed > 0);
		GameHost.Run("contact PplCar");
		Assert.True(GameController.GameIsOver);
		GameHost.Wait(2);

		// The report (no mission was done), the best score and the save.
		Assert.False(Mission_Controller.instance.IsAnyMissionDone());
		Assert.True(GameOverPage_Controller.instance.gameOverPage.activeSelf);
		Assert.True(GameOverPage_Controller.instance.singlePlayerReportPanel.activeSelf);
		float best = Mathf.Ceil(ScoreController.instance.Score);
		Assert.Equal(best.ToString(), GameOverPage_Controller.instance.bestScore.text);
		Assert.Equal(best, PlayerPrefs.GetFloat("bestScore"));
		Assert.Equal(property.MoneyStr, PlayerPrefs.GetInt("money"));
		Assert.Equal(0, PlayerPrefs.GetInt("extraLive"));
	}

	[Fact]
	public void AFirstStartPlaysTheGameplayTutorial()
	{
		StartGame();
		Assert.Equal(GameState.Tutorial, GameController.gameState);
		Assert.Equal("city_tutorialPart[0]", LevelPooler.instance.spawnedParts[0].name);
		Assert.True(GameHost.Until(() => Car_Controller.canGoRight, 10));
		Assert.False(Car_Controller.canGoLeft);
		StopAt(NextPickUp);
		GameHost.Run("contact GoRightEnd");
		Assert.Equal(TutorialState.LeftTouch, GamePlayTutorialCtrl.tutState);
		Assert.True(GameHost.Until(() => Car_Controller.canGoLeft, 10));
		StopAt(NextPickUp, "left");
		GameHost.Run("contact GoLeftEnd");
		Assert.Equal(TutorialState.PassenerPick, GamePlayTutorialCtrl.tutState);
		Assert.True(GameHost.Until(() => Car_Controller.canGoRight && Car_Controller.canGoLeft, 10));
		GameHost.Run("tap CarHorn.Hoot");
		Assert.True(Car_Passenger_Ctrl.havePassenger);
		GameHost.Run("contact DropPassenger");
		Assert.Equal(TutorialState.DropPassenger, GamePlayTutorialCtrl.tutState);
		StopAt(DropZone);
		Assert.False(Car_Passenger_Ctrl.havePassenger);

		// A crash at the cross road restarts that step; the extra life is spent on the next step's crash.
		GameHost.Run("contact CrossRoad");
		GameHost.Run("touch right");
		GameHost.Wait(1);
		GameHost.Run("contact PplCar");
		Assert.Equal(TutorialState.CrossRoad, GamePlayTutorialCtrl.tutState);
		Assert.Equal(1, PlayerProperty_Controller.instance.ExtraLive);
		GameHost.Run("contact EndCrossRoad");
		GameHost.Run("contact PplCar");
		Assert.Equal(0, PlayerProperty_Controller.instance.ExtraLive);
		Assert.True(GameHost.Until(() => GamePlayTutorialCtrl.tutState == TutorialState.Death, 10));
		Assert.False(GameController.GameIsOver);
		GameHost.Run("contact PplCar");
		Assert.True(GameController.GameIsOver);
		// A second crash in the death step spends no extra life.
		PlayerProperty_Controller.instance.AddExtraLive(1);
		GameHost.Run("contact PplCar");
		Assert.Equal(1, PlayerProperty_Controller.instance.ExtraLive);

		// The end: the menu opens with its tutorial, and the next start skips the gameplay tutorial.
		Assert.True(GameHost.Until(() => GamePlayTutorialCtrl.isGamePlayTutDone, 10));
		Assert.Equal(GameState.Beginner, GameController.gameState);
		Assert.True(MenuCanvasController.instance.firstPage.activeInHierarchy);
		Assert.Equal(1300, PlayerPrefs.GetInt("money"));
		Assert.Equal(1, PlayerPrefs.GetInt("gameplayTutorial"));
		Assert.True(UserInterfaceTutorial.instance.uiTutSteps.Single(s => s.tag == "BuyingCar_1").isActive);
	}

	[Fact]
	public void TheMenuTutorialLeadsThroughTheGarageTheItemsAndPlay()
	{
		StartGame("\"gameplayTutorial\":1,\"startUITutorial\":1,\"money\":1300");
		UserInterfaceTutorial ui = UserInterfaceTutorial.instance;
		Func<string, Tutui> step = tag => ui.uiTutSteps.Single(s => s.tag == tag);
		Assert.True(step("BuyingCar_1").isActive);
		Assert.False(step("BuyingCar_1").unInteractableButtons[0].interactable);

		// Each press runs the button's own call, then the step's button runs the end action the step put on it,
		// which opens the next step.
		string[][] presses =
		{
			new[] { "MenuCanvasController.OpenGarage", "BuyingCar_1" }, new[] { "CarShopUiController.BuyOrSelectCar", "BuyingCar_2" },
			new[] { "MenuCanvasController.CloseGarage", "BuyingCar_3" }, new[] { "GameController.GoForPlayGame", "PlaySinglePlayer" },
			new[] { null, "ItemPanelIntro" }, new[] { null, "WatchExtraLiveInfo" }, new[] { null, "GoToBuyMagnet" },
			new[] { "ItemShopController.BuyCoinMagnetItem", "BuyingMagnet" }, new[] { null, "GoToMusic" }, new[] { null, "ChangeMusic" },
			new[] { "MenuCanvasController.OpenMissionsPage", "OpenMissionPanel" }, new[] { "MenuCanvasController.CloseMissionsPage", "CloseMissionPanel" },
			new[] { "GameController.StartGame", "PlayGame" },
		};
		foreach (string[] p in presses)
		{
			Assert.True(step(p[1]).isActive, p[1]);
			if (p[0] != null) GameHost.Run("tap " + p[0]);
			GameHost.Run("tap UserInterfaceTutorial.uiTutSteps[" + Array.FindIndex(ui.uiTutSteps, s => s.tag == p[1]) + "].actionButton");
			Assert.False(step(p[1]).isActive);
			Assert.True(step(p[1]).unInteractableButtons[0].interactable);
		}
		Assert.True(PlayerProperty_Controller.instance.CheckUnlockCar(GameHost.Find<CarShopUiController>().cars[0].GetComponent<CarInfo>().carModel));
		Assert.Equal(1, PlayerProperty_Controller.instance.CoinMagnetItem);
		Assert.False(UITutorialCtrl.singlePlayerUiTut);
		Assert.Equal(0, PlayerPrefs.GetInt("singlePlayerUiTut"));
		Assert.Equal(0, PlayerPrefs.GetInt("buyingCarStep"));
	}

	// A market passenger pool of a single entry spawns (its loop reaches entry 0), at the special fare; a spot forced to
	// the car's own character, with a car that has none, stays empty and hidden.
	[Fact]
	public void ASingleEntryMarketPassengerPoolSpawns()
	{
		StartGame(Boot.TutorialsDone);
		TelvelinMarketController.pinkPantherPassenger = true;
		Passenger_Spawner spawner = GameHost.Find<Passenger_Spawner>();
		PassengerArea_Controller area = spawner.PassengerArea.GetComponent<PassengerArea_Controller>();
		GameObject pink = spawner.pinkPanther_passenger[0];
		spawner.pinkPanther_passenger = new[] { pink };
		for (int i = 0; i < 100 && area.Passenger != pink.transform; i++)
		{
			area.ReleaseMyPassenger();
			spawner.RevertPassenger();
			GameHost.Frames(1);
		}
		Assert.Equal(pink.transform, area.Passenger);
		Assert.True(pink.activeSelf);
		Assert.Equal(pink.GetComponent<Passenger_Controller_v2>().myName, area.myPassengerName);
		Assert.Equal(PassengerClass.Special, spawner.passengerClass);
		Assert.Equal(spawner.destinationLenght * spawner.specialClassCostRefrence, spawner.travelCost);

		spawner.forceClass = true;
		spawner.passengerClass = PassengerClass.Special;
		area.ReleaseMyPassenger();
		spawner.RevertPassenger();
		Assert.False(pink.activeSelf);
		Assert.False(Shows(area));
	}

	// The second kind of zone and spawner (no scene holds them), on a part of their own, sharing the first spot's pools.
	static PassengerArea_Controller_v2 ZoneV2(Vector3 at)
	{
		var zone = new GameObject("zoneV2");
		zone.transform.SetParent(new GameObject("partV2").transform);
		zone.transform.position = at;
		zone.AddComponent<SpriteRenderer>();
		var spawner = new GameObject("spawnerV2");
		spawner.SetActive(false);
		spawner.transform.SetParent(zone.transform);
		PassengerArea_Controller_v2 area = zone.AddComponent<PassengerArea_Controller_v2>();
		area.myPassengerSpawner = spawner.AddComponent<Passenger_Spawner_V2>();
		area.myPassengerSpawner.PassengerArea = zone.transform;
		Passenger_Spawner first = GameHost.Find<Passenger_Spawner>();
		area.myPassengerSpawner.veryLowClassMan_passenger = first.veryLowClassMan_passenger;
		area.myPassengerSpawner.veryLowClassWoman_passenger = first.veryLowClassWoman_passenger;
		return area;
	}

	// Zones of the second kind: one passed with a passenger aboard counts once; as the destination it shows, though it spawned hidden.
	[Fact]
	public void ZonesOfTheSecondKindCountOnceShowTheDestinationAndFillAForcedSpot()
	{
		StartGame(Boot.TutorialsDone);
		GameHost.Run("tap GameController.GoForPlayGame");
		GameHost.Run("tap GameController.StartGame");
		StopAt(NextPickUp);
		GameHost.Run("tap CarHorn.Hoot");
		GameHost.Frames(2);
		Assert.False(Car_Passenger_Ctrl.destinationFound);
		GameController.instance.passegerAreaCounter = Car_Passenger_Ctrl.passengerDestinationLenght - 1;
		PassengerArea_Controller_v2 area = ZoneV2(new Vector3(7, 0, 0));
		GameHost.Frames(5);
		Assert.Equal(Car_Passenger_Ctrl.passengerDestinationLenght, GameController.instance.passegerAreaCounter);
		Assert.True(area.GetComponent<SpriteRenderer>().enabled);
		Assert.True(Car_Passenger_Ctrl.destinationFound);

		// A spot forced to a class whose passengers are all out spawns one once one is free.
		area = ZoneV2(new Vector3(12, 0, 0));
		Passenger_Spawner_V2 spawner = area.myPassengerSpawner;
		GameObject[] pool = spawner.veryLowClassMan_passenger.Concat(spawner.veryLowClassWoman_passenger).ToArray();
		foreach (GameObject p in pool) p.SetActive(true);
		spawner.forceClass = true;
		spawner.passengerClass = PassengerClass.One;
		spawner.gameObject.SetActive(true);
		MenuTests.Run("wait 1");
		Assert.Null(area.Passenger);
		foreach (GameObject p in pool) p.SetActive(false);
		GameHost.Wait(0.5f);
		Assert.NotNull(area.Passenger);
		Assert.True(area.Passenger.gameObject.activeSelf);
		Assert.Equal(spawner.destinationLenght * spawner.classOneCostRefrence, spawner.travelCost);
	}
}
