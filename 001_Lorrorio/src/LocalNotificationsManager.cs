/*
 * Singleton that passes notification requests to the Android implementation. Requests given in
 * seconds wait in a list and are scheduled only when the app pauses, timed from that moment. On
 * resume every stored notification is cancelled and the list is emptied, so those requests must be
 * added again before the next pause. Init should be called once after awake to load saved ids and
 * clear leftovers from earlier runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LocalNotificationsManager : Lorrorio.Core.IndestructibleSingletonBehaviour<LocalNotificationsManager>
{
    private ILocalNotificationsImp _imp;

    private List<NotificationData> _onPauseNotifications;

    protected override void OnSingletonAwake()
    {
        _imp = new AndroidLocalNotificationsImp();

        _onPauseNotifications = new List<NotificationData>();
        base.OnSingletonAwake();
    }

    public void Init()
    {
        if (_imp != null)
            _imp.Init();

        CancelAllNotifications();
    }

    /// <summary>
    /// Schedules at once, skipping the pause list, yet still gets cancelled on the next resume or
    /// Init.
    /// </summary>
    public void AddNotification(string title, string message, DateTime dateTime)
    {
        _imp.ScheduleNotification(title, message, dateTime);
    }

    public void AddNotification(string title, string message, double seconds)
    {
        _onPauseNotifications.Add(
            new NotificationData
            {
                Title = title,
                Message = message,
                Seconds = seconds,
            });
    }

    private void ScheduleNotifications()
    {

        if (_imp != null)
        {
            for (int i = 0; i < _onPauseNotifications.Count; ++i)
            {
                var notif = _onPauseNotifications[i];
                // Example: Seconds 3600 with a pause at 20:00 fires at 21:00 local time.
                _imp.ScheduleNotification(notif.Title, notif.Message, DateTime.Now.AddSeconds(notif.Seconds));
            }
        }
    }

    private void CancelAllNotifications()
    {
        if (_imp != null)
            _imp.CancelAllNotifications();

        _onPauseNotifications.Clear();
    }

    private void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            ScheduleNotifications();
        }
        else
        {
            CancelAllNotifications();
        }
    }

    public struct NotificationData
    {
        public string Title;
        public string Message;
        public double Seconds;
    }
}
