/*
 * Carries a recommended-guild reply: an error code and message plus two GuildMap collections. Load
 * reads JSON properties by name. It creates each map on first use and loads it from either a JSON
 * object or a JSON array. ToJObject writes the maps back through their Store methods. Parse wraps
 * construction, Clear and Load. CopyFrom copies another reply into this one, and the static Get_
 * readers return defaults for a null reply.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Msg.Guild
{
    [Serializable]
    public class AnsRecommandGuild : NullCheck , IJsonClass
    {
        /// <summary>
        /// The name of the type, used to retrieve the name of a type without
        /// using any Reflection features that are unavailable on the iOS platform.
        /// </summary>
        public const string ClassName = "AnsRecommandGuild";
        /// <summary>
        /// Error Code
        /// </summary>
        public int msgCode;
        /// <summary>
        /// Error Message
        /// </summary>
        public string msgStr;
        /// <summary>
        /// Both maps are null after Clear. Load creates each one only when its key appears.
        /// </summary>
        public global::Data.GuildMap gDataMap;
        public global::Data.GuildMap gjDataMap;

        public AnsRecommandGuild()
        {
            Clear();
        }

        public AnsRecommandGuild(int msgCode, string msgStr, global::Data.GuildMap gDataMap, global::Data.GuildMap gjDataMap)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.gDataMap = gDataMap;
            this.gjDataMap = gjDataMap;
        }

        public string GetClassName() { return ClassName; }


        static Dictionary<string, int> keys;

        /// <summary>
        /// Null-safe readers: a null reply gives msgCode 0 and null for the string and both maps.
        /// </summary>
        public static int Get_msgCode(AnsRecommandGuild value) { return (null != value) ? value.msgCode : 0; }
        public static string Get_msgStr(AnsRecommandGuild value) { return (null != value) ? value.msgStr : null; }
        public static global::Data.GuildMap Get_gDataMap(AnsRecommandGuild value) { return (null != value) ? value.gDataMap : null; }
        public static global::Data.GuildMap Get_gjDataMap(AnsRecommandGuild value) { return (null != value) ? value.gjDataMap : null; }

        /// <summary>
        /// Any non-empty text other than "null" returns a new instance. A parse failure shows up as
        /// msgCode -7296 with both maps still null.
        /// </summary>
        public static AnsRecommandGuild Parse(String jsonText)
        {
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
            AnsRecommandGuild data = new AnsRecommandGuild();
            data.Load(jsonText);
            return data;
        }

        public static AnsRecommandGuild Parse(JObject json)
        {
            if(json == null) return null;
            AnsRecommandGuild data = new AnsRecommandGuild();
            data.Load(json);
            return data;
        }

        public void Clear()
        {
            msgCode = 0;
            msgStr = null;
            gDataMap = null;
            gjDataMap = null;
        }
        public bool Load(String jsonText)
        {
            // Returns false without touching any field for empty or "null" input.
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
            JObject json = null;
            // When parsing fails json stays null, so Load(json) below logs a warning and returns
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
                Debug.LogWarning("AnsRecommandGuild.Load : Cannot load JObject(null)!");
                return false;
            }
            // Keys other than the four below are ignored. Absent keys leave their fields as they
            // were.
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
                    // An existing map is reused, so a second Load feeds its payload into the same
                    // GuildMap; how entries combine is up to GuildMap.Load. The map is created
                    // before the type test, so a JSON null or scalar value leaves a new, unloaded
                    // map rather than null.
                    case "gDataMap":
                        if (gDataMap == null)
                            gDataMap = new global::Data.GuildMap();
                        if (jv is JObject) gDataMap.Load((JObject)jv);
                        else if (jv is JArray) gDataMap.Load((JArray)jv);
                        break;
                    // Handled exactly like gDataMap, but into its own map instance.
                    case "gjDataMap":
                        if (gjDataMap == null)
                            gjDataMap = new global::Data.GuildMap();
                        if (jv is JObject) gjDataMap.Load((JObject)jv);
                        else if (jv is JArray) gjDataMap.Load((JArray)jv);
                        break;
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
            // If either map is null, its Store call throws. The catch then returns null for the
            // whole object, and Store returns null in turn.
            try
		    {
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
                json.Add("gDataMap", gDataMap.Store());
                json.Add("gjDataMap", gjDataMap.Store());
            }
            catch
            {
                return null;
            }
            return json;
        }

        public bool CopyFrom(object value)
        {
            if (value is AnsRecommandGuild)
                return CopyFrom((AnsRecommandGuild)value);
            return false;
        }

        /// <summary>
        /// A null source returns false and changes nothing. msgCode and msgStr are assigned
        /// directly.
        /// </summary>
        public bool CopyFrom(AnsRecommandGuild value)
        {
            if (value == null)
                return false;
            this.msgCode = value.msgCode;
            this.msgStr = value.msgStr;
            // A non-null existing map receives the source map through its own CopyFrom. A null
            // field fails the is test and simply takes the source reference, so the two replies
            // then share that map.
            if ((object)this.gDataMap is IJsonClass) 
            {
                if (this.gDataMap == null)
                    this.gDataMap = new global::Data.GuildMap();
                ((IJsonClass)this.gDataMap).CopyFrom(value.gDataMap);
            }
            else
            {
                this.gDataMap = value.gDataMap;                    
            }
            // gjDataMap follows the same rule as gDataMap: it copies into an existing map, or else
            // shares the source's map.
            if ((object)this.gjDataMap is IJsonClass) 
            {
                if (this.gjDataMap == null)
                    this.gjDataMap = new global::Data.GuildMap();
                ((IJsonClass)this.gjDataMap).CopyFrom(value.gjDataMap);
            }
            else
            {
                this.gjDataMap = value.gjDataMap;                    
            }
            return true;
        }

    } // End of AnsRecommandGuild
}
