/*
 * Mission met once MissionDataBase.tempCountHendooneAccident reaches a target that grows by one
 * per level from 2. Init only sets the target. End raises the level, capped at 4, saves it and
 * zeroes the count, with no counting flag or save-controller reset involved.
 */
using UnityEngine;

public class Mission_9 : Mission 
{
	int baseValue = 1 , mulValue = 1;
	private int maxLevel = 4 ;
	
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
		// Empty, so only the target is shown.
		return string.Empty;
	}
	
	public override string NessecaryAmount()
	{
		return MissionValue.ToString ();
	}
	
	public override void Init()
	{
		// Level 0 needs 2, level 4 needs 6.
		MissionValue = CalculateValue_linear (baseValue,mulValue,MyLevel);
	}
	
	
	public override void End()
	{
		if(MyLevel < maxLevel)
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		MissionDataBase.tempCountHendooneAccident = 0;
	}
	
	public override bool MyMission ()
	{
		if(MissionDataBase.tempCountHendooneAccident >= MissionValue)
		{
			return true ;
		}
		return false ;
	}
	
	static string myName = "mission9";
	static int myLevel ;
	static int missionValue ;
	
	
}
