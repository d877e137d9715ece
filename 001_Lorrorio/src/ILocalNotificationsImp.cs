using System;

/// <summary>
/// Platform side of LocalNotificationsManager: schedules notifications and cancels them all.
/// </summary>
public interface ILocalNotificationsImp
{
    void Init();
    void ScheduleNotification(string title, string message, DateTime dateTime);
    void CancelAllNotifications();
}
