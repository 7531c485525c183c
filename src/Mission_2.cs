/*
 * Passenger mission, met once the running total of picked-up passengers reaches a target with
 * quadratic growth from base 5 and step 2. Init turns counting on. End raises the level, capped at
 * 8, and saves it. It then turns counting off, zeroes the total and has the save controller reset
 * the stored TotalPickUp value.
 */
using UnityEngine;

public class Mission_2 : Mission 
{
	
	int baseValue = 5 , mulValue = 2;
	private int maxLevel = 8 ;
	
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
		// Clamped so that 9 pickups against a target of 7 is shown as 7 / 7.
		return Mathf.Min (MissionValue , MissionDataBase.totalPickUpPassengerCount).ToString ();
	}
	
	public override string NessecaryAmount()
	{
		return MissionValue.ToString ();
	}
	
	public override void Init()
	{
		// Level 0 needs 5, level 1 needs 7, level 2 needs 11.
		MissionValue = CalculateValue(baseValue ,mulValue,MyLevel);
		MissionDataBase.permitCountingTotalPassengerPickUp = true;
	}
	
	public override void End()
	{
		if(MyLevel < maxLevel)
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		MissionDataBase.permitCountingTotalPassengerPickUp = false;
		MissionDataBase.totalPickUpPassengerCount = 0;
		SaveLoad_Controller.instance.ResetMissionTotalData_Passenger (PassengerRelateData.TotalPickUp);
	}

	public override bool MyMission ()
	{
		if(MissionDataBase.totalPickUpPassengerCount >= MissionValue)
		{
			return true ;
		}
		return false ;
	}
	
	static string myName = "mission2";
	static int myLevel ;
	static int missionValue ;
	
}
