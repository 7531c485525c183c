/*
 * Passes once MissionDataBase.tempPassengerPickUpCount_CarThree reaches a level-based target from
 * CalculateValue_linear. Init computes the target. End raises and saves the level while it is
 * below maxLevel (10), then zeroes the counter. MyLevel and MissionValue are static, so every
 * instance shares them.
 */
using UnityEngine;

public class Mission_27 : Mission
{
	private static string myName = "mission27";
	private static int myLevel = 0;
	private int baseValue = 2;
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
		// Reset after the level step whether or not the level rose, so the next attempt counts
		// from 0.
		MissionDataBase.tempPassengerPickUpCount_CarThree = 0; // reset
	}

	public override bool MyMission ()
	{
		if(MissionDataBase.tempPassengerPickUpCount_CarThree >= MissionValue)
			return true;
		else
			return false;
	}
}
