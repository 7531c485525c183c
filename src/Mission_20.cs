/*
 * Passes once MissionDataBase.totalCountOfNitroUsed reaches a target that Init computes with
 * CalculateValue from the saved level. Init also sets permitCountingTotalNitro. End raises and
 * saves the level up to maxLevel (9), then zeroes the total, clears the permit and resets the
 * saved nitro total through SaveLoad_Controller.
 */
using UnityEngine;

public class Mission_20 : Mission
{
	private static string myName = "mission20";
	private static int myLevel = 0;
	private int baseValue = 1;
	private int mulValue = 1; // added value per level
	private static int missionValue;
	
	private int maxLevel = 9;
	
	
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
		// Progress display stops at the target, e.g. 12 uses against a target of 10 shows 10.
		return Mathf.Min (MissionValue, MissionDataBase.totalCountOfNitroUsed).ToString ();
	}
	
	public override string NessecaryAmount ()
	{
		return MissionValue.ToString();
	}
	
	public override void Init ()
	{
		MissionValue = CalculateValue (baseValue, mulValue, MyLevel);
		MissionDataBase.permitCountingTotalNitro = true;
	}
	
	
	public override void End ()
	{
		if (MyLevel < maxLevel) 
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		MissionDataBase.totalCountOfNitroUsed = 0; // reset
		MissionDataBase.permitCountingTotalNitro = false;
		SaveLoad_Controller.instance.ResetSavedTotalNitroUsed();
	}
	
	public override bool MyMission ()
	{		
		if(MissionDataBase.totalCountOfNitroUsed >= MissionValue)
			return true;
		else
			return false;
	}
}
