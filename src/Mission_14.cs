/*
 * Tracks a mission whose target grows with its saved level and which passes once
 * MissionDataBase.totalCountKhakAccident reaches that target. Init sets the target and turns on
 * permitCountingTotalKhakAccident. End raises the level up to maxLevel (11), then zeroes the
 * count, turns the permit off and clears the saved total through SaveLoad_Controller.
 */
using UnityEngine;

public class Mission_14 : Mission
{
	private static string myName = "mission14";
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
		// Caps the shown progress at the target, e.g. a target of 5 with 7 counted shows 5.
		return Mathf.Min (MissionValue, MissionDataBase.totalCountKhakAccident).ToString ();
	}
	
	public override string NessecaryAmount ()
	{
		return MissionValue.ToString();
	}
	
	public override void Init ()
	{
		MissionValue = CalculateValue_linear (baseValue, mulValue, MyLevel);
		MissionDataBase.permitCountingTotalKhakAccident = true;
	}
	
	
	public override void End ()
	{
		if (MyLevel < maxLevel) 
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		MissionDataBase.totalCountKhakAccident =0; // reset
		MissionDataBase.permitCountingTotalKhakAccident =false;
		SaveLoad_Controller.instance.ResetSavedTotalKhakBarrierAccident();
	}
	
	public override bool MyMission ()
	{
		if(MissionDataBase.totalCountKhakAccident >= MissionValue)
			return true;
		else
			return false;
	}
}
