using UnityEngine;

/// <summary>
/// The run's power-ups. Each Use method is the call of its HUD button: it spends one item, turns
/// the power on for the time of its level, counts it for the missions and runs the HUD timer,
/// whose end turns the power off. The levels (1 to 5) are raised in the item shop.
/// </summary>
public class ExtraPowers : MonoBehaviour {

	public static ExtraPowers instance;

	public static bool NitroMode, HandBrake, CoinMagnet, SlowMotion, ComboPlus;

	public static int NitroLevel = 1, SlowMoLevel = 1, CoinMagnetLevel = 1, SuperPowerLevel = 1;

	[Space(7)]
	public float nitroSpeed = 15f;
	public float slowMotion_speedScale = 0.4f;

	[Space(7)]
	public float nitroTime = 3, nitroLvl2Time = 4, nitroLvl3Time = 5, nitroLvl4Time = 6, nitroLvl5Time = 7;
	public float slowMotionTime = 5, slowMotionLvl2Time = 6, slowMotionLvl3Time = 7, slowMotionLvl4Time = 8, slowMotionLvl5Time = 10;
	public float coinMagnetLvl1Time = 8, coinMagnetLvl2Time = 10, coinMagnetLvl3Time = 12, coinMagnetLvl4Time = 14, coinMagnetLvl5Time = 16;
	public float superPowerLvl1Time = 5, superPowerLvl2Time = 6, superPowerLvl3Time = 7, superPowerLvl4Time = 8, superPowerLvl5Time = 10;

	void Awake() {
		instance = this;
	}

	public bool NitroIsUnlocked() {
		return ExprienceController.PlayerLevel >= ItemShopController.instance.minimumNitroRequirLevel;
	}

	public bool SlowMoIsUnlocked() {
		return ExprienceController.PlayerLevel >= ItemShopController.instance.minimumSlowMoRequirLevel;
	}

	public bool CoinMagnetIsUnlocked() {
		return ExprienceController.PlayerLevel >= ItemShopController.instance.minimumCoinMagnetRequirLevel;
	}

	public bool SuperPowerIsUnlocked() {
		return ExprienceController.PlayerLevel >= ItemShopController.instance.minimumSuperPowerRequirLevel;
	}

	/// <summary>
	/// The car drives on its own at nitroSpeed and can not steer, so it passes through the traffic
	/// as a ghost. After nitro the next brake is the hard one (HandBrake), down from nitro speed.
	/// </summary>
	public void UseNitro() {
		if (PlayerProperty_Controller.instance.NitroItem <= 0)
			return;
		PlayerProperty_Controller.instance.AddNitroItem(-1);
		SaveLoad_Controller.instance.SaveNitroItem();
		MissionDataBase.AddToCountOfUsedNitro();

		float time = LevelTime(NitroLevel, nitroTime, nitroLvl2Time, nitroLvl3Time, nitroLvl4Time, nitroLvl5Time);
		NitroMode = true;
		PlayerCar().SetGhostMode(true, time);
		GameCanvas_Controller.instance.NitroButtonActivation(false);
		// The timer starts before the counts refresh, so a last item's button stays while it runs.
		GameCanvas_Controller.instance.StartNitroTimer(time, EndNitro);
		GameCanvas_Controller.instance.ManagePlayerItemText_HUD();
	}

	void EndNitro() {
		NitroMode = false;
		HandBrake = true;
		GameCanvas_Controller.instance.NitroButtonActivation(true);
	}

	/// <summary>
	/// Slows the cars of every part on the road; LevelPooler slows the parts spawned meanwhile.
	/// </summary>
	public void UseSlowMotion() {
		if (PlayerProperty_Controller.instance.SlowMotionItem <= 0)
			return;
		PlayerProperty_Controller.instance.AddSlowMotion(-1);
		SaveLoad_Controller.instance.SaveSlowMotionItem();
		MissionDataBase.AddToCountOfUsedSlowMotion();

		SlowMotion = true;
		SendToRoadParts("SetSlowMotionToMyCars");
		TopCarStatue.instance.ActiveSlowMoStatue();
		GameCanvas_Controller.instance.SlowMotionButtonActivation(false);
		GameCanvas_Controller.instance.StartSlowMotionTimer(LevelTime(SlowMoLevel, slowMotionTime, slowMotionLvl2Time, slowMotionLvl3Time, slowMotionLvl4Time, slowMotionLvl5Time), EndSlowMotion);
		GameCanvas_Controller.instance.ManagePlayerItemText_HUD();
	}

