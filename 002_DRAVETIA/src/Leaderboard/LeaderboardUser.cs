/*
 * Represents a player as the leaderboard endpoints return it: an id, a level, a nickname and an
 * optional dictionary of extra data. FromDictionary fills this instance and returns it, and
 * ToDictionary writes the same four keys back.
 */
namespace DRAVETIA.Leaderboard
{
    using Core;
    using Core.Extensions;
    using System.Collections.Generic;

    public class LeaderboardUser : LeaderboardAbstract<LeaderboardUser>,
        IJsonSerializable<LeaderboardUser>
    {
        //Const keys defined according the values returned on Rest API
        private  const string KEY_FR_USER_ID       = "fr_user_id";
        private  const string KEY_LEVEL            = "level";
        private  const string KEY_NICKNAME         = "nickname";
        private  const string KEY_DATA             = "data";

        //Variables
        public                 string CytaToUserId;
        public                 long Level;
        public                 string Nickname;
        public                 Dictionary<string, object> Data;

        public LeaderboardUser()
        {
        }

        public override LeaderboardUser FromDictionary(IDictionary<string, object> dictionary)
        {
            if (dictionary != null)
            {
                // The id is read from and written to the fr_user_id key.
                CytaToUserId   = dictionary.GetValueOrDefault<string>(KEY_FR_USER_ID);
                Level               = dictionary.GetValueOrDefault<long>(KEY_LEVEL);
                Nickname            = dictionary.GetValueOrDefault<string>(KEY_NICKNAME);

                //add extra data information from user
                var data = dictionary.GetValueOrDefault<Dictionary<string, object>>(KEY_DATA);

                if (data != null)
                {
                    // The parsed dictionary is stored by reference, and ToDictionary puts the same
                    // instance into its output, so a change made through either side shows up in
                    // the other. When the lookup gives null, Data keeps its earlier value.
                    Data = data;
                }
            }
            return this;
        }

        public override IDictionary<string, object> ToDictionary()
        {
            var dictionary = base.ToDictionary();

            dictionary.Add(KEY_FR_USER_ID, CytaToUserId);
            dictionary.Add(KEY_LEVEL, Level);
            dictionary.Add(KEY_NICKNAME, Nickname);
            dictionary.Add(KEY_DATA, Data);

            return dictionary;
        }
    }
}
