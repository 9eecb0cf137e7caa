/*
 * Keeps GuardianBattleRecordTotal values keyed by each record's sn and moves the set in and out of
 * JSON. Load(string) dispatches arrays to Load(JArray) and objects to Load(JObject), and each
 * element is parsed by GuardianBattleRecordTotal.Parse and stored under its sn. CopyFrom merges
 * another map in. Store writes the array form, which Load(string) takes back.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data
{
    public class GuardianBattleRecordTotalMap : SafeDictionary<int, GuardianBattleRecordTotal>, IJsonClassMap, IJsonClassMap<GuardianBattleRecordTotal>
    {
        public GuardianBattleRecordTotalMap() { }

        /// <summary>
        /// Empty text, "null", a lone JSON value like "abc", or text that cannot be parsed all
        /// return false, and a parse exception is dropped without logging.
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
        /// A null array or any element exception returns false, and records already stored remain.
        /// Non-object elements reach Parse as null, and the NullCheck conversion controls whether a
        /// value is added.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try {
                foreach (JToken token in jArray)
                {
                    var value = GuardianBattleRecordTotal.Parse(token as JObject);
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
        /// Property names play no part. A record under "k" with sn 4 is stored at key 4.
        /// </summary>
        public bool Load(JObject jObject)
        {
            try {
                foreach (JProperty prop in jObject.Values<JProperty>())
                {
                    var value = GuardianBattleRecordTotal.Parse(prop.Value as JObject);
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
        /// Adds and updates entries but never deletes keys that exist only in this map.
        /// </summary>
        public bool CopyFrom(GuardianBattleRecordTotalMap map)
        {
            if (map == null) return false;

            foreach(var value in map.Values)
            {
                if (value == null) continue;
                // A null from the indexer means no entry yet, so the source's instance is inserted
                // and shared between the maps. An existing record instead takes the source's field
                // values.
                GuardianBattleRecordTotal item = this[value.sn];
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
            // Elements are the records as nested objects.
            foreach (var value in this.ToValueArray())
                jArray.Add(value.ToJObject());
            return jArray;
        }

        public override string ToString()
        {
            // Gives just the count, for example "GuardianBattleRecordTotal[2]" for two entries.
            return string.Format("GuardianBattleRecordTotal[{0}]", this.Count);
        }

        /// <summary>
        /// Because this is an explicit interface implementation, this.ToValueArray() inside it
        /// binds to the class's own member and does not loop back.
        /// </summary>
        GuardianBattleRecordTotal[] IJsonClassMap<GuardianBattleRecordTotal>.ToValueArray()
        {
            return this.ToValueArray();
        }
    }
}
