/*
 * Implements ISocialImp over Unity's Social API: sign-in, achievements, score reports and the
 * leaderboard UI pass straight through, and their results are only logged or ignored. A
 * leaderboard fetch stores the caller's success and failure callbacks in fields, loads the scores
 * asynchronously, and sends the outcome through OnScoresLoaded or OnRetrieveScoresFailed, which
 * read those fields.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class IOSSocialImp : ISocialImp
{
    /// <summary>
    /// These hold the callbacks of the latest fetch, and the private result handlers read them
    /// instead of taking them as arguments.
    /// </summary>
    private Action<List<ScoreData>> _scoresOnSuccess;
    private Action _scoresOnFail;
    
    public void Init()
    {
    }
    
    public void Authenticate()
    {
        Social.localUser.Authenticate(success => {
        });
    }

    public bool IsAvailable()
    {
        return Social.localUser.authenticated;
    }

    public string GetUserName()
    {
        return Social.localUser.userName;
    }

    public void CompleteAchievement(string id)
    {
        // Progress 100 marks the achievement as fully done, and the result is ignored.
        Social.ReportProgress(id, 100, done => { });
    }

    public void ShowAchievements()
    {
        Social.ShowAchievementsUI();
        // This loads the player's achievement progress only to log it, and none of it feeds the UI
        // opened above.
        Social.LoadAchievements(achievements =>
        {
            if (achievements.Length > 0)
            {
                Debug.Log("Got " + achievements.Length + " achievement instances");
                string myAchievements = "My achievements:\n";
                foreach (IAchievement achievement in achievements)
                    myAchievements += "\t" + achievement.id + " " + achievement.percentCompleted + " " + achievement.completed + " " + achievement.lastReportedDate + "\n";

                Debug.Log(myAchievements);
            }
            else
            {
                Debug.Log("No achievements returned");
            }
        });
    }

    public void SubmitScore(string id, int score, ulong meta)
    {
        Social.ReportScore(score, id, success => {
            Debug.Log(success ? "Reported score successfully" : "Failed to report score");
        });
    }
    
    public void ShowLeaderboards()
    {
        Social.ShowLeaderboardUI();
    }

    public void FetchTopScoresData(string id, bool friendsOnly, ScoreData.TimeScope timeScope, Action<List<ScoreData>> onSuccess, Action onFail)
    {
        try
        {
            _scoresOnSuccess = onSuccess;
            _scoresOnFail = onFail;
            
            var leaderboard = Social.CreateLeaderboard();
            leaderboard.id = id;
            // With friendsOnly the scores are limited to the player's friends; otherwise they come
            // from all players.
            leaderboard.userScope = friendsOnly ? UserScope.FriendsOnly : UserScope.Global;
            leaderboard.timeScope = GetTimeScope(timeScope);
            
            leaderboard.LoadScores(success =>
            {
                // The callbacks are set again here, so each answer reaches the fetch that asked
                // for it even when another fetch started in between.
                _scoresOnSuccess = onSuccess;
                _scoresOnFail = onFail;
                var scores = leaderboard.scores;
                // An empty leaderboard counts as a failure, so onFail runs instead of onSuccess
                // getting an empty list.
                if (scores.Length > 0)
                {
                    OnScoresLoaded(scores);
                }
                else
                {
                    OnRetrieveScoresFailed("empty list of scores");
                }
            });
        }
        catch (Exception e)
        {
            // An exception thrown while setting up or starting the load goes to onFail, through
            // the callbacks stored at the top of the try.
            OnRetrieveScoresFailed(string.Format("Failed to retrieve scores {0}", e.Message));
        }
    }
    
    private void OnScoresLoaded(IScore[] scores)
    {
        // Without a success callback the scores are dropped and no list is built.
        if (_scoresOnSuccess != null)
        {
            var data = new List<ScoreData>();
            for (int i = 0; i < scores.Length; ++i)
            {
                var score = scores[i];
                // Null entries are skipped, so the list can be shorter than the array, for example
                // 10 scores with one null give 9 entries.
                if(score != null)
                    data.Add(new ScoreData()
                    {
                        Alias = score.userID,
                        Rank = score.rank,
                        Value = score.value,
                        FormattedValue = score.formattedValue
                    });
            }
            
            _scoresOnSuccess(data);
        }
    }

    private void OnRetrieveScoresFailed(string error)
    {
        if (_scoresOnFail != null)
        {
            _scoresOnFail();
        }
    }
    
    private TimeScope GetTimeScope(ScoreData.TimeScope timeScope)
    {
        // doing explicit conversion cause the value might be different
        switch (timeScope)
        {
            case ScoreData.TimeScope.allTime: return TimeScope.AllTime;
            case ScoreData.TimeScope.daily: return TimeScope.Today;
            case ScoreData.TimeScope.weekly: return TimeScope.Week;
        }
        
        // Any scope not matched above falls back to all-time results.
        return TimeScope.AllTime;
    }
}
