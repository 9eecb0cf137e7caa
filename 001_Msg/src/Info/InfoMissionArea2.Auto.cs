/*
 * Reads and writes a record of eight integer and string fields, and a two-key map of such records,
 * as JSON through Newtonsoft's JObject and JArray. A record is filled by Parse or Load from text
 * or a JObject and written back by ToJObject or Store under the same property names.
 * InfoMissionArea2Map stores each record under the pair (imwsn, sort), the same values GetPK1 and
 * GetPK2 report. The map loads from an array or an object of records and saves as an array that
 * its own Load accepts. CopyFrom on both types merges into existing instances.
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
	public class InfoMissionArea2 : NullCheck, IJsonClass, IJsonClassMapValue
	{
        public const string ClassName = "InfoMissionArea2";

        // Fields
        public int imasn;
        public int imwsn;
        public string title;
        public int pos_x;
        public int pos_y;
        public int sort;
        public int road_start;
        public int road_end;
        private static Dictionary<string, int> orderNumbers;
        
        // Constructors
        public InfoMissionArea2() { this.Clear(); }
        /// <summary>
        /// Assigns all eight fields as given; only the parameterless constructor goes through
        /// Clear.
        /// </summary>
        public InfoMissionArea2(int imasn, int imwsn, string title, int pos_x, int pos_y, int sort, int road_start, int road_end)
        {
            this.imasn = imasn;
            this.imwsn = imwsn;
            this.title = title;
            this.pos_x = pos_x;
            this.pos_y = pos_y;
            this.sort = sort;
            this.road_start = road_start;
            this.road_end = road_end;
        }

        #region Methods

        // Methods
        public string GetClassName() { return ClassName; }
        /// <summary>
        /// These getters tolerate null: a null record reads as 0, or as null for title.
        /// </summary>
        public static int Get_imasn(InfoMissionArea2 value) { return (value != null) ? value.imasn : 0; }
        public static int Get_imwsn(InfoMissionArea2 value) { return (value != null) ? value.imwsn : 0; }
        public static string Get_title(InfoMissionArea2 value) { return (value != null) ? value.title : null; }
        /// <summary>
        /// Builds a label from the class, the field and both keys; imwsn 3 and sort 2 give
        /// "InfoMissionArea2.title.imwsn=3,sort=2". imasn is not part of it.
        /// </summary>
        public string GetSource_title() { string s = this.GetClassName() + ".title"; s += (".imwsn=" + this.GetPK1().ToString()); s += (",sort=" + this.GetPK2().ToString()); return s; }
        public static int Get_pos_x(InfoMissionArea2 value) { return (value != null) ? value.pos_x : 0; }
        public static int Get_pos_y(InfoMissionArea2 value) { return (value != null) ? value.pos_y : 0; }
        public static int Get_sort(InfoMissionArea2 value) { return (value != null) ? value.sort : 0; }
        public static int Get_road_start(InfoMissionArea2 value) { return (value != null) ? value.road_start : 0; }
        public static int Get_road_end(InfoMissionArea2 value) { return (value != null) ? value.road_end : 0; }

        #endregion

        #region Load & Store

        /// <summary>
        /// Gives null only for null, empty or "null" text. Malformed JSON still yields a new record
        /// left at the Clear defaults, because Load's result is ignored.
        /// </summary>
        public static InfoMissionArea2 Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null")) { return null; }
            InfoMissionArea2 obj = new InfoMissionArea2();
            obj.Load(jsonText);
            return obj;
        }
        public static InfoMissionArea2 Parse(JObject json)
        {
            if (json == null) { return null; }
            InfoMissionArea2 obj = new InfoMissionArea2();
            obj.Load(json);
            return obj;
        }

        public void Clear()
        {
            imasn = 0;
            imwsn = 0;
            title = null;
            pos_x = 0;
            pos_y = 0;
            sort = 0;
            road_start = 0;
            road_end = 0;
        }

        /// <summary>
        /// The keys are imwsn and then sort, matching how InfoMissionArea2Map files records; imasn
        /// plays no part in the key.
        /// </summary>
        public int GetPK1() { return imwsn; }
        public int GetPK2() { return sort; }

        /// <summary>
        /// A parse failure is logged, then Load(JObject) runs with null, warns again and returns
        /// false.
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
        /// Only properties that are present overwrite fields; absent ones keep whatever the
        /// instance held, so call Clear first when reusing a record. Returns true for any non-null
        /// object, even one with no known names.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoMissionArea2.Load : Cannot load JObject(null)!");
                return false;
            }
            
            for (JToken token = json.First; token != null; token = token.Next)
            {
                if ((token is JProperty) == false) { continue; }
                JProperty property = token as JProperty;
                string name = property.Name;
                JToken val = property.Value;
                // Names must match exactly; extra properties are ignored.
                switch (name)
                {
                case "imasn"    : this.imasn = JsonClassUtil.ToInteger(val); break;
                case "imwsn"    : this.imwsn = JsonClassUtil.ToInteger(val); break;
                case "title"    : this.title = JsonClassUtil.ToString(val); break;
                case "pos_x"    : this.pos_x = JsonClassUtil.ToInteger(val); break;
                case "pos_y"    : this.pos_y = JsonClassUtil.ToInteger(val); break;
                case "sort"     : this.sort = JsonClassUtil.ToInteger(val); break;
                case "road_start": this.road_start = JsonClassUtil.ToInteger(val); break;
                case "road_end" : this.road_end = JsonClassUtil.ToInteger(val); break;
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
        /// Writes every field under the names Load expects, so the output reloads to an equal
        /// record. A failure while building returns null, and Store then returns null.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("imasn", imasn);
                json.Add("imwsn", imwsn);
                json.Add("title", title);
                json.Add("pos_x", pos_x);
                json.Add("pos_y", pos_y);
                json.Add("sort", sort);
                json.Add("road_start", road_start);
                json.Add("road_end", road_end);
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
            // Anything that is not an InfoMissionArea2, null included, is rejected with false.
            if (value is InfoMissionArea2) { return CopyFrom((InfoMissionArea2)value); }
            return false;
        }
        // 이 클래스를 대입
        public bool CopyFrom(InfoMissionArea2 value)
        {
            // Overwrites all eight fields of this instance in place, keeping its identity.
            if (value == null) { return false; }
            this.imasn = value.imasn;
            this.imwsn = value.imwsn;
            this.title = value.title;
            this.pos_x = value.pos_x;
            this.pos_y = value.pos_y;
            this.sort = value.sort;
            this.road_start = value.road_start;
            this.road_end = value.road_end;
            return true;
        }
        #endregion
    }

    #region Map
    /// <summary>
    /// A two-level map addressed as map[imwsn][sort]. Records that share both values overwrite each
    /// other on load, whatever their imasn.
    /// </summary>
    public class InfoMissionArea2Map : MultiKeyDictionary<int, int, InfoMissionArea2>, IJsonClassMap, IJsonClassMap<InfoMissionArea2>
    {
        // Constructors
        public InfoMissionArea2Map() : base() {}

        #region Methods

        /// <summary>
        /// Dispatches on the parsed token: an array goes to Load(JArray) and an object to
        /// Load(JObject). Other token types and parse errors give false, and the exception is
        /// discarded.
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
        /// Appends to the existing contents. A non-object item turns into null through the as-cast
        /// and is skipped. On an exception, entries already stored remain and false is returned.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken item in jArray)
                {
                    InfoMissionArea2 child = InfoMissionArea2.Parse(item as JObject);
                    // The truth test uses a bool conversion inherited from NullCheck, not an
                    // explicit null comparison.
                    if (child)
                    {
                        // For example, items {imwsn:1,sort:1} then {imwsn:1,sort:1,title:"b"}
                        // leave one entry, the second.
                        this[child.imwsn][child.sort] = child;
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
        /// Outer property names are discarded; the key comes from each record's own imwsn and sort
        /// fields.
        /// </summary>
        public bool Load(JObject jObject)
        {
            try
            {
                IEnumerable<JProperty> values = jObject.Values<JProperty>();
                foreach (JProperty property in values)
                {
                    JToken item = property.Value;
                    InfoMissionArea2 child = InfoMissionArea2.Parse(item as JObject);
                    if (child)
                    {
                        this[child.imwsn][child.sort] = child;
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
        public bool CopyFrom(InfoMissionArea2Map map)
        {
            // Merges the given map into this one without removing anything; returns false only for
            // a null map.
            if (map == null) { return false; }
            IEnumerable<InfoMissionArea2> values = map.CastValues();
            foreach(InfoMissionArea2 src in values)
            {
                if (src == null) { continue; }
                // If the lookup yields null, the source object is stored as is, so both maps then
                // share it; otherwise its fields are copied into the existing record.
                InfoMissionArea2 dest = this[src.imwsn][src.sort];
                if (dest == null) { this[src.imwsn][src.sort] = src;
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
        /// Writes each value as one object in an array, the form Load(JArray) reads back.
        /// </summary>
        public JArray ToJArray()
        {
            JArray jArray = new JArray();
            InfoMissionArea2[] values = ToValueArray();
            foreach (InfoMissionArea2 curr in values) { jArray.Add(curr.ToJObject()); }
            return jArray;
        }
        public override string ToString()
        {
            return string.Format("InfoMissionArea2[{0}]", Count);
        }

        /// <summary>
        /// Makes the inherited ToValueArray available through
        /// IJsonClassMap&lt;InfoMissionArea2&gt;.
        /// </summary>
        InfoMissionArea2[] IJsonClassMap<InfoMissionArea2>.ToValueArray() { return ToValueArray(); }
        #endregion
    }
    #endregion
}
