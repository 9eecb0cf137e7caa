/*
 * Holds one guild emblem flag record and converts it to and from JSON with Newtonsoft.Json. Parse
 * or Load walks the properties of a JObject and assigns each recognised key to its field through
 * JsonClassUtil. ToJObject and Store write the same nine keys back out under the same names. The
 * static Get_ helpers read a field from an instance that may be null. The GetSource_ helpers build
 * a text label from the class name, the field name and the igefsn key returned by GetPK1. CopyFrom
 * overwrites every field from another instance, which InfoGuildEmblemFlagMap uses to update an
 * existing entry in place.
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
    public class InfoGuildEmblemFlag : NullCheck, IJsonClass, IJsonClassMapValue
    {
        /// <summary>
        /// Pairs each JSON key with a position from 0 to 8. The order matches the field
        /// declarations below and the order in which ToJObject writes the keys.
        /// </summary>
        private static Dictionary<string, int> UnitIndexDict = new Dictionary<string, int>()
        {
            {"igefsn", 0},
            {"title", 1},
            {"filename", 2},
            {"start_time", 3},
            {"end_time", 4},
            {"unlocktype", 5},
            {"unlockval", 6},
            {"sort", 7},
            {"is_default", 8},
		};

        public const string ClassName = "InfoGuildEmblemFlag";
        /// <summary>
        /// Key of the record: GetPK1 returns it, the GetSource_ labels embed it, and
        /// InfoGuildEmblemFlagMap files each entry under it.
        /// </summary>
        public int igefsn;
        public string title;
        public string filename;
        public int start_time;
        public int end_time;
        public int unlocktype;
        public int unlockval;
        public int sort;
        /// <summary>
        /// Kept as a string here, unlike the int is_default of InfoGuildEmblemFlagColor, so it is
        /// read with ToString and reset to null.
        /// </summary>
        public string is_default;

        public InfoGuildEmblemFlag()
        {
            // Resets every field to 0 or null. An instance built here and then loaded from JSON
            // that lacks some keys keeps these defaults for those fields.
            Clear();
        }

        /// <summary>
        /// Assigns all nine fields directly, so no Clear call is needed first.
        /// </summary>
        public InfoGuildEmblemFlag(int igefsn, string title, string filename, int start_time, int end_time, int unlocktype, int unlockval, int sort, string is_default)
        {
            this.igefsn = igefsn;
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
        /// Every static Get_ helper follows this pattern: a null instance yields 0 for int fields
        /// and null for string fields. A caller therefore cannot tell a missing record from one
        /// whose value really is 0 or null.
        /// </summary>
        public static int Get_igefsn(InfoGuildEmblemFlag value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.igefsn;
        }

        public static string Get_title(InfoGuildEmblemFlag value)
        {
            if (value == null)
            {
                return null;
            }
            return value.title;
        }

        /// <summary>
        /// Builds a label from the class, the field and the record key; for igefsn 12 the result is
        /// "InfoGuildEmblemFlag.title.igefsn=12". Only the string fields title, filename and
        /// is_default have such a helper.
        /// </summary>
        public string GetSource_title()
        {
            string source = GetClassName() + ".title";
            
            source += ".igefsn=" + GetPK1().ToString();
            
            return source;
        }

        public static string Get_filename(InfoGuildEmblemFlag value)
        {
            if (value == null)
            {
                return null;
            }
            return value.filename;
        }

        public string GetSource_filename()
        {
            string source = GetClassName() + ".filename";
            
            source += ".igefsn=" + GetPK1().ToString();
            
            return source;
        }

        public static int Get_start_time(InfoGuildEmblemFlag value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.start_time;
        }

        public static int Get_end_time(InfoGuildEmblemFlag value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.end_time;
        }

        public static int Get_unlocktype(InfoGuildEmblemFlag value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.unlocktype;
        }

        public static int Get_unlockval(InfoGuildEmblemFlag value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.unlockval;
        }

        public static int Get_sort(InfoGuildEmblemFlag value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.sort;
        }

        public static string Get_is_default(InfoGuildEmblemFlag value)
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
            
            source += ".igefsn=" + GetPK1().ToString();
            
            return source;
        }

        /// <summary>
        /// The literal text "null" is treated like an empty string and gives null. Any other text
        /// returns a new instance, because the result of Load is ignored. Malformed text therefore
        /// yields an instance still holding the Clear defaults, with igefsn 0.
        /// </summary>
        public static InfoGuildEmblemFlag Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return null;
            }
            InfoGuildEmblemFlag jsonObj = new InfoGuildEmblemFlag();
            jsonObj.Load(jsonText);
            return jsonObj;
        }

        public static InfoGuildEmblemFlag Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }
            InfoGuildEmblemFlag jsonObj = new InfoGuildEmblemFlag();
            jsonObj.Load(json);
            return jsonObj;
        }

        /// <summary>
        /// Also called by the default constructor. Load does not call it, so loading into a used
        /// instance keeps the old values of fields whose keys are absent from the JSON.
        /// </summary>
        public void Clear()
        {
            igefsn = 0;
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
            return igefsn;
        }

        /// <summary>
        /// If JObject.Parse throws, for broken text or for a top-level array, the exception is
        /// logged and json stays null. Load(JObject) then logs a second warning and returns false.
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
                Debug.LogWarning("InfoGuildEmblemFlag.Load : Cannot load JObject(null)!");
                return false;
            }
            // Walks the properties in document order. Unknown keys fall to the default case and
            // are ignored, and a key that does not appear leaves its field unchanged. The call
            // therefore merges into the current values rather than replacing them.
            for (var item = json.First; item != null; item = item.Next)
            {
                if (item is JProperty)
                {
                    var prop = item as JProperty;
                    var key = prop.Name;
                    var value = prop.Value;
                    switch (key)
                    {
                        case "igefsn":
                            igefsn = JsonClassUtil.ToInteger(value);
                            break;
                        case "title":
                            title = JsonClassUtil.ToString(value);
                            break;
                        case "filename":
                            filename = JsonClassUtil.ToString(value);
                            break;
                        case "start_time":
                            // The two time fields go through ToTimestamp, while the other int
                            // fields go through ToInteger.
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
            // Returns true for any non-null object, even one with none of the expected keys.
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        /// <summary>
        /// Returns null when ToJObject returned null. Formatting.None gives compact one-line text,
        /// and Formatting.Indented gives multi-line text.
        /// </summary>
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
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("igefsn", igefsn);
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
                // If any Add throws, the partly filled object is dropped and null is returned,
                // which Store passes on as null text.
                return null;
            }
            return json;
        }

        /// <summary>
        /// A null argument or an object of another type fails the is test and returns false without
        /// touching any field.
        /// </summary>
        public bool CopyFrom(System.Object value)
        {
            if (value is InfoGuildEmblemFlag)
            {
                return CopyFrom((InfoGuildEmblemFlag)value);
            }
            return false;
        }

        /// <summary>
        /// Copies all nine fields, sharing the string references. Returns false, and leaves this
        /// instance as it was, when value is null.
        /// </summary>
        public bool CopyFrom(InfoGuildEmblemFlag value)
        {
            if (value == null)
            {
                return false;
            }
            this.igefsn = value.igefsn;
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
