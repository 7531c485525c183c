/*
 * A one-step mission that passes when the current Score is strictly above ScoreController's
 * BestScore. maxLevel is 1, so End raises MyLevel from 0 to 1 at most once and saves it. Init
 * still computes MissionValue, but MyMission never reads it.
 */
using UnityEngine;

public class Mission_21 : Mission
{
	private static string myName = "mission21";
	private static int myLevel = 0;
	private int baseValue = 0;
	private int mulValue = 0;
	private static int missionValue;
	private int maxLevel = 1;
	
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
		// No target number is shown, as MyMission does not use MissionValue.
		return "";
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
		// Equal scores fail; only a strictly higher Score passes.
		if(ScoreController.instance.Score > ScoreController.instance.BestScore)
			return true;
		else
			return false;
	}
}
