// Stand-in for the SimpleAndroidNotifications plugin: keeps the scheduled notifications in a list and logs them.
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon { Bell, Message, Star }

    public static class NotificationManager
    {
        /// <summary>The notifications scheduled and not cancelled.</summary>
        public static readonly List<NotificationParams> scheduled = new List<NotificationParams>();

        /// <summary>A new notification replaces a pending one of the same id.</summary>
        public static int SendCustom(NotificationParams notificationParams)
        {
            Cancel(notificationParams.Id);
            scheduled.Add(notificationParams);
            Debug.Log("Notification " + notificationParams.Id + " in " + notificationParams.Delay + ": " + notificationParams.Title + " / " + notificationParams.Message);
            return notificationParams.Id;
        }

        public static void Cancel(int id) { scheduled.RemoveAll(n => n.Id == id); }
    }
}
