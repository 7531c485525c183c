/*
 * Checks the run's Metre value from ScoreController against a level-based target, and the check
 * also needs MissionDataBase.usedAnyItem to stay false. Init computes the target. End raises and
 * saves the level up to maxLevel (11) and clears usedAnyItem for the next attempt.
 */
using UnityEngine;

public class Mission_15 : Mission
{
	private static string myName = "mission15";
	private static int myLevel = 0;
	private int baseValue = 1500;
	private int mulValue = 500; // added value per level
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
		MissionDataBase.usedAnyItem = false; // reset
	}

	public override bool MyMission ()
	{
		// Both conditions must hold, e.g. Metre 2000 against a target of 1500 still returns false
		// if usedAnyItem is true.
		if(ScoreController.instance.Metre >= MissionValue && !MissionDataBase.usedAnyItem)
			return true;
		else
			return false;
	}
}
