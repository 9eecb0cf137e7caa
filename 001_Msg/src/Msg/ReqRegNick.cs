/*
 * Holds a nickname together with five session strings for a nickname registration request, and
 * serialises them to and from a flat JSON object. Load and Parse assign fields by matching
 * property names, and ToJObject and Store write each field back under the same name. CopyFrom
 * replaces every field from another instance, and the static getters read one field or return null
 * when the instance is null. Each key literal appears in both Load and ToJObject, and the two must
 * match for a round trip to keep its values.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg
{
    [System.Serializable]
    public class ReqRegNick : NullCheck, IJsonClass

    {
        public const string ClassName = "ReqRegNick";

        public string nick;
        public string pid;
        public string user_id;
        public string rstr;
        public string vs;
        public string sessionToken;

        #region Constructor
        /// <summary>
        /// Clear leaves all six strings null, the base state that Parse fills from JSON.
        /// </summary>
        public ReqRegNick()
        {
            Clear();
        }
        /// <summary>
        /// Sets every field from the arguments without Clear, so any null argument stays null in
        /// the message.
        /// </summary>
        public ReqRegNick(string nick, string pid, string user_id, string rstr, string vs, string sessionToken)
        {
            this.nick = nick;
            this.pid = pid;
            this.user_id = user_id;
            this.rstr = rstr;
            this.vs = vs;
            this.sessionToken = sessionToken;
        }
        #endregion

        public string GetClassName()
        {
            return ClassName;
        }

        #region Getter
        /// <summary>
        /// Every getter below follows this pattern: a null instance gives null instead of a
        /// NullReferenceException.
        /// </summary>
        public static string Get_nick(ReqRegNick value)
        {
            return value != null ? value.nick : null;
        }
        public static string Get_pid(ReqRegNick value)
        {
            return value != null ? value.pid : null;
        }
        public static string Get_user_id(ReqRegNick value)
        {
            return value != null ? value.user_id : null;
        }
        public static string Get_rstr(ReqRegNick value)
        {
            return value != null ? value.rstr : null;
        }
        public static string Get_vs(ReqRegNick value)
        {
            return value != null ? value.vs : null;
        }
        public static string Get_sessionToken(ReqRegNick value)
        {
            return value != null ? value.sessionToken : null;
        }
        #endregion Getter

        #region Load - Store

        /// <summary>
        /// Rejects null, empty and "null" with a null result; any other text gives an instance even
        /// if its content could not be parsed, in which case all fields stay null.
        /// </summary>
        public static ReqRegNick Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return null;
            }

            ReqRegNick json = new ReqRegNick();
            json.Load(jsonText);
            return json;
        }

        public static ReqRegNick Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }

            ReqRegNick newJson = new ReqRegNick();
            newJson.Load(json);
            return newJson;
        }

        /// <summary>
        /// Load only overwrites keys it finds, so this reset is what keeps stale values out when an
        /// instance is reused.
        /// </summary>
        public void Clear()
        {
            nick = null;
            pid = null;
            user_id = null;
            rstr = null;
            vs = null;
            sessionToken = null;
        }

        /// <summary>
        /// On a parse exception the warning is logged and json stays null; the call to
        /// Load(JObject) then logs its own warning and returns false.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                // 유효하지 않은 값.
                return false;
            }

            JObject json = null;

            try
            {
                // Throws for malformed text and also for a JSON root that is not an object, such
                // as an array.
                json = JObject.Parse(jsonText);
            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.LogWarning(e.ToString());
            }

            return Load(json);
        }

        /// <summary>
        /// Missing keys leave their fields as they were; loading {"nick":"abc"} sets only nick and
        /// returns true.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                UnityEngine.Debug.LogWarning("ReqRegNick.Load : Cannot load JObject(null)!");
                return false;
            }
            // Only direct properties of the root are visited, in their order in the text; a key
            // with no matching case is skipped.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                if (token is JProperty)
                {
                    JProperty jProp = token as JProperty;
                    string tKey = jProp.Name;
                    JToken tVal = jProp.Value;
                    switch (tKey)
                    {
                        case "nick":
                            nick = JsonClassUtil.ToString(tVal);
                            break;
                        case "pid":
                            pid = JsonClassUtil.ToString(tVal);
                            break;
                        case "user_id":
                            user_id = JsonClassUtil.ToString(tVal);
                            break;
                        case "rstr":
                            rstr = JsonClassUtil.ToString(tVal);
                            break;
                        case "vs":
                            vs = JsonClassUtil.ToString(tVal);
                            break;
                        case "sessionToken":
                            sessionToken = JsonClassUtil.ToString(tVal);
                            break;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Formatting.None produces one line with no indentation.
        /// </summary>
        public string Store()
        {
            return Store(Formatting.None);
        }
        public string Store(Formatting formatting)
        {
            string json = null;
            JObject jsonObj = ToJObject();
            if (jsonObj != null)
            {
                json = jsonObj.ToString(formatting);
            }
            return json;
        }

        /// <summary>
        /// All six keys are written every time, null fields included. Any exception while building
        /// the object makes this return null, and Store then returns null as well.
        /// </summary>
        public JObject ToJObject()
        {
            JObject jsonObj = null;
            try
            {
                jsonObj = new JObject();
                jsonObj.Add("nick", nick);
                jsonObj.Add("pid", pid);
                jsonObj.Add("user_id", user_id);
                jsonObj.Add("rstr", rstr);
                jsonObj.Add("vs", vs);
                jsonObj.Add("sessionToken", sessionToken);
            }
            catch
            {
                return null;
            }
            return jsonObj;
        }

        #endregion

        #region Copy

        /// <summary>
        /// Null or any non-ReqRegNick value fails the type test and returns false with no change.
        /// </summary>
        public bool CopyFrom(System.Object value)
        {
            if (value is ReqRegNick)
            {
                return CopyFrom((ReqRegNick)value);
            }
            return false;
        }

        /// <summary>
        /// Overwrites all six fields with the source's references, nulls included.
        /// </summary>
        public bool CopyFrom(ReqRegNick value)
        {
            if (value == null)
            {
                return false;
            }
            nick = value.nick;
            pid = value.pid;
            user_id = value.user_id;
            rstr = value.rstr;
            vs = value.vs;
            sessionToken = value.sessionToken;

            return true;
        }
        #endregion
    }
}
