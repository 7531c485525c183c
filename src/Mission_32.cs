using UnityEngine;

/// <summary>
/// Mission counting extra lives used, in a persistent total.
/// </summary>
public class Mission_32 : Mission
{
	private static string myName = "mission32";
	private static int myLevel = 0;
	private int baseValue = 1;
	private int mulValue = 1; // added value per level
	private static int missionValue;
	
	private int maxLevel = 8;
	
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
		// The displayed progress is capped at the target.
		return Mathf.Min (MissionValue, MissionDataBase.totalCountOfExtraLiveUsed).ToString ();
	}

	public override string NessecaryAmount ()
	{
		return MissionValue.ToString();
	}

	public override void Init ()
	{
		MissionValue = CalculateValue_linear (baseValue, mulValue, MyLevel);
		MissionDataBase.permitCountingTotalExtraLive = true;
	}


	public override void End ()
	{
		if (MyLevel < maxLevel) 
		{
			MyLevel++;
			SaveLoad_Controller.instance.SaveMissionsLevel (myName + "_level", MyLevel);
		}
		// The in-memory total, the permit and the saved total are cleared together, so the
		// next level starts from zero.
		MissionDataBase.totalCountOfExtraLiveUsed = 0; // reset
		MissionDataBase.permitCountingTotalExtraLive = false;
		SaveLoad_Controller.instance.ResetSavedTotalExtraLiveUsed ();
	}

	public override bool MyMission ()
	{
		if(MissionDataBase.totalCountOfExtraLiveUsed >= MissionValue)
			return true;
		else
			return false;
	}
}
