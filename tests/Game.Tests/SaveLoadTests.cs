/*
 * Builds progress on one fresh device (chest coins, a bought item and car, a skipped mission, an
 * online name), then boots the same device folder again and checks each value came back. Both
 * boots wait until the missions have loaded.
 */
using UnityEngine;
using Xunit;

public class SaveLoadTests
{
	[Fact]
	public void ProgressComesBackAfterARestart()
	{
		// The fixture supplies the server that the name step needs.
		using (new ServerFixture())
		{
			string dir = Boot.NewDevice();
			Boot.Start(dir, Boot.MissionsLoaded);
			PlayerProperty_Controller property = PlayerProperty_Controller.instance;

			// Coins from a run's reward chest.
			GameHost.Find<ArkPanel_Controller>().OpenPanel(3000, 0, null);
			GameHost.Run("tap ArkPanel_Controller.OpenArk");
			GameHost.Wait(3);
			// Expecting exactly 3000 means the fresh device starts with no coins.
			Assert.Equal(3000, property.MoneyStr);

			GameHost.Run("tap ItemShopController.BuySlowMotionItem");
			GameHost.Run("tap CarShopUiController.BuyOrSelectCar");
			CarModel car = GameHost.Find<CarShopUiController>().cars[0].GetComponent<CarInfo>().carModel;
			Assert.True(property.CheckUnlockCar(car));

			// Skipping mission one on the missions page passes its level and moves the slot on.
			GameHost.Run("tap MissionPageController.BuyMissionOne");
			GameHost.Wait(4);
			Assert.Equal(1, Mission_1.MyLevel);

			// The name is set only once the online start has answered.
			Assert.True(GameHost.Until(() => InitializeOnline.Instance.isInited, 10));
			GameHost.Run("tap SetPlayerName.SetName Rostam");
			Assert.True(GameHost.Until(() => PlayerPrefs.GetString("playerName") == "Rostam", 5));

			int money = property.MoneyStr, slowMotion = property.SlowMotionItem;
			int missionOne = Mission_Controller.currentMissionOneNum;
			Assert.Equal(1, slowMotion);

			// Reusing dir makes this boot read the first session's save.
			Boot.Start(dir, Boot.MissionsLoaded);
			property = PlayerProperty_Controller.instance;
			Assert.Equal(money, property.MoneyStr);
			Assert.Equal(slowMotion, property.SlowMotionItem);
			Assert.True(property.CheckUnlockCar(car));
			Assert.Equal(car, PlayerProperty_Controller.selectedCar);
			Assert.Equal(1, Mission_1.MyLevel);
			Assert.Equal(missionOne, Mission_Controller.currentMissionOneNum);
			Assert.Equal("Rostam", SetPlayerName.playerName);
		}
	}
}
