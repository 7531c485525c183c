using UnityEngine;
using System;

namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// Schedules the device notifications for the time when the coin video can be watched again
    /// and when all tickets are full. A notification with the same Id replaces the earlier one.
    /// </summary>
    public class LocalNotifManager : MonoBehaviour
    {
        public static LocalNotifManager instance;

        public string videoCoinNotifTitle;
        [TextArea]
        public string videoCoinNotifMessage;

        [Space(8)]
        public string fullTicketNotifTitle;
        [TextArea]
        public string fullTicketNotifMessage;

        private const int videoCoinNotifId = 1;
        private const int fullTicketNotifId = 2;

        void Awake()
        {
            instance = this;
        }

        public void SetWatchVideoCoinNotif()
        {
            NotificationManager.SendCustom(new NotificationParams
            {
                Id = videoCoinNotifId,
                Delay = CountDownTimer.instance.GetWatchVideoCoinRemainTime(),
                Title = videoCoinNotifTitle,
                Message = videoCoinNotifMessage,
                Ticker = videoCoinNotifTitle
            });
        }

        public void SetFullTicketNotif()
        {
            NotificationManager.SendCustom(new NotificationParams
            {
                Id = fullTicketNotifId,
                Delay = TimeSpan.FromSeconds(TicketSystem_Controller.instance.GetFullTicketTime()),
                Title = fullTicketNotifTitle,
                Message = fullTicketNotifMessage,
                Ticker = fullTicketNotifTitle
            });
        }

        public void CancelFullTicketNotif()
        {
            NotificationManager.Cancel(fullTicketNotifId);
        }
    }
}
