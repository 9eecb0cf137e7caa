/*
 * Keeps a set of GuardianBattleMonthRecord values keyed by each record's sn and converts the whole
 * set to and from JSON. Load(string) parses the text and sends an array to Load(JArray) and an
 * object to Load(JObject). Both of those build each record with GuardianBattleMonthRecord.Parse
 * and store it under its sn. CopyFrom merges another map into this one, and Store writes the set
 * as a JSON array that Load(string) reads back.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data
{
    public class GuardianBattleMonthRecordMap : SafeDictionary<int, GuardianBattleMonthRecord>, IJsonClassMap, IJsonClassMap<GuardianBattleMonthRecord>
    {
        public GuardianBattleMonthRecordMap() { }

        /// <summary>
        /// Returns false for empty text, the literal "null", a JSON primitive such as 5, or text
        /// that fails to parse, and it logs nothing when parsing fails.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            try {
                var token = JToken.Parse(jsonText);
                if (token is JArray) return Load(token as JArray);
                else if (token is JObject) return Load(token as JObject);
            }
            catch {}
            return false;
        }

        /// <summary>
        /// A null array, or an exception on any element, ends the load with false, and entries
        /// stored before the failure stay in the map. An element that is not a JSON object reaches
        /// Parse as null, and the NullCheck conversion then decides whether the value is kept.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try {
                foreach (JToken token in jArray)
                {
                    var value = GuardianBattleMonthRecord.Parse(token as JObject);
                    if ((NullCheck)value)
                        this[value.sn] = value;
                }
            }
            catch {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Property names are ignored and each record is keyed by its own sn, so {"a":{"sn":7}} is
        /// stored under 7, not under "a".
        /// </summary>
        public bool Load(JObject jObject)
        {
            try {
                foreach (JProperty prop in jObject.Values<JProperty>())
                {
                    var value = GuardianBattleMonthRecord.Parse(prop.Value as JObject);
                    if ((NullCheck)value)
                        this[value.sn] = value;
                }
            }
            catch {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This merges rather than replaces: entries that exist only in this map stay untouched.
        /// </summary>
        public bool CopyFrom(GuardianBattleMonthRecordMap map)
        {
            if (map == null) return false;

            foreach(var value in map.Values)
            {
                if (value == null) continue;
                // A null from the indexer is treated as a missing key. In that case the source's
                // own instance is stored, so both maps share that object. An existing entry is
                // overwritten field by field instead.
                GuardianBattleMonthRecord item = this[value.sn];
                if (item == null) this[value.sn] = value;
                else item.CopyFrom(value);
            }
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string jsonString = null;
            JArray jArray = ToJArray();
            if (jArray != null) jsonString = jArray.ToString(formatting);
            return jsonString;
        }

        public JArray ToJArray()
        {
            JArray jArray = new JArray();
            // Each array element is the record's ToJObject(), a nested object.
            foreach (var value in this.ToValueArray())
                jArray.Add(value.ToJObject());
            return jArray;
        }

        public override string ToString()
        {
            // Reports only the entry count, for example "GuardianBattleMonthRecord[3]" for three
            // entries.
            return string.Format("GuardianBattleMonthRecord[{0}]", this.Count);
        }

        /// <summary>
        /// This is an explicit interface member, so the call inside resolves to the class's own
        /// ToValueArray and does not recurse into this method.
        /// </summary>
        GuardianBattleMonthRecord[] IJsonClassMap<GuardianBattleMonthRecord>.ToValueArray()
        {
            return this.ToValueArray();
        }
    }
}
