/*
 * Keeps GuildBattleHistory records in a dictionary keyed by each record's gbsn and loads, merges
 * and stores them as JSON. Load accepts either an array of record objects or an object whose
 * property values are record objects, and builds each record with GuildBattleHistory.Parse. Store
 * writes an array. Loading and CopyFrom only add or update entries and never remove one, so clear
 * the map first when it must mirror the input exactly.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Data
{
    public class GuildBattleHistoryMap : SafeDictionary<int, GuildBattleHistory>, IJsonClassMap, IJsonClassMap<GuildBattleHistory>
    {
        public GuildBattleHistoryMap()
        {
            // Implicitly invoke constructor SafeDictionary.
        }

        //=========================================================================
        // IJsonClassMap implementation
        //=========================================================================

        public bool Load(string jsonText)
        {
            // Empty text and the literal "null" return false before any parsing is attempted.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            try
            {
                // Parse errors are swallowed by the empty catch; a valid top-level token that is
                // neither an array nor an object, such as 42, also ends in false.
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
                // A null array makes the foreach throw inside the try, so the call returns false.
                // Entries added before any exception stay in the map. When two elements carry the
                // same gbsn, the later one replaces the earlier. An element that is not an object
                // reaches Parse as null.
                foreach (JToken jToken in jArray)
                {
                    GuildBattleHistory newValue = GuildBattleHistory.Parse(jToken as JObject);
                    // The record's explicit bool conversion decides whether it is stored under its
                    // gbsn.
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
                // The property names of the outer object are not used as keys; each entry is keyed
                // by the gbsn inside its value.
                foreach (JProperty jProperty in jObject.Values<JProperty>())
                {
                    JToken jToken = jProperty.Value;
                    GuildBattleHistory newValue = GuildBattleHistory.Parse(jToken as JObject);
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

        public bool CopyFrom(GuildBattleHistoryMap map)
        {
            if (map == null)
                return false;

            foreach (GuildBattleHistory value in map.Values)
            {
                if (value == null)
                    continue;

                // A null from the indexer is treated as no entry yet, and the source's own object
                // is stored, so both maps then hold the same instance. Otherwise the existing
                // object is updated field by field, which keeps any outside reference to it
                // current.
                GuildBattleHistory destValue = this[value.gbsn];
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
            // Elements are the entries' JSON objects (ToJObject).
            foreach (GuildBattleHistory value in ToValueArray())
                ret.Add(value.ToJObject());
            return ret;
        }

        public override string ToString()
        {
            return string.Format("GuildBattleHistory[{0}]", Count);
        }

        //=========================================================================
        // IJsonClassMap<GuildBattleHistory> implementation
        //=========================================================================

        GuildBattleHistory[] IJsonClassMap<GuildBattleHistory>.ToValueArray()
        {
            // Inside the class the simple name cannot bind to this explicit implementation, so the
            // call reaches the inherited public ToValueArray rather than recursing.
            return ToValueArray();
        }
    }
}
