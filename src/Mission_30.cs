/*
 * Passes when ScoreController's current Score reaches a target that Init computes with
 * CalculateValue from the saved level. End raises and saves the level while it is below maxLevel
 * (16). It resets no counter, as the Score is read straight from ScoreController.
 */
using UnityEngine;

public class Mission_30 : Mission
{
	private static string myName = "mission30";
	private static int myLevel = 0;
	private int baseValue = 1000;
	private int mulValue = 500; // added value per level
	private static int missionValue;
	
	private int maxLevel = 16;
	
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
		MissionValue = CalculateValue (baseValue, mulValue, MyLevel);
	}
	
	
	public override void End ()
	{
		if (MyLevel < maxLevel) 
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
	}
	
	public override bool MyMission ()
	{
		// Unlike Mission_21, an equal score passes here because the comparison is >=.
		if(ScoreController.instance.Score >= MissionValue)
			return true;
		else
			return false;
	}
}
