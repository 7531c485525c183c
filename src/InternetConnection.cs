using System.Collections;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Checks the connection by requesting link, the server's net_check_url (set by InitializeOnline).
/// While the connection is off, or while listeners wait for it, it checks again every checkInterval
/// seconds, and each check that goes through posts "InternetConnected" to those listeners.
/// </summary>
public class InternetConnection : MonoBehaviour {

	public static InternetConnection Instance;

	public static bool isConnected;

	public string link = InitializeOnline.baseUrl + "net_check";

	[Space(8)]
	public float checkInterval = 10f;
	public float checkTimeOut = 10f;

	void Awake(){
		Instance = this;
	}

	IEnumerator Start(){
		while (true) {
			if (!isConnected || NotificationManager.instance.HasListeners ("InternetConnected")) {
				yield return cCheckConnection (null, checkTimeOut);
			}
			yield return new WaitForSeconds (checkInterval);
		}
	}

	//	 Requests link and answers afterCheckFunc with the result within timeOut seconds.
	public void CheckConnection(UnityAction<bool> afterCheckFunc, float timeOut){
		StartCoroutine (cCheckConnection (afterCheckFunc, timeOut));
	}

	private IEnumerator cCheckConnection(UnityAction<bool> afterCheckFunc, float timeOut){
		WWW checkRequest = new WWW (link);
		float endTime = Time.realtimeSinceStartup + timeOut;

		while (!checkRequest.isDone && Time.realtimeSinceStartup < endTime)
			yield return null;

		bool connected = checkRequest.isDone && string.IsNullOrEmpty (checkRequest.error);
		isConnected = connected;

		if (connected)
			NotificationManager.instance.PostNotification (this, "InternetConnected");

		if (afterCheckFunc != null)
			afterCheckFunc (connected);
	}
}
