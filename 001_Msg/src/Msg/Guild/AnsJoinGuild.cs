/*
 * Maps an integer code and a message string from JSON onto public fields and back. Load(string)
 * parses text into a JObject and passes it to Load(JObject), which reads the two known keys, while
 * Store and ToJObject produce the JSON. Parse wraps construction and loading together. Since Load
 * skips absent keys, the defaults from Clear fill any gaps in a freshly parsed instance.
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
    public class AnsJoinGuild : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsJoinGuild";


        public int msgCode;
        public string msgStr;

        /// <summary>
        /// Runs Clear, so a new instance starts at code 0 with a null message.
        /// </summary>
        public AnsJoinGuild()
        {
            Clear();
        }



        public AnsJoinGuild(
            
            int msgCode, 
            string msgStr)
        {
            
            this.msgCode = msgCode;
            this.msgStr = msgStr;
        }

        public string GetClassName()
        {
            return ClassName;
        }
        /// <summary>
        /// These return the field's default for a null instance instead of throwing.
        /// </summary>
        public static int Get_msgCode(AnsJoinGuild value)
        {
            return (value != null) ? value.msgCode : default(int);
        }

        public static string Get_msgStr(AnsJoinGuild value)
        {
            return (value != null) ? value.msgStr : default(string);
        }


        /// <summary>
        /// Empty text and "null" give null, and other text always gives an instance. For example,
        /// {"msgStr":"x"} leaves msgCode at 0 from Clear while msgStr is set from the text.
        /// </summary>
        public static AnsJoinGuild Parse(string jsonText)
        {
            AnsJoinGuild result = null;
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
                return result;
            }
            result = new AnsJoinGuild();
            result.Load(jsonText);
            return result;
        }

        public static AnsJoinGuild Parse(JObject json)
        {
            AnsJoinGuild result = null;
            if (json == null) {
                return result;
            }
            result = new AnsJoinGuild();
            result.Load(json);
            return result;
        }

        public void Clear()
        {
            msgCode = default(int);
            msgStr = default(string);
        }


        /// <summary>
        /// Returns false without any change for empty or "null" text. A malformed body sets msgCode
        /// to -7296 with a formatted message before Load(null) returns false.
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
                UnityEngine.Debug.LogWarning("AnsJoinGuild.Load : Cannot load JObject(null)!");
                return false;
            }
            // Iterates the object's direct children, skipping non-property tokens and unknown
            // keys.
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
        /// Returns null if anything throws while building, and Store passes that on as a null
        /// string.
        /// </summary>
        public JObject ToJObject()
        {
            JObject result = null;

            try {     
                result = new JObject();
                
                result.Add(new JProperty("msgCode", msgCode));
                result.Add(new JProperty("msgStr", msgStr));

            }catch {
                return null;
            }

            return result;
        }



        /// <summary>
        /// Returns false and leaves the fields alone for a null source; otherwise it copies both.
        /// </summary>
        public bool CopyFrom(AnsJoinGuild value)
        {
            if (value == null) {
                return false;
            }
            msgCode = value.msgCode;
            msgStr = value.msgStr;
            return true;
        }

        /// <summary>
        /// The is-check rejects null and other types with false.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is AnsJoinGuild) {
                return this.CopyFrom((AnsJoinGuild)value);
            }else {
                return false;
            }
        }
    }
}
