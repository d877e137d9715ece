/*
 * Contract a platform social service fulfils for SocialManager: sign-in state, achievements and
 * scores by string id, and top-score fetches answered through success or failure callbacks.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Platform side of SocialManager: sign-in, achievements and leaderboards.
/// </summary>
public interface ISocialImp
{
    void Init();
    void Authenticate();
    bool IsAvailable();
    string GetUserName();
    void CompleteAchievement(string id);
    void ShowAchievements();
    void SubmitScore(string id, int score, ulong meta);
    void ShowLeaderboards();
    void FetchTopScoresData(string id, bool friendsOnly, ScoreData.TimeScope timeScope, Action<List<ScoreData>> onSuccess, Action onFail);
}
