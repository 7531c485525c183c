using UnityEngine;

/// <summary>
/// Mission counting accidents with Nissan cars, in a persistent total.
/// </summary>
public class Mission_38 : Mission
{
	private static string myName = "mission38";
	private static int myLevel = 0;
	private int baseValue = 3;
	private int mulValue = 1; // added value per level
	private static int missionValue;
	
	private int maxLevel = 7;
	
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
		return Mathf.Min (MissionValue, MissionDataBase.totalCountOfNissanAccident).ToString ();
	}

	public override string NessecaryAmount ()
	{
		return MissionValue.ToString();
	}

	public override void Init ()
	{
		MissionValue = CalculateValue (baseValue, mulValue, MyLevel);
		MissionDataBase.permitCountingTotalNissanAccident = true;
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
		MissionDataBase.totalCountOfNissanAccident = 0; // reset
		MissionDataBase.permitCountingTotalNissanAccident = false;
		SaveLoad_Controller.instance.ResetSavedTotalNissanAccident ();
	}

	public override bool MyMission ()
	{
		if(MissionDataBase.totalCountOfNissanAccident >= MissionValue)
			return true;
		else
			return false;
	}
}
