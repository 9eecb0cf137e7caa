/*
 * Keeps GuildBattleRank rows in a dictionary keyed by rank and moves the set to and from JSON.
 * Load takes either an array of row objects or an object whose values are row objects and parses
 * each through GuildBattleRank.Parse. Store serialises the current rows as an array. Since the key
 * is rank, rows that share a rank collapse into one entry, and loads and CopyFrom merge into
 * existing contents rather than replacing them.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Data
{
    public class GuildBattleRankMap : SafeDictionary<int, GuildBattleRank>, IJsonClassMap, IJsonClassMap<GuildBattleRank>
    {
        public GuildBattleRankMap()
        {
            // Implicitly invoke constructor SafeDictionary.
        }

        //=========================================================================
        // IJsonClassMap implementation
        //=========================================================================

        public bool Load(string jsonText)
        {
            // Blank text and "null" return false immediately.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            try
            {
                // Exceptions from malformed JSON are swallowed; a root that is neither array nor
                // object returns false.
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
                // A null array throws inside the try and yields false, keeping rows already added.
                // Duplicate ranks resolve to the last element: two rows with rank 1 leave only the
                // second.
                foreach (JToken jToken in jArray)
                {
                    GuildBattleRank newValue = GuildBattleRank.Parse(jToken as JObject);
                    // The explicit bool conversion of the parsed row gates the insert.
                    if ((bool)newValue)
                        this[newValue.rank] = newValue;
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
                // Outer property names play no part; the row's own rank becomes its key.
                foreach (JProperty jProperty in jObject.Values<JProperty>())
                {
                    JToken jToken = jProperty.Value;
                    GuildBattleRank newValue = GuildBattleRank.Parse(jToken as JObject);
                    if ((bool)newValue)
                        this[newValue.rank] = newValue;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool CopyFrom(GuildBattleRankMap map)
        {
            if (map == null)
                return false;

            foreach (GuildBattleRank value in map.Values)
            {
                if (value == null)
                    continue;

                // With no row at this rank the source's object is inserted as is, so both maps
                // share it; otherwise the existing row is overwritten in place through CopyFrom.
                GuildBattleRank destValue = this[value.rank];
                if (destValue == null)
                    this[value.rank] = value;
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
            // Each element is a row's JSON object (ToJObject).
            foreach (GuildBattleRank value in ToValueArray())
                ret.Add(value.ToJObject());
            return ret;
        }

        public override string ToString()
        {
            return string.Format("GuildBattleRank[{0}]", Count);
        }

        //=========================================================================
        // IJsonClassMap<GuildBattleRank> implementation
        //=========================================================================

        GuildBattleRank[] IJsonClassMap<GuildBattleRank>.ToValueArray()
        {
            // Resolves to the inherited public ToValueArray, because the explicit implementation
            // cannot be called by simple name here.
            return ToValueArray();
        }
    }
}
