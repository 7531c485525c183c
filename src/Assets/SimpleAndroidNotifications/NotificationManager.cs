// Stands in for SimpleAndroidNotifications' NotificationManager (the Android device's local notifications): logs what is
// scheduled or cancelled. It lives beside NotificationParams because it takes that game-side class.
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// Icon of a notification at the top-left corner.
    /// </summary>
    public enum NotificationIcon
    {
    }

    public static class NotificationManager
    {
        /// <summary>
        /// Schedules a notification; on the device one with the same Id replaces it.
        /// </summary>
        public static void SendCustom(NotificationParams notificationParams)
        {
            Debug.Log("[Notifications] scheduled " + notificationParams.Id + " in " + notificationParams.Delay + ": " + notificationParams.Title + " / " + notificationParams.Message);
        }

        public static void Cancel(int id)
        {
            Debug.Log("[Notifications] cancelled " + id);
        }
    }
}
