/*
 * Passes once MissionDataBase.totalCountHendooneAccident reaches a level-based target. Init
 * computes the target with CalculateValue_linear and sets permitCountingTotalHendooneAccident. End
 * raises and saves the level up to maxLevel (9), then zeroes the total, clears the permit and
 * calls SaveLoad_Controller.ResetSavedTotalHendoonekBarrierAccident.
 */
using UnityEngine;

public class Mission_28 : Mission
{
	private static string myName = "mission28";
	private static int myLevel = 0;
	private int baseValue = 2;
	private int mulValue = 2; // added value per level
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
		// The shown progress is capped at the target, so 6 accidents against a target of 4 show 4.
		return Mathf.Min (MissionValue, MissionDataBase.totalCountHendooneAccident).ToString ();
	}
	
	public override string NessecaryAmount ()
	{
		return MissionValue.ToString();
	}
	
	public override void Init ()
	{
		MissionValue = CalculateValue_linear (baseValue, mulValue, MyLevel);
		MissionDataBase.permitCountingTotalHendooneAccident = true;
	}
	
	
	public override void End ()
	{
		if (MyLevel < maxLevel) 
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		// Both the in-memory total and its saved copy are reset, so the next attempt starts from
		// 0.
		MissionDataBase.totalCountHendooneAccident =0; // reset
		MissionDataBase.permitCountingTotalHendooneAccident = false;
		SaveLoad_Controller.instance.ResetSavedTotalHendoonekBarrierAccident();
	}
	
	public override bool MyMission ()
	{
		if(MissionDataBase.totalCountHendooneAccident >= MissionValue)
			return true;
		else
			return false;
	}
}
