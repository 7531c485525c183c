using UnityEngine;
using System;

namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// Parameters of notification that will be send.
    /// </summary>
    public class NotificationParams
    {
        /// <summary>
        /// Identifier of notification. Notifications with same Id will replace one-another.
        /// </summary>
        public int Id;

        /// <summary>
        /// Delay before notification will be send. For example, if you want to notify user in 12 hours, set this parameter to TimeSpan.FromHours(12).
        /// </summary>
        public TimeSpan Delay;

        /// <summary>
        /// Title of notification.
        /// </summary>
        public string Title;

        /// <summary>
        /// Text of the notification.
        /// </summary>
        public string Message;

        /// <summary>
        /// Ticker of notification.
        /// </summary>
        public string Ticker;

        /// <summary>
        /// Icon of notification at top-left corner.
        /// </summary>
        public NotificationIcon SmallIcon;

        /// <summary>
        /// Color of small icon of notification.
        /// </summary>
        public Color SmallIconColor;

        /// <summary>
        /// Icon of notification at the right.
        /// </summary>
        public string LargeIcon;

        /// <summary>
        /// Play or not sound when notification is appeared to user. Default: true.
        /// </summary>
        public bool Sound = true;

        /// <summary>
        /// Vibrate when notification is appeared to user. Default: true.
        /// </summary>
        public bool Vibrate = true;

        /// <summary>
        /// Show light when notification is appeared to user. Default: true.
        /// </summary>
        public bool Light = true;
    }
}
