namespace DRAVETIA.Leaderboard
{
    using System.Collections.Generic;
    using Core.Extensions;
    using MiniJSON;

    /// <summary>
    /// Base of the leaderboard models: JSON goes through the model's dictionary.
    /// </summary>
    public abstract class LeaderboardAbstract<T>
    {
        public abstract T FromDictionary(IDictionary<string, object> dictionary);

        /// <summary>
        /// A new empty dictionary that the models add their keys to.
        /// </summary>
        public virtual IDictionary<string, object> ToDictionary()
        {
            return new Dictionary<string, object>();
        }

        public T FromJson(string jsonString)
        {
            return FromDictionary(Json.Deserialize(jsonString) as IDictionary<string, object>);
        }

        public string ToJson()
        {
            return ToDictionary().ToJson();
        }
    }
}
