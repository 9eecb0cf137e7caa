/*
 * Represents one guild emblem symbol record with the same nine-field layout as
 * InfoGuildEmblemFlag, keyed by igessn instead of igefsn. Data comes in through Parse or Load,
 * which read a JObject property by property with JsonClassUtil conversions. It goes out through
 * ToJObject and Store under the same key names. Null-tolerant static Get_ readers, GetSource_
 * labels built from GetPK1, and a field-by-field CopyFrom complete the type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Info
{
    [Serializable]
    public class InfoGuildEmblemSym : NullCheck, IJsonClass, IJsonClassMapValue
    {
        /// <summary>
        /// Indexes the nine JSON keys 0 to 8 in the order the fields are declared and written.
        /// </summary>
        private static Dictionary<string, int> UnitIndexDict = new Dictionary<string, int>()
        {
            {"igessn", 0},
            {"title", 1},
            {"filename", 2},
            {"start_time", 3},
            {"end_time", 4},
            {"unlocktype", 5},
            {"unlockval", 6},
            {"sort", 7},
            {"is_default", 8},
		};

        public const string ClassName = "InfoGuildEmblemSym";
        /// <summary>
        /// Primary key: GetPK1 returns it, and every GetSource_ label ends with it.
        /// </summary>
        public int igessn;
        public string title;
        public string filename;
        public int start_time;
        public int end_time;
        public int unlocktype;
        public int unlockval;
        public int sort;
        /// <summary>
        /// String-typed, read with ToString on load, and null after Clear.
        /// </summary>
        public string is_default;

        public InfoGuildEmblemSym()
        {
            // Starts from a known state of zeros and nulls.
            Clear();
        }

        /// <summary>
        /// Sets every field from the arguments in declaration order.
        /// </summary>
        public InfoGuildEmblemSym(int igessn, string title, string filename, int start_time, int end_time, int unlocktype, int unlockval, int sort, string is_default)
        {
            this.igessn = igessn;
            this.title = title;
            this.filename = filename;
            this.start_time = start_time;
            this.end_time = end_time;
            this.unlocktype = unlocktype;
            this.unlockval = unlockval;
            this.sort = sort;
            this.is_default = is_default;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Returns 0 for a null record; the string readers below return null instead, matching the
        /// Clear defaults.
        /// </summary>
        public static int Get_igessn(InfoGuildEmblemSym value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.igessn;
        }

        public static string Get_title(InfoGuildEmblemSym value)
        {
            if (value == null)
            {
                return null;
            }
            return value.title;
        }

        public string GetSource_title()
        {
            string source = GetClassName() + ".title";
            
            source += ".igessn=" + GetPK1().ToString();
            
            return source;
        }

        public static string Get_filename(InfoGuildEmblemSym value)
        {
            if (value == null)
            {
                return null;
            }
            return value.filename;
        }

        /// <summary>
        /// With igessn 40 the label is "InfoGuildEmblemSym.filename.igessn=40". The key part comes
        /// from GetPK1, so it reflects igessn at the time of the call.
        /// </summary>
        public string GetSource_filename()
        {
            string source = GetClassName() + ".filename";
            
            source += ".igessn=" + GetPK1().ToString();
            
            return source;
        }

        public static int Get_start_time(InfoGuildEmblemSym value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.start_time;
        }

        public static int Get_end_time(InfoGuildEmblemSym value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.end_time;
        }

        public static int Get_unlocktype(InfoGuildEmblemSym value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.unlocktype;
        }

        public static int Get_unlockval(InfoGuildEmblemSym value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.unlockval;
        }

        public static int Get_sort(InfoGuildEmblemSym value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.sort;
        }

        public static string Get_is_default(InfoGuildEmblemSym value)
        {
            if (value == null)
            {
                return null;
            }
            return value.is_default;
        }

        public string GetSource_is_default()
        {
            string source = GetClassName() + ".is_default";
            
            source += ".igessn=" + GetPK1().ToString();
            
            return source;
        }

        /// <summary>
        /// Ignores whether Load succeeded. Callers therefore get a non-null instance for any
        /// non-empty text other than "null", possibly with every field still at its default.
        /// </summary>
        public static InfoGuildEmblemSym Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return null;
            }
            InfoGuildEmblemSym jsonObj = new InfoGuildEmblemSym();
            jsonObj.Load(jsonText);
            return jsonObj;
        }

        /// <summary>
        /// Returns null for a null JObject; otherwise returns a fresh instance filled by Load.
        /// </summary>
        public static InfoGuildEmblemSym Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }
            InfoGuildEmblemSym jsonObj = new InfoGuildEmblemSym();
            jsonObj.Load(json);
            return jsonObj;
        }

        /// <summary>
        /// Resets to the state of a new instance. Call it before Load when absent keys must not
        /// keep older values.
        /// </summary>
        public void Clear()
        {
            igessn = 0;
            title = null;
            filename = null;
            start_time = 0;
            end_time = 0;
            unlocktype = 0;
            unlockval = 0;
            sort = 0;
            is_default = null;
        }

        public int GetPK1()
        {
            return igessn;
        }

        /// <summary>
        /// Both failure paths return false. Empty or "null" text returns without logging;
        /// unparseable text returns after logging the exception and the null-object warning.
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
            catch (Exception e)
            {
                Debug.LogWarning(e.ToString());
            }
            return Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoGuildEmblemSym.Load : Cannot load JObject(null)!");
                return false;
            }
            // Each recognised key overwrites only its own field and unrecognised keys are skipped,
            // so the order of keys in the JSON does not change the result.
            for (var item = json.First; item != null; item = item.Next)
            {
                if (item is JProperty)
                {
                    var prop = item as JProperty;
                    var key = prop.Name;
                    var value = prop.Value;
                    switch (key)
                    {
                        case "igessn":
                            igessn = JsonClassUtil.ToInteger(value);
                            break;
                        case "title":
                            title = JsonClassUtil.ToString(value);
                            break;
                        case "filename":
                            filename = JsonClassUtil.ToString(value);
                            break;
                        case "start_time":
                            // Time fields use ToTimestamp instead of ToInteger.
                            start_time = JsonClassUtil.ToTimestamp(value);
                            break;
                        case "end_time":
                            end_time = JsonClassUtil.ToTimestamp(value);
                            break;
                        case "unlocktype":
                            unlocktype = JsonClassUtil.ToInteger(value);
                            break;
                        case "unlockval":
                            unlockval = JsonClassUtil.ToInteger(value);
                            break;
                        case "sort":
                            sort = JsonClassUtil.ToInteger(value);
                            break;
                        case "is_default":
                            is_default = JsonClassUtil.ToString(value);
                            break;
                        default:
                            break;
                    }
                }
            }
            return true;
        }

        public string Store()
        {
            // Compact output with no indentation or line breaks.
            return Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JObject json = ToJObject();
            if (json != null)
            {
                jsonText = json.ToString(formatting);
            }
            return jsonText;
        }

        public JObject ToJObject()
        {
            // Writes the nine keys in declaration order. A throw during Add makes the method
            // return null instead of a partial object.
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("igessn", igessn);
                json.Add("title", title);
                json.Add("filename", filename);
                json.Add("start_time", start_time);
                json.Add("end_time", end_time);
                json.Add("unlocktype", unlocktype);
                json.Add("unlockval", unlockval);
                json.Add("sort", sort);
                json.Add("is_default", is_default);
            }
            catch (Exception e)
            {
                return null;
            }
            return json;
        }

        /// <summary>
        /// The is test is false for null and for other record types, so both return false.
        /// </summary>
        public bool CopyFrom(System.Object value)
        {
            if (value is InfoGuildEmblemSym)
            {
                return CopyFrom((InfoGuildEmblemSym)value);
            }
            return false;
        }

        /// <summary>
        /// Overwrites all nine fields, the key included. Copying a record with a different igessn
        /// therefore changes the key that GetPK1 reports for this instance.
        /// </summary>
        public bool CopyFrom(InfoGuildEmblemSym value)
        {
            if (value == null)
            {
                return false;
            }
            this.igessn = value.igessn;
            this.title = value.title;
            this.filename = value.filename;
            this.start_time = value.start_time;
            this.end_time = value.end_time;
            this.unlocktype = value.unlocktype;
            this.unlockval = value.unlockval;
            this.sort = value.sort;
            this.is_default = value.is_default;
            return true;
        }
    }
}
