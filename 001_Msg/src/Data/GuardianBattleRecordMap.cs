/*
 * Keeps GuardianBattleRecord values keyed by sn and serializes the collection as JSON. Text goes
 * through Load(string), which hands arrays and objects to the matching overload. Each element
 * becomes a record via GuardianBattleRecord.Parse and lands under its sn. CopyFrom folds another
 * map in, and Store produces the array form that Load(string) accepts.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data
{
    public class GuardianBattleRecordMap : SafeDictionary<int, GuardianBattleRecord>, IJsonClassMap, IJsonClassMap<GuardianBattleRecord>
    {
        public GuardianBattleRecordMap() { }

        /// <summary>
        /// False comes back for empty text, "null", a bare JSON value such as true, or unparseable
        /// text. The parse exception is swallowed silently.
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
        /// Passing null, or hitting an exception mid-array, returns false without removing records
        /// already added. A non-object element becomes null through the as cast, and the NullCheck
        /// conversion then decides whether anything is stored.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try {
                foreach (JToken token in jArray)
                {
                    var value = GuardianBattleRecord.Parse(token as JObject);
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
        /// Only the property values matter. The key is each record's sn, so {"x":{"sn":12}} ends up
        /// under 12.
        /// </summary>
        public bool Load(JObject jObject)
        {
            try {
                foreach (JProperty prop in jObject.Values<JProperty>())
                {
                    var value = GuardianBattleRecord.Parse(prop.Value as JObject);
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
        /// Merges entry by entry and never removes keys that the source lacks.
        /// </summary>
        public bool CopyFrom(GuardianBattleRecordMap map)
        {
            if (map == null) return false;

            foreach(var value in map.Values)
            {
                if (value == null) continue;
                // When the indexer yields null, the source instance itself is inserted and both
                // maps hold the same object. Otherwise the existing record copies the source's
                // fields.
                GuardianBattleRecord item = this[value.sn];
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
            // Each record goes in as its nested JSON object (ToJObject).
            foreach (var value in this.ToValueArray())
                jArray.Add(value.ToJObject());
            return jArray;
        }

        public override string ToString()
        {
            // Shows only the count, for example "GuardianBattleRecord[0]" for an empty map.
            return string.Format("GuardianBattleRecord[{0}]", this.Count);
        }

        /// <summary>
        /// The explicit interface implementation is not reachable as this.ToValueArray(), so the
        /// call goes to the class member rather than back here.
        /// </summary>
        GuardianBattleRecord[] IJsonClassMap<GuardianBattleRecord>.ToValueArray()
        {
            return this.ToValueArray();
        }
    }
}
