/*
 * Passes once MissionDataBase.tempCountOfMinibusAccident reaches a level-based target. Init
 * computes the target from baseValue, mulValue and MyLevel. End raises and saves the level while
 * it is below maxLevel (4), then zeroes the counter.
 */
using UnityEngine;

public class Mission_19 : Mission
{
	private static string myName = "mission19";
	private static int myLevel = 0;
	private int baseValue = 1;
	private int mulValue = 1; // added value per level
	private static int missionValue;
	
	private int maxLevel = 4;
	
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
		// The counter is zeroed whether or not the level rose, so an attempt at maxLevel still
		// starts the next one from 0.
		MissionDataBase.tempCountOfMinibusAccident = 0; // reset
	}

	public override bool MyMission ()
	{
		if(MissionDataBase.tempCountOfMinibusAccident >= MissionValue)
			return true;
		else
			return false;
	}
}
