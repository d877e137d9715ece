/*
 * Holds the server's reply to a score update: the leaderboard id, the user's position and score
 * before and after the update, and the user. FromDictionary fills this instance from parsed data
 * and returns it. ToDictionary writes the same six keys after the base class's entries.
 */
namespace DRAVETIA.Leaderboard
{
    using System.Collections.Generic;
    using DRAVETIA.Core;
    using DRAVETIA.Core.Extensions;

    public class LeaderboardScoreUpdateResponse : LeaderboardAbstract<LeaderboardScoreUpdateResponse>,
        IJsonSerializable<LeaderboardScoreUpdateResponse>
    {
        private const string KEY_LEADERBOARD_ID = "leaderboard_id";
        private const string KEY_POSITION_NEW   = "new_position";
        private const string KEY_POSITION_PREV  = "previous_position";
        private const string KEY_SCORE_NEW      = "new_score";
        private const string KEY_SCORE_PREV     = "previous_score";
        private const string KEY_USER           = "user";

        public LeaderboardScoreUpdateResponse()
        {
        }

        public long LeaderboardId { get; private set; }

        public long PositionNew { get; private set; }

        public long PositionPrev { get; private set; }

        public long ScoreNew { get; private set; }

        public long ScorePrev { get; private set; }

        public LeaderboardUser CurrentUser { get; private set; }

        /// <summary>
        /// Mutates and returns this instance; a null dictionary leaves every property as it was.
        /// </summary>
        public override LeaderboardScoreUpdateResponse FromDictionary(IDictionary<string, object> dictionary)
        {
            if (dictionary != null)
            {
                LeaderboardId   = dictionary.GetValueOrDefault<long>(KEY_LEADERBOARD_ID);
                PositionNew     = dictionary.GetValueOrDefault<long>(KEY_POSITION_NEW);
                PositionPrev    = dictionary.GetValueOrDefault<long>(KEY_POSITION_PREV);
                ScoreNew        = dictionary.GetValueOrDefault<long>(KEY_SCORE_NEW);
                ScorePrev       = dictionary.GetValueOrDefault<long>(KEY_SCORE_PREV);
                // CurrentUser is replaced with a new LeaderboardUser here even when the user key
                // gives null, in which case that user's fields stay at their defaults.
                CurrentUser     = new LeaderboardUser().FromDictionary(dictionary.GetValueOrDefault<Dictionary<string, object>>(KEY_USER));
            }
            return this;
        }

        public override IDictionary<string, object> ToDictionary()
        {
            var dictionary = base.ToDictionary();

            dictionary.Add(KEY_LEADERBOARD_ID, LeaderboardId);
            dictionary.Add(KEY_POSITION_NEW, PositionNew);
            dictionary.Add(KEY_POSITION_PREV, PositionPrev);
            dictionary.Add(KEY_SCORE_NEW, ScoreNew);
            dictionary.Add(KEY_SCORE_PREV, ScorePrev);
            // CurrentUser is assigned only by FromDictionary with a non-null dictionary, so
            // ToDictionary expects that call to have happened first.
            dictionary.Add(KEY_USER, CurrentUser.ToDictionary());

            return dictionary;
        }
    }
}
