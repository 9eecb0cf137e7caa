/*
 * Moves a two-field record, an integer code and a message string, between JSON and public fields
 * using Newtonsoft's JObject. Text goes through Parse or Load(string) into Load(JObject), which
 * walks the properties and sets the fields they name. Store goes the other way through ToJObject.
 * Load overwrites only the keys it finds, so a reused instance keeps its old values unless Clear
 * runs first.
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
    public class AnsGuildInviteCancel : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsGuildInviteCancel";


        public int msgCode;
        public string msgStr;

        /// <summary>
        /// Resets the fields through Clear, which gives Parse a fresh instance with code 0 and a
        /// null message.
        /// </summary>
        public AnsGuildInviteCancel()
        {
            Clear();
        }



        public AnsGuildInviteCancel(
            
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
        /// A null instance yields 0 here instead of throwing; Get_msgStr likewise yields null.
        /// </summary>
        public static int Get_msgCode(AnsGuildInviteCancel value)
        {
            return (value != null) ? value.msgCode : default(int);
        }

        public static string Get_msgStr(AnsGuildInviteCancel value)
        {
            return (value != null) ? value.msgStr : default(string);
        }


        /// <summary>
        /// Empty text and the literal "null" give a null result. Any other text gives an instance
        /// even when loading fails, because Load's return value is dropped. For example, "{bad"
        /// yields an object whose msgCode is -7296 and whose msgStr is the formatted error text.
        /// </summary>
        public static AnsGuildInviteCancel Parse(string jsonText)
        {
            AnsGuildInviteCancel result = null;
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
                return result;
            }
            result = new AnsGuildInviteCancel();
            result.Load(jsonText);
            return result;
        }

        public static AnsGuildInviteCancel Parse(JObject json)
        {
            AnsGuildInviteCancel result = null;
            if (json == null) {
                return result;
            }
            result = new AnsGuildInviteCancel();
            result.Load(json);
            return result;
        }

        public void Clear()
        {
            msgCode = default(int);
            msgStr = default(string);
        }


        /// <summary>
        /// Returns false for empty or "null" text without touching the fields. On malformed text,
        /// the exception is logged and the error code and message are stored. Load(null) then runs,
        /// logs again and returns false, so the error fields stay set for the caller.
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
                UnityEngine.Debug.LogWarning("AnsGuildInviteCancel.Load : Cannot load JObject(null)!");
                return false;
            }
            // Keys that are absent from the JSON leave their fields unchanged, and names that
            // match no case are ignored.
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
        /// Building is wrapped so that any exception yields null, and Store turns that into a null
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
        /// Returns false for a null source and leaves the fields untouched; otherwise it copies
        /// both fields by assignment.
        /// </summary>
        public bool CopyFrom(AnsGuildInviteCancel value)
        {
            if (value == null) {
                return false;
            }
            msgCode = value.msgCode;
            msgStr = value.msgStr;
            return true;
        }

        /// <summary>
        /// Null and every other type fail the is-check and return false.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is AnsGuildInviteCancel) {
                return this.CopyFrom((AnsGuildInviteCancel)value);
            }else {
                return false;
            }
        }
    }
}
