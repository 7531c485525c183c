/*
 * Coin-magnet mission, met once the temporary count of magnet uses reaches a target that grows by
 * one per level. Init enables counting. End raises the level, capped at 6, and saves it. It then
 * zeroes the count and disables counting, with no call to the save controller for this count.
 */
using UnityEngine;

public class Mission_5 : Mission 
{
	int baseValue = 1 , mulValue = 1;
	private int maxLevel = 6 ;
	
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
		// No progress line is shown for this mission.
		return string.Empty;
	}
	
	public override string NessecaryAmount()
	{
		return MissionValue.ToString ();
	}
	
	public override void Init()
	{
		// Level 0 needs 2, level 5 needs 7.
		MissionValue = CalculateValue_linear (baseValue,mulValue,MyLevel);
		MissionDataBase.permitToCountingCoinMagnet = true ;
	}
	
	public override void End()
	{
		if(MyLevel < maxLevel)
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		MissionDataBase.tempCountOfCoinMagnetUsed = 0 ;
		MissionDataBase.permitToCountingCoinMagnet = false ;
	}
	
	public override bool MyMission ()
	{
		if(MissionDataBase.tempCountOfCoinMagnetUsed >= MissionValue)
		{
			return true ;
		}
		return false ;
	}
	
	static string myName = "mission5";
	static int myLevel ;
	static int missionValue ;
	
	
}
