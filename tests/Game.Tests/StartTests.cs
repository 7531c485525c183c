/*
 * Boots a fresh device and checks that scenes go from splash to loading to game, and that each
 * earlier scene's controller is gone once the next scene is active.
 */
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
	[Fact]
	public void SplashLeadsThroughLoadingToTheGameScene()
	{
		GameHost.Boot(Boot.NewDevice());
		Assert.Equal("sce_splash", SceneManager.GetActiveScene().name);
		Assert.NotNull(GameHost.Find<SplashScreenController>());

		// Each wait has a limit of 5, so a scene change that stalls fails the test instead of
		// hanging it.
		Assert.True(GameHost.Until(() => SceneManager.GetActiveScene().name == "sce_loading", 5));
		Assert.True(GameHost.Find<SplashScreenController>() == null);
		Assert.True(GameHost.Until(() => SceneManager.GetActiveScene().name == "sce_game", 5));
		Assert.True(GameHost.Find<Loading_controller>() == null);
		Assert.NotNull(GameHost.Find<GameController>());
	}
}
