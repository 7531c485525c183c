/*
 * Earned-score mission, met once MissionDataBase's accumulated earned score reaches a target with
 * quadratic growth from base 5000 and step 3000. Init enables score accumulation. End raises the
 * level, capped at 20, and saves it. It then zeroes the total, disables accumulation and resets
 * the saved total.
 */
using UnityEngine;

public class Mission_12 : Mission 
{
	int baseValue = 5000 , mulValue = 3000;
	private int maxLevel = 20 ;
	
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
		// Min keeps the shown progress at or below the target.
		return Mathf.Min (MissionValue , MissionDataBase.totalEarnedScore).ToString ();
	}
	
	public override string NessecaryAmount()
	{
		return MissionValue.ToString ();
	}
	
	public override void Init()
	{
		// Level 0 needs 5000, level 1 needs 8000, level 2 needs 14000.
		MissionValue = CalculateValue (baseValue,mulValue,MyLevel);
		MissionDataBase.permitOfCountingTotalEarnedScore = true;
	}
	
	public override void End()
	{
		if(MyLevel < maxLevel)
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		MissionDataBase.totalEarnedScore = 0 ;
		MissionDataBase.permitOfCountingTotalEarnedScore = false ;
		SaveLoad_Controller.instance.ResetSavedTotalEarnedScore ();
	}
	
	public override bool MyMission ()
	{
		if(MissionDataBase.totalEarnedScore >= MissionValue)
		{
			return true ;
		}
		return false ;
	}
	
	static string myName = "mission12";
	static int myLevel ;
	static int missionValue ;
	
	
}
