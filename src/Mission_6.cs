/*
 * Flier mission, met once MissionDataBase's totalPublicRegisterFlierCount reaches a quadratic
 * target from base 1 and step 1. Init enables counting. End raises the level, capped at 7, and
 * saves it. It then disables counting, zeroes the total and resets the saved total, so the mission
 * restarts from zero when picked again.
 */
using UnityEngine;

public class Mission_6 : Mission 
{
	int baseValue = 1 , mulValue = 1;
	private int maxLevel = 7 ;
	
	#region properties 
	public static int MyLevel {
		get 
		{
			return DataHiderTool.DataHider.GetIntTrueValue ("myLevel_" + myName, ref myLevel);
		}
		set 
		{
			myLevel = value;
			DataHiderTool.DataHider.HideIntegerVariable ("myLevel_" + myName, ref myLevel);
		}
	}
	
	public static int MissionValue { 
		get 
		{
			return DataHiderTool.DataHider.GetIntTrueValue ("missionValue_" + myName, ref missionValue);
		}
		set 
		{
			missionValue = value;
			DataHiderTool.DataHider.HideIntegerVariable ("missionValue_" + myName, ref missionValue);
		}
	}
	#endregion
	
	public override string DoneAmount()
	{
		// Min keeps the shown count from passing the target.
		return Mathf.Min (MissionValue,MissionDataBase.totalPublicRegisterFlierCount).ToString ();
	}
	
	public override string NessecaryAmount()
	{
		return MissionValue.ToString ();
	}
	
	public override void Init()
	{
		// Targets run 1, 2, 4, 7 for levels 0 to 3.
		MissionValue = CalculateValue(baseValue,mulValue,MyLevel);
		MissionDataBase.permitOfCountingPublicRegisterFlier = true ;
	}
	
	public override void End()
	{
		if(MyLevel < maxLevel)
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		MissionDataBase.permitOfCountingPublicRegisterFlier = false ;
		MissionDataBase.totalPublicRegisterFlierCount = 0 ;
		SaveLoad_Controller.instance.ResetSavedTotalPublicFlier ();
	}
	
	public override bool MyMission ()
	{
		if(MissionDataBase.totalPublicRegisterFlierCount >= MissionValue)
		{
			return true ;
		}
		return false ;
	}
	
	static string myName = "mission6";
	static int myLevel ;
	static int missionValue ;
	
	
}
