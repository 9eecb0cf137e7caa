/*
 * Holds the reply to a guild-leave request in three public fields and converts it to and from JSON
 * with Newtonsoft.Json. JSON text or a JObject comes in through Parse or Load, which fill the
 * fields by property name. Store and ToJObject write the same three keys back out. The static Get_
 * readers and CopyFrom let callers read or copy a reply without their own null checks, and a
 * parameterless instance starts from the defaults set by Clear.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Msg.Guild
{
    [Serializable]
    public class AnsLeaveGuild : NullCheck , IJsonClass
    {
        /// <summary>
        /// The name of the type, used to retrieve the name of a type without
        /// using any Reflection features that are unavailable on the iOS platform.
        /// </summary>
        public const string ClassName = "AnsLeaveGuild";
        /// <summary>
        /// Error Code
        /// </summary>
        public int msgCode;
        /// <summary>
        /// Error Message
        /// </summary>
        public string msgStr;
        /// <summary>
        /// Null until the constructor supplies it or Load meets a matching "is_news_notify" key.
        /// </summary>
        public string is_news_notify;

        public AnsLeaveGuild()
        {
            Clear();
        }

        public AnsLeaveGuild(int msgCode, string msgStr, string is_news_notify)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.is_news_notify = is_news_notify;
        }

        public string GetClassName() { return ClassName; }


        static Dictionary<string, int> keys;

        /// <summary>
        /// These readers are null-safe: a null reply yields the field's default, 0 for numbers and
        /// null for strings.
        /// </summary>
        public static int Get_msgCode(AnsLeaveGuild value) { return (null != value) ? value.msgCode : 0; }
        public static string Get_msgStr(AnsLeaveGuild value) { return (null != value) ? value.msgStr : null; }
        public static string Get_is_news_notify(AnsLeaveGuild value) { return (null != value) ? value.is_news_notify : null; }

        /// <summary>
        /// Returns null only for null, empty or the literal text "null". Any other text yields an
        /// instance, even when the JSON is malformed; in that case Load leaves msgCode at -7296 and
        /// msgStr built from the COMMON_ERROR_MSG script. Callers must therefore check msgCode, not
        /// null.
        /// </summary>
        public static AnsLeaveGuild Parse(String jsonText)
        {
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
            AnsLeaveGuild data = new AnsLeaveGuild();
            data.Load(jsonText);
            return data;
        }

        public static AnsLeaveGuild Parse(JObject json)
        {
            if(json == null) return null;
            AnsLeaveGuild data = new AnsLeaveGuild();
            data.Load(json);
            return data;
        }

        public void Clear()
        {
            msgCode = 0;
            msgStr = null;
            is_news_notify = null;
        }
        public bool Load(String jsonText)
        {
            // Empty or "null" input returns false and touches no field.
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
            JObject json = null;
            // On a parse error json stays null, so Load(json) below logs a warning and returns
            // false. The error code and message set in the catch remain as the result.
            try		{ json = JObject.Parse(jsonText); }
            catch (Exception ex)
            {
                this.msgCode = -7296;
                this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
                Debug.LogWarning(ex.ToString());
            }
            return Load(json);
        }
        public bool Load(JObject json)
        {
            if(json == null)
            {
                Debug.LogWarning("AnsLeaveGuild.Load : Cannot load JObject(null)!");
                return false;
            }
            // Walks the object's properties in order and ignores any key not named below. Fields
            // whose keys are absent keep their current values, and Load does not call Clear.
            // Loading into a used instance therefore merges the new keys over the old values.
            for (JToken jt = json.First; jt != null; jt = jt.Next)
            {
                JProperty jp = jt as JProperty;
                if (jp == null) continue;
                var name = jp.Name;
                var jv = jp.Value;
                switch (name)
                {
                    case "msgCode": msgCode = JsonClassUtil.ToInteger(jv); break;
                    case "msgStr": msgStr = JsonClassUtil.ToString(jv); break;
                    case "is_news_notify": is_news_notify = JsonClassUtil.ToString(jv); break;
                }
            }
            return true;
        }
        public string Store()
        { return Store(Formatting.None); }
        /// <summary>
        /// Returns null when ToJObject returns null. The parameterless overload passes
        /// Formatting.None, which gives compact single-line text.
        /// </summary>
        public string Store(Formatting formatting)
        {
            string jsonText = null;
            var json = ToJObject();
            if (json != null)
                jsonText = json.ToString(formatting);
            return jsonText;
        }
        public JObject ToJObject()
        {
            JObject json = null;
            // Any exception while building the object makes the method return null rather than a
            // partly filled JObject.
            try
		    {
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
                json.Add("is_news_notify", is_news_notify);
            }
            catch
            {
                return null;
            }
            return json;
        }

        public bool CopyFrom(object value)
        {
            if (value is AnsLeaveGuild)
                return CopyFrom((AnsLeaveGuild)value);
            return false;
        }

        /// <summary>
        /// Copies the three fields by assignment, so both instances share the same string
        /// references. A null source returns false and leaves this instance unchanged, and the
        /// object overload returns false for any other type.
        /// </summary>
        public bool CopyFrom(AnsLeaveGuild value)
        {
            if (value == null)
                return false;
            this.msgCode = value.msgCode;
            this.msgStr = value.msgStr;
            this.is_news_notify = value.is_news_notify;
            return true;
        }

    } // End of AnsLeaveGuild
}
