/*
 * Converts a five-field record between JSON and public fields: a code, a message, a count held as
 * a string, an integer count and an integer time value. Parse and Load(string) turn text into a
 * JObject and hand it to Load(JObject), which sets fields by property name. Store and ToJObject
 * write all five fields back out. Load never clears first, so fields missing from the input keep
 * whatever the instance already held.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;

using Data;
using Msg;
using Msg.Guild;


namespace Msg.Guild
{
    [Serializable]
    public class AnsGuildLogin : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsGuildLogin";


        public int msgCode;
        public string msgStr;
        /// <summary>
        /// Held as a string while glogin_cnt is an int, so ToJObject writes this one as a JSON
        /// string and the other as a number.
        /// </summary>
        public string today_glogin_cnt;
        public int glogin_cnt;
        /// <summary>
        /// Read through ToTimestamp rather than ToInteger, but stored and written back as a plain
        /// int.
        /// </summary>
        public int last_glogin_time;

        public AnsGuildLogin()
        {
            Clear();
        }



        /// <summary>
        /// Assigns every field directly, so no Clear call is needed here.
        /// </summary>
        public AnsGuildLogin(
            
            int msgCode, 
            string msgStr, 
            string today_glogin_cnt, 
            int glogin_cnt, 
            int last_glogin_time)
        {
            
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.today_glogin_cnt = today_glogin_cnt;
            this.glogin_cnt = glogin_cnt;
            this.last_glogin_time = last_glogin_time;
        }

        public string GetClassName()
        {
            return ClassName;
        }
        /// <summary>
        /// Accessors like this one return the field's default, 0 or null, for a null instance.
        /// </summary>
        public static int Get_msgCode(AnsGuildLogin value)
        {
            return (value != null) ? value.msgCode : default(int);
        }

        public static string Get_msgStr(AnsGuildLogin value)
        {
            return (value != null) ? value.msgStr : default(string);
        }

        public static string Get_today_glogin_cnt(AnsGuildLogin value)
        {
            return (value != null) ? value.today_glogin_cnt : default(string);
        }

        public static int Get_glogin_cnt(AnsGuildLogin value)
        {
            return (value != null) ? value.glogin_cnt : default(int);
        }

        public static int Get_last_glogin_time(AnsGuildLogin value)
        {
            return (value != null) ? value.last_glogin_time : default(int);
        }


        /// <summary>
        /// Returns null only for empty or "null" text. A malformed body still yields an instance,
        /// carrying the -7296 code and the formatted message that Load(string) set.
        /// </summary>
        public static AnsGuildLogin Parse(string jsonText)
        {
            AnsGuildLogin result = null;
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
                return result;
            }
            result = new AnsGuildLogin();
            result.Load(jsonText);
            return result;
        }

        public static AnsGuildLogin Parse(JObject json)
        {
            AnsGuildLogin result = null;
            if (json == null) {
                return result;
            }
            result = new AnsGuildLogin();
            result.Load(json);
            return result;
        }

        public void Clear()
        {
            msgCode = default(int);
            msgStr = default(string);
            today_glogin_cnt = default(string);
            glogin_cnt = default(int);
            last_glogin_time = default(int);
        }


        /// <summary>
        /// On a parse exception only msgCode and msgStr are overwritten with the error pair, and
        /// then Load(null) returns false. The other three fields keep their earlier values.
        /// </summary>
        public bool Load(string jsonText)
        {

            bool result = false;
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null"){
                return result;
            }

            JObject jsonResult = null;

            try {
                jsonResult = JObject.Parse(jsonText);

            }catch(Exception e) {
                msgCode = -7296;
                msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
                UnityEngine.Debug.LogWarning(e.ToString());
            }


            result = this.Load(jsonResult);
            return result;
        }

        public bool Load(JObject json)
        {
            if (json == null) {
                UnityEngine.Debug.LogWarning("AnsGuildLogin.Load : Cannot load JObject(null)!");
                return false;
            }
            // Matches each property name against the five keys and ignores unmatched names and
            // non-property tokens. It returns true even when nothing matched, for example for {}.
            foreach (JToken item in json.Children())
            {
                if (item is JProperty) {
                    JProperty jproperty = item as JProperty;
                    string key = jproperty.Name;
                    JToken jtoken = jproperty.Value;

                    switch(key) 
                    {
                                            
                    case "msgCode":
                        msgCode = JsonClassUtil.ToInteger(jtoken);
                        break;
                    case "msgStr":
                        msgStr = JsonClassUtil.ToString(jtoken);
                        break;
                    case "today_glogin_cnt":
                        today_glogin_cnt = JsonClassUtil.ToString(jtoken);
                        break;
                    case "glogin_cnt":
                        glogin_cnt = JsonClassUtil.ToInteger(jtoken);
                        break;
                    case "last_glogin_time":
                        last_glogin_time = JsonClassUtil.ToTimestamp(jtoken);
                        break;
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
            string result = null;

            JObject json = ToJObject();
            if (json != null) {
                result = json.ToString(formatting);
            }

            return result;
        }

        /// <summary>
        /// Any exception while building makes this return null, and Store then returns null as
        /// well.
        /// </summary>
        public JObject ToJObject()
        {
            JObject result = null;

            try {     
                result = new JObject();
                
                result.Add(new JProperty("msgCode", msgCode));
                result.Add(new JProperty("msgStr", msgStr));
                result.Add(new JProperty("today_glogin_cnt", today_glogin_cnt));
                result.Add(new JProperty("glogin_cnt", glogin_cnt));
                result.Add(new JProperty("last_glogin_time", last_glogin_time));

            }catch {
                return null;
            }

            return result;
        }



        /// <summary>
        /// Copies all five fields by assignment; a null source returns false and changes nothing.
        /// </summary>
        public bool CopyFrom(AnsGuildLogin value)
        {
            if (value == null) {
                return false;
            }
            msgCode = value.msgCode;
            msgStr = value.msgStr;
            today_glogin_cnt = value.today_glogin_cnt;
            glogin_cnt = value.glogin_cnt;
            last_glogin_time = value.last_glogin_time;
            return true;
        }

        /// <summary>
        /// Returns false for null or any other type, and the typed copy's result otherwise.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is AnsGuildLogin) {
                return this.CopyFrom((AnsGuildLogin)value);
            }else {
                return false;
            }
        }
    }
}
