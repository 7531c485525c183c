/*
 * Passes once MissionDataBase.totalFriendRegisterFlierCount reaches a target derived from the
 * saved level. Init computes the target and enables counting through
 * permitOfCountingFriendRegisterFlier. End raises and saves the level up to maxLevel (19), then
 * zeroes the count, disables counting and clears the saved total through SaveLoad_Controller.
 */
using UnityEngine;

public class Mission_16 : Mission
{
	private static string myName = "mission16";
	private static int myLevel = 0;
	private int baseValue = 1;
	private int mulValue = 1; // added value per level
	private static int missionValue;
	
	private int maxLevel = 19;
	
	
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
		// Mathf.Min keeps the shown progress from exceeding the target, so a count of 4 against a
		// target of 3 shows 3.
		return Mathf.Min (MissionValue, MissionDataBase.totalFriendRegisterFlierCount).ToString ();
	}
	
	public override string NessecaryAmount ()
	{
		return MissionValue.ToString();
	}
	
	public override void Init ()
	{
		MissionValue = CalculateValue_linear (baseValue, mulValue, MyLevel);
		MissionDataBase.permitOfCountingFriendRegisterFlier = true;

	}
	
	
	public override void End ()
	{
		if (MyLevel < maxLevel) 
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		MissionDataBase.totalFriendRegisterFlierCount =0; // reset
		MissionDataBase.permitOfCountingFriendRegisterFlier = false;
		SaveLoad_Controller.instance.ResetSavedTotalFriendFlier();
	}
	
	public override bool MyMission ()
	{
		if(MissionDataBase.totalFriendRegisterFlierCount >= MissionValue)
			return true;
		else
			return false;
	}
}
