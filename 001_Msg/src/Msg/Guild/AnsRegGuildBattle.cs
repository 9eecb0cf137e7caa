/*
 * Holds a guild battle registration reply: an error code and message plus four integers, igbsn,
 * igbsn_step, d_guildgold and c_guildgold. Parse and Load read these fields from JSON text or a
 * JObject by property name. ToJObject and Store write the same six keys back. The parameterless
 * constructor starts from the values set by Clear. CopyFrom copies every field from another
 * instance, and the static Get_ readers return 0 or null for a null reply.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Msg.Guild
{
    [Serializable]
    public class AnsRegGuildBattle : NullCheck , IJsonClass
    {
        /// <summary>
        /// The name of the type, used to retrieve the name of a type without
        /// using any Reflection features that are unavailable on the iOS platform.
        /// </summary>
        public const string ClassName = "AnsRegGuildBattle";
        /// <summary>
        /// Error Code
        /// </summary>
        public int msgCode;
        /// <summary>
        /// Error Message
        /// </summary>
        public string msgStr;
        /// <summary>
        /// Each of these ints is read with JsonClassUtil.ToInteger. Each is 0 on a fresh instance
        /// until its key is loaded.
        /// </summary>
        public int igbsn;
        public int igbsn_step;
        public int d_guildgold;
        public int c_guildgold;

        public AnsRegGuildBattle()
        {
            Clear();
        }

        public AnsRegGuildBattle(int msgCode, string msgStr, int igbsn, int igbsn_step, int d_guildgold, int c_guildgold)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.igbsn = igbsn;
            this.igbsn_step = igbsn_step;
            this.d_guildgold = d_guildgold;
            this.c_guildgold = c_guildgold;
        }

        public string GetClassName() { return ClassName; }


        static Dictionary<string, int> keys;

        /// <summary>
        /// The readers are null-safe: a missing reply reads as 0 for each int and null for msgStr.
        /// </summary>
        public static int Get_msgCode(AnsRegGuildBattle value) { return (null != value) ? value.msgCode : 0; }
        public static string Get_msgStr(AnsRegGuildBattle value) { return (null != value) ? value.msgStr : null; }
        public static int Get_igbsn(AnsRegGuildBattle value) { return (null != value) ? value.igbsn : 0; }
        public static int Get_igbsn_step(AnsRegGuildBattle value) { return (null != value) ? value.igbsn_step : 0; }
        public static int Get_d_guildgold(AnsRegGuildBattle value) { return (null != value) ? value.d_guildgold : 0; }
        public static int Get_c_guildgold(AnsRegGuildBattle value) { return (null != value) ? value.c_guildgold : 0; }

        /// <summary>
        /// Returns null only for null, empty or "null" text. Malformed text still gives an
        /// instance, with msgCode -7296, a COMMON_ERROR_MSG text in msgStr and the four ints left
        /// at 0.
        /// </summary>
        public static AnsRegGuildBattle Parse(String jsonText)
        {
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
            AnsRegGuildBattle data = new AnsRegGuildBattle();
            data.Load(jsonText);
            return data;
        }

        public static AnsRegGuildBattle Parse(JObject json)
        {
            if(json == null) return null;
            AnsRegGuildBattle data = new AnsRegGuildBattle();
            data.Load(json);
            return data;
        }

        public void Clear()
        {
            msgCode = 0;
            msgStr = null;
            igbsn = 0;
            igbsn_step = 0;
            d_guildgold = 0;
            c_guildgold = 0;
        }
        public bool Load(String jsonText)
        {
            // Empty or "null" input returns false and leaves every field untouched.
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
            JObject json = null;
            // If parsing throws, json stays null and Load(json) below logs a warning and returns
            // false. The error code and message set here remain.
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
                Debug.LogWarning("AnsRegGuildBattle.Load : Cannot load JObject(null)!");
                return false;
            }
            // Only the six names below are recognised, and the others are skipped. Missing keys
            // keep their earlier values because Load never calls Clear.
            for (JToken jt = json.First; jt != null; jt = jt.Next)
            {
                JProperty jp = jt as JProperty;
                if (jp == null) continue;
                var name = jp.Name;
                var jv = jp.Value;
                switch (name)
                {
                    // For example, Parse on {"msgCode":0,"igbsn":12} sets msgCode 0 and igbsn 12.
                    // msgStr stays null and the other three ints stay 0 from Clear.
                    case "msgCode": msgCode = JsonClassUtil.ToInteger(jv); break;
                    case "msgStr": msgStr = JsonClassUtil.ToString(jv); break;
                    case "igbsn": igbsn = JsonClassUtil.ToInteger(jv); break;
                    case "igbsn_step": igbsn_step = JsonClassUtil.ToInteger(jv); break;
                    case "d_guildgold": d_guildgold = JsonClassUtil.ToInteger(jv); break;
                    case "c_guildgold": c_guildgold = JsonClassUtil.ToInteger(jv); break;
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
            // All six fields are ints or a string, so nothing here is dereferenced. A null msgStr
            // is written as a JSON null.
            try
		    {
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
                json.Add("igbsn", igbsn);
                json.Add("igbsn_step", igbsn_step);
                json.Add("d_guildgold", d_guildgold);
                json.Add("c_guildgold", c_guildgold);
            }
            catch
            {
                return null;
            }
            return json;
        }

        public bool CopyFrom(object value)
        {
            if (value is AnsRegGuildBattle)
                return CopyFrom((AnsRegGuildBattle)value);
            return false;
        }

        /// <summary>
        /// A null source returns false with no change. Otherwise the six fields are assigned one by
        /// one, and msgStr shares the source's reference.
        /// </summary>
        public bool CopyFrom(AnsRegGuildBattle value)
        {
            if (value == null)
                return false;
            this.msgCode = value.msgCode;
            this.msgStr = value.msgStr;
            this.igbsn = value.igbsn;
            this.igbsn_step = value.igbsn_step;
            this.d_guildgold = value.d_guildgold;
            this.c_guildgold = value.c_guildgold;
            return true;
        }

    } // End of AnsRegGuildBattle
}
