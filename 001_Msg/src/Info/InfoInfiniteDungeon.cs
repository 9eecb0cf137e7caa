/*
 * Holds one InfoInfiniteDungeon record of seven public fields and converts it to and from a flat
 * JSON object whose property names equal the field names. Parse and Load read JSON into the
 * fields, ToJObject and Store write them back, and CopyFrom transfers all fields from another
 * instance. The record is keyed by iidsn, which GetPK1 returns and the GetSource_ strings embed.
 * The static Get_ helpers read a field from a possibly null instance, giving 0 or null instead of
 * throwing.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info
{
    [Serializable]
    public class InfoInfiniteDungeon : NullCheck, IJsonClass, IJsonClassMapValue
    {
        /// <summary>
        /// Starts every field at 0 or null through Clear, so a later Load that omits a property
        /// leaves that default in place.
        /// </summary>
        public InfoInfiniteDungeon()
        {
            this.Clear();
        }
        /// <summary>
        /// Sets all seven fields directly, so no Clear call is needed; nothing is left unassigned.
        /// </summary>
        public InfoInfiniteDungeon(int iidsn, int start_time, int end_time, string title, string filename, int init_turn_cnt, int iidpsn)
        {
            this.iidsn = iidsn;
            this.start_time = start_time;
            this.end_time = end_time;
            this.title = title;
            this.filename = filename;
            this.init_turn_cnt = init_turn_cnt;
            this.iidpsn = iidpsn;
        }
        public string GetClassName()
        {
            return "InfoInfiniteDungeon";
        }
        /// <summary>
        /// The static Get_ accessors let callers read a field from an instance that may be null; a
        /// null instance gives 0 for numbers and null for strings.
        /// </summary>
        public static int Get_iidsn(InfoInfiniteDungeon value)
        {
            if (value != null)
            {
                return value.iidsn;
            }
            return 0;
        }
        public static int Get_start_time(InfoInfiniteDungeon value)
        {
            if (value != null)
            {
                return value.start_time;
            }
            return 0;
        }
        public static int Get_end_time(InfoInfiniteDungeon value)
        {
            if (value != null)
            {
                return value.end_time;
            }
            return 0;
        }
        public static string Get_title(InfoInfiniteDungeon value)
        {
            if (value != null)
            {
                return value.title;
            }
            return null;
        }
        /// <summary>
        /// Builds a label naming the field and the record's key; with iidsn 12 it returns
        /// "InfoInfiniteDungeon.title.iidsn=12".
        /// </summary>
        public string GetSource_title()
        {
            string text = this.GetClassName() + ".title";
            return text + ".iidsn=" + this.GetPK1().ToString();
        }
        public static string Get_filename(InfoInfiniteDungeon value)
        {
            if (value != null)
            {
                return value.filename;
            }
            return null;
        }
        /// <summary>
        /// Same pattern as GetSource_title; with iidsn 12 it gives
        /// "InfoInfiniteDungeon.filename.iidsn=12".
        /// </summary>
        public string GetSource_filename()
        {
            string text = this.GetClassName() + ".filename";
            return text + ".iidsn=" + this.GetPK1().ToString();
        }
        public static int Get_init_turn_cnt(InfoInfiniteDungeon value)
        {
            if (value != null)
            {
                return value.init_turn_cnt;
            }
            return 0;
        }
        public static int Get_iidpsn(InfoInfiniteDungeon value)
        {
            if (value != null)
            {
                return value.iidpsn;
            }
            return 0;
        }
        /// <summary>
        /// Empty text and the literal "null" give null. Malformed text still gives a new
        /// all-default record, because Load's false result is not checked.
        /// </summary>
        public static InfoInfiniteDungeon Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return null;
            }
            InfoInfiniteDungeon result = new InfoInfiniteDungeon();
            result.Load(jsonText);
            return result;
        }
        /// <summary>
        /// Only a null JObject gives null. Any other object yields a record, with absent properties
        /// left at their Clear defaults.
        /// </summary>
        public static InfoInfiniteDungeon Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }
            InfoInfiniteDungeon result = new InfoInfiniteDungeon();
            result.Load(json);
            return result;
        }
        public void Clear()
        {
            this.iidsn = 0;
            this.start_time = 0;
            this.end_time = 0;
            this.title = null;
            this.filename = null;
            this.init_turn_cnt = 0;
            this.iidpsn = 0;
        }
        public int GetPK1()
        {
            return this.iidsn;
        }
        /// <summary>
        /// A parse failure is logged and jobject stays null. The call then falls through to
        /// Load(JObject), which logs a second warning and returns false.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return false;
            }
            JObject jobject = null;
            try
            {
                jobject = JObject.Parse(jsonText);
            }
            catch (Exception ex)
            {
                Debug.LogWarning(ex.ToString());
            }
            return this.Load(jobject);
        }
        /// <summary>
        /// Properties are matched by exact name, and unknown ones are ignored. A field whose
        /// property is missing keeps its current value, so loading into an already filled instance
        /// updates only the fields present. Returns true for any non-null object, even one with no
        /// recognised properties.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoInfiniteDungeon.Load : Cannot load JObject(null)!");
                return false;
            }
            for (JToken jtoken = json.First; jtoken != null; jtoken = jtoken.Next)
            {
                if (jtoken is JProperty)
                {
                    JProperty jproperty = jtoken as JProperty;
                    string name = jproperty.Name;
                    JToken value = jproperty.Value;
                    if (name != null)
                    {
                        switch (name)
                        {
                            case "iidsn":
                                this.iidsn = JsonClassUtil.ToInteger(value);
                                break;
                            case "start_time":
                                // start_time and end_time go through ToTimestamp, unlike the other
                                // numeric fields, which use ToInteger.
                                this.start_time = JsonClassUtil.ToTimestamp(value);
                                break;
                            case "end_time":
                                this.end_time = JsonClassUtil.ToTimestamp(value);
                                break;
                            case "title":
                                this.title = JsonClassUtil.ToString(value);
                                break;
                            case "filename":
                                this.filename = JsonClassUtil.ToString(value);
                                break;
                            case "init_turn_cnt":
                                this.init_turn_cnt = JsonClassUtil.ToInteger(value);
                                break;
                            case "iidpsn":
                                this.iidpsn = JsonClassUtil.ToInteger(value);
                                break;
                        }
                    }
                }
            }
            return true;
        }
        public string Store()
        {
            return this.Store(Formatting.None);
        }
        public string Store(Formatting formatting)
        {
            string result = null;
            JObject jobject = this.ToJObject();
            if (jobject != null)
            {
                result = jobject.ToString(formatting, new JsonConverter[0]);
            }
            return result;
        }
        /// <summary>
        /// Writes the same seven property names that Load reads, so the result can be loaded back.
        /// A null title or filename is written as a JSON null. Any exception makes the result null,
        /// and Store then passes that on as a null string.
        /// </summary>
        public JObject ToJObject()
        {
            JObject result;
            try
            {
                JObject jobject = new JObject();
                jobject.Add("iidsn", (JToken)this.iidsn);
                jobject.Add("start_time", (JToken)this.start_time);
                jobject.Add("end_time", (JToken)this.end_time);
                jobject.Add("title", (JToken)this.title);
                jobject.Add("filename", (JToken)this.filename);
                jobject.Add("init_turn_cnt", (JToken)this.init_turn_cnt);
                jobject.Add("iidpsn", (JToken)this.iidpsn);
                result = jobject;
            }
            catch
            {
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Returns false and changes nothing when value is null or of another type.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is InfoInfiniteDungeon)
            {
                return this.CopyFrom((InfoInfiniteDungeon)value);
            }
            return false;
        }
        /// <summary>
        /// Copies every field, including the key iidsn, so after the call GetPK1 on this instance
        /// returns the source's key.
        /// </summary>
        public bool CopyFrom(InfoInfiniteDungeon value)
        {
            if (value == null)
            {
                return false;
            }
            this.iidsn = value.iidsn;
            this.start_time = value.start_time;
            this.end_time = value.end_time;
            this.title = value.title;
            this.filename = value.filename;
            this.init_turn_cnt = value.init_turn_cnt;
            this.iidpsn = value.iidpsn;
            return true;
        }
        public const string ClassName = "InfoInfiniteDungeon";
        public int iidsn;
        public int start_time;
        public int end_time;
        public string title;
        public string filename;
        public int init_turn_cnt;
        public int iidpsn;
    }
}
