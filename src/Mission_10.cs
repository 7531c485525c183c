/*
 * Slow-motion mission, met once MissionDataBase's running count of slow-motion uses reaches a
 * target that grows by one per level from 6. Init sets the target and turns counting on. End
 * raises the level, capped at 10, and saves it. It then zeroes the count, turns counting off and
 * resets the saved total, so the next time this mission is picked it starts from zero.
 */
using UnityEngine;

public class Mission_10 : Mission 
{
	int baseValue = 5 , mulValue = 1;
	private int maxLevel = 10 ;
	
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
		// Clamped to the target so the progress line never shows more done than needed: 8 uses
		// against a target of 6 shows 6.
		return Mathf.Min (MissionValue ,MissionDataBase.totalCountOfSlowMotionUsed).ToString ();
	}
	
	public override string NessecaryAmount()
	{
		return MissionValue.ToString ();
	}
	
	public override void Init()
	{
		// Level 0 needs 6, level 3 needs 9.
		MissionValue = CalculateValue_linear (baseValue,mulValue,MyLevel);
		MissionDataBase.permitCountingTotalSlowMotion = true ;
	}
	
	
	public override void End()
	{
		if(MyLevel < maxLevel)
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		MissionDataBase.totalCountOfSlowMotionUsed = 0;
		MissionDataBase.permitCountingTotalSlowMotion = false ;
		SaveLoad_Controller.instance.ResetSavedTotalSlowMotionUsed();
	}
	
	public override bool MyMission ()
	{
		if(MissionDataBase.totalCountOfSlowMotionUsed >= MissionValue)
		{
			return true ;
		}
		return false ;
	}
	
	static string myName = "mission10";
	static int myLevel ;
	static int missionValue ;
	
	
}
