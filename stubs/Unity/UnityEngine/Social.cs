// Stands in for Game Center behind Unity's Social API: the local user signs in at once, reported
// achievements and scores are kept in memory, and a board's scores come back ranked, within its
// time scope. The local user has no friends here, so a friends-only board holds only their scores.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public enum TimeScope { Today, Week, AllTime }

    public enum UserScope { Global, FriendsOnly }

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

    public interface ILeaderboard
    {
        string id { get; set; }
        UserScope userScope { get; set; }
        TimeScope timeScope { get; set; }
        IScore[] scores { get; }
        void LoadScores(Action<bool> callback);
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
            public DateTime date { get; set; }
        }

        private class Leaderboard : ILeaderboard
        {
            public string id { get; set; }
            public UserScope userScope { get; set; }
            public TimeScope timeScope { get; set; }
            public IScore[] scores { get; private set; } = new IScore[0];

            public void LoadScores(Action<bool> callback)
            {
                var since = timeScope == TimeScope.Today ? DateTime.Now.AddDays(-1) : timeScope == TimeScope.Week ? DateTime.Now.AddDays(-7) : DateTime.MinValue;
                var ranked = Scores.Where(s => s.leaderboardID == id && s.date >= since && (userScope == UserScope.Global || s.userID == _localUser.id))
                    .OrderByDescending(s => s.value).ToArray();
                for (int i = 0; i < ranked.Length; ++i) ranked[i].rank = i + 1;
                scores = ranked.ToArray<IScore>();
                Debug.Log(string.Format("[Game Center] {0} scores of {1} ({2}, {3})", ranked.Length, id, timeScope, userScope));
                callback(true);
            }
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
            Scores.Add(new Score { leaderboardID = board, userID = _localUser.id, value = score, date = DateTime.Now });
            callback(_localUser.authenticated);
        }

        public static ILeaderboard CreateLeaderboard() { return new Leaderboard(); }

        public static void ShowAchievementsUI() { Debug.Log("[Game Center] achievements shown"); }

        public static void ShowLeaderboardUI() { Debug.Log("[Game Center] leaderboards shown"); }

        internal static void Reset()
        {
            _localUser = new LocalUser();
            Achievements.Clear();
            Scores.Clear();
        }
    }
}
