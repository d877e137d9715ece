using System;
using System.Collections.Generic;
using Lorrorio.Core;
using UnityEngine;

public class SocialManager : IndestructibleSingletonBehaviour<SocialManager>
{
    private ISocialImp _imp;

    public bool IsAvailable => _imp != null && _imp.IsAvailable();
    public string UserName => IsAvailable ? _imp.GetUserName() : string.Empty;
    
    protected override void OnSingletonAwake()
    {
#if PLATFORM_ANDROID
        _imp = new AndroidSocialImp();
#elif UNITY_IOS
        _imp = new IOSSocialImp();
#endif
        
        base.OnSingletonAwake();
        
        if (_imp != null)
        {
            _imp.Init();
        }
    }

    public void Init()
    {
        if (_imp != null)
        {
            _imp.Authenticate();
        }
    }

    public void CompleteAchievement(string iosId, string androidId)
    {
        if (IsAvailable)
        {
            _imp.CompleteAchievement(PlatformId(iosId, androidId));
        }
    }

    public void ShowAchievements()
    {
        if (IsAvailable)
        {
            _imp.ShowAchievements();
        }
    }

    public void SubmitScore(string iosId, string androidId, int score, ulong meta)
    {
        if(IsAvailable)
        {
            _imp.SubmitScore(PlatformId(iosId, androidId), score, meta);
        }
    }
    
    public void ShowLeaderboards()
    {
        if (IsAvailable)
        {
            _imp.ShowLeaderboards();
        }
    }

    public void FetchTopScoresData(string iosId, string androidId, bool friendsOnly, ScoreData.TimeScope timeScope, Action<List<ScoreData>> onSuccess, Action onFail)
    {
        if (IsAvailable)
        {
            _imp.FetchTopScoresData(PlatformId(iosId, androidId), friendsOnly, timeScope, onSuccess, onFail);
        }
    }

    // Game Center knows the iOS id; every other platform takes the Android one.
    private static string PlatformId(string iosId, string androidId)
    {
#if UNITY_IOS
        return iosId;
#else
        return androidId;
#endif
    }
}
