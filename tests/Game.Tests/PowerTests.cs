using System.Linq;
using UnityEngine;
using Xunit;

public class PowerTests
{
	// A solo run past the gameplay tutorial, driving; the HUD holds two items of each power.
	static void StartSoloRun()
	{
		Boot.Start(Boot.NewDevice(Boot.TutorialsDone));
		GameHost.Wait(1);
		GameHost.Run("tap GameController.GoForPlayGame");
		GameHost.Frames(5);
		PlayerProperty_Controller p = PlayerProperty_Controller.instance;
		p.AddNitroItem(2); p.AddSlowMotion(2); p.AddCoinMagnet(2); p.AddSuperPower(2);
		GameHost.Run("tap GameController.StartGame");
		GameHost.Run("touch right");
		GameHost.Wait(1);
	}

	[Fact]
	public void NitroDrivesTheCarAsAGhostForItsLevelTime()
	{
		StartSoloRun();
		GameHost.Run("touch none");
		GameHost.Run("tap ExtraPowers.UseNitro");
		Assert.Equal(1, PlayerProperty_Controller.instance.NitroItem);
		Assert.Equal(1, MissionDataBase.tempCountOfNitroUsed);
		Assert.True(ExtraPowers.NitroMode && Car.GhostMode);
		Assert.False(GameCanvas_Controller.instance.nitroButton.interactable);

		GameHost.Wait(ExtraPowers.instance.nitroTime - 0.5f);
		Assert.True(ExtraPowers.NitroMode);
		Assert.True(WorldSpeed_Controller.currentWorldSpeed > Car_Controller.instance.myForwardSpeed); // no touch held, yet it speeds on
		Assert.True(GameHost.Until(() => !ExtraPowers.NitroMode, 1));
		Assert.True(GameCanvas_Controller.instance.nitroButton.interactable);
		// Without a touch the car brakes hard down from nitro speed and stops.
		Assert.True(GameHost.Until(() => WorldSpeed_Controller.currentWorldSpeed == 0, 5));
		Assert.False(ExtraPowers.HandBrake);
	}

	[Fact]
	public void SlowMotionSlowsTheLaneCarsUntilItsTimeRunsOut()
	{
		StartSoloRun();
		GameHost.Run("touch none"); // the car stops, so the parts stay on the road
		StreetLineEngine engine = LevelPooler.instance.spawnedParts.SelectMany(t => t.GetComponentsInChildren<StreetLineEngine>()).FirstOrDefault();
		Assert.True(engine != null, "the road parts' cars (City_Part_Controller.myCars) are lanes: StreetLineController + StreetLineEngine");
		float before = LaneMove(engine);

		GameHost.Run("tap ExtraPowers.UseSlowMotion");
		Assert.Equal(1, PlayerProperty_Controller.instance.SlowMotionItem);
		Assert.Equal(1, MissionDataBase.tempCountOfSlowMotionUsed);
		Assert.True(ExtraPowers.SlowMotion);
		GameHost.Wait(0.2f);
		Assert.Equal(before * ExtraPowers.instance.slowMotion_speedScale, LaneMove(engine), 3);

		Assert.True(GameHost.Until(() => !ExtraPowers.SlowMotion, ExtraPowers.instance.slowMotionTime + 0.1f));
		Assert.True(GameCanvas_Controller.instance.slowMotionButton.interactable);
		Assert.Equal(before, LaneMove(engine), 3);

		// A power used just after the last one closed keeps the badge shown.
		GameHost.Run("tap ExtraPowers.UseCoinMagnet");
		GameHost.Wait(0.6f);
		Assert.True(TopCarStatue.instance.statueHolder.gameObject.activeSelf);
	}

	// How far the lane moves along its street in one frame (its speed set by SetSpeed, scaled in slow motion).
	static float LaneMove(StreetLineEngine engine)
	{
		engine.ActiveEngine(true);
		Vector3 p = engine.transform.localPosition;
		GameHost.Frames(1);
		return (engine.transform.localPosition - p).magnitude;
	}

	[Fact]
	public void CoinMagnetPullsNearCoinsToTheCar()
	{
		StartSoloRun();
		GameHost.Run("tap ExtraPowers.UseCoinMagnet");
		Assert.Equal(1, PlayerProperty_Controller.instance.CoinMagnetItem);
		Assert.Equal(1, MissionDataBase.tempCountOfCoinMagnetUsed);
		Assert.True(ExtraPowers.CoinMagnet);

		Transform car = GameObject.FindWithTag("PlayerCar").transform;
		Coin_Controller coin = GameHost.Find<Coin_Controller>();
		coin.transform.position = car.position + new Vector3(3, 2, 0);
		float far = Vector3.Distance(coin.transform.position, car.position);
		GameHost.Frames(10);
		Assert.True(Vector3.Distance(coin.transform.position, car.position) < far - 0.5f);

		Assert.True(GameHost.Until(() => !ExtraPowers.CoinMagnet, ExtraPowers.instance.coinMagnetLvl1Time + 0.1f));
		Assert.True(GameCanvas_Controller.instance.coinMagnetButton.interactable);
	}

	[Fact]
	public void SuperPowerLetsTheCarPassThroughTraffic()
	{
		StartSoloRun();
		int lives = PlayerProperty_Controller.instance.ExtraLive;
		GameHost.Run("tap ExtraPowers.UseSuperPower");
		Assert.Equal(1, PlayerProperty_Controller.instance.SuperPowerItem);
		Assert.Equal(1, MissionDataBase.tempCountOfSuperPowerUsed);
		Assert.True(Car.GhostMode);

		GameHost.Run("contact PplCar");
		Assert.False(GameController.GameIsOver);
		Assert.Equal(lives, PlayerProperty_Controller.instance.ExtraLive);

		GameHost.Wait(ExtraPowers.instance.superPowerLvl1Time + 0.1f);
		Assert.True(GameCanvas_Controller.instance.superPowerButton.interactable);
		Assert.True(GameHost.Until(() => !Car.GhostMode, 1.3f)); // after the blink
	}

	[Fact]
	public void DroppedPassengersRaiseTheLevel()
	{
		StartSoloRun();
		ExprienceController exp = ExprienceController.instance;
		int need = exp.NextLevelExprience;
		int drops = 0;
		while (ExprienceController.PlayerLevel == 1)
		{
			Car_Passenger_Ctrl.instance.PickUpPassenger(3, 40, PassengerName.NormalClassMan);
			Car_Passenger_Ctrl.instance.DropPassenger();
			drops++;
		}
		Assert.Equal(2, ExprienceController.PlayerLevel);
		Assert.Equal(drops * 15 - need, exp.CurrentExprience);
		Assert.True(exp.NextLevelExprience > need);

		// After game over a text flies to the menu and hands on its amount, though a drop's text was still showing.
		GameHost.Run("contact PplCar");
		Assert.True(GameController.GameIsOver);
		int arrived = 0;
		ExprienceText_Controller.instance.ShowExprienceText(new Vector3(300, 0, 0), 20, 3, e => arrived = e);
		GameHost.Wait(5);
		Assert.Equal(20, arrived);
	}
}
