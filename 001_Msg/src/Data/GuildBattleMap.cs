/*
 * Keeps GuildBattle records in a dictionary keyed by their gbsn field and converts the whole set
 * to and from JSON. Text input may be an array of record objects or an object whose property
 * values are record objects; GuildBattle.Parse turns each one into an entry. Output from Store is
 * a JSON array of each entry's ToJObject. Neither loading nor CopyFrom removes existing entries,
 * so both merge into the current contents.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Data
{
    public class GuildBattleMap : SafeDictionary<int, GuildBattle>, IJsonClassMap, IJsonClassMap<GuildBattle>
    {
        public GuildBattleMap()
        {
            // Implicitly invoke constructor SafeDictionary.
        }

        //=========================================================================
        // IJsonClassMap implementation
        //=========================================================================

        public bool Load(string jsonText)
        {
            // Empty or literal "null" input is rejected with false and nothing parsed.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            try
            {
                // Malformed text throws here and is silenced by the catch below; only an array or
                // an object root is loaded, and any other root returns false.
                JToken node = JToken.Parse(jsonText);
                if (node is JArray)
                    return Load(node as JArray);
                if (node is JObject)
                    return Load(node as JObject);
            }
            catch
            {
                ;  // Nothing
            }
            return false;
        }

        public bool Load(JArray jArray)
        {
            try
            {
                // If jArray is null the loop throws, which the catch turns into false. Records
                // already stored before a failure are kept. A repeated gbsn overwrites the earlier
                // entry, so the last element with that key wins.
                foreach (JToken jToken in jArray)
                {
                    GuildBattle newValue = GuildBattle.Parse(jToken as JObject);
                    // The parsed value's explicit bool conversion decides whether it is added.
                    if ((bool)newValue)
                        this[newValue.gbsn] = newValue;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool Load(JObject jObject)
        {
            try
            {
                // The keys of the outer object are ignored; each stored entry is keyed by the gbsn
                // its value carries.
                foreach (JProperty jProperty in jObject.Values<JProperty>())
                {
                    JToken jToken = jProperty.Value;
                    GuildBattle newValue = GuildBattle.Parse(jToken as JObject);
                    if ((bool)newValue)
                        this[newValue.gbsn] = newValue;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool CopyFrom(GuildBattleMap map)
        {
            if (map == null)
                return false;

            foreach (GuildBattle value in map.Values)
            {
                if (value == null)
                    continue;

                // A missing entry is filled with the source's object itself rather than a copy, so
                // later edits through either map affect both. An existing entry keeps its identity
                // and takes the source's field values through CopyFrom.
                GuildBattle destValue = this[value.gbsn];
                if (destValue == null)
                    this[value.gbsn] = value;
                else
                    destValue.CopyFrom(value);
            }
            return true;
        }

        public string Store()
        {
            return Store(Newtonsoft.Json.Formatting.None);
        }

        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            string ret = null;
            JArray jArray = ToJArray();
            if (jArray != null)
                ret = jArray.ToString(formatting);
            return ret;
        }

        public JArray ToJArray()
        {
            JArray ret = new JArray();
            // Each array element is the entry's ToJObject(), added as a nested object.
            foreach (GuildBattle value in ToValueArray())
                ret.Add(value.ToJObject());
            return ret;
        }

        public override string ToString()
        {
            return string.Format("GuildBattle[{0}]", Count);
        }

        //=========================================================================
        // IJsonClassMap<GuildBattle> implementation
        //=========================================================================

        GuildBattle[] IJsonClassMap<GuildBattle>.ToValueArray()
        {
            // The call binds to the public ToValueArray inherited from SafeDictionary, since an
            // explicit interface member is not reachable by its simple name.
            return ToValueArray();
        }
    }
}
