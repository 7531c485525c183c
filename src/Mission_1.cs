/*
 * Distance mission, met once ScoreController's Metre reaches a target that grows quadratically
 * with the mission level. Level and target are static, so every instance shares them, and both are
 * read and written through DataHider under keys built from myName. Init must run before MyMission
 * so the target matches the level; End raises the level, capped at 7, and saves it.
 */
using UnityEngine;

public class Mission_1 : Mission 
{
	private int baseValue = 500 , mulValue = 300;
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

	/// <summary>
	/// Empty, so the controller's text shows only the target, with no done/needed line.
	/// </summary>
	public override string DoneAmount()
	{
		return string.Empty;
	}

	public override string NessecaryAmount()
	{
		return MissionValue.ToString ();
	}

	public override void Init()
	{
		// Level 0 needs 500, level 1 needs 800, level 2 needs 1400.
		MissionValue = CalculateValue (baseValue, mulValue, MyLevel);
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
		if(ScoreController.instance.Metre >= MissionValue)
		{
			return true ;
		}
		return false ;
	}

	static string myName = "mission1";
	static int myLevel ;
	static int missionValue ;

}
