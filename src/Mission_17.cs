/*
 * Passes when the static ScoreController.BreakLenght reaches a level-based target. Init computes
 * the target and sets permitOfCountingBreakLenght. End raises and saves the level up to maxLevel
 * (12) and then only clears that permit.
 */
using UnityEngine;

public class Mission_17 : Mission
{
	private static string myName = "mission17";
	private static int myLevel = 0;
	private int baseValue = 100;
	private int mulValue = 25; // added value per level
	private static int missionValue;
	
	private int maxLevel = 12;
	
	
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
		// Returns an empty string, so no progress count is shown for this mission.
		return "";
	}
	
	public override string NessecaryAmount ()
	{
		return MissionValue.ToString();
	}
	
	public override void Init ()
	{
		MissionValue = CalculateValue_linear (baseValue, mulValue, MyLevel);
		MissionDataBase.permitOfCountingBreakLenght = true;
	}
	
	
	public override void End ()
	{
		if (MyLevel < maxLevel) 
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		// Only the permit flag is cleared here; BreakLenght itself is left as ScoreController
		// holds it.
		MissionDataBase.permitOfCountingBreakLenght = false; // reset
	}
	
	public override bool MyMission ()
	{
		if(ScoreController.BreakLenght >= MissionValue)
			return true;
		else
			return false;
	}
}
