/*
 * Holds the reply to an evolution-time reduction: an error code and message, two cash amounts, an
 * evolution time and a news-notify string. Parse and Load fill the six fields from JSON text or a
 * JObject by property name. Store and ToJObject write them back under the same keys. CopyFrom
 * copies every field from another instance, and the static Get_ readers return 0 or null when the
 * reply itself is null. Clear, which the parameterless constructor runs, zeroes the numbers and
 * nulls the strings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Msg.Guild
{
    [Serializable]
    public class AnsReduceEvolutionTime : NullCheck , IJsonClass
    {
        /// <summary>
        /// The name of the type, used to retrieve the name of a type without
        /// using any Reflection features that are unavailable on the iOS platform.
        /// </summary>
        public const string ClassName = "AnsReduceEvolutionTime";
        /// <summary>
        /// Error Code
        /// </summary>
        public int msgCode;
        /// <summary>
        /// Error Message
        /// </summary>
        public string msgStr;
        /// <summary>
        /// 사용 다이아
        /// </summary>
        public int d_cash;
        /// <summary>
        /// 사용 캐쉬
        /// </summary>
        public int c_cash;
        /// <summary>
        /// 신수 진화 시간
        /// </summary>
        public int guardian_evol_time;
        /// <summary>
        /// Held as a string, not a bool. It is null when the key is absent from a freshly parsed
        /// reply.
        /// </summary>
        public string is_news_notify;

        public AnsReduceEvolutionTime()
        {
            Clear();
        }

        /// <summary>
        /// Sets all six fields directly without calling Clear, storing each argument as given.
        /// </summary>
        public AnsReduceEvolutionTime(int msgCode, string msgStr, int d_cash, int c_cash, int guardian_evol_time, string is_news_notify)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.d_cash = d_cash;
            this.c_cash = c_cash;
            this.guardian_evol_time = guardian_evol_time;
            this.is_news_notify = is_news_notify;
        }

        public string GetClassName() { return ClassName; }


        static Dictionary<string, int> keys;

        /// <summary>
        /// Each reader returns the field, or its default when the reply is null: 0 for the ints and
        /// null for the strings.
        /// </summary>
        public static int Get_msgCode(AnsReduceEvolutionTime value) { return (null != value) ? value.msgCode : 0; }
        public static string Get_msgStr(AnsReduceEvolutionTime value) { return (null != value) ? value.msgStr : null; }
        public static int Get_d_cash(AnsReduceEvolutionTime value) { return (null != value) ? value.d_cash : 0; }
        public static int Get_c_cash(AnsReduceEvolutionTime value) { return (null != value) ? value.c_cash : 0; }
        public static int Get_guardian_evol_time(AnsReduceEvolutionTime value) { return (null != value) ? value.guardian_evol_time : 0; }
        public static string Get_is_news_notify(AnsReduceEvolutionTime value) { return (null != value) ? value.is_news_notify : null; }

        /// <summary>
        /// Any non-empty text other than "null" returns an instance. For example, malformed text
        /// gives msgCode -7296, a COMMON_ERROR_MSG text in msgStr, and zeros and nulls everywhere
        /// else from Clear.
        /// </summary>
        public static AnsReduceEvolutionTime Parse(String jsonText)
        {
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
            AnsReduceEvolutionTime data = new AnsReduceEvolutionTime();
            data.Load(jsonText);
            return data;
        }

        public static AnsReduceEvolutionTime Parse(JObject json)
        {
            if(json == null) return null;
            AnsReduceEvolutionTime data = new AnsReduceEvolutionTime();
            data.Load(json);
            return data;
        }

        public void Clear()
        {
            msgCode = 0;
            msgStr = null;
            d_cash = 0;
            c_cash = 0;
            guardian_evol_time = 0;
            is_news_notify = null;
        }
        public bool Load(String jsonText)
        {
            // Empty or "null" input returns false before any field is touched.
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
            JObject json = null;
            // A parse error leaves json null, so Load(json) below logs a warning and returns
            // false. The error fields set here are kept.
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
                Debug.LogWarning("AnsReduceEvolutionTime.Load : Cannot load JObject(null)!");
                return false;
            }
            // Properties are matched by exact name, and unknown keys are skipped. Fields whose
            // keys are missing keep their current values, since Load does not clear them first.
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
                    case "d_cash": d_cash = JsonClassUtil.ToInteger(jv); break;
                    case "c_cash": c_cash = JsonClassUtil.ToInteger(jv); break;
                    // Unlike the other numbers, this key is read through JsonClassUtil.ToTimestamp
                    // instead of ToInteger. ToJObject writes the resulting int back as a plain
                    // JSON number.
                    case "guardian_evol_time": guardian_evol_time = JsonClassUtil.ToTimestamp(jv); break;
                    case "is_news_notify": is_news_notify = JsonClassUtil.ToString(jv); break;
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
            // No field is dereferenced here. A null msgStr or is_news_notify is therefore written
            // as a JSON null rather than causing the catch to run.
            try
		    {
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
                json.Add("d_cash", d_cash);
                json.Add("c_cash", c_cash);
                json.Add("guardian_evol_time", guardian_evol_time);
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
            if (value is AnsReduceEvolutionTime)
                return CopyFrom((AnsReduceEvolutionTime)value);
            return false;
        }

        /// <summary>
        /// A null source returns false and leaves this instance unchanged. Otherwise all six fields
        /// are assigned, and the string references are shared with the source.
        /// </summary>
        public bool CopyFrom(AnsReduceEvolutionTime value)
        {
            if (value == null)
                return false;
            this.msgCode = value.msgCode;
            this.msgStr = value.msgStr;
            this.d_cash = value.d_cash;
            this.c_cash = value.c_cash;
            this.guardian_evol_time = value.guardian_evol_time;
            this.is_news_notify = value.is_news_notify;
            return true;
        }

    } // End of AnsReduceEvolutionTime
}
