/*
 * Second-car passenger mission, met once the running pickup total for car two reaches a quadratic
 * target from base 5 and step 1. Init enables counting for car two. End raises the level, capped
 * at 5, and saves it. It then zeroes the total, disables counting and resets the saved
 * TotalPickUp_CarTwo value through the save controller.
 */
using UnityEngine;

public class Mission_8 : Mission 
{
	int baseValue = 5 , mulValue = 1;
	private int maxLevel = 5 ;
	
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
		return Mathf.Min (MissionValue,MissionDataBase.totalPickUpPassengerCount_CarTwo).ToString ();
	}
	
	public override string NessecaryAmount()
	{
		return MissionValue.ToString ();
	}
	
	public override void Init()
	{
		// Level 0 needs 5, level 1 needs 6, level 2 needs 8; the level cap of 5 gives a largest
		// target of 20.
		MissionValue = CalculateValue(baseValue,mulValue,MyLevel);
		MissionDataBase.permitCountingTotalPassengerPickedUp_CarTwo = true ;
	}
	
	
	public override void End()
	{
		if(MyLevel < maxLevel)
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		MissionDataBase.totalPickUpPassengerCount_CarTwo  = 0 ;
		MissionDataBase.permitCountingTotalPassengerPickedUp_CarTwo = false ;
		SaveLoad_Controller.instance.ResetMissionTotalData_Passenger (PassengerRelateData.TotalPickUp_CarTwo);
	}
	
	public override bool MyMission ()
	{
		if(MissionDataBase.totalPickUpPassengerCount_CarTwo >= MissionValue)
		{
			return true ;
		}
		return false ;
	}
	
	static string myName = "mission8";
	static int myLevel ;
	static int missionValue ;
	
}
