/*
 * Schedules Android local notifications through Unity's notification center and keeps the returned
 * ids in PlayerPrefs as JSON, so a later launch can still cancel them. Init must run first, since
 * it creates the id list and loads saved ids into it. Each schedule adds one id and saves;
 * cancelling all cancels every stored id, empties the list and saves.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Unity.Notifications.Android;

public class AndroidLocalNotificationsImp : ILocalNotificationsImp {

    private const string _idsKey = "local_notifications_ids";
    private const string _channelId = "default";

    private List<int> _ids;

    // JsonUtility reads and writes objects only, so the ids are kept inside one.
    [Serializable]
    private class StoredIds
    {
        public List<int> ids;
    }

    public void Init()
    {
        _ids = new List<int>();
        LoadIds();
    }

    #region Ids
    private void LoadIds()
    {
        string json = PlayerPrefs.GetString(_idsKey, string.Empty);
        // The fresh list is passed in because FromJsonOverwrite only replaces fields that the
        // saved JSON contains.
        var stored = new StoredIds { ids = _ids };
        JsonUtility.FromJsonOverwrite(json, stored);
        _ids = stored.ids;
    }

    private void SaveIds()
    {
        string json = JsonUtility.ToJson(new StoredIds { ids = _ids });
        PlayerPrefs.SetString(_idsKey, json);
        PlayerPrefs.Save();
    }
    #endregion

    public void CancelAllNotifications()
    {
        foreach (var id in _ids)
            AndroidNotificationCenter.CancelNotification(id);
        _ids.Clear();
        SaveIds();
    }

    public void ScheduleNotification(string title, string message, DateTime dateTime)
    {
        _ids.Add(AndroidNotificationCenter.SendNotification(new AndroidNotification(title, message, dateTime), _channelId));
        SaveIds();
    }
}
