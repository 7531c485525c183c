/*
 * Passes once MissionDataBase.totalCountOfBusAccident reaches a level-based target. Init computes
 * the target with CalculateValue_linear and turns on permitCountingTotalBusAccident. End raises
 * and saves the level up to maxLevel (11), then zeroes the total, turns counting off and clears
 * the saved bus-accident total through SaveLoad_Controller.
 */
using UnityEngine;

public class Mission_24 : Mission
{
	private static string myName = "mission24";
	private static int myLevel = 0;
	private int baseValue = 3;
	private int mulValue = 2; // added value per level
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
		// Shown progress never exceeds the target, e.g. 9 accidents against a target of 5 shows 5.
		return Mathf.Min (MissionValue, MissionDataBase.totalCountOfBusAccident).ToString ();
	}

	public override string NessecaryAmount ()
	{
		return MissionValue.ToString();
	}

	public override void Init ()
	{
		MissionValue = CalculateValue_linear (baseValue, mulValue, MyLevel);
		MissionDataBase.permitCountingTotalBusAccident = true;
	}


	public override void End ()
	{
		if (MyLevel < maxLevel) 
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		MissionDataBase.totalCountOfBusAccident = 0; // reset	
		MissionDataBase.permitCountingTotalBusAccident = false;
		SaveLoad_Controller.instance.ResetSavedTotalBusAccident();
	}

	public override bool MyMission ()
	{
		if(MissionDataBase.totalCountOfBusAccident >= MissionValue)
			return true;
		else
			return false;
	}
}
