/*
 * Tracks a mission that passes once MissionDataBase.tempPassengerPickUpCount_CarOne reaches a
 * target based on the saved level. Init derives the target from baseValue, mulValue and MyLevel,
 * and MyMission compares the counter against it. End raises and saves the level before zeroing the
 * counter. MyLevel and MissionValue are static, so every instance shares them.
 */
using UnityEngine;

public class Mission_13 : Mission
{
	private static string myName = "mission13";
	private static int myLevel = 0;
	private int baseValue = 2;
	private int mulValue = 1; // added value per level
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
		// The level climbs only while it is below maxLevel (8), so from any lower start End never
		// moves it past 8.
		if (MyLevel < maxLevel) 
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		MissionDataBase.tempPassengerPickUpCount_CarOne = 0; // reset
	}

	public override bool MyMission ()
	{
		if(MissionDataBase.tempPassengerPickUpCount_CarOne >= MissionValue)
			return true;
		else
			return false;
	}
}
