/*
 * Model of one leaderboard, read from and written to the SDK's JSON dictionaries. FromDictionary
 * fills the read-only properties and ToDictionary adds them to the base's empty dictionary, and
 * the base's FromJson and ToJson go through these two.
 */
namespace DRAVETIA.Leaderboard
{
    using System;
    using System.Collections.Generic;
    using Core;
    using Core.Extensions;

    /// <summary>
    /// Information of a leaderboard. Enums are written by member name; an absent or unrecognised
    /// one reads as UNKNOWN.
    /// </summary>
    public class Leaderboard : LeaderboardAbstract<Leaderboard>, IJsonSerializable<Leaderboard>
    {
        private const string KEY_ID                 = "id";
        private const string KEY_CALCULATION_TYPE   = "calculation_type";
        private const string KEY_SORT_TYPE          = "sort_type";
        private const string KEY_STATUS             = "status";
        private const string KEY_TIME_PARTITION     = "time_partition";

        public Leaderboard()
        {
        }

        public long Id { get; private set; }

        public LeaderboardCalculationType CalculationType { get; private set; }

        public LeaderboardSortType SortType { get; private set; }

        public LeaderboardStatus Status { get; private set; }

        public LeaderboardTimePartition TimePartition { get; private set; }

        public override Leaderboard FromDictionary(IDictionary<string, object> dictionary)
        {
            // A null dictionary, which FromJson passes for text that is not a JSON object, leaves
            // every property unchanged and still returns this.
            if (dictionary != null)
            {
                // An absent id reads as 0, and a number stored as text converts, e.g. "42" gives
                // 42.
                Id              = dictionary.GetValueOrDefault<long>(KEY_ID);
                CalculationType = ParseEnum<LeaderboardCalculationType>(dictionary, KEY_CALCULATION_TYPE);
                SortType        = ParseEnum<LeaderboardSortType>(dictionary, KEY_SORT_TYPE);
                Status          = ParseEnum<LeaderboardStatus>(dictionary, KEY_STATUS);
                TimePartition   = ParseEnum<LeaderboardTimePartition>(dictionary, KEY_TIME_PARTITION);
            }
            return this;
        }

        public override IDictionary<string, object> ToDictionary()
        {
            var dictionary = base.ToDictionary();

            dictionary.Add(KEY_ID, Id);
            // Enums are written as names, which ParseEnum reads back; an undefined value is
            // written as its number and so reads back as default.
            dictionary.Add(KEY_CALCULATION_TYPE, CalculationType.ToString());
            dictionary.Add(KEY_SORT_TYPE, SortType.ToString());
            dictionary.Add(KEY_STATUS, Status.ToString());
            dictionary.Add(KEY_TIME_PARTITION, TimePartition.ToString());
            return dictionary;
        }

        private static TEnum ParseEnum<TEnum>(IDictionary<string, object> dictionary, string key) where TEnum : struct
        {
            TEnum value;
            var name = dictionary.GetValueOrDefault<string>(key);
            // TryParse also accepts numeric text, so "9" parses even when no member has that
            // value, and IsDefined turns it into default; null or an unknown name fails TryParse
            // and gives default too.
            return Enum.TryParse(name, out value) && Enum.IsDefined(typeof(TEnum), value) ? value : default(TEnum);
        }
    }
}
