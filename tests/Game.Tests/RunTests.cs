using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RunTests
{
	static void Log(string s) { File.AppendAllText("/tmp/rj/diag.txt", s + "\n"); }
	static void State(string tag)
	{
		var lp = LevelPooler.instance;
		Log(tag + " t=" + Time.time + " speed=" + WorldSpeed_Controller.currentWorldSpeed + " state=" + GameController.gameState + " car=" + Car_Controller.instance.transform.position
			+ " carState=" + Car_Controller.carState + " parts=" + string.Join(",", lp.spawnedParts.Select(p => p.name + "@" + p.position.x.ToString("0.0")))
			+ " lvl=" + LevelPooler.currentGameLevel + "/" + LevelPooler.passedLevel + " metre=" + ScoreController.instance.Metre + " pass=" + Car_Passenger_Ctrl.havePassenger
			+ " horn=" + CarHorn.instance.HornIsActive() + " cam=" + Camera.main.transform.position);
	}

	[Fact]
	public void Diag()
	{
		File.WriteAllText("/tmp/rj/diag.txt", "");
		string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		File.WriteAllText(Path.Combine(dir, "playerprefs.json"), "{\"ints\":{\"gameplayTutorial\":1,\"singlePlayerUiTut\":0,\"money\":20000}}");
		GameHost.Boot(dir);
		GameHost.Wait(8);
		foreach (var l in new[] { "tap GameController.GoForPlayGame", "frames 5", "tap ItemShopController.BuyExtraLive", "tap GameController.StartGame", "frames 5", "touch right" }) GameHost.Run(l);
		for (int i = 0; i < 30; i++) { GameHost.Wait(1); State("s" + i); }
	}
}
