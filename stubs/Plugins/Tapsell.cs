// Stands in for the Tapsell video ads SDK (DeveloperInterface): logs each request and, a frame later, reports a video
// available and watched to the end, so that the game's reward code runs.
using System;
using System.Collections;
using UnityEngine;

public class DeveloperInterface : MonoBehaviour
{
	static DeveloperInterface instance;

	public static DeveloperInterface getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject("TapsellDeveloperInterface");
			DontDestroyOnLoad(go);
			instance = go.AddComponent<DeveloperInterface>();
		}
		return instance;
	}

	public void init(string key)
	{
		Debug.Log("[Tapsell] init " + key);
	}

	// onFinished(connected, isAvailable, award): the award of a video watched to the end.
	public void showNewVideo(int minimumAward, int awardType, Action<bool, bool, int> onFinished)
	{
		Debug.Log("[Tapsell] show video (minimum award " + minimumAward + ", type " + awardType + "): watched to the end");
		StartCoroutine(Answer(() => onFinished(true, true, Math.Max(minimumAward, 1))));
	}

	public void checkCtaAvailability(int minimumAward, int awardType, Action<bool, bool> onResult)
	{
		Debug.Log("[Tapsell] check video availability: available");
		StartCoroutine(Answer(() => onResult(true, true)));
	}

	IEnumerator Answer(Action answer)
	{
		yield return null;
		answer();
	}
}
