using System;
using System.IO;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in and the game keep static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The tests' shared start: a new device (data folder), booted through the splash into sce_game.</summary>
public static class Boot
{
	/// <summary>Both tutorials done, as an earlier session saved it (playerprefs.json ints).</summary>
	public const string TutorialsDone = "\"gameplayTutorial\":1,\"singlePlayerUiTut\":0";

	/// <summary>A new data folder; prefs, if given, are the ints of its playerprefs.json.</summary>
	public static string NewDevice(string prefs = null)
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		if (prefs != null) File.WriteAllText(Path.Combine(dir, "playerprefs.json"), "{\"ints\":{" + prefs + "}}");
		return dir;
	}

	/// <summary>Boots that device and runs frames until sce_game is up and ready (if given) holds.</summary>
	public static void Start(string device, Func<bool> ready = null)
	{
		GameHost.Boot(device);
		Assert.True(GameHost.Until(() => SceneManager.GetActiveScene().name == "sce_game" && (ready == null || ready()), 10));
	}

	/// <summary>StartGameLoad has run: the mission slots have their missions.</summary>
	public static bool MissionsLoaded()
	{
		return Mission_Controller.instance != null && Mission_Controller.instance.CheckHaveMission(MissionNumber.One);
	}

	/// <summary>Init_online has answered.</summary>
	public static bool Online() { return InitializeOnline.Instance.isInited; }
}

/// <summary>The server stand-in, in this process on a free port, with http_proxy pointing at it.</summary>
public class ServerFixture : IDisposable
{
	public readonly GameServer Server = new GameServer(0);

	public ServerFixture()
	{
		Server.Start();
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Server.Port);
	}

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("http_proxy", null);
		Server.Stop();
	}
}
