/*
 * Converts a five-field record keyed by imsn, and a dictionary of such records, to and from JSON
 * using Newtonsoft's JObject and JArray. Parse and Load copy recognised properties into fields,
 * and ToJObject and Store write them back under the same names. InfoMission2Map loads a JSON array
 * or a JSON object of records and files each one under its imsn. It saves itself as an array, so
 * Store output can be passed to Load again. CopyFrom on both types merges values into existing
 * instances instead of replacing them.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Info;

namespace Info
{
    [System.Serializable]
	public class InfoMission2 : NullCheck, IJsonClass, IJsonClassMapValue
	{
        public const string ClassName = "InfoMission2";

        // Fields
        public int imsn;
        public int imasn;
        public string title;
        public string map_filename;
        public int sort;
        private static Dictionary<string, int> orderNumbers;
        
        // Constructors
        public InfoMission2() { this.Clear(); }
        /// <summary>
        /// Assigns every field directly, with no Clear call; the parameterless constructor runs
        /// Clear instead, so numbers start at 0 and strings at null.
        /// </summary>
        public InfoMission2(int imsn, int imasn, string title, string map_filename, int sort)
        {
            this.imsn = imsn;
            this.imasn = imasn;
            this.title = title;
            this.map_filename = map_filename;
            this.sort = sort;
        }

        #region Methods

        // Methods
        public string GetClassName() { return ClassName; }
        /// <summary>
        /// The static getters accept a null record and fall back to 0 for numbers or null for
        /// strings, so a failed lookup can be read without a separate null check.
        /// </summary>
        public static int Get_imsn(InfoMission2 value) { return (value != null) ? value.imsn : 0; }
        public static int Get_imasn(InfoMission2 value) { return (value != null) ? value.imasn : 0; }
        public static string Get_title(InfoMission2 value) { return (value != null) ? value.title : null; }
        /// <summary>
        /// Builds a label from the class name, the field and the key; for example, imsn 7 gives
        /// "InfoMission2.title.imsn=7".
        /// </summary>
        public string GetSource_title() { string s = this.GetClassName() + ".title"; s += (".imsn=" + this.GetPK1().ToString()); return s; }
        public static string Get_map_filename(InfoMission2 value) { return (value != null) ? value.map_filename : null; }
        public string GetSource_map_filename() { string s = this.GetClassName() + ".map_filename"; s += (".imsn=" + this.GetPK1().ToString()); return s; }
        public static int Get_sort(InfoMission2 value) { return (value != null) ? value.sort : 0; }

        #endregion

        #region Load & Store

        /// <summary>
        /// Returns null only for null, empty or literal "null" text. Any other text yields a new
        /// record, even if Load fails, in which case the fields keep the defaults from Clear.
        /// </summary>
        public static InfoMission2 Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null")) { return null; }
            InfoMission2 obj = new InfoMission2();
            obj.Load(jsonText);
            return obj;
        }
        public static InfoMission2 Parse(JObject json)
        {
            if (json == null) { return null; }
            InfoMission2 obj = new InfoMission2();
            obj.Load(json);
            return obj;
        }

        public void Clear()
        {
            imsn = 0;
            imasn = 0;
            title = null;
            map_filename = null;
            sort = 0;
        }

        public int GetPK1() { return imsn; }

        /// <summary>
        /// If the text is not valid JSON, the exception is logged and Load(JObject) still runs with
        /// null, which logs a second warning and returns false.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null")) { return false; }
            JObject json = null;
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                Debug.LogWarning(e.ToString());
            }
            return Load(json);
        }
        /// <summary>
        /// Fields are only overwritten, never reset: a property missing from the JSON leaves the
        /// current value, so reusing an instance without Clear mixes old and new data.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoMission2.Load : Cannot load JObject(null)!");
                return false;
            }
            
            for (JToken token = json.First; token != null; token = token.Next)
            {
                if ((token is JProperty) == false) { continue; }
                JProperty property = token as JProperty;
                string name = property.Name;
                JToken val = property.Value;
                // Property names must match exactly, including case; unrecognised names fall
                // through the switch and are ignored.
                switch (name)
                {
                case "imsn"        : this.imsn = JsonClassUtil.ToInteger(val); break;
                case "imasn"       : this.imasn = JsonClassUtil.ToInteger(val); break;
                case "title"       : this.title = JsonClassUtil.ToString(val); break;
                case "map_filename": this.map_filename = JsonClassUtil.ToString(val); break;
                case "sort"        : this.sort = JsonClassUtil.ToInteger(val); break;
                }
            }
            return true;
        }

        public string Store() { return Store(Newtonsoft.Json.Formatting.None); }
        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            string jsonText = null;
            JObject json = ToJObject();
            if (json != null)
            {
                jsonText = json.ToString(formatting);
            }
            return jsonText;
        }
        /// <summary>
        /// Writes all five fields under the names Load reads, so a round trip restores the record;
        /// any exception while building yields null, which Store passes on as a null string.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("imsn", imsn);
                json.Add("imasn", imasn);
                json.Add("title", title);
                json.Add("map_filename", map_filename);
                json.Add("sort", sort);
            }
            catch
            {
                return null;
            }
            return json;
        }

        // 이 클래스를 대입
        public bool CopyFrom(object value)
        {
            if (value is InfoMission2) { return CopyFrom((InfoMission2)value); }
            return false;
        }
        // 이 클래스를 대입
        public bool CopyFrom(InfoMission2 value)
        {
            if (value == null) { return false; }
            this.imsn = value.imsn;
            this.imasn = value.imasn;
            this.title = value.title;
            this.map_filename = value.map_filename;
            this.sort = value.sort;
            return true;
        }
        #endregion
    }

    #region Map
    /// <summary>
    /// Records are keyed by their own imsn, so during loading a later record with the same imsn
    /// replaces an earlier one.
    /// </summary>
    public class InfoMission2Map : SafeDictionary<int, InfoMission2>, IJsonClassMap, IJsonClassMap<InfoMission2>
    {
        // Constructors
        public InfoMission2Map() : base() {}

        #region Methods

        /// <summary>
        /// Accepts a JSON array of records or a JSON object whose property values are records. Any
        /// other token type, or text that fails to parse, returns false and the error is swallowed.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null")) { return false; }
            try
            {
                JToken json = JToken.Parse(jsonText);
                if (json is JArray) { return this.Load(json as JArray); }
                else if (json is JObject) { return this.Load(json as JObject); }
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Adds to the existing contents without clearing them. Non-object items become null
        /// through the as-cast and are skipped. If an exception occurs midway, entries already
        /// added remain and false is returned.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken item in jArray)
                {
                    InfoMission2 child = InfoMission2.Parse(item as JObject);
                    // The test relies on a conversion to bool inherited from NullCheck rather than
                    // an explicit null comparison.
                    if (child)
                    {
                        this[child.imsn] = child;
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
        /// The outer property names are not used as keys; each record is filed under the imsn
        /// inside its own JSON, so {"a":{"imsn":3}} is stored at key 3.
        /// </summary>
        public bool Load(JObject jObject)
        {
            try
            {
                IEnumerable<JProperty> values = jObject.Values<JProperty>();
                foreach (JProperty property in values)
                {
                    JToken item = property.Value;
                    InfoMission2 child = InfoMission2.Parse(item as JObject);
                    if (child)
                    {
                        this[child.imsn] = child;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        // 이 맵을 대입
        public bool CopyFrom(InfoMission2Map map)
        {
            // Merges rather than replaces: keys present only in this map are kept, and only a null
            // argument returns false.
            if (map == null) { return false; }
            foreach(InfoMission2 src in map.Values)
            {
                if (src == null) { continue; }
                // When the lookup yields null, the source instance itself is stored, so both maps
                // share it. Otherwise its fields are copied into the existing record, which keeps
                // that object's identity.
                InfoMission2 dest = this[src.imsn];
                if (dest == null) { this[src.imsn] = src;
                } else { dest.CopyFrom(src); }
            }
            return true;
        }

        public string Store() { return Store(Newtonsoft.Json.Formatting.None); }
        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            string jsonText = null;
            JArray jArray = ToJArray();
            if (jArray != null)
            {
                jsonText = jArray.ToString(formatting);
            }
            return jsonText;
        }
        /// <summary>
        /// Serialises each value as an object inside one array, the shape Load(string) routes to
        /// Load(JArray).
        /// </summary>
        public JArray ToJArray()
        {
            JArray jArray = new JArray();
            InfoMission2[] values = ToValueArray();
            foreach (InfoMission2 curr in values) { jArray.Add(curr.ToJObject()); }
            return jArray;
        }
        public override string ToString()
        {
            return string.Format("InfoMission2[{0}]", Count);
        }

        InfoMission2[] IJsonClassMap<InfoMission2>.ToValueArray() { return ToValueArray(); }
        #endregion
    }
    #endregion
}
