/*
 * Holds the flags and timestamps returned by the init service and converts them to and from
 * dictionaries and JSON text using the five keys below. FromJson parses text with MiniJSON and
 * hands the result to FromDictionary; ToJson goes the other way through ToDictionary.
 */
namespace DRAVETIA.Init
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using DRAVETIA.Core;
    using DRAVETIA.Core.Extensions;
    using DRAVETIA.MiniJSON;
    using UnityEngine;

    public struct InitEntity : IJsonSerializable<InitEntity>
    {
        private const string KEY_ENFORCEMENT                = "enforcement";
        private const string KEY_HAS_ERRORS                 = "hasErrors";
        private const string KEY_LASTUPDATE                 = "lastUpdate";
        private const string KEY_UPDATED_POLICY             = "updatedPolicy";
        private const string KEY_UPDATED_TERMS              = "updatedTerms";

        public bool Enforcement;
        public bool HasErrors;
        public DateTime LastUpdate;
        public DateTime UpdatedPolicy;
        public DateTime UpdatedTerms;

        /// <summary>
        /// Ignores the current value and builds a new struct, so callers must use the return value;
        /// the two flags fall back to false when their key yields no value.
        /// </summary>
        public InitEntity FromDictionary(IDictionary<string, object> dictionary)
        {
            return new InitEntity()
            {
                Enforcement = dictionary.GetValueOrDefault<bool>(KEY_ENFORCEMENT, false),
                HasErrors   = dictionary.GetValueOrDefault<bool>(KEY_HAS_ERRORS, false),
                LastUpdate  = dictionary.GetValueOrDefault<DateTime>(KEY_LASTUPDATE),
                UpdatedPolicy   = dictionary.GetValueOrDefault<DateTime>(KEY_UPDATED_POLICY),
                UpdatedTerms    = dictionary.GetValueOrDefault<DateTime>(KEY_UPDATED_TERMS)
            };
        }

        public InitEntity FromJson(string jsonString)
        {
            // If the text does not parse to a JSON object, the as cast passes null on to
            // FromDictionary.
            return this.FromDictionary(Json.Deserialize(jsonString) as IDictionary<string, object>);
        }

        public IDictionary<string, object> ToDictionary()
        {
            var dictionary = new Dictionary<string, object>();

            dictionary.Add(KEY_ENFORCEMENT, Enforcement);
            dictionary.Add(KEY_HAS_ERRORS, HasErrors);
            // DateTime values are stored as DateTime objects, so how they appear in the JSON text
            // is up to the serializer behind ToJson.
            dictionary.Add(KEY_LASTUPDATE, LastUpdate);
            dictionary.Add(KEY_UPDATED_POLICY, UpdatedPolicy);
            dictionary.Add(KEY_UPDATED_TERMS, UpdatedTerms);

            return dictionary;
        }

        public string ToJson()
        {
            return this.ToDictionary().ToJson();
        }
    }
}
