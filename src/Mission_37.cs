/*
 * Unlike the missions that keep a saved total, this one reads a counter that StartGameLoad never
 * loads, sets no counting permit in Init and clears no saved total in End. Its target comes from
 * CalculateValue_linear with baseValue 0 and mulValue 1 at the current MyLevel, and the level
 * stops rising at maxLevel 4.
 */
using UnityEngine;

/// <summary>
/// Mission counting accidents with a passenger aboard, in the per-run counter
/// tempCountAccidentWhilePassenger.
/// </summary>
public class Mission_37 : Mission
{
	private static string myName = "mission37";
	private static int myLevel = 0;
	private int baseValue = 0;
	private int mulValue = 1; // added value per level
	private static int missionValue;
	
	private int maxLevel = 4;
	
	public static int MyLevel {
		get{ return DataHiderTool.DataHider.GetIntTrueValue("myLevel_" + myName, ref myLevel);}
		set{
			myLevel = value;
			DataHiderTool.DataHider.HideIntegerVariable("myLevel_" + myName, ref myLevel);
		}
	}
	public static int MissionValue {
		get{ return DataHiderTool.DataHider.GetIntTrueValue("missionValue_" + myName, ref missionValue);}
		set{
			missionValue = value;
			DataHiderTool.DataHider.HideIntegerVariable("missionValue_" + myName, ref missionValue);
		}
	}
	
	public override string DoneAmount ()
	{
		// An empty string, so no done count is shown beside the target for this mission.
		return "";
	}

	public override string NessecaryAmount ()
	{
		return MissionValue.ToString();
	}

	public override void Init ()
	{
		MissionValue = CalculateValue_linear (baseValue, mulValue, MyLevel);
	}


	public override void End ()
	{
		// At level 4 the level stays put, but the counter below is still cleared.
		if (MyLevel < maxLevel) 
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		// Only the in-memory counter is cleared; SaveLoad_Controller keeps no saved copy of it to
		// reset.
		MissionDataBase.tempCountAccidentWhilePassenger = 0; // reset
	}

	public override bool MyMission ()
	{
		// If the target works out to 0, this is true at once, before any accident happens.
		if(MissionDataBase.tempCountAccidentWhilePassenger >= MissionValue)
			return true;
		else
			return false;
	}
}