	void EndSlowMotion() {
		SlowMotion = false;
		SendToRoadParts("UnSetSlowMotionToMyCars");
		TopCarStatue.instance.CloseStatue("SlowMotion");
		GameCanvas_Controller.instance.SlowMotionButtonActivation(true);
	}

	/// <summary>
	/// Coins near the car fly to it (Coin_Controller).
	/// </summary>
	public void UseCoinMagnet() {
		if (PlayerProperty_Controller.instance.CoinMagnetItem <= 0)
			return;
		PlayerProperty_Controller.instance.AddCoinMagnet(-1);
		SaveLoad_Controller.instance.SaveCoinMagnetItem();
		MissionDataBase.AddToCountOfUsedCoinMagnet();

		CoinMagnet = true;
		TopCarStatue.instance.ActiveCoinMagnetStatue();
		GameCanvas_Controller.instance.CoinMagnetButtonActivation(false);
		GameCanvas_Controller.instance.StartCoinMagnetTimer(LevelTime(CoinMagnetLevel, coinMagnetLvl1Time, coinMagnetLvl2Time, coinMagnetLvl3Time, coinMagnetLvl4Time, coinMagnetLvl5Time), EndCoinMagnet);
		GameCanvas_Controller.instance.ManagePlayerItemText_HUD();
	}

	void EndCoinMagnet() {
		CoinMagnet = false;
		TopCarStatue.instance.CloseStatue("CoinMagnet");
		GameCanvas_Controller.instance.CoinMagnetButtonActivation(true);
	}

	/// <summary>
	/// The car is a ghost that crashes into nothing; Car ends the ghost mode after the time and
	/// a short blink.
	/// </summary>
	public void UseSuperPower() {
		if (PlayerProperty_Controller.instance.SuperPowerItem <= 0)
			return;
		PlayerProperty_Controller.instance.AddSuperPower(-1);
		SaveLoad_Controller.instance.SaveSuperPowerItem();
		MissionDataBase.AddToCountOfUsedSuperPower();

		float time = LevelTime(SuperPowerLevel, superPowerLvl1Time, superPowerLvl2Time, superPowerLvl3Time, superPowerLvl4Time, superPowerLvl5Time);
		PlayerCar().SetGhostMode(true, time);
		TopCarStatue.instance.ActiveSuperPowerStatue();
		GameCanvas_Controller.instance.SuperPowerButtonActivation(false);
		GameCanvas_Controller.instance.StartSuperPowerTimer(time, EndSuperPower);
		GameCanvas_Controller.instance.ManagePlayerItemText_HUD();
	}

	void EndSuperPower() {
		TopCarStatue.instance.CloseStatue("SuperPower");
		GameCanvas_Controller.instance.SuperPowerButtonActivation(true);
	}

	/// <summary>
	/// Between runs: every power off at once, without the end actions of the HUD timers.
	/// </summary>
	public void ResetExtraPowers() {
		NitroMode = false;
		HandBrake = false;
		CoinMagnet = false;
		SlowMotion = false;
		ComboPlus = false;
		PlayerCar().SetGhostMode(false, 0);
		Car.GhostMode = false;

		GameCanvas_Controller.instance.StopAllTimers();
		GameCanvas_Controller.instance.NitroButtonActivation(true);
		GameCanvas_Controller.instance.SlowMotionButtonActivation(true);
		GameCanvas_Controller.instance.CoinMagnetButtonActivation(true);
		GameCanvas_Controller.instance.SuperPowerButtonActivation(true);
		TopCarStatue.instance.ForceCloseStatue();
	}

	float LevelTime(int level, params float[] levelTimes) {
		return levelTimes[level - 1];
	}

	Car PlayerCar() {
		return Car_Controller.instance.carObject.GetComponent<Car>();
	}

	void SendToRoadParts(string message) {
		for (int i = 0; i < LevelPooler.instance.spawnedParts.Count; i++) {
			LevelPooler.instance.spawnedParts[i].SendMessage(message, SendMessageOptions.DontRequireReceiver);
		}
	}
}
