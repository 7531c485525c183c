// Stands in for SimpleAndroidNotifications' NotificationManager (the Android device's local notifications): logs what is
// scheduled or cancelled and keeps the pending ones. It lives beside NotificationParams because it takes that game-side class.
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// Icon of a notification at the top-left corner.
    /// </summary>
    public enum NotificationIcon
    {
        Bell,
        Clock,
        Event,
        Heart,
        Message,
        Star
    }

    public static class NotificationManager
    {
        static readonly Dictionary<int, NotificationParams> pending = new Dictionary<int, NotificationParams>();

        /// <summary>
        /// Schedules a notification; one with the same Id replaces it.
        /// </summary>
        public static void SendCustom(NotificationParams notificationParams)
        {
            pending[notificationParams.Id] = notificationParams;
            Debug.Log("[Notifications] scheduled " + notificationParams.Id + " in " + notificationParams.Delay + ": " + notificationParams.Title + " / " + notificationParams.Message);
        }

        public static void Cancel(int id)
        {
            pending.Remove(id);
            Debug.Log("[Notifications] cancelled " + id);
        }
    }
}
