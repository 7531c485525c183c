/*
 * Coin mission, met once MissionDataBase's temporary coin count reaches a target with quadratic
 * growth from base 100 and step 10. Init enables coin counting. End raises and saves the level,
 * capped at 10, then disables counting. End leaves the coin count itself as it is.
 */
using UnityEngine;

public class Mission_3 : Mission 
{
	int baseValue = 100 , mulValue = 10;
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
		// Empty, so the controller's text has only the target and no progress line.
		return string.Empty;
	}
	
	public override string NessecaryAmount()
	{
		return MissionValue.ToString ();
	}
	
	public override void Init()
	{
		// Level 0 needs 100, level 1 needs 110, level 2 needs 130.
		MissionValue = CalculateValue (baseValue, mulValue, MyLevel);
		MissionDataBase.permitToCountingTakenCoins = true ;
	}
	
	
	public override void End()
	{
		if(MyLevel < maxLevel)
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		MissionDataBase.permitToCountingTakenCoins = false ;
	}
	
	public override bool MyMission ()
	{
		if(MissionDataBase.tempTakenCoinCount >= MissionValue)
		{
			return true ;
		}
		return false ;
	}
	
	static string myName = "mission3";
	static int myLevel ;
	static int missionValue ;
	
}
