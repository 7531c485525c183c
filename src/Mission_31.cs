/*
 * Passes once MissionDataBase.totalPickUpPassengerCount_CarFive reaches a level-based target from
 * CalculateValue. Init computes the target and turns on
 * permitCountingTotalPassengerPickedUp_CarFive. End raises and saves the level up to maxLevel
 * (13), then zeroes the total, turns counting off and clears the saved total for
 * PassengerRelateData.TotalPickUp_CarFive.
 */
using UnityEngine;

public class Mission_31 : Mission
{
	private static string myName = "mission31";
	private static int myLevel = 0;
	private int baseValue = 5;
	private int mulValue = 1; // added value per level
	private static int missionValue;
	private int maxLevel = 13;
	
	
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
		// Progress shown is capped at the target, so 8 pickups against a target of 6 show 6.
		return Mathf.Min (MissionValue, MissionDataBase.totalPickUpPassengerCount_CarFive).ToString ();
	}
	
	public override string NessecaryAmount ()
	{
		return MissionValue.ToString();
	}
	
	public override void Init ()
	{
		MissionValue = CalculateValue (baseValue, mulValue, MyLevel);
		MissionDataBase.permitCountingTotalPassengerPickedUp_CarFive = true;
	}

	public override void End ()
	{
		if (MyLevel < maxLevel) 
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		MissionDataBase.totalPickUpPassengerCount_CarFive = 0; // reset
		MissionDataBase.permitCountingTotalPassengerPickedUp_CarFive = false;
		// The saved total is reset after the in-memory one, so neither carries into the next
		// attempt.
		SaveLoad_Controller.instance.ResetMissionTotalData_Passenger (PassengerRelateData.TotalPickUp_CarFive);

	}

	public override bool MyMission ()
	{
		if(MissionDataBase.totalPickUpPassengerCount_CarFive >= MissionValue)
			return true;
		else
			return false;
	}
}
