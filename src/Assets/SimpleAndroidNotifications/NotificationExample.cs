using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// Schedules the game's reminders. A new notification with the same id replaces a pending one.
    /// </summary>
    public static class NotificationExample
    {
        /// <summary>
        /// Shows the notification delaySeconds from now, with sound, vibration and light.
        /// </summary>
        public static void ScheduleCustom(int id, int delaySeconds, string title, string message, string ticker, NotificationIcon icon)
        {
            NotificationParams notificationParams = new NotificationParams
            {
                Id = id,
                Delay = TimeSpan.FromSeconds(delaySeconds),
                Title = title,
                Message = message,
                Ticker = ticker,
                Sound = true,
                Vibrate = true,
                Light = true,
                SmallIcon = icon,
                SmallIconColor = new Color(0f, 0.6f, 1f),
                LargeIcon = "app_icon"
            };

            NotificationManager.SendCustom(notificationParams);
        }
    }
}
