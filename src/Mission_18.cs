/*
 * Passes once MissionDataBase.totalOverDropPassengerCount reaches a target from the saved level,
 * computed with CalculateValue rather than the linear variant. Init computes the target and turns
 * on permitCountingTotalPassengerOverDroped. End raises and saves the level up to maxLevel (10),
 * zeroes the count, turns counting off and clears the saved total for
 * PassengerRelateData.TotalOverDrop.
 */
using UnityEngine;

public class Mission_18 : Mission
{
	private static string myName = "mission18";
	private static int myLevel = 0;
	private int baseValue = 5;
	private int mulValue = 1; // added value per level
	private static int missionValue;
	
	private int maxLevel = 10;
	
	
	public static int MyLevel {
		get{ return DataHiderTool.DataHider.GetIntTrueValue("myLevel_" + myName, ref myLevel);}
		set{
			myLevel = value;
			DataHiderTool.DataHider.HideIntegerVariable("myLevel_" + myName, ref myLevel);
		}
	}
	public static int MissionValue {
		get{ return DataHiderTool.DataHider.GetIntTrueValue("missionValue_" + myName, ref missionValue);}
		set{
			missionValue = value;
			DataHiderTool.DataHider.HideIntegerVariable("missionValue_" + myName, ref missionValue);
		}
	}
	
	public override string DoneAmount ()
	{
		// The shown progress is capped at the target, so overshooting never shows more than the
		// goal.
		return Mathf.Min (MissionValue, MissionDataBase.totalOverDropPassengerCount).ToString ();
	}

	public override string NessecaryAmount ()
	{
		return MissionValue.ToString();
	}

	public override void Init ()
	{
		MissionValue = CalculateValue (baseValue, mulValue, MyLevel);
		MissionDataBase.permitCountingTotalPassengerOverDroped = true;
	}


	public override void End ()
	{
		if (MyLevel < maxLevel) 
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		MissionDataBase.totalOverDropPassengerCount = 0; // reset
		MissionDataBase.permitCountingTotalPassengerOverDroped = false;
		SaveLoad_Controller.instance.ResetMissionTotalData_Passenger (PassengerRelateData.TotalOverDrop);
	}

	public override bool MyMission ()
	{
		if(MissionDataBase.totalOverDropPassengerCount >= MissionValue)
			return true;
		else
			return false;
	}
}
