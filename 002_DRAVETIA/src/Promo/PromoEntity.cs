/*
 * Describes one promotion: its id, asset URL, link and trigger, plus a Texture and a
 * TextureDownloaded flag that are never serialized. FromJson parses text with MiniJSON and passes
 * the result to FromDictionary; ToJson goes through ToDictionary.
 */
namespace DRAVETIA.Promo
{
    using System.Collections.Generic;
    using Core;
    using Core.Extensions;
    using MiniJSON;
    using UnityEngine;

    public class PromoEntity : IJsonSerializable<PromoEntity>
    {
        private const string KEY_PROMO_ID = "promoId";
        private const string KEY_ASSET_URL              = "assetUrl";
        private const string KEY_LINK                   = "link";
        private const string KEY_TRIGGER                = "trigger";

        public string       PromoId;
        public string       AssetUrl;
        public string       Link;
        public string       Trigger;
        public Texture2D    Texture;
        public bool         TextureDownloaded;
        
        public PromoEntity()
        {
            
        }

        /// <summary>
        /// Returns a new PromoEntity rather than filling this one, so the result must be used.
        /// Missing strings fall back to an empty string, and the texture fields start as null and
        /// false.
        /// </summary>
        public PromoEntity FromDictionary(IDictionary<string, object> dictionary)
        {
            return new PromoEntity()
            {
                PromoId             = dictionary.GetValueOrDefault<string>(KEY_PROMO_ID, ""),
                AssetUrl            = dictionary.GetValueOrDefault<string>(KEY_ASSET_URL, ""),
                Link                = dictionary.GetValueOrDefault<string>(KEY_LINK, ""),
                Trigger             = dictionary.GetValueOrDefault<string>(KEY_TRIGGER, "")
            };
        }

        public PromoEntity FromJson(string jsonString)
        {
            return this.FromDictionary(Json.Deserialize(jsonString) as IDictionary<string, object>);
        }

        public IDictionary<string, object> ToDictionary()
        {
            var dictionary = new Dictionary<string, object>();

            // Only the four text fields are written, so a texture attached at runtime is lost in a
            // round trip.
            dictionary.Add(KEY_PROMO_ID, PromoId);
            dictionary.Add(KEY_ASSET_URL, AssetUrl);
            dictionary.Add(KEY_LINK, Link);
            dictionary.Add(KEY_TRIGGER, Trigger);
            
            return dictionary;
        }

        public string ToJson()
        {
            return this.ToDictionary().ToJson();
        }
    }
}
