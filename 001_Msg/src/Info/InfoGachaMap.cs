/*
 * Holds InfoGacha records keyed by their igsn, filled from JSON text that is either an array of
 * objects or an object whose property values are objects. It merges another map into itself and
 * writes its entries back out as a JSON array. The loaders overwrite any existing entry with the
 * same igsn.
 */
namespace Info {
    using UnityEngine;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class InfoGachaMap : SafeDictionary<int, InfoGacha>, IJsonClassMap, IJsonClassMap<InfoGacha> {
        #region Constructor/Destructor
        public InfoGachaMap() {
        }

        #endregion Constructor/Destructor

        #region IJsonClassMap
        /// <summary>
        /// Returns false for empty text, the literal "null", unparsable JSON, or a top-level token
        /// that is neither an array nor an object.
        /// </summary>
        public bool Load(string jsonText) {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null")) {
                return false;
            }
            try {
                JToken token = JToken.Parse(jsonText);
                if (token is JArray) {
                    return Load(token as JArray);
                } else if (token is JObject) {
                    return Load(token as JObject);
                }
            } catch {
            }
            return false;
        }

        public bool Load(JArray jArray) {
            try {
                foreach (JToken child in jArray) {
                    var infoGacha = InfoGacha.Parse(child as JObject);
                    if (infoGacha)
                    {
                        // A later element with a repeated igsn replaces the earlier one. If an
                        // element throws, entries added before it stay in the map.
                        this[infoGacha.igsn] = infoGacha;
                    }
                }
            } catch {
                return false;
            }
            return true;
        }

        public bool Load(JObject jObject) {
            try {
                // Property names are ignored; the key comes from each parsed value's igsn.
                foreach (JProperty property in jObject.Values<JProperty>()) {
                    var token = property.Value;
                    var infoGacha = InfoGacha.Parse(token as JObject);
                    if (infoGacha)
                    {
                        this[infoGacha.igsn] = infoGacha;
                    }
                }
            } catch {
                return false;
            }
            return true;
        }

        public bool CopyFrom(InfoGachaMap map) {
            if (map == null) {
                return false;
            }

            foreach (InfoGacha infoGacha in map.Values) {
                if (infoGacha == null) {
                    continue;
                }
                // A null result means the key is absent, so the incoming instance itself is
                // stored; otherwise the existing one is updated in place.
                InfoGacha myInfoGacha = this[infoGacha.igsn];
                if (myInfoGacha == null) {
                    this[infoGacha.igsn] = infoGacha;
                } else {
                    myInfoGacha.CopyFrom(infoGacha);
                }
            }
            return true;
        }

        public string Store() {
            return Store(Newtonsoft.Json.Formatting.None);
        }

        public string Store(Newtonsoft.Json.Formatting formatting) {
            string str = null;

            JArray jArray = ToJArray();
            if (jArray != null) {
                // Formatting.None from Store() yields compact single-line JSON.
                str = jArray.ToString(formatting);
            }
            return str;
        }

        public JArray ToJArray() {
            JArray jArray = new JArray();
            foreach(InfoGacha infoGacha in ToValueArray()) {
                jArray.Add(infoGacha.Store());
            }
            return jArray;
        }
        #endregion IJsonClassMap

        #region IJsonClassMap<InfoGacha>
        InfoGacha[] IJsonClassMap<InfoGacha>.ToValueArray() {
            return ToValueArray();
        }
        #endregion IJsonClassMap<InfoGacha>

        public override string ToString() {
            // For example, three entries give "InfoGacha[3]".
            return string.Format("InfoGacha[{0}]", Count);
        }
    }
}
