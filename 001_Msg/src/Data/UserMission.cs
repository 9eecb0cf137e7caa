/*
 * Holds a record keyed by imsn with three counters, plus a map that stores such records under that
 * key. A record is built from JSON text or a JObject through Parse or Load, which fill the
 * matching fields, and is written back through ToJObject or Store. UserMissionMap accepts either a
 * JSON array of record objects or a JSON object whose property values are record objects. It
 * parses each one and files it under its imsn, and its Store always emits an array. Loading and
 * CopyFrom merge into the entries already in the map rather than replacing them.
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
    public class UserMission : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public const string ClassName = "UserMission";

        /// <summary>
        /// Serves both as a record field and as the map key returned by GetPK1. Changing it after
        /// insertion leaves the entry filed under its old key.
        /// </summary>
        public int imsn; // 데이터의 고유값
        public int cnt1; // 달성한 횟수 1
        public int cnt2; // 달성한 횟수 2
        public int cnt3; // 달성한 횟수 3
        
        #region Class

        /// <summary>
        /// Zeroes all four fields through Clear before any loading.
        /// </summary>
        public UserMission()
        {
            this.Clear();
        }
        /// <summary>
        /// Sets all four fields directly, without Clear.
        /// </summary>
        public UserMission(int imsn , int cnt1 , int cnt2 , int cnt3)
        {
            this.imsn = imsn;
            this.cnt1 = cnt1;
            this.cnt2 = cnt2;
            this.cnt3 = cnt3;
        }

        public string GetClassName() { return UserMission.ClassName; }
        
        #endregion
                
        #region Static
        /// <summary>
        /// Each helper returns the field, or 0 when the instance is null.
        /// </summary>
        public static int Get_imsn(UserMission value) { return (value != null) ? value.imsn : 0; }
        public static int Get_cnt1(UserMission value) { return (value != null) ? value.cnt1 : 0; }
        public static int Get_cnt2(UserMission value) { return (value != null) ? value.cnt2 : 0; }
        public static int Get_cnt3(UserMission value) { return (value != null) ? value.cnt3 : 0; }
        #endregion
        
        #region Static Func
        /// <summary>
        /// Null, empty or "null" text gives null. Any other text gives a new instance, including
        /// unparsable text. In that case every field stays 0, because Load's false result is
        /// ignored.
        /// </summary>
        public static UserMission Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return null;
            }

            var newObj = new UserMission();
            newObj.Load(jsonText);
            return newObj;
        }

        public static UserMission Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }

            var newObj = new UserMission();
            newObj.Load(json);
            return newObj;
        }
        #endregion

        public void Clear()
        {
            imsn = 0;
            cnt1 = 0;
            cnt2 = 0;
            cnt3 = 0;
        }

        /// <summary>
        /// Key under which UserMissionMap files this record.
        /// </summary>
        public int GetPK1()
        {
            return imsn;
        }

        /// <summary>
        /// Parse errors are logged and fall through to Load(null), which warns again and returns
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
        /// Does not clear first: missing properties keep their current values and unknown names are
        /// ignored. Any non-null object returns true.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("UserMission.Load : Cannot load JObject(null)!");
                return false;
            }

            //imsn
            //cnt1
            //cnt2
            //cnt3
            foreach (var p in json.Children())
            {
                if (p is JProperty)
                {
                    var jp = p as JProperty;
                    var key = jp.Name;
                    var val = jp.Value;
                    switch (key)
                    {
                        case "imsn": this.imsn = JsonClassUtil.ToInteger(val); break;
                        case "cnt1": this.cnt1 = JsonClassUtil.ToInteger(val); break;
                        case "cnt2": this.cnt2 = JsonClassUtil.ToInteger(val); break;
                        case "cnt3": this.cnt3 = JsonClassUtil.ToInteger(val); break;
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
        /// Any exception while building returns null, and Store then returns null as well.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("imsn", imsn);
                json.Add("cnt1", cnt1);
                json.Add("cnt2", cnt2);
                json.Add("cnt3", cnt3);
            }
            catch
            {
                return null;
            }
            return json;
        }

        /// <summary>
        /// Returns false for null or any non-UserMission value.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is UserMission)
            {
                return this.CopyFrom((UserMission)value);
            }

            return false;
        }

        /// <summary>
        /// A null source returns false and leaves this instance untouched.
        /// </summary>
        public bool CopyFrom(UserMission value)
        {
            if (value == null)
            {
                return false;
            }

            this.imsn = value.imsn;
            this.cnt1 = value.cnt1;
            this.cnt2 = value.cnt2;
            this.cnt3 = value.cnt3;
            return true;
        }
    }

    /// <summary>
    /// Entries are keyed by each record's imsn. Loading overwrites entries with equal keys and
    /// keeps all others.
    /// </summary>
    public class UserMissionMap : SafeDictionary<int, UserMission>, IJsonClassMap, IJsonClassMap<UserMission>
    {
        #region Class

        public UserMissionMap() : base() { }
        #endregion
                
        /// <summary>
        /// Dispatches on the parsed token type: an array goes to Load(JArray) and an object to
        /// Load(JObject). Any other token, or text that fails to parse, returns false without
        /// changing the map.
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
        /// Elements that are not JSON objects become null through the as cast, Parse returns null
        /// for them, and they are skipped. With duplicate keys the later element wins:
        /// [{"imsn":5,"cnt1":1},{"imsn":5,"cnt1":2}] leaves key 5 with cnt1 2. An exception returns
        /// false but keeps the entries already added.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try
            {
                for (int i = 0; i < jArray.Count; i++)
                {
                    var jObject = jArray[i];
                    var newObj = UserMission.Parse(jObject as JObject);
                    // Tests the result through its boolean conversion, so the null that Parse
                    // returns for non-object elements is skipped.
                    if (newObj)
                    {
                        this[newObj.imsn] = newObj;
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
        /// Property names are not used as keys. Each value is parsed and filed under its own imsn,
        /// so {"a":{"imsn":3}} stores the record under key 3.
        /// </summary>
        public bool Load(JObject jObject)
        {
            try
            {
                var props = jObject.Values<JProperty>();
                foreach (var p in props)
                {
                    var value = p.Value;
                    var newObj = UserMission.Parse(value as JObject);
                    if (newObj)
                    {
                        this[newObj.imsn] = newObj;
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
        /// An existing entry with the same key gets the other record's fields copied into it in
        /// place. A missing key receives the other map's own instance, so both maps then share that
        /// object. Null records are skipped, and keys found only in this map stay.
        /// </summary>
        public bool CopyFrom(UserMissionMap map)
        {
            if (map == null) return false;

            foreach (UserMission value in map.Values)
            {
                if (value == null) continue;
                var curObj = this[value.imsn];
                if (curObj == null)
                {
                    this[value.imsn] = value;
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
        /// ToJArray always returns an array, so an empty map yields "[]".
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

        /// <summary>
        /// Element order is whatever ToValueArray returns.
        /// </summary>
        public JArray ToJArray()
        {
            var jArray = new JArray();
            var valueArray = ToValueArray();
            for (var i = 0; i < valueArray.Length; ++i)
            {
                // Each element is added as a nested object produced by ToJObject.
                var jObject = valueArray[i].ToJObject();
                jArray.Add(jObject);
            }
            return jArray;
        }

        /// <summary>
        /// Reports only the entry count; for example, three entries give "UserMission[3]".
        /// </summary>
        public override string ToString()
        {
            return string.Format("UserMission[{0}]", this.Count);
        }

        /// <summary>
        /// Satisfies the generic map interface by forwarding to the inherited ToValueArray.
        /// </summary>
        UserMission[] IJsonClassMap<UserMission>.ToValueArray()
        {
            return this.ToValueArray();
        }
    }
}
