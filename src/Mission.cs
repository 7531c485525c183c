/*
 * Abstract contract for missions plus two helpers that grow a target with the mission level;
 * MissionText holds the two text halves placed around the target number.
 */
using UnityEngine;

[System.Serializable]
public abstract class Mission : Component
{
	public abstract string DoneAmount();
	public abstract string NessecaryAmount();
	public abstract void Init();
	public abstract bool MyMission ();
	public abstract void End();

	/// <summary>
	/// Adds mul*i for i = 0..level, giving baseVal + mul*level*(level+1)/2: base 500, mul 300,
	/// level 2 gives 500+0+300+600 = 1400. A negative level skips the loop and returns baseVal.
	/// </summary>
	public int CalculateValue(int baseVal, int mul, int level)
	{
		int returnVal = baseVal;
		for (int i = 0 ; i <= level ; i++)
		{
			returnVal += mul * i;
		}
		return returnVal;
	}
	/// <summary>
	/// Adds mul level+1 times: base 5, mul 1, level 0 gives 6.
	/// </summary>
	public int CalculateValue_linear(int baseVal, int mul, int level)
	{
		int returnVal = baseVal;
		for (int i = 0 ; i <= level ; i++)
		{
			returnVal += mul;
		}
		return returnVal;
	}

}

[System.Serializable]
public class MissionText 
{
	[TextArea]public string partOneText ;
	[TextArea]public string partTwoText ;
}
