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
	}
}
