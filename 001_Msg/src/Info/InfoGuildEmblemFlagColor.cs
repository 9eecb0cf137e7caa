/*
 * Holds one guild emblem flag colour record with three colour components and moves it between JSON
 * and fields through Newtonsoft.Json. Load(string) parses text into a JObject, and Load(JObject)
 * assigns each recognised property through JsonClassUtil. ToJObject and Store write the same
 * eleven keys back, and Parse wraps construction plus Load. GetPK1 exposes igefcsn as the key
 * under which InfoGuildEmblemFlagColorMap files each record, and CopyFrom lets that map refresh an
 * existing instance in place. Unlike the flag and symbol records, is_default here is an int, and
 * only title has a GetSource_ label.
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
    public class InfoGuildEmblemFlagColor : NullCheck, IJsonClass, IJsonClassMapValue
    {
        /// <summary>
        /// Gives each of the eleven JSON keys a position from 0 to 10 in field order, matching the
        /// order in which ToJObject writes them.
        /// </summary>
        private static Dictionary<string, int> UnitIndexDict = new Dictionary<string, int>()
        {
            {"igefcsn", 0},
            {"title", 1},
            {"sort", 2},
            {"start_time", 3},
            {"end_time", 4},
            {"unlocktype", 5},
            {"unlockval", 6},
            {"is_default", 7},
            {"code_red", 8},
            {"code_blue", 9},
            {"code_green", 10},
		};

        public const string ClassName = "InfoGuildEmblemFlagColor";
        /// <summary>
        /// Record key returned by GetPK1 and embedded in the GetSource_title label.
        /// </summary>
        public int igefcsn;
        public string title;
        public int sort;
        public int start_time;
        public int end_time;
        public int unlocktype;
        public int unlockval;
        /// <summary>
        /// An int in this class, read with ToInteger and 0 after Clear.
        /// </summary>
        public int is_default;
        /// <summary>
        /// The three colour components are plain ints with no range check on load, so any integer
        /// in the JSON is kept as it is.
        /// </summary>
        public int code_red;
        public int code_blue;
        public int code_green;

        public InfoGuildEmblemFlagColor()
        {
            // Sets every int field to 0 and title to null.
            Clear();
        }

        /// <summary>
        /// Takes the eleven values in field order and assigns each one, with no validation of the
        /// colour components.
        /// </summary>
        public InfoGuildEmblemFlagColor(int igefcsn, string title, int sort, int start_time, int end_time, int unlocktype, int unlockval, int is_default, int code_red, int code_blue, int code_green)
        {
            this.igefcsn = igefcsn;
            this.title = title;
            this.sort = sort;
            this.start_time = start_time;
            this.end_time = end_time;
            this.unlocktype = unlocktype;
            this.unlockval = unlockval;
            this.is_default = is_default;
            this.code_red = code_red;
            this.code_blue = code_blue;
            this.code_green = code_green;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// A null record gives 0 here and in every other int getter of this class; Get_title gives
        /// null instead.
        /// </summary>
        public static int Get_igefcsn(InfoGuildEmblemFlagColor value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.igefcsn;
        }

        public static string Get_title(InfoGuildEmblemFlagColor value)
        {
            if (value == null)
            {
                return null;
            }
            return value.title;
        }

        /// <summary>
        /// For a record with igefcsn 7 this returns "InfoGuildEmblemFlagColor.title.igefcsn=7".
        /// </summary>
        public string GetSource_title()
        {
            string source = GetClassName() + ".title";
            
            source += ".igefcsn=" + GetPK1().ToString();
            
            return source;
        }

        public static int Get_sort(InfoGuildEmblemFlagColor value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.sort;
        }

        public static int Get_start_time(InfoGuildEmblemFlagColor value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.start_time;
        }

        public static int Get_end_time(InfoGuildEmblemFlagColor value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.end_time;
        }

        public static int Get_unlocktype(InfoGuildEmblemFlagColor value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.unlocktype;
        }

        public static int Get_unlockval(InfoGuildEmblemFlagColor value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.unlockval;
        }

        public static int Get_is_default(InfoGuildEmblemFlagColor value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.is_default;
        }

        public static int Get_code_red(InfoGuildEmblemFlagColor value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.code_red;
        }

        public static int Get_code_blue(InfoGuildEmblemFlagColor value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.code_blue;
        }

        public static int Get_code_green(InfoGuildEmblemFlagColor value)
        {
            if (value == null)
            {
                return 0;
            }
            return value.code_green;
        }

        /// <summary>
        /// Returns null only for null, empty or the literal "null" text. Any other text yields an
        /// instance, even when Load failed and left every field at its Clear default.
        /// </summary>
        public static InfoGuildEmblemFlagColor Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return null;
            }
            InfoGuildEmblemFlagColor jsonObj = new InfoGuildEmblemFlagColor();
            jsonObj.Load(jsonText);
            return jsonObj;
        }

        /// <summary>
        /// The map's Load methods call this with j as JObject. An element that is not an object
        /// therefore arrives here as null and comes back as null.
        /// </summary>
        public static InfoGuildEmblemFlagColor Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }
            InfoGuildEmblemFlagColor jsonObj = new InfoGuildEmblemFlagColor();
            jsonObj.Load(json);
            return jsonObj;
        }

        public void Clear()
        {
            igefcsn = 0;
            title = null;
            sort = 0;
            start_time = 0;
            end_time = 0;
            unlocktype = 0;
            unlockval = 0;
            is_default = 0;
            code_red = 0;
            code_blue = 0;
            code_green = 0;
        }

        public int GetPK1()
        {
            return igefcsn;
        }

        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return false;
            }
            JObject json = null;
            try
            {
                // A parse failure is logged, and the null json then makes Load(JObject) log a
                // warning and return false. Text holding a JSON array also fails here, because
                // JObject.Parse expects an object.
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
                Debug.LogWarning("InfoGuildEmblemFlagColor.Load : Cannot load JObject(null)!");
                return false;
            }
            // Only keys named in the switch are applied; others are skipped. Fields whose keys are
            // missing keep their present values, so this can update part of a record.
            for (var item = json.First; item != null; item = item.Next)
            {
                if (item is JProperty)
                {
                    var prop = item as JProperty;
                    var key = prop.Name;
                    var value = prop.Value;
                    switch (key)
                    {
                        case "igefcsn":
                            igefcsn = JsonClassUtil.ToInteger(value);
                            break;
                        case "title":
                            title = JsonClassUtil.ToString(value);
                            break;
                        case "sort":
                            sort = JsonClassUtil.ToInteger(value);
                            break;
                        case "start_time":
                            // start_time and end_time use ToTimestamp; every other int field uses
                            // ToInteger.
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
                        case "is_default":
                            is_default = JsonClassUtil.ToInteger(value);
                            break;
                        case "code_red":
                            code_red = JsonClassUtil.ToInteger(value);
                            break;
                        case "code_blue":
                            code_blue = JsonClassUtil.ToInteger(value);
                            break;
                        case "code_green":
                            code_green = JsonClassUtil.ToInteger(value);
                            break;
                        default:
                            break;
                    }
                }
            }
            // True means only that json was not null, not that any key matched.
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        /// <summary>
        /// Gives null text when ToJObject failed.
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
                json.Add("igefcsn", igefcsn);
                json.Add("title", title);
                json.Add("sort", sort);
                json.Add("start_time", start_time);
                json.Add("end_time", end_time);
                json.Add("unlocktype", unlocktype);
                json.Add("unlockval", unlockval);
                json.Add("is_default", is_default);
                json.Add("code_red", code_red);
                json.Add("code_blue", code_blue);
                json.Add("code_green", code_green);
            }
            catch (Exception e)
            {
                // Any exception while adding properties discards the object and yields null.
                return null;
            }
            return json;
        }

        /// <summary>
        /// Returns false for null and for any other type, leaving the fields untouched.
        /// </summary>
        public bool CopyFrom(System.Object value)
        {
            if (value is InfoGuildEmblemFlagColor)
            {
                return CopyFrom((InfoGuildEmblemFlagColor)value);
            }
            return false;
        }

        /// <summary>
        /// Copies all eleven fields from value, sharing the title string rather than duplicating
        /// it. Returns false for null.
        /// </summary>
        public bool CopyFrom(InfoGuildEmblemFlagColor value)
        {
            if (value == null)
            {
                return false;
            }
            this.igefcsn = value.igefcsn;
            this.title = value.title;
            this.sort = value.sort;
            this.start_time = value.start_time;
            this.end_time = value.end_time;
            this.unlocktype = value.unlocktype;
            this.unlockval = value.unlockval;
            this.is_default = value.is_default;
            this.code_red = value.code_red;
            this.code_blue = value.code_blue;
            this.code_green = value.code_green;
            return true;
        }
    }
}
