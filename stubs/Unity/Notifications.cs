// Stands in for the device's notification service, shaped like Unity's mobile-notifications package:
// a notification sent gets an id and is logged; a cancelled id is logged.
using System;
using UnityEngine;

namespace Unity.Notifications.Android
{
    public struct AndroidNotification
    {
        public AndroidNotification(string title, string text, DateTime fireTime)
        {
            Title = title;
            Text = text;
            FireTime = fireTime;
        }

        public string Title { get; set; }
        public string Text { get; set; }
        public DateTime FireTime { get; set; }
    }

    public static class AndroidNotificationCenter
    {
        private static int _lastId;

        public static int SendNotification(AndroidNotification notification, string channelId)
        {
            int id = ++_lastId;
            Debug.Log(string.Format("[Notifications] scheduled {0} on {1} at {2:s}: {3} - {4}", id, channelId, notification.FireTime, notification.Title, notification.Text));
            return id;
        }

        public static void CancelNotification(int id)
        {
            Debug.Log(string.Format("[Notifications] cancelled {0}", id));
        }
    }
}
