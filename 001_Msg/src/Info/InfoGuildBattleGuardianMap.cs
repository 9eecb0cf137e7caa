/*
 * Collects guardian records from JSON into a two-level dictionary keyed first by igbgsn and then
 * by step, and writes them back out. Load(string) parses the text and hands a JSON array or object
 * to the matching overload. Both overloads parse each element with InfoGuildBattleGuardian.Parse
 * and file it under its own key pair, so a later record with the same pair replaces an earlier
 * one. CopyFrom merges another map into this one, and Store serialises the values as a JSON array.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info
{
    // map
    public class InfoGuildBattleGuardianMap : MultiKeyDictionary<int, int, InfoGuildBattleGuardian>, IJsonClassMap, IJsonClassMap<InfoGuildBattleGuardian>
    {
        //==============================================================================================================
        public InfoGuildBattleGuardianMap()
        {
        }

        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            try
            {
                // A parse error, or a token that is neither an array nor an object, ends at the
                // false return below without any log.
                JToken json = JToken.Parse(jsonText);

                if (json is JArray)
                    return Load(json as JArray);
                else if (json is JObject)
                    return Load(json as JObject);
            }
            catch
            {
            }

            return false;
        }

        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken jToken in jArray)
                {
                    // An element that is not a JSON object becomes null through the as cast, Parse
                    // returns null, and the element is skipped.
                    InfoGuildBattleGuardian obj = InfoGuildBattleGuardian.Parse(jToken as JObject);
                    if (obj)
                    {
                        // Placement comes from the record's own fields, not its position: two
                        // elements with igbgsn 5 and step 2 leave only the second.
                        this[obj.igbgsn][obj.step] = obj;
                    }
                }
            }
            catch
            {
                // Entries added before the exception stay in the map.
                return false;
            }

            return true;
        }

        public bool Load(JObject jObject)
        {
            try
            {
                foreach (JProperty jProperty in jObject.Values<JProperty>())
                {
                    // The property name is not used as a key; the parsed record's igbgsn and step
                    // decide where it goes.
                    JToken jToken = jProperty.Value;

                    InfoGuildBattleGuardian obj = InfoGuildBattleGuardian.Parse(jToken as JObject);
                    if (obj)
                    {
                        this[obj.igbgsn][obj.step] = obj;
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        public bool CopyFrom(InfoGuildBattleGuardianMap map)
        {
            if (map == null)
                return false;

            foreach (InfoGuildBattleGuardian value in map.CastValues())
            {
                // Null entries in the source are skipped.
                if (value == null)
                    continue;

                InfoGuildBattleGuardian destValue = this[value.igbgsn][value.step];
                // With no entry at this key pair, the source object itself is stored, so both maps
                // then share that instance.
                if (destValue == null)
                {
                    this[value.igbgsn][value.step] = value;
                }
                else
                {
                    // An existing entry is overwritten in place, keeping its identity for anyone
                    // holding it.
                    destValue.CopyFrom(value);
                }
            }

            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string result = null;

            JArray json = ToJArray();
            if (json != null)
                result = json.ToString(formatting);

            return result;
        }

        public JArray ToJArray()
        {
            JArray json = new JArray();

            foreach (InfoGuildBattleGuardian value in ToValueArray())
            {
                json.Add(value.Store());
            }

            return json;
        }

        public override string ToString()
        {
            // Reports only the number of entries, not their contents.
            return string.Format("InfoGuildBattleGuardian[{0}]", Count);
        }

        /// <summary>
        /// Satisfies the generic interface by forwarding to the inherited ToValueArray.
        /// </summary>
        InfoGuildBattleGuardian[] IJsonClassMap<InfoGuildBattleGuardian>.ToValueArray()
        {
            return ToValueArray();
        }
    }
}
