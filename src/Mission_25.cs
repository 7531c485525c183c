/*
 * Passes once MissionDataBase.tempCountOfSlowMotionUsed reaches a level-based target from
 * CalculateValue_linear. Init computes the target. End raises and saves the level while it is
 * below maxLevel (6), then zeroes the counter, with no permit flag or saved total involved.
 */
using UnityEngine;

public class Mission_25 : Mission
{
	private static string myName = "mission25";
	private static int myLevel = 0;
	private int baseValue = 1;
	private int mulValue = 1; // added value per level
	private static int missionValue;
	
	private int maxLevel = 6;
	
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
		// No progress count is shown.
		return "";
	}

	public override string NessecaryAmount ()
	{
		return MissionValue.ToString();
	}
	
	public override void Init ()
	{
		MissionValue = CalculateValue_linear (baseValue, mulValue, MyLevel);
	}

	public override void End ()
	{
		if (MyLevel < maxLevel) 
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		MissionDataBase.tempCountOfSlowMotionUsed = 0; // reset
	}

	public override bool MyMission ()
	{
		// The comparison is inclusive, so reaching exactly the target passes.
		if(MissionDataBase.tempCountOfSlowMotionUsed >= MissionValue)
			return true;
		else
			return false;
	}
}
