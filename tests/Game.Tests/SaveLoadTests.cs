using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SaveLoadTests
{
	// Boots into sce_game; StartGameLoad has run once the mission slots have their missions.
	static void StartGame(string dir)
	{
		GameHost.Boot(dir);
		Assert.True(GameHost.Until(() => SceneManager.GetActiveScene().name == "sce_game"
			&& Mission_Controller.instance != null && Mission_Controller.instance.CheckHaveMission(MissionNumber.One), 10));
	}

	[Fact]
	public void ProgressComesBackAfterARestart()
	{
		var server = new GameServer(0);
		server.Start();
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + server.Port);
		try
		{
			string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
			StartGame(dir);
			PlayerProperty_Controller property = PlayerProperty_Controller.instance;

			// Coins from a run's reward chest.
			GameHost.Find<ArkPanel_Controller>().OpenPanel(3000, 0, null);
			GameHost.Run("tap ArkPanel_Controller.OpenArk");
			GameHost.Wait(3);
			Assert.Equal(3000, property.MoneyStr);

			GameHost.Run("tap ItemShopController.BuySlowMotionItem");
			GameHost.Run("tap CarShopUiController.BuyOrSelectCar");
			CarModel car = GameHost.Find<CarShopUiController>().cars[0].GetComponent<CarInfo>().carModel;
			Assert.True(property.CheckUnlockCar(car));

			// Skipping mission one on the missions page passes its level and moves the slot on.
			GameHost.Run("tap MissionPageController.BuyMissionOne");
			GameHost.Wait(4);
			Assert.Equal(1, Mission_1.MyLevel);

			Assert.True(GameHost.Until(() => InitializeOnline.Instance.isInited, 10));
			GameHost.Run("tap SetPlayerName.SetName Rostam");
			Assert.True(GameHost.Until(() => PlayerPrefs.GetString("playerName") == "Rostam", 5));

			int money = property.MoneyStr, slowMotion = property.SlowMotionItem;
			int missionOne = Mission_Controller.currentMissionOneNum;
			Assert.Equal(1, slowMotion);

			StartGame(dir);
			property = PlayerProperty_Controller.instance;
			Assert.Equal(money, property.MoneyStr);
			Assert.Equal(slowMotion, property.SlowMotionItem);
			Assert.True(property.CheckUnlockCar(car));
			Assert.Equal(car, PlayerProperty_Controller.selectedCar);
			Assert.Equal(1, Mission_1.MyLevel);
			Assert.Equal(missionOne, Mission_Controller.currentMissionOneNum);
			Assert.Equal("Rostam", SetPlayerName.playerName);
		}
		finally
		{
			Environment.SetEnvironmentVariable("http_proxy", null);
			server.Stop();
		}
	}
}
