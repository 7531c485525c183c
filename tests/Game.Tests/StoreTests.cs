using Xunit;

public class StoreTests
{
	[Fact]
	public void ACoinPackPurchaseEndsUnpaid()
	{
		Boot.Start(Boot.NewDevice(), () => DialogBoxController.instance != null);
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
