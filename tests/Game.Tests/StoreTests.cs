using System;
using System.IO;
using UnityEngine.SceneManagement;
using Xunit;

public class StoreTests
{
	[Fact]
	public void ACoinPackPurchaseEndsUnpaid()
	{
		GameHost.Boot(Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
		Assert.True(GameHost.Until(() => SceneManager.GetActiveScene().name == "sce_game" && DialogBoxController.instance != null, 10));
		GameHost.Run("tap SoomlaInitialiaze.InitSoomla");
		int money = PlayerProperty_Controller.instance.MoneyStr;

		// The market never completes the payment: the game's cancel handler closes the open dialog...
		DialogBoxController.instance.dialogBoxObject.SetActive(true);
		GameHost.Run("tap SoomlaBuyItems.BuySmallPack");
		Assert.False(DialogBoxController.instance.dialogBoxObject.activeSelf);

		// ...and no coins arrive.
		GameHost.Wait(1);
		Assert.Equal(money, PlayerProperty_Controller.instance.MoneyStr);
	}
}
