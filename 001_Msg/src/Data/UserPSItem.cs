/*
 * Holds a record keyed by ippsn with a time value and a count, plus a map that files such records
 * by that key. Records are read from JSON text or a JObject through Parse or Load, which set only
 * the fields whose names appear, and are written back through ToJObject or Store. UserPSItemMap
 * loads from a JSON array of record objects or from a JSON object whose property values are
 * records, and stores each under its parsed ippsn. Its Store writes an array. Map loading and
 * CopyFrom add to or update the current entries; they never remove any.
 */
using System;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Data
{
    // ------------------------------------------------------------------
    // Classes
    // ------------------------------------------------------------------
    [System.Serializable]
    public class UserPSItem : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public const string ClassName = "UserPSItem";

        /// <summary>
        /// Doubles as the map key through GetPK1. Editing it after the record is stored does not
        /// move the entry.
        /// </summary>
        public int ippsn;
        /// <summary>
        /// Load reads this field through JsonClassUtil.ToTimestamp, while ToJObject writes the
        /// stored int unchanged.
        /// </summary>
        public int update_time;
        public int buycnt;
        
        #region Class

        /// <summary>
        /// Starts from all zeros through Clear.
        /// </summary>
        public UserPSItem()
        {
            this.Clear();
        }
        /// <summary>
        /// Assigns all three fields directly.
        /// </summary>
        public UserPSItem(int ippsn , int update_time , int buycnt)
        {
            this.ippsn = ippsn;
            this.update_time = update_time;
            this.buycnt = buycnt;
        }

        public string GetClassName() { return UserPSItem.ClassName; }
        
        #endregion
                
        #region Static
        /// <summary>
        /// Each helper returns 0 for a null instance instead of throwing.
        /// </summary>
        public static int Get_ippsn(UserPSItem value) { return (value != null) ? value.ippsn : 0; }
        public static int Get_update_time(UserPSItem value) { return (value != null) ? value.update_time : 0; }
        public static int Get_buycnt(UserPSItem value) { return (value != null) ? value.buycnt : 0; }
        #endregion
        
        #region Static Func
        /// <summary>
        /// Only null, empty or "null" text returns null. Unparsable text still returns an instance
        /// with all fields 0, since the false result of Load is discarded.
        /// </summary>
        public static UserPSItem Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return null;
            }

            var newObj = new UserPSItem();
            newObj.Load(jsonText);
            return newObj;
        }

        /// <summary>
        /// A null JObject gives null; otherwise the result holds whatever matching fields the
        /// object had.
        /// </summary>
        public static UserPSItem Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }

            var newObj = new UserPSItem();
            newObj.Load(json);
            return newObj;
        }
        #endregion

        public void Clear()
        {
            ippsn = 0;
            update_time = 0;
            buycnt = 0;
        }

        /// <summary>
        /// Key that UserPSItemMap uses when storing this record.
        /// </summary>
        public int GetPK1()
        {
            return ippsn;
        }

        /// <summary>
        /// A parse failure is logged, leaves json null, and then Load(null) logs again and returns
        /// false.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return false;
            }

            JObject json = null;
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (System.Exception e)
            {
                Debug.LogWarning(e.ToString());
            }

            return this.Load(json);
        }

        /// <summary>
        /// Keeps current values for any field not present in the object and ignores other names.
        /// For example, {"buycnt":2} on a fresh instance gives buycnt 2 and the other two fields 0.
        /// Returns true for every non-null object.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("UserPSItem.Load : Cannot load JObject(null)!");
                return false;
            }

            //ippsn
            //update_time
            //buycnt
            foreach (var p in json.Children())
            {
                if (p is JProperty)
                {
                    var jp = p as JProperty;
                    var key = jp.Name;
                    var val = jp.Value;
                    switch (key)
                    {
                        case "ippsn": this.ippsn = JsonClassUtil.ToInteger(val); break;
                        case "update_time": this.update_time = JsonClassUtil.ToTimestamp(val); break;
                        case "buycnt": this.buycnt = JsonClassUtil.ToInteger(val); break;
                    }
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

            var json = ToJObject();
            if (json != null)
            {
                jsonText = json.ToString(formatting);
            }

            return jsonText;
        }

        /// <summary>
        /// Uses the names Load reads, so Store output loads back. Returns null if building the
        /// object throws.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("ippsn", ippsn);
                json.Add("update_time", update_time);
                json.Add("buycnt", buycnt);
            }
            catch
            {
                return null;
            }
            return json;
        }

        /// <summary>
        /// Returns false for null or a value of another type.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is UserPSItem)
            {
                return this.CopyFrom((UserPSItem)value);
            }

            return false;
        }

        /// <summary>
        /// Returns false and changes nothing when the source is null.
        /// </summary>
        public bool CopyFrom(UserPSItem value)
        {
            if (value == null)
            {
                return false;
            }

            this.ippsn = value.ippsn;
            this.update_time = value.update_time;
            this.buycnt = value.buycnt;
            return true;
        }
    }

    /// <summary>
    /// Records are keyed by ippsn. Loading replaces entries with matching keys and leaves every
    /// other entry in place.
    /// </summary>
    public class UserPSItemMap : SafeDictionary<int, UserPSItem>, IJsonClassMap, IJsonClassMap<UserPSItem>
    {
        #region Class

        public UserPSItemMap() : base() { }
        #endregion
                
        /// <summary>
        /// An array is routed to Load(JArray) and an object to Load(JObject). Any other token type,
        /// or a parse exception, returns false with the map unchanged.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

            try
            {
                JToken json = JToken.Parse(jsonText);
                if (json is JArray)
                {
                    return this.Load(json as JArray);
                }
                else if (json is JObject)
                {
                    return this.Load(json as JObject);
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Non-object elements parse to null and are skipped. Of two elements with the same ippsn,
        /// the later one is kept. If an exception occurs, the method returns false, and entries
        /// stored before it remain.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try
            {
                for (int i = 0; i < jArray.Count; i++)
                {
                    var jObject = jArray[i];
                    var newObj = UserPSItem.Parse(jObject as JObject);
                    if (newObj)
                    {
                        this[newObj.ippsn] = newObj;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The key comes from each parsed record's ippsn, not from the property name:
        /// {"x":{"ippsn":9}} is stored under 9.
        /// </summary>
        public bool Load(JObject jObject)
        {
            try
            {
                var props = jObject.Values<JProperty>();
                foreach (var p in props)
                {
                    var value = p.Value;
                    var newObj = UserPSItem.Parse(value as JObject);
                    if (newObj)
                    {
                        this[newObj.ippsn] = newObj;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// For each non-null record in the other map, a matching entry here receives its field
        /// values, while an unmatched key receives the other map's instance itself, which both maps
        /// then reference. Entries only in this map are kept.
        /// </summary>
        public bool CopyFrom(UserPSItemMap map)
        {
            if (map == null) return false;

            foreach (UserPSItem value in map.Values)
            {
                if (value == null) continue;
                var curObj = this[value.ippsn];
                if (curObj == null)
                {
                    this[value.ippsn] = value;
                }
                else
                {
                    curObj.CopyFrom(value);
                }
            }
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        /// <summary>
        /// Never returns null here, because ToJArray always builds an array; an empty map gives
        /// "[]".
        /// </summary>
        public string Store(Formatting formatting)
        {
            string jsonText = null;
            var json = ToJArray();
            if (json != null)
            {
                jsonText = json.ToString(formatting);
            }
            return jsonText;
        }

        public JArray ToJArray()
        {
            var jArray = new JArray();
            var valueArray = ToValueArray();
            for (var i = 0; i < valueArray.Length; ++i)
            {
                // Each element is a nested JSON object holding the item.
                var jObject = valueArray[i].ToJObject();
                jArray.Add(jObject);
            }
            return jArray;
        }

        /// <summary>
        /// Shows only the count, such as "UserPSItem[2]" for two entries.
        /// </summary>
        public override string ToString()
        {
            return string.Format("UserPSItem[{0}]", this.Count);
        }

        /// <summary>
        /// Forwards to the inherited ToValueArray to satisfy the generic map interface.
        /// </summary>
        UserPSItem[] IJsonClassMap<UserPSItem>.ToValueArray()
        {
            return this.ToValueArray();
        }
    }
}
