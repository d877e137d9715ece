/*
 * Models the leaderboard fetch response: the leaderboard itself, the current user's score entry,
 * the entries around that user and the top entries. FromDictionary fills the instance from parsed
 * JSON and returns it. ToDictionary writes the same four keys after whatever the base class
 * contributes.
 */
namespace DRAVETIA.Leaderboard
{
    using System.Collections.Generic;
    using Core;
    using Core.Extensions;

    /// <summary>
    /// Contains method/variables that hold the leaderboard groups and scores
    /// received when fetching the leaderboard data.
    /// </summary>
    public class LeaderboardScoreResult : LeaderboardAbstract<LeaderboardScoreResult>,
        IJsonSerializable<LeaderboardScoreResult>
    {
        private const string KEY_LEADERBOARD  = "leaderboard";
        private const string KEY_CURRENT_USER = "user";
        private const string KEY_USER_LIST    = "user_list";
        private const string KEY_USER_TOP     = "top";

        public LeaderboardScoreResult()
        {
        }

        /// <summary>
        /// Information of the leaderboard.
        /// </summary>
        public Leaderboard CurrentLeaderboard { get; private set; }

        /// <summary>
        /// Current user.
        /// </summary>
        public LeaderboardScore CurrentUser { get; private set; }

        /// <summary>
        /// List of user relative to current user on leaderboard score.
        /// </summary>
        public List<LeaderboardScore> UserList { get; private set; }

        /// <summary>
        /// List of the top users on the leaderboard.
        /// </summary>
        public List<LeaderboardScore> UserTop { get; private set; }

        /// <summary>
        /// Updates this instance in place and returns it, so it can be chained after new. Wherever
        /// a lookup gives null the property keeps its previous value, which on a fresh object is
        /// null, so callers must check each property before use.
        /// </summary>
        public override LeaderboardScoreResult FromDictionary(IDictionary<string, object> dictionary)
        {
            if (dictionary != null)
            {
                var currentLeaderboard = dictionary.GetValueOrDefault<Dictionary<string, object>>(KEY_LEADERBOARD);

                if (currentLeaderboard != null)
                {
                    CurrentLeaderboard = new Leaderboard().FromDictionary(currentLeaderboard);
                }

                var currentUser = dictionary.GetValueOrDefault<Dictionary<string, object>>(KEY_CURRENT_USER);

                if (currentUser != null)
                {
                    CurrentUser = new LeaderboardScore().FromDictionary(currentUser);
                }

                var userList = dictionary.GetValueOrDefault<List<object>>(KEY_USER_LIST);

                if (userList != null)
                {
                    // A new list replaces any earlier one, so calling FromDictionary twice does
                    // not append to the previous entries.
                    UserList = new List<LeaderboardScore>();

                    foreach (var user in userList)
                    {
                        // An element that is not a Dictionary<string, object> becomes null through
                        // the as cast. LeaderboardScore.FromDictionary skips a null dictionary, so
                        // the list gets an entry with zero score and position and a null user
                        // instead of a null item.
                        UserList.Add(new LeaderboardScore().FromDictionary(user as Dictionary<string, object>));
                    }
                }

                var userTop = dictionary.GetValueOrDefault<List<object>>(KEY_USER_TOP);

                if (userTop != null)
                {
                    UserTop = new List<LeaderboardScore>();

                    foreach (var user in userTop)
                    {
                        UserTop.Add(new LeaderboardScore().FromDictionary(user as Dictionary<string, object>));
                    }
                }
            }
            return this;
        }

        public override IDictionary<string, object> ToDictionary()
        {
            var dictionary = base.ToDictionary();

            // A missing leaderboard or current user is written as an explicit null value rather
            // than leaving the key out.
            dictionary.Add(KEY_LEADERBOARD, CurrentLeaderboard != null ? CurrentLeaderboard.ToDictionary() : null);
            dictionary.Add(KEY_CURRENT_USER, CurrentUser != null ? CurrentUser.ToDictionary() : null);


            // When UserList was never set, an empty list is written for the user list key.
            var userList = new List<IDictionary<string, object>>();

            if (UserList != null)
            {
                foreach (var user in UserList)
                {
                    userList.Add(user.ToDictionary());
                }
            }
            dictionary.Add(KEY_USER_LIST, userList);

            // The top list gets the same treatment as the user list, so after a ToDictionary and
            // FromDictionary round trip both lists come back empty rather than null.
            var userTop = new List<IDictionary<string, object>>();

            if (UserTop != null)
            {
                foreach (var user in UserTop)
                {
                    userTop.Add(user.ToDictionary());
                }
            }

            dictionary.Add(KEY_USER_TOP, userTop);

            return dictionary;
        }
    }
}
