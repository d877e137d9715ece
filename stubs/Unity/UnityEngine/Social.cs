// Stands in for Game Center behind Unity's Social API: the local user signs in at once, reported
// achievements and scores are kept in memory, and a board's scores come back ranked.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public enum TimeScope { Today, Week, AllTime }

    public interface ILocalUser
    {
        string id { get; }
        string userName { get; }
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IAchievement
    {
        string id { get; }
        double percentCompleted { get; }
        bool completed { get; }
        DateTime lastReportedDate { get; }
    }

    public interface IScore
    {
        string leaderboardID { get; }
        string userID { get; }
        long value { get; }
        int rank { get; }
        string formattedValue { get; }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        private class LocalUser : ILocalUser
        {
            public string id { get { return "G:local"; } }
            public string userName { get { return "LocalPlayer"; } }
            public bool authenticated { get; set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }

        private class Achievement : IAchievement
        {
            public string id { get; set; }
            public double percentCompleted { get; set; }
            public bool completed { get { return percentCompleted >= 100; } }
            public DateTime lastReportedDate { get; set; }
        }

        private class Score : IScore
        {
            public string leaderboardID { get; set; }
            public string userID { get; set; }
            public long value { get; set; }
            public int rank { get; set; }
            public string formattedValue { get { return value.ToString(); } }
        }

        private static LocalUser _localUser = new LocalUser();
        private static readonly Dictionary<string, Achievement> Achievements = new Dictionary<string, Achievement>();
        private static readonly List<Score> Scores = new List<Score>();

        public static ILocalUser localUser { get { return _localUser; } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Achievements[achievementID] = new Achievement { id = achievementID, percentCompleted = progress, lastReportedDate = DateTime.Now };
            callback(_localUser.authenticated);
        }

        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            callback(Achievements.Values.ToArray<IAchievement>());
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Scores.Add(new Score { leaderboardID = board, userID = _localUser.id, value = score });
            callback(_localUser.authenticated);
        }

        public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            var ranked = Scores.Where(s => s.leaderboardID == leaderboardID).OrderByDescending(s => s.value).ToArray();
            for (int i = 0; i < ranked.Length; ++i) ranked[i].rank = i + 1;
            callback(ranked.ToArray<IScore>());
        }

        public static void ShowLeaderboardUI() { Debug.Log("[Game Center] leaderboards shown"); }

        internal static void Reset()
        {
            _localUser = new LocalUser();
            Achievements.Clear();
            Scores.Clear();
        }
    }
}
