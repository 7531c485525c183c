using System;
using Xunit;

public class OnlineTests : IDisposable
{
	readonly ServerFixture fixture = new ServerFixture();

	public OnlineTests()
	{
		Boot.Start(Boot.NewDevice(), Boot.Online);
	}

	public void Dispose()
	{
		fixture.Dispose();
	}

	// The server's clock moves on and the game asks Init_online again (its P key), which hands the new time to CountDownTimer.
	void TimePasses(TimeSpan time)
	{
		fixture.Server.State.TimeShift += time;
		GameHost.Run("key P");
		GameHost.Frames(3);
	}

	[Fact]
	public void OnlinePageOpensAfterAConnectionCheck()
	{
		GameHost.Run("tap SetPlayerName.SetName Rider");
		Assert.True(GameHost.Until(() => InitializeOnline.Instance.data.return_values.name == "Rider", 5));

		GameHost.Run("tap MenuCanvasController.OpenOnlinePage");
		Assert.True(GameHost.Until(() => MenuCanvasController.instance.onlinePage.activeSelf, 5));
		Assert.True(InternetConnection.isConnected);
		Assert.False(DialogBoxController.instance.dialogBoxObject.activeSelf);

		// The first open this session (Init_online not answered yet) opens it too, and the wait message closes.
		MenuCanvasController.instance.onlinePage.SetActive(false);
		InitializeOnline.Instance.isInited = false;
		GameHost.Run("tap MenuCanvasController.OpenOnlinePage");
		Assert.True(GameHost.Until(() => MenuCanvasController.instance.onlinePage.activeSelf, 5));
		Assert.False(DialogBoxController.instance.dialogBoxObject.activeSelf);

		// Without the server the check fails and the no-net message shows instead.
		MenuCanvasController.instance.onlinePage.SetActive(false);
		fixture.Server.Stop();
		GameHost.Run("tap MenuCanvasController.OpenOnlinePage");
		Assert.True(GameHost.Until(() => !InternetConnection.isConnected, 16));
		Assert.False(MenuCanvasController.instance.onlinePage.activeSelf);
		Assert.True(DialogBoxController.instance.dialogBoxObject.activeSelf);
	}

	// A failed request closes its wait panel: the leaderboard of a server that does not know the player (a new
	// one) and, with no server, the friend list and a message's details.
	[Fact]
	public void AFailedRequestClosesItsWaitPanel()
	{
		GameServer other = new ServerFixture().Server;
		GameHost.Run("tap Leaderboard_Controller.OpenOverallLeaderboard");
		GameHost.Wait(1);
		Assert.Equal("Unknown player", DialogBoxController.instance.messageText.text);
		Assert.False(Leaderboard_Controller.instance.waitPanel.activeSelf);

		other.Stop();
		foreach (string line in new[] { "tap OnlinePage_UI_Controller.OpenFriendList", "tap MenuCanvasController.OpenMessagePage",
			"tap MessageBoxController.systemTabButton", "tap MessageButtonsController[0].myButton", "wait 1" })
			GameHost.Run(line);
		Assert.False(FriendList_UI.instance.loadingPanel.activeSelf);
		Assert.False(MessagesPanelController.instance.waitPanelObject.activeSelf);
		Assert.False(MessagesPanelController.instance.messagesPanel.activeSelf);
	}

	[Fact]
	public void TicketsRefillOverTime()
	{
		TicketSystem_Controller tickets = TicketSystem_Controller.instance;
		tickets.ticketsPanel.SetActive(true);
		tickets.LoadTickets();
		Assert.True(tickets.UseTicket());
		Assert.True(tickets.UseTicket());
		GameHost.Frames(2);
		int interval = tickets.fillTime_minute * 60;
		Assert.InRange(tickets.GetFullTicketTime(), 2 * interval - 2, 2 * interval);

		TimePasses(TimeSpan.FromMinutes(tickets.fillTime_minute));
		Assert.InRange(tickets.GetFullTicketTime(), interval - 2, interval);

		TimePasses(TimeSpan.FromMinutes(tickets.fillTime_minute));
		Assert.Equal(0, tickets.GetFullTicketTime());
		Assert.All(tickets.tickets, t => Assert.Equal(1f, t.ticketImage.fillAmount));
	}

	[Fact]
	public void CoinShopShowsThePricesInitOnlineSent()
	{
		GameHost.Run("tap MenuCanvasController.OpenCoinShop");
		GameHost.Frames(2);
		CoinPacksCostFetcher prices = CoinPacksCostFetcher.instance;
		Assert.True(prices.smallPackPriceText.gameObject.activeInHierarchy);
		Assert.EndsWith("10000", prices.smallPackPriceText.text);
		Assert.EndsWith("150000", prices.veryVeryLargePackPriceText.text);
		Assert.Equal("6000", prices.largePackTitleText.text);
		Assert.Equal(80000, CoinPacksCostFetcher.veryLargeCoinPackPrice);

		// The custom pack can be bought until its expiry date, not after: five seconds before it the game's
		// clock counts down to it and closes the pack.
		Assert.True(CustomPackageDataFetcher.instance.buyCustomPackButton.interactable);
		CountDownTimer.instance.SetSeverCurrentTime(InitializeOnline.Instance.data.return_values.item_prices.custumpack_expire_date - 5);
		GameHost.Wait(4);
		Assert.True(CustomPackageDataFetcher.instance.buyCustomPackButton.interactable);
		GameHost.Wait(2);
		Assert.False(CustomPackageDataFetcher.instance.buyCustomPackButton.interactable);
	}
}
