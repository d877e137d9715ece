/*
 * Parses the promos array of a JSON object into PromoEntity instances and writes them back out
 * under the same key.
 */
namespace DRAVETIA.Promo
{
    using System.Collections.Generic;
    using Core;
    using Core.Extensions;

    public class PromoCollection : IJsonSerializable<PromoCollection>
    {
         private const string KEY_PROMOS = "promos";

        public List<PromoEntity> PromoList { get; private set; }

        public PromoCollection FromJson(string jsonString)
        {
            return FromDictionary(jsonString.JsonDeserialize<IDictionary<string,object>>());
        }

        public PromoCollection FromDictionary(IDictionary<string, object> dictionary)
        {
            if (dictionary != null)
            {
                var list = dictionary.GetValueOrDefault<List<object>>(KEY_PROMOS);

                if (list != null)
                {
                    // A fresh list replaces any earlier one; if the promos key gives null,
                    // PromoList keeps its earlier value, which is null on a new object.
                    PromoList = new List<PromoEntity>();

                    foreach (var promo in list)
                    {
                        PromoList.Add(new PromoEntity().FromDictionary(promo as Dictionary<string, object>));
                    }
                }

            }
            return this;
        }

        public IDictionary<string, object> ToDictionary()
        {
            var dictionary = new Dictionary<string, object>();

            var promoDictionaries = new List<IDictionary<string, object>>();

            // PromoList is assigned only by FromDictionary when the promos key gives a list, so
            // ToDictionary expects that to have happened first.
            foreach (var promotion in PromoList)
            {
                promoDictionaries.Add(promotion.ToDictionary());
            }

            dictionary.Add(KEY_PROMOS, promoDictionaries);

            return dictionary;
        }

        public string ToJson()
        {
            return this.ToDictionary().ToJson();
        }
    }
}
