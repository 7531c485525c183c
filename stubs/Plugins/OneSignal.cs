// Stands in for the OneSignal push SDK: logs its set-up; no notification is opened on this machine.
using UnityEngine;

public class OSNotificationOpenedResult { }

public static class OneSignal
{
	public delegate void NotificationOpened(OSNotificationOpenedResult result);

	public class UnityBuilder
	{
		internal string appId;
		internal NotificationOpened notificationOpened;

		public UnityBuilder HandleNotificationOpened(NotificationOpened handler)
		{
			notificationOpened = handler;
			return this;
		}

		public void EndInit()
		{
			Debug.Log("[OneSignal] init " + appId);
		}
	}

	public static UnityBuilder StartInit(string appId)
	{
		return new UnityBuilder { appId = appId };
	}
}
