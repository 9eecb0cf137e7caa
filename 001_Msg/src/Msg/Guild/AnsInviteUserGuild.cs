/*
 * Converts a record made of a code, a message and one nested object between JSON and fields. Parse
 * and Load(string) reach Load(JObject), which sets the scalars and builds the nested object
 * through its type's static Parse. ToJObject writes the nested object back through its own
 * ToJObject. The nested value is replaced on every load rather than reused, and CopyFrom either
 * copies into it or shares the source's reference.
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
    public class AnsInviteUserGuild : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsInviteUserGuild";


        public int msgCode;
        public string msgStr;
        public Data.GuildJoinUser gjuData;

        /// <summary>
        /// Leaves gjuData null, so ToJObject on a fresh instance returns null until a value is
        /// loaded or assigned.
        /// </summary>
        public AnsInviteUserGuild()
        {
            Clear();
        }



        public AnsInviteUserGuild(
            
            int msgCode, 
            string msgStr, 
            Data.GuildJoinUser gjuData)
        {
            
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.gjuData = gjuData;
        }

        public string GetClassName()
        {
            return ClassName;
        }
        /// <summary>
        /// For null instances these accessors yield 0, null and a null gjuData.
        /// </summary>
        public static int Get_msgCode(AnsInviteUserGuild value)
        {
            return (value != null) ? value.msgCode : default(int);
        }

        public static string Get_msgStr(AnsInviteUserGuild value)
        {
            return (value != null) ? value.msgStr : default(string);
        }

        public static Data.GuildJoinUser Get_gjuData(AnsInviteUserGuild value)
        {
            return (value != null) ? value.gjuData : default(Data.GuildJoinUser);
        }


        /// <summary>
        /// Empty or "null" text gives null; any other text gives an instance whether or not loading
        /// succeeds.
        /// </summary>
        public static AnsInviteUserGuild Parse(string jsonText)
        {
            AnsInviteUserGuild result = null;
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
                return result;
            }
            result = new AnsInviteUserGuild();
            result.Load(jsonText);
            return result;
        }

        public static AnsInviteUserGuild Parse(JObject json)
        {
            AnsInviteUserGuild result = null;
            if (json == null) {
                return result;
            }
            result = new AnsInviteUserGuild();
            result.Load(json);
            return result;
        }

        public void Clear()
        {
            msgCode = default(int);
            msgStr = default(string);
            gjuData = null;
        }


        /// <summary>
        /// A parse failure stores code -7296 and a formatted message, logs the exception, and then
        /// returns false through Load(null). gjuData is left unchanged.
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
                UnityEngine.Debug.LogWarning("AnsInviteUserGuild.Load : Cannot load JObject(null)!");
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
                    case "gjuData":
                        // Replaces any existing value with a new one each time, and a token that
                        // is not a JSON object is passed on as null.
                        gjuData = Data.GuildJoinUser.Parse(jtoken as JObject);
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



        /// <summary>
        /// Because ToJObject fails when gjuData is null, this returns null for such an instance
        /// rather than JSON with a null field.
        /// </summary>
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
        /// Returns null when gjuData is null or building fails, since its ToJObject call throws.
        /// </summary>
        public JObject ToJObject()
        {
            JObject result = null;

            try {     
                result = new JObject();
                
                result.Add(new JProperty("msgCode", msgCode));
                result.Add(new JProperty("msgStr", msgStr));
                // gjuData is written as a nested JSON object (its ToJObject()).
                result.Add(new JProperty("gjuData", gjuData.ToJObject()));

            }catch {
                return null;
            }

            return result;
        }



        /// <summary>
        /// A null source returns false. With no current gjuData, the is-check fails and the
        /// source's reference is taken, so both objects share it. With a current value that
        /// implements IJsonClass, the source is copied into it, and the inner copy's result is not
        /// passed on.
        /// </summary>
        public bool CopyFrom(AnsInviteUserGuild value)
        {
            if (value == null) {
                return false;
            }
            msgCode = value.msgCode;
            msgStr = value.msgStr;
            if (gjuData is IJsonClass) {   
                if (gjuData == null) {
                    gjuData = new Data.GuildJoinUser();
                }
                (gjuData as IJsonClass).CopyFrom(value.gjuData);
            }else {
                gjuData = value.gjuData;
            }
            return true;
        }

        /// <summary>
        /// Returns false for null or any other type.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is AnsInviteUserGuild) {
                return this.CopyFrom((AnsInviteUserGuild)value);
            }else {
                return false;
            }
        }
    }
}
