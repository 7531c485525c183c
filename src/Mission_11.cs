/*
 * Competition mission, met once MissionDataBase's total of competition wins reaches a target of 1
 * + 3*(level+1). Init sets the target and allows wins to be counted. End raises the level, capped
 * at 10, and saves it. It then stops counting, zeroes the total and resets the saved wins, so a
 * later activation starts again from zero.
 */
using UnityEngine;

public class Mission_11 : Mission 
{
	int baseValue = 1 , mulValue = 3;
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
		// Capped at the target so the shown progress stops at the goal.
		return Mathf.Min (MissionValue , MissionDataBase.totalCompetitionWinsCount).ToString ();
	}
	
	public override string NessecaryAmount()
	{
		return MissionValue.ToString ();
	}
	
	public override void Init()
	{
		// Level 0 needs 4, level 2 needs 10.
		MissionValue = CalculateValue_linear (baseValue,mulValue,MyLevel);
		MissionDataBase.permitOfCountingTotalCompWin = true ;
	}
	
	public override void End()
	{
		if(MyLevel < maxLevel)
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		MissionDataBase.permitOfCountingTotalCompWin = false ;
		MissionDataBase.totalCompetitionWinsCount = 0 ;
		SaveLoad_Controller.instance.ResetSavedCompetitionWins();
	}
	
	public override bool MyMission ()
	{
		if(MissionDataBase.totalCompetitionWinsCount >= MissionValue)
		{
			return true ;
		}
		return false ;
	}
	
	static string myName = "mission11";
	static int myLevel ;
	static int missionValue ;
	
	
}
