/*
 * Level-progress mission, met once LevelPooler.passedLevel reaches a target that grows by one per
 * level from 3. It keeps no counter or counting flag of its own. Init therefore only sets the
 * target, and End only raises the level, capped at 7, and saves it.
 */
using UnityEngine;

public class Mission_7 : Mission 
{
	int baseValue = 2 , mulValue = 1;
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
		// No progress line; only the target is shown.
		return string.Empty;
	}
	
	public override string NessecaryAmount()
	{
		return MissionValue.ToString ();
	}
	
	public override void Init()
	{
		// Base 2 plus one per step: level 0 needs 3, level 4 needs 7.
		MissionValue = CalculateValue_linear (baseValue,mulValue,MyLevel);
	}
	
	public override void End()
	{
		if(MyLevel < maxLevel)
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
	}
	
	public override bool MyMission ()
	{
		if(LevelPooler.passedLevel >= MissionValue)
		{
			return true ;
		}
		return false ;
	}
	
	static string myName = "mission7";
	static int myLevel ;
	static int missionValue ;
	
	
}
