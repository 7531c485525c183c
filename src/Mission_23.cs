/*
 * Passes once MissionDataBase.tempPassengerPickUpCount reaches a target that Init computes with
 * CalculateValue from the saved level. End raises and saves the level while it is below maxLevel
 * (11), then zeroes that counter.
 */
using UnityEngine;

public class Mission_23 : Mission
{
	private static string myName = "mission23";
	private static int myLevel = 0;
	private int baseValue = 1;
	private int mulValue = 1; // added value per level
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
		// No progress count is shown for this mission.
		return "";
	}

	public override string NessecaryAmount ()
	{
		return MissionValue.ToString();
	}
	
	public override void Init ()
	{
		MissionValue = CalculateValue (baseValue, mulValue, MyLevel);
	}


	public override void End ()
	{
		if (MyLevel < maxLevel) 
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		// Zeroed even when the level is already at maxLevel, so each attempt counts pickups from
		// 0.
		MissionDataBase.tempPassengerPickUpCount = 0; // reset
	}

	public override bool MyMission ()
	{
		if(MissionDataBase.tempPassengerPickUpCount >= MissionValue)
			return true;
		else
			return false;
	}
}
