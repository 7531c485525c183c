/*
 * Passes once MissionDataBase.totalTraveledDistance reaches a level-based target computed with
 * CalculateValue. Init computes the target and turns on permitOfCountingTotalTraveledDistance. End
 * raises and saves the level up to maxLevel (11), then zeroes the distance, turns counting off and
 * clears the saved distance through SaveLoad_Controller.
 */
using UnityEngine;

public class Mission_22 : Mission
{
	private static string myName = "mission22";
	private static int myLevel = 0;
	private int baseValue = 3000;
	private int mulValue = 500; // added value per level
	private static int missionValue;
	
	private int maxLevel = 11;
	
	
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
		// Shown progress is capped at the target, so 3500 travelled against a 3000 target shows
		// 3000.
		return Mathf.Min (MissionValue, MissionDataBase.totalTraveledDistance).ToString ();
	}
	
	public override string NessecaryAmount ()
	{
		return MissionValue.ToString();
	}
	
	public override void Init ()
	{
		MissionValue = CalculateValue (baseValue, mulValue, MyLevel);
		MissionDataBase.permitOfCountingTotalTraveledDistance = true;
	}
	
	
	public override void End ()
	{
		if (MyLevel < maxLevel) 
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		MissionDataBase.totalTraveledDistance = 0; // reset
		MissionDataBase.permitOfCountingTotalTraveledDistance = false;
		SaveLoad_Controller.instance.ResetSavedTotalTraveledDistance ();
	}
	
	public override bool MyMission ()
	{
		if(MissionDataBase.totalTraveledDistance >= MissionValue)
			return true;
		else
			return false;
	}
}
