using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// Incapsulates all customizable parameters of the notification.
    /// </summary>
    public class NotificationParams
    {
        /// <summary>
        /// Unique id of notification.
        /// </summary>
        public int Id;

        /// <summary>
        /// Delay before notification will be shown.
        /// </summary>
        public TimeSpan Delay;

        /// <summary>
        /// Title of the notification.
        /// </summary>
        public string Title;

        /// <summary>
        /// Message of the notification.
        /// </summary>
        public string Message;

        /// <summary>
        /// Ticker text of the notification.
        /// </summary>
        public string Ticker;

        /// <summary>
        /// Small icon of the notification.
        /// </summary>
        public NotificationIcon SmallIcon;

        /// <summary>
        /// Small icon color.
        /// </summary>
        public Color SmallIconColor;

        /// <summary>
        /// Large icon of the notification.
        /// </summary>
        public string LargeIcon;

        /// <summary>
        /// If you do not want to play sound, set value to false.
        /// </summary>
        public bool Sound = true;

        /// <summary>
        /// If you do not want to use vibration, set value to false.
        /// </summary>
        public bool Vibrate = true;

        /// <summary>
        /// If you do not want to turn on the light, set value to false.
        /// </summary>
        public bool Light = true;
    }
}
