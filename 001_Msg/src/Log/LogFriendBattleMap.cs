/*
 * Keeps LogFriendBattle records in a dictionary keyed by each record's sn. It fills itself from
 * JSON text that is either an array of record objects or an object whose property values are
 * record objects, and always writes itself back out as an array. Records are built by
 * LogFriendBattle.Parse, so a second record with the same sn replaces the first.
 */
using System;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Log
{
    public class LogFriendBattleMap : SafeDictionary<int, LogFriendBattle>, IJsonClassMap, IJsonClassMap<LogFriendBattle>
    {
        public LogFriendBattleMap() : base() { }
        public bool Load(string jsonText)
        {
            // The top-level JSON must be an array or an object; any other token kind, or text that
            // fails to parse, returns false without logging.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

            try
            {
                JToken json = JToken.Parse(jsonText);
                if (json is JArray)
                {
                    return Load((json as JArray));
                }
                else if (json is JObject)
                {
                    return Load((json as JObject));
                }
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
                foreach (JToken json in jArray)
                {
                    // Elements that are not objects become null through the as cast, and Parse
                    // returns null for them before the skip test.
                    LogFriendBattle jsonClass = LogFriendBattle.Parse(json as JObject);
                    if (!jsonClass) continue;

                    // A later record with the same sn replaces an earlier one, so two entries with
                    // sn 7 leave only the second.
                    this[jsonClass.sn] = jsonClass;
                }
            }
            catch
            {
                // Records added before the failure stay in the map.
                return false;
            }
            return true;
        }
        public bool Load(JObject jObject)
        {
            try
            {
                // Property names are not used as keys; each record's own sn is.
                foreach (JProperty node in jObject.Values<JProperty>())
                {
                    JToken json = node.Value;

                    LogFriendBattle jsonClass = LogFriendBattle.Parse(json as JObject);
                    if (!jsonClass) continue;

                    this[jsonClass.sn] = jsonClass;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        public bool CopyFrom(LogFriendBattleMap map)
        {
            if (map == null) return false;

            foreach (LogFriendBattle value in map.Values)
            {
                if (value == null) continue;
                // Existing entries are updated in place, so references already held to them see
                // the new values. New entries are stored as the same instance, which is then
                // shared with the source map.
                LogFriendBattle mine = this[value.sn];
                if (mine == null)
                {
                    this[value.sn] = value;
                }
                else
                {
                    mine.CopyFrom(value);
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
            string jsonText = null;

            JArray json = ToJArray();
            if (json != null)
            {
                jsonText = json.ToString(formatting);
            }

            return jsonText;
        }
        /// <summary>
        /// Each element is added as the record's ToJObject(), so the array holds nested objects
        /// that Load can read back.
        /// </summary>
        public JArray ToJArray()
        {
            JArray json = new JArray();

            foreach (LogFriendBattle v in this.ToValueArray())
            {
                json.Add(v.ToJObject());
            }

            return json;
        }

        public override string ToString()
        {
            return string.Format("LogFriendBattle[{0}]", base.Count);
        }

        // IJsonClassMap<LogFriendBattle>
        LogFriendBattle[] IJsonClassMap<LogFriendBattle>.ToValueArray()
        {
            return this.ToValueArray();
        }

    }
}
