namespace DRAVETIA.Leaderboard
{
    using DRAVETIA.Core;
    using DRAVETIA.Core.Extensions;
    using System.Collections.Generic;

    /// <summary>
    /// Contains leaderboard score response of USER SCORE endpoint.
    ///</summary>
    public class LeaderboardScore : LeaderboardAbstract<LeaderboardScore>, IJsonSerializable<LeaderboardScore>
    {
        //Const keys defined according the values returned on Leaderboard score API.
        private const string KEY_TOTAL_SCORE    = "total_score";
        private const string KEY_POSITION       = "position";
        private const string KEY_USER           = "user";
        private const string KEY_LEADERBOARD_ID = "leaderboard_id";

        public LeaderboardScore() 
        {
            
        }

        /// <summary>
        /// User's total score.
        /// </summary>
        public long TotalScore { get; private set; }

        /// <summary>
        /// User's position on Leaderboard.
        ///</summary>
        public long Position { get; private set; }

        /// <summary>
        /// User's data.
        /// </summary>
        public LeaderboardUser CurrentUser { get; private set; }

        /// <summary>
        /// Leaderboard key.
        /// </summary>
        public long LeaderboardId { get; private set; }
        
        /// <summary>
        /// Set values of LeaderboardScore from a Dictionary of strings and objects. 
        /// </summary>
        /// <param name="dictionary">Object containing the LeaderboardScore values. </param>
        /// <returns>LeaderboardScore</returns>
        public override LeaderboardScore FromDictionary(IDictionary<string, object> dictionary)
        {
            // A null dictionary leaves every property at its current value and still returns this
            // instance.
            if (dictionary != null)
            {
                // Total score is read as a double and truncated to long, so a fractional value
                // such as 12.7 becomes 12.
                TotalScore      = (long) dictionary.GetValueOrDefault<double>(KEY_TOTAL_SCORE);
                Position        = dictionary.GetValueOrDefault<long>(KEY_POSITION);
                LeaderboardId   = dictionary.GetValueOrDefault<long>(KEY_LEADERBOARD_ID);                             
                // CurrentUser is always replaced with a new instance, even when the user key is
                // missing.
                CurrentUser     = new LeaderboardUser().FromDictionary(dictionary.GetValueOrDefault<Dictionary<string,object>>(KEY_USER));
            }
            return this;
        }

        /// <summary>
        /// Converts current object to a Dictionary of strings and objects.
        /// </summary>
        /// <returns>A Dictionary containing object values.</returns>
        public override IDictionary<string, object> ToDictionary()
        {
            // Keys are added to the base dictionary, so a key the base already holds would make
            // Add throw.
            var dictionary = base.ToDictionary();

            dictionary.Add(KEY_TOTAL_SCORE, TotalScore);
            dictionary.Add(KEY_POSITION, Position);
            // A missing user is written as a null entry rather than left out.
            dictionary.Add(KEY_USER, CurrentUser != null ? CurrentUser.ToDictionary() : null);
            dictionary.Add(KEY_LEADERBOARD_ID, LeaderboardId);  
            return dictionary;
        }

    }
}
