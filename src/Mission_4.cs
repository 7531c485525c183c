/*
 * Accident mission that counts MissionDataBase's totalCountOfPrideAccident against a target with
 * quadratic growth from base 3 and step 1. Init enables counting. End raises the level, capped at
 * 7, and saves it. It then disables counting, zeroes the total and resets its saved copy, so the
 * next activation restarts from zero.
 */
using UnityEngine;

public class Mission_4 : Mission 
{
	int baseValue = 3 , mulValue = 1;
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
		// Capped at the target for display.
		return Mathf.Min (MissionValue ,MissionDataBase.totalCountOfPrideAccident).ToString ();
	}
	
	public override string NessecaryAmount()
	{
		return MissionValue.ToString ();
	}
	
	public override void Init()
	{
		// Level 0 needs 3, level 1 needs 4, level 3 needs 9.
		MissionValue = CalculateValue (baseValue,mulValue,MyLevel);
		MissionDataBase.permitCountingTotalPrideAccident = true;
	}
	
	
	public override void End()
	{
		if(MyLevel < maxLevel)
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		MissionDataBase.permitCountingTotalPrideAccident = false;
		MissionDataBase.totalCountOfPrideAccident = 0;
		SaveLoad_Controller.instance.ResetSavedTotalPrideAccident ();
	}
	
	public override bool MyMission ()
	{
		if(MissionDataBase.totalCountOfPrideAccident >= MissionValue)
		{
			return true ;
		}
		return false ;
	}
	
	static string myName = "mission4";
	static int myLevel ;
	static int missionValue ;
	
	
}
