/*
 * Carries a guild login reply: an error code and message, plus a guild record and a guild user
 * record from the global Data namespace. Parse and Load fill the fields from JSON text or a
 * JObject and hand each nested object to that type's own Parse. ToJObject and Store write the four
 * keys back, using each nested record's Store output. CopyFrom copies another reply into this one
 * and delegates nested records to their own CopyFrom when that applies. The static Get_ readers
 * return defaults for a null reply.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Msg.Guild
{
    [Serializable]
    public class AnsLoginGuildData : NullCheck , IJsonClass
    {
        /// <summary>
        /// The name of the type, used to retrieve the name of a type without
        /// using any Reflection features that are unavailable on the iOS platform.
        /// </summary>
        public const string ClassName = "AnsLoginGuildData";
        /// <summary>
        /// Error Code
        /// </summary>
        public int msgCode;
        /// <summary>
        /// Error Message
        /// </summary>
        public string msgStr;
        /// <summary>
        /// Both records are null after Clear. They stay null unless the constructor supplies them
        /// or the loaded JSON contains the matching key.
        /// </summary>
        public global::Data.Guild gData;
        public global::Data.GuildUser guData;

        public AnsLoginGuildData()
        {
            Clear();
        }

        public AnsLoginGuildData(int msgCode, string msgStr, global::Data.Guild gData, global::Data.GuildUser guData)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.gData = gData;
            this.guData = guData;
        }

        public string GetClassName() { return ClassName; }


        static Dictionary<string, int> keys;

        /// <summary>
        /// Null-safe readers: a null reply reads as msgCode 0 with null strings and null records.
        /// </summary>
        public static int Get_msgCode(AnsLoginGuildData value) { return (null != value) ? value.msgCode : 0; }
        public static string Get_msgStr(AnsLoginGuildData value) { return (null != value) ? value.msgStr : null; }
        public static global::Data.Guild Get_gData(AnsLoginGuildData value) { return (null != value) ? value.gData : null; }
        public static global::Data.GuildUser Get_guData(AnsLoginGuildData value) { return (null != value) ? value.guData : null; }

        /// <summary>
        /// Only null, empty or "null" text returns null. Malformed text still yields an instance:
        /// Load stores msgCode -7296 and a COMMON_ERROR_MSG text, and gData and guData remain null
        /// from Clear.
        /// </summary>
        public static AnsLoginGuildData Parse(String jsonText)
        {
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
            AnsLoginGuildData data = new AnsLoginGuildData();
            data.Load(jsonText);
            return data;
        }

        public static AnsLoginGuildData Parse(JObject json)
        {
            if(json == null) return null;
            AnsLoginGuildData data = new AnsLoginGuildData();
            data.Load(json);
            return data;
        }

        public void Clear()
        {
            msgCode = 0;
            msgStr = null;
            gData = null;
            guData = null;
        }
        public bool Load(String jsonText)
        {
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
            JObject json = null;
            // On failure json stays null, so Load(json) below logs a warning and returns false.
            // The error fields set here are kept.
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
                Debug.LogWarning("AnsLoginGuildData.Load : Cannot load JObject(null)!");
                return false;
            }
            // Unknown keys are skipped. Absent keys keep their prior values because Load does not
            // call Clear first.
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
                    // The as-cast turns any value that is not a JSON object, such as an array or a
                    // string, into null before it reaches Parse.
                    case "gData": gData = global::Data.Guild.Parse(jv as JObject); break;
                    case "guData": guData = global::Data.GuildUser.Parse(jv as JObject); break;
                }
            }
            return true;
        }
        public string Store()
        { return Store(Formatting.None); }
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
            // Any exception while building makes this method return null instead of a partial
            // JObject. This includes a null gData or guData, because the Store call on it throws.
            try
		    {
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
                json.Add("gData", gData.Store());
                json.Add("guData", guData.Store());
            }
            catch
            {
                return null;
            }
            return json;
        }

        public bool CopyFrom(object value)
        {
            if (value is AnsLoginGuildData)
                return CopyFrom((AnsLoginGuildData)value);
            return false;
        }

        /// <summary>
        /// A null source returns false with nothing changed. msgCode and msgStr are assigned
        /// directly.
        /// </summary>
        public bool CopyFrom(AnsLoginGuildData value)
        {
            if (value == null)
                return false;
            this.msgCode = value.msgCode;
            this.msgStr = value.msgStr;
            // The in-place branch runs only when this reply already holds a non-null record,
            // because a null field fails the is test. In that branch the source record is passed
            // to the existing record's own CopyFrom. Otherwise the field takes the source's
            // reference, and both replies then share one object.
            if ((object)this.gData is IJsonClass) 
            {
                if (this.gData == null)
                    this.gData = new global::Data.Guild();
                ((IJsonClass)this.gData).CopyFrom(value.gData);
            }
            else
            {
                this.gData = value.gData;                    
            }
            // guData follows the same rule: it copies into an existing record, or else shares the
            // source reference.
            if ((object)this.guData is IJsonClass) 
            {
                if (this.guData == null)
                    this.guData = new global::Data.GuildUser();
                ((IJsonClass)this.guData).CopyFrom(value.guData);
            }
            else
            {
                this.guData = value.guData;                    
            }
            return true;
        }

    } // End of AnsLoginGuildData
}
