/*
 * A static event hub that lets separate parts of the game react to purchases, time-scale changes,
 * profile changes, profile load and save, and the end of initialization. Each event is paired with
 * a Trigger method that callers use to raise it. Profile events carry the profile as a JSON
 * string. A purchase event also carries a success flag.
 */
using UnityEngine;
using System;

public static class SystemEvents
{
    public static event Action<IAPData, bool> OnPurchaseComplete;
    public static void TriggerOnPurchaseComplete(IAPData data, bool success)
    {
        // The null check is needed because invoking an event with no subscribers throws, so each
        // Trigger method does nothing when no handler is attached.
        if (OnPurchaseComplete != null) OnPurchaseComplete(data, success);
    }
    
    public static event Action OnTimeScale;
    public static void TriggerOnTimeScale()
    {
        if (OnTimeScale != null) OnTimeScale();
    }

    public static event Action OnProfileDataChange;
    public static void TriggerOnProfileDataChange()
    {
        if(OnProfileDataChange != null) OnProfileDataChange();
    }

    public static event Action<string> OnLoadProfile;
    public static void TriggerOnLoadProfile(string jsonProfile)
    {
        if (OnLoadProfile != null) OnLoadProfile(jsonProfile);
    }

    public static event Action<string> OnLoadProfileRemote;
    public static void TriggerOnLoadProfileRemote(string jsonProfile)
    {
        if (OnLoadProfileRemote != null) OnLoadProfileRemote(jsonProfile);
    }

    public static event Action<string> OnSaveProfile;
    public static void TriggerOnSaveProfile(string jsonProfile)
    {
        if (OnSaveProfile != null) OnSaveProfile(jsonProfile);
    }

    public static event Action OnInitComplete;
    public static void TriggerOnInitComplete()
    {
        if(OnInitComplete != null) OnInitComplete();
    }
}
