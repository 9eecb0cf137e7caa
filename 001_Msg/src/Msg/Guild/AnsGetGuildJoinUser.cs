/*
 * Converts the reply that lists users joining a guild between JSON and three fields: result code,
 * message and join-user map. Text is parsed into a JObject whose top-level properties are matched
 * by name. The map is loaded in place from either an object or an array. Serialising goes through
 * ToJObject, whose failure surfaces as a null string from Store.
 */
namespace Msg.Guild
{
    using System;
    using UnityEngine;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// AnsGetGuildJoinUser class for readonly of protocol
    /// </summary>
    [Serializable]
    public class AnsGetGuildJoinUser : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsGetGuildJoinUser";

        public int msgCode;
        public string msgStr;
        public Data.GuildJoinUserMap gjuDataMap;

        public AnsGetGuildJoinUser()
        {
            Clear();
        }

        /// <summary>
        /// Assigns the arguments directly without calling Clear. The caller's map object becomes
        /// this reply's map and is not copied.
        /// </summary>
        public AnsGetGuildJoinUser(int msgCode, string msgStr, Data.GuildJoinUserMap gjuDataMap)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.gjuDataMap = gjuDataMap;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        #region " function of numeric "

        #endregion

        #region " operators "

        public static int Get_msgCode(AnsGetGuildJoinUser value)
        {
            return value != null ? value.msgCode : 0;
        }

        public static string Get_msgStr(AnsGetGuildJoinUser value)
        {
            return value != null ? value.msgStr : null;
        }

        public static Data.GuildJoinUserMap Get_gjuDataMap(AnsGetGuildJoinUser value)
        {
            return value != null ? value.gjuDataMap : null;
        }
        #endregion

        #region " static functions "

        /// <summary>
        /// Any non-empty text yields an object. After a JSON syntax error that object carries the
        /// error code set by Load, not null.
        /// </summary>
        public static AnsGetGuildJoinUser Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
            AnsGetGuildJoinUser instance = new AnsGetGuildJoinUser();
            instance.Load(jsonText);
            return instance;
        }

        public static AnsGetGuildJoinUser Parse(JObject json)
        {
            if (json == null) return null;
            AnsGetGuildJoinUser instance = new AnsGetGuildJoinUser();
            instance.Load(json);
            return instance;
        }

        #endregion

        #region " function of IJsonClass "

        public void Clear()
        {
            msgCode = 0;
            msgStr = null;
            gjuDataMap = null;
        }

        /// <summary>
        /// Empty, null or literal "null" text returns false before parsing and leaves every field
        /// unchanged.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

            JObject _json = null;
            try
            {
                _json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                // The error code and its script message are set before the null-object load below.
                // That load logs a second warning and returns false without touching these fields.
                msgCode = -7296;
                msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
                Debug.LogWarning(e.ToString());
            }

            return Load(_json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("AnsGetGuildJoinUser.Load : Cannot load JObject(null)!");
                return false;
            }

            // Properties are applied in document order. Because nothing is cleared first, loading
            // {"msgStr":"a"} into a populated reply changes only msgStr.
            for (JToken dataToken = json.First; dataToken != null; dataToken = dataToken.Next)
            {
                if(dataToken is JProperty)
                {
                    JProperty property = dataToken as JProperty;
                    string strKey = property.Name;
                    JToken value = property.Value;

                    switch (strKey)
                    {
                    case "msgCode":
                        msgCode = JsonClassUtil.ToInteger(value);
                        break;
                    case "msgStr":
                        msgStr = JsonClassUtil.ToString(value);
                        break;
                    case "gjuDataMap":
					    // Creating the map on demand lets the same instance be loaded repeatedly.
					    // Whether an earlier map's entries survive a later load depends on the
					    // map's own Load.
					    if(gjuDataMap == null) gjuDataMap = new Data.GuildJoinUserMap();
                        if(value is JObject) gjuDataMap.Load(value as JObject);
                        else if(value is JArray) gjuDataMap.Load(value as JArray);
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
            string strJson = null;

            JObject json = ToJObject();
            if (json != null) strJson = json.ToString(formatting);

            return strJson;
        }

        /// <summary>
        /// The map is stored through its own Store call. A null gjuDataMap throws inside the try,
        /// so the whole result becomes null.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
                json.Add("gjuDataMap", gjuDataMap.Store());
            }
            catch
            {
                return null;
            }

            return json;
        }

        /// <summary>
        /// This is the untyped entry point. A value of another type, or null, returns false.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is AnsGetGuildJoinUser)
            {
                return CopyFrom((AnsGetGuildJoinUser)value);
            }

            return false;
        }

        public bool CopyFrom(AnsGetGuildJoinUser value)
        {
            if (value == null) return false;

            this.msgCode = value.msgCode;
            this.msgStr = value.msgStr;
            // When gjuDataMap is null, the is test fails and the else branch shares the source's
            // map reference instead of copying it.
            if(gjuDataMap is IJsonClass)
            {
                if(gjuDataMap == null) gjuDataMap = new Data.GuildJoinUserMap();
				(gjuDataMap as IJsonClass).CopyFrom(value.gjuDataMap);
            }
            else gjuDataMap = value.gjuDataMap;

            return true;
        }
        #endregion
    }
}
