/*
 * Holds one mission record of three fields, converts it to and from Newtonsoft JSON, and keeps a
 * dictionary of such records keyed by idmsn. Text or a JObject goes through Parse or Load. These
 * start from Clear's defaults and overwrite only the properties present in the input. Store and
 * ToJObject write all three fields back out under the same names. DMissionDataMap loads either a
 * JSON array of records or an object whose property values are records, and files each one under
 * its idmsn. It stores itself as an array, so its own output can be read back through
 * Load(JArray).
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Data
{
    [Serializable]
    public class DMissionData : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public const string ClassName = "DMissionData";

        /// <summary>
        /// idmsn is the map key and also the value GetPK1 returns. Changing it on a record already
        /// held in a DMissionDataMap leaves that record under its old key.
        /// </summary>
        public int idmsn;
        public int idmsn_cnt;
        /// <summary>
        /// Held as a string, read with JsonClassUtil.ToString and written back as is. It defaults
        /// to null after Clear.
        /// </summary>
        public string idmsn_is_clear;

        #region Constructor

        /// <summary>
        /// Construction goes through Clear, so a fresh instance holds 0, 0 and null. A property
        /// missing from the loaded JSON also leaves that value.
        /// </summary>
        public DMissionData()
        {
            Clear();
        }

        public DMissionData(int idmsn, int idmsn_cnt, string idmsn_is_clear)
        {
            this.idmsn = idmsn;
            this.idmsn_cnt = idmsn_cnt;
            this.idmsn_is_clear = idmsn_is_clear;
        }

        public string GetClassName() {
            return ClassName;
        }

        #endregion Constructor

        #region Property

        /// <summary>
        /// 미션일련번호
        /// </summary>
        public static int Get_idmsn(DMissionData value)
        {
            // Each static getter accepts a null record and returns 0 for it, or null for the
            // string field. A caller therefore cannot tell a null record from a zero field.
            return value != null ? value.idmsn : 0;
        }

        /// <summary>
        /// 미션 달성치, 성격에 따라 값의 단위가 다르다.
        /// </summary>
        public static int Get_idmsn_cnt(DMissionData value)
        {
            return value != null ? value.idmsn_cnt : 0;
        }

        /// <summary>
        /// 미션달성여부
        /// </summary>
        public static string Get_idmsn_is_clear(DMissionData value)
        {
            return value != null ? value.idmsn_is_clear : null;
        }

        #endregion Property

        #region Serialize

        /// <summary>
        /// Returns null only for null, empty or the literal text "null". Malformed JSON still
        /// yields a non-null instance holding Clear's defaults, because the Load result is ignored.
        /// </summary>
        public static DMissionData Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

            DMissionData instance = new DMissionData();
            instance.Load(jsonText);

            return instance;
        }

        public static DMissionData Parse(JObject json)
        {
            // A null JObject gives null. Any other JObject gives an instance, even one with no
            // matching properties.
            if (json == null) return null;

            DMissionData instance = new DMissionData();
            instance.Load(json);

            return instance;
        }

        public void Clear()
        {
            idmsn = 0;
            idmsn_cnt = 0;
            idmsn_is_clear = null;
        }

		public int GetPK1() {
			return idmsn;
        }

		public bool Load(string jsonText)
        {
            // This guard returns false without logging. A parse exception is logged, and json
            // stays null, so Load(JObject) then logs a second warning and returns false.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

			JObject json = null;
			try {
                json = JObject.Parse(jsonText);
            }
			catch (Exception e) {
				Debug.LogWarning(e.ToString());
			}
			return Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("DMissionData.Load : Cannot load JObject(null)!");
                return false;
            }

            // Walks the top-level properties in order. Unknown names are ignored, and absent names
            // keep the current value, so loading into a filled instance merges rather than resets.
            for (JToken item = json.First; item != null; item = item.Next)
            {
                if (item is JProperty)
                {
                    JProperty property = item as JProperty;
                    string propertyName = property.Name;
                    JToken propertyValue = property.Value;

                    switch (propertyName)
                    {
                        case "idmsn":
                            idmsn = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "idmsn_cnt":
                            idmsn_cnt = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "idmsn_is_clear":
                            idmsn_is_clear = JsonClassUtil.ToString(propertyValue);
                            break;
                    }
                }
            }

            // Returns true for any non-null object, however many fields matched. For example, {}
            // succeeds and changes nothing.
            return true;
        }

        public string Store()
        {
            // Formatting.None gives compact JSON with no whitespace, with the fields in the order
            // ToJObject adds them.
            return Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JObject json = ToJObject();
            // jsonText stays null when ToJObject caught an exception and returned null.
            if (json != null) jsonText = json.ToString(formatting);

            return jsonText;
        }

        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("idmsn", idmsn);
                json.Add("idmsn_cnt", idmsn_cnt);
                json.Add("idmsn_is_clear", idmsn_is_clear);
            }
            catch
            {
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
            // Only a DMissionData is accepted. Any other type, or null, returns false and leaves
            // the fields untouched.
            if (value is DMissionData)
            {
                return CopyFrom((DMissionData)value);
            }
            return false;
        }

		public bool CopyFrom(DMissionData value){
			// A null source returns false before any field changes, so the record is never left
			// half-copied.
			if (value == null) return false;
            idmsn = value.idmsn;
            idmsn_cnt = value.idmsn_cnt;
            idmsn_is_clear = value.idmsn_is_clear;
			return true;
        }

        #endregion Serialize
    }

    /// <summary>
    /// Dictionary of DMissionData keyed by each record's idmsn field, which is read when the record
    /// is inserted.
    /// </summary>
    public class DMissionDataMap : SafeDictionary<int, DMissionData>, IJsonClassMap, IJsonClassMap<DMissionData>
    {
        #region Constructor

        public DMissionDataMap() : base()
        {
        }

        #endregion Constructor

        #region List

        public bool Load(string jsonText)
        {
            // The same guard as DMissionData.Load: null, empty or "null" text returns false.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

            try
            {
                // A top-level array goes to Load(JArray) and an object goes to Load(JObject). Any
                // other token, such as a bare number, returns false, and so does text that fails
                // to parse, since that exception is swallowed.
                var item = JToken.Parse(jsonText);

                if (item is JArray)
                {
                    return Load(item as JArray);
                }
                else
                {
                    if (item is JObject)
                    {
                        return Load(item as JObject);
                    }
                }
            }
            catch { }

            return false;
        }

        public bool Load(JArray jArray)
        {
            try
            {
                foreach (var jvalue in jArray)
                {
                    // A non-object element gives null from the as cast, so Parse returns null for
                    // it. The truth test inherited through the base class then decides whether
                    // each result is stored.
                    DMissionData value = DMissionData.Parse(jvalue as JObject);
                    if (value)
                    {
                        // A later element with the same idmsn replaces an earlier one. For
                        // example, two elements both with idmsn 1 leave one entry, holding the
                        // second.
                        this[value.idmsn] = value;
                    }
                }
            }
            catch
            {
                // An exception partway through returns false, but entries already stored stay, so
                // the map can be left partly filled.
                return false;
            }
            return true;
        }

        public bool Load(JObject jObject)
        {
            try
            {
                // The outer property names are not used as keys. For example, {"a":{"idmsn":7}}
                // stores the record under 7, not under "a".
                foreach (var jitem in jObject.Values<JProperty>())
                {
                    var jvalue = jitem.Value;
                    DMissionData value = DMissionData.Parse(jvalue as JObject);
                    if (value)
                    {
                        this[value.idmsn] = value;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool CopyFrom(DMissionDataMap map)
        {
            if (map == null) return false;
            foreach (DMissionData svalue in map.Values)
            {
                if (svalue == null) continue;
                // When this lookup gives null, the source record object itself is stored, so both
                // maps then hold the same instance. Otherwise the existing record's fields are
                // overwritten in place, and references to it held elsewhere see the new values.
                DMissionData value = this[svalue.idmsn];
                if (value == null)
                {
                    this[svalue.idmsn] = svalue;
                }
                else
                {
                    value.CopyFrom(svalue);
                }
            }
            // Returns true for any non-null map, including an empty one. Entries found only in
            // this map are kept, and nothing is removed.
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JArray jsonArray = ToJArray();
            // The map always serializes as an array, never as a keyed object, so Load(string)
            // sends its output down the JArray branch.
            if (jsonArray != null) jsonText = jsonArray.ToString(formatting);

            return jsonText;
        }

        public JArray ToJArray()
        {
            JArray jsonArray = new JArray();
            foreach (var value in ToValueArray())
            {
                // Each element is added as a nested JSON object, so the output is an array of
                // records that Load can read back.
                jsonArray.Add(value.ToJObject());
            }
            return jsonArray;
        }

        public override string ToString()
        {
            // Reports only the entry count. For example, three records give "DMissionData[3]".
            return string.Format("DMissionData[{0}]", Count);
        }

        DMissionData[] IJsonClassMap<DMissionData>.ToValueArray()
        {
            // An explicit interface implementation that forwards to the base class. It is
            // reachable only through an IJsonClassMap<DMissionData> reference, and the unqualified
            // call in ToJArray resolves to the base method.
            return base.ToValueArray();
        }

        #endregion List
    }
}
