using System;
using UnityEngine;
using Xunit;

public class MissionTests
{
	[Fact]
	public void MissionsThirtyTwoToThirtyEightCompleteWhenTheirCounterRises()
	{
		Boot.Start(Boot.NewDevice(), Boot.MissionsLoaded);
		Mission_Controller missions = Mission_Controller.instance;

		// mission number, its target, one step of its counter
		var cases = new (int n, Func<int> target, Action raise)[]
		{
			(32, () => Mission_32.MissionValue, MissionDataBase.AddToCountOfUsedExtraLive),
			(33, () => Mission_33.MissionValue, MissionDataBase.AddToCountOfUsedComboPlus),
			(34, () => Mission_34.MissionValue, MissionDataBase.AddToCountOfTakeCoins),
			(35, () => Mission_35.MissionValue, () => MissionDataBase.AddToCountOfExactDropedPassenger(CarClass.Three)),
			(36, () => Mission_36.MissionValue, () => MissionDataBase.AddToCountOfExactDropedPassenger(CarClass.One)),
			(37, () => Mission_37.MissionValue, () => MissionDataBase.AddAccidentCar(PeopleCarType.Pride, true)),
			(38, () => Mission_38.MissionValue, () => MissionDataBase.AddAccidentCar(PeopleCarType.Nissan, false)),
		};
		foreach (var c in cases)
		{
			// The rotation gives slot one the number after the cursor.
			Mission_Controller.lastMissionNum = c.n - 1;
			missions.SetNewActiveMissionOne();
			Assert.Equal(c.n, Mission_Controller.currentMissionOneNum);
			Assert.NotEqual("", missions.GetCurrentMissionText(MissionNumber.One));

			for (int i = 1; i < c.target(); i++) c.raise();
			missions.IsAnyMissionDone();
			Assert.False(missions.mission_one_Done);
			c.raise();
			missions.IsAnyMissionDone();
			Assert.True(missions.mission_one_Done);
		}

		// Replacing the last one ends it: its level rises and is kept.
		missions.SetNewActiveMissionOne();
		Assert.Equal(1, Mission_38.MyLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("mission38_level"));
		Assert.Equal(0, MissionDataBase.totalCountOfNissanAccident);

		// While the total is counted, each registered flier adds to it and is kept.
		MissionDataBase.permitOfCountingTotalFlier = true;
		MissionDataBase.AddToCountOfRegisteredFlier(ContactType.Public);
		Assert.Equal(1, MissionDataBase.totalFlierRegister);
		Assert.Equal(1, PlayerPrefs.GetInt("totalFlierRegister"));
	}

	[Fact]
	public void APrideAccidentMissionCompletesByACrashIntoAPride()
	{
		Boot.Start(Boot.NewDevice(Boot.TutorialsDone + ",\"currentMissionOneNum\":4,\"extraLive\":1"), Boot.MissionsLoaded);
		MissionDataBase.totalCountOfPrideAccident = Mission_4.MissionValue - 1;
		foreach (string line in new[] { "tap GameController.GoForPlayGame", "tap GameController.StartGame", "touch right", "wait 3" })
			GameHost.Run(line);

		// A barrier spends the extra life and counts no car; the run goes on from the cloud part, and the first
		// car met after it is a Pride.
		GameHost.Run("contact Barrier");
		Assert.Equal(0, PlayerProperty_Controller.instance.ExtraLive);
		Assert.Equal(Mission_4.MissionValue - 1, MissionDataBase.totalCountOfPrideAccident);
		GameHost.Wait(1);
		GameHost.Run("contact PplCar");
		Assert.True(GameController.GameIsOver);
		Assert.Equal(Mission_4.MissionValue, MissionDataBase.totalCountOfPrideAccident);
		// The game over completes it: its level rises.
		GameHost.Wait(2);
		Assert.Equal(1, Mission_4.MyLevel);
	}
}
