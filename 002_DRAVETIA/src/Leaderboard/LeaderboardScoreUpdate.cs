/*
 * Carries one score submission: which leaderboard, the score, the submitting user and a UTC
 * timestamp. FromDictionary fills the instance from parsed data and returns it. ToDictionary
 * writes the same four keys, with the timestamp as text in a fixed format.
 */
namespace DRAVETIA.Leaderboard
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Core;
    using Core.Extensions;

    public class LeaderboardScoreUpdate : LeaderboardAbstract<LeaderboardScoreUpdate>,
        IJsonSerializable<LeaderboardScoreUpdate>
    {
        /// <summary>
        /// Used both for writing and for parsing, with the invariant culture, so a written
        /// timestamp parses back; the format has no fractional part, so sub-second precision is
        /// dropped.
        /// </summary>
        private const string DATETIME_FORMAT       = "yyyy-MM-ddTHH:mm:ssZ";
        private const string KEY_LEADERBOARD_ID    = "leaderboard_id";
        private const string KEY_SCORE             = "score";
        private const string KEY_USER              = "user";
        private const string KEY_TIMESTAMP         = "ts";

        public long                 LeaderboardId;
        public long                 Score;
        public LeaderboardUser      CurrentUser;
        public DateTime             TimeStamp;

        public LeaderboardScoreUpdate()
        {
            // A new update is stamped with its creation time; FromDictionary overwrites it.
            TimeStamp = DateTime.UtcNow;
        }

        public override LeaderboardScoreUpdate FromDictionary(IDictionary<string, object> dictionary)
        {
            if (dictionary != null)
            {
                LeaderboardId   = dictionary.GetValueOrDefault<long>(KEY_LEADERBOARD_ID);
                Score           = dictionary.GetValueOrDefault<long>(KEY_SCORE);
                // The ts text must match the format exactly, otherwise ParseExact throws after the
                // id and score are set and before CurrentUser is read.
                TimeStamp       = DateTime.ParseExact(dictionary.GetValueOrDefault<string>(KEY_TIMESTAMP), DATETIME_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
                CurrentUser     = new LeaderboardUser().FromDictionary(dictionary.GetValueOrDefault<Dictionary<string, object>>(KEY_USER));
            }
            return this;
        }

        public override IDictionary<string, object> ToDictionary()
        {
            var dictionary = base.ToDictionary();

            dictionary.Add(KEY_LEADERBOARD_ID, LeaderboardId);
            dictionary.Add(KEY_SCORE, Score);
            dictionary.Add(KEY_USER, CurrentUser.ToDictionary());
            dictionary.Add(KEY_TIMESTAMP, TimeStamp.ToString(DATETIME_FORMAT, CultureInfo.InvariantCulture));

            return dictionary;
        }
    }
}
