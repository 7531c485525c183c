/*
 * Opens this game's page in a store app by sending an edit intent, with a custom-scheme data URI,
 * to the current Android activity.
 */
using UnityEngine;

public class CafeBazaarRate {

	//make instance and call this method to get cafebazaar rate window for this game
	public void Rate()
	{
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");

		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_EDIT"));
		intentObject.Call<AndroidJavaObject>("setData", uriClass.CallStatic<AndroidJavaObject>("parse", "bazaar://details?id=ir.PelreRen.Dastfarmoon"));
		// Setting the package sends the intent to that one app instead of letting Android pick a
		// handler.
		intentObject.Call<AndroidJavaObject>("setPackage", "com.farsitel.bazaar");

		// The Unity player class exposes the running activity, which is what starts the intent.
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		
		currentActivity.Call("startActivity", intentObject);
	}
}
