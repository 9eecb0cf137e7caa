/*
 * Converts a record made of a code, a message and a nested map object between JSON and fields.
 * Text reaches Load(JObject) through Parse or Load(string). That method sets the two scalars
 * directly and hands the map's property to the map's own Load, choosing the object or array
 * overload by token type. ToJObject writes the map through its ToJArray, and CopyFrom either
 * copies into the existing map or shares the source's map reference.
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
    public class AnsGuildMemberData : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsGuildMemberData";


        public int msgCode;
        public string msgStr;
        public Data.GuildUserMap guDataMap;

        /// <summary>
        /// Starts with a null map; Load creates one only when the guDataMap key is present.
        /// </summary>
        public AnsGuildMemberData()
        {
            Clear();
        }



        /// <summary>
        /// Stores the map reference it is given; no copy is made.
        /// </summary>
        public AnsGuildMemberData(
            
            int msgCode, 
            string msgStr, 
            Data.GuildUserMap guDataMap)
        {
            
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.guDataMap = guDataMap;
        }

        public string GetClassName()
        {
            return ClassName;
        }
        /// <summary>
        /// For a null instance, this and its siblings return 0, null or a null map.
        /// </summary>
        public static int Get_msgCode(AnsGuildMemberData value)
        {
            return (value != null) ? value.msgCode : default(int);
        }

        public static string Get_msgStr(AnsGuildMemberData value)
        {
            return (value != null) ? value.msgStr : default(string);
        }

        public static Data.GuildUserMap Get_guDataMap(AnsGuildMemberData value)
        {
            return (value != null) ? value.guDataMap : default(Data.GuildUserMap);
        }


        /// <summary>
        /// Any nonempty body other than "null" yields an instance. If the text fails to parse, its
        /// msgCode holds -7296.
        /// </summary>
        public static AnsGuildMemberData Parse(string jsonText)
        {
            AnsGuildMemberData result = null;
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
                return result;
            }
            result = new AnsGuildMemberData();
            result.Load(jsonText);
            return result;
        }

        public static AnsGuildMemberData Parse(JObject json)
        {
            AnsGuildMemberData result = null;
            if (json == null) {
                return result;
            }
            result = new AnsGuildMemberData();
            result.Load(json);
            return result;
        }

        public void Clear()
        {
            msgCode = default(int);
            msgStr = default(string);
            // Null, not an empty map; ToJObject writes it as JSON null.
            guDataMap = null;
        }


        /// <summary>
        /// On a parse exception the error code and message are set and the map is left as it was.
        /// Load(null) then returns false.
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
                UnityEngine.Debug.LogWarning("AnsGuildMemberData.Load : Cannot load JObject(null)!");
                return false;
            }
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
                    // Reuses an existing map instead of replacing it, so the incoming data goes
                    // through that map's own Load. If no map existed and the value is neither an
                    // object nor an array, such as JSON null, a freshly constructed map is still
                    // left behind.
                    case "guDataMap":
                        {
                            if (guDataMap == null) {
                                guDataMap = new Data.GuildUserMap();
                            }
                            if (jtoken is JObject) {
                                guDataMap.Load(jtoken as JObject);
                            }else if (jtoken is JArray) {
                                guDataMap.Load(jtoken as JArray);
                            }
                        }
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
        /// Returns null only when building fails.
        /// </summary>
        public JObject ToJObject()
        {
            JObject result = null;

            try {     
                result = new JObject();
                
                result.Add(new JProperty("msgCode", msgCode));
                result.Add(new JProperty("msgStr", msgStr));
                // The map is stored as a nested array, the form Load reads; a null map as JSON null.
                result.Add(new JProperty("guDataMap", guDataMap != null ? guDataMap.ToJArray() : null));

            }catch {
                return null;
            }

            return result;
        }



        /// <summary>
        /// Returns false for a null source. Otherwise the scalars are assigned, and the map
        /// handling depends on the current value. When this instance has no map, the is-check fails
        /// and the source's map reference is shared, so later edits show through both objects. When
        /// it has a map that implements IJsonClass, the source map is copied into it in place.
        /// </summary>
        public bool CopyFrom(AnsGuildMemberData value)
        {
            if (value == null) {
                return false;
            }
            msgCode = value.msgCode;
            msgStr = value.msgStr;
            if (guDataMap is IJsonClass) {   
                if (guDataMap == null) {
                    guDataMap = new Data.GuildUserMap();
                }
                (guDataMap as IJsonClass).CopyFrom(value.guDataMap);
            }else {
                guDataMap = value.guDataMap;
            }
            return true;
        }

        /// <summary>
        /// Null or any non-matching argument returns false.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is AnsGuildMemberData) {
                return this.CopyFrom((AnsGuildMemberData)value);
            }else {
                return false;
            }
        }
    }
}
