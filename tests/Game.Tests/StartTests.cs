using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in and the game keep static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
	[Fact]
	public void SplashLeadsThroughLoadingToTheGameScene()
	{
		GameHost.Boot(Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
		Assert.Equal("sce_splash", SceneManager.GetActiveScene().name);
		Assert.NotNull(GameHost.Find<SplashScreenController>());

		Assert.True(GameHost.Until(() => SceneManager.GetActiveScene().name == "sce_loading", 5));
		Assert.True(GameHost.Find<SplashScreenController>() == null);
		Assert.True(GameHost.Until(() => SceneManager.GetActiveScene().name == "sce_game", 5));
		Assert.True(GameHost.Find<Loading_controller>() == null);
		Assert.NotNull(GameHost.Find<GameController>());
	}
}
