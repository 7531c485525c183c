/*
 * Passes once MissionDataBase.totalBreakLenght reaches a target that Init computes with
 * CalculateValue from the saved level. Init also turns on permitOfCountingTotalBreakLenght. End
 * raises and saves the level up to maxLevel (8), then zeroes the total, turns counting off and
 * clears the saved total through SaveLoad_Controller.
 */
using UnityEngine;

public class Mission_26 : Mission
{
	private static string myName = "mission26";
	private static int myLevel = 0;
	private int baseValue = 300;
	private int mulValue = 25; // added value per level
	private static int missionValue;
	
	private int maxLevel = 8;
	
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
		// Mathf.Min caps the shown progress at the target, so 350 against a target of 300 shows
		// 300.
		return Mathf.Min (MissionValue, MissionDataBase.totalBreakLenght).ToString ();
	}
	
	public override string NessecaryAmount ()
	{
		return MissionValue.ToString();
	}
	
	public override void Init ()
	{
		MissionValue = CalculateValue (baseValue, mulValue, MyLevel);
		MissionDataBase.permitOfCountingTotalBreakLenght = true;
	}
	
	
	public override void End ()
	{
		if (MyLevel < maxLevel) 
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		MissionDataBase.totalBreakLenght = 0; // reset
		MissionDataBase.permitOfCountingTotalBreakLenght = false;
		SaveLoad_Controller.instance.ResetSavedTotalBreakLenght ();
	}
	
	public override bool MyMission ()
	{
		if(MissionDataBase.totalBreakLenght >= MissionValue)
			return true;
		else
			return false;
	}
}
