/*
 * Holds the six string fields of a login request and converts them to and from JSON text through
 * Newtonsoft's JObject. Parse and Load read a text or JObject, walk its top-level properties and
 * assign each field whose key matches the field name. Store and ToJObject go the other way and
 * write every field under the same key. CopyFrom overwrites all fields from another instance, and
 * the static getters read one field while tolerating a null instance. The key strings in Load and
 * ToJObject must stay identical for a value to survive a Store followed by Parse.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg
{
    [System.Serializable]
    public class ReqLogin : NullCheck, IJsonClass

    {
        /// <summary>
        /// GetClassName returns this constant, so renaming the class without changing the string
        /// leaves the two out of step.
        /// </summary>
        public const string ClassName = "ReqLogin";

        public string pid;
        public string user_id;
        public string rstr;
        public string vs;
        public string sessionToken;
        public string dm;

        #region Constructor
        /// <summary>
        /// Starts every field at null through Clear, which is the state Parse loads into.
        /// </summary>
        public ReqLogin()
        {
            Clear();
        }
        /// <summary>
        /// Assigns all six fields directly instead of calling Clear, so none is left unset.
        /// </summary>
        public ReqLogin(string pid, string user_id, string rstr, string vs, string sessionToken, string dm)
        {
            this.pid = pid;
            this.user_id = user_id;
            this.rstr = rstr;
            this.vs = vs;
            this.sessionToken = sessionToken;
            this.dm = dm;
        }
        #endregion

        public string GetClassName()
        {
            return ClassName;
        }

        #region Getter
        /// <summary>
        /// Each static getter returns null for a null instance instead of throwing, so a caller can
        /// read a field from an optional request in one expression.
        /// </summary>
        public static string Get_pid(ReqLogin value)
        {
            return value != null ? value.pid : null;
        }
        public static string Get_user_id(ReqLogin value)
        {
            return value != null ? value.user_id : null;
        }
        public static string Get_rstr(ReqLogin value)
        {
            return value != null ? value.rstr : null;
        }
        public static string Get_vs(ReqLogin value)
        {
            return value != null ? value.vs : null;
        }
        public static string Get_sessionToken(ReqLogin value)
        {
            return value != null ? value.sessionToken : null;
        }
        public static string Get_dm(ReqLogin value)
        {
            return value != null ? value.dm : null;
        }
        #endregion Getter

        #region Load - Store

        /// <summary>
        /// Returns null for null, empty or the literal text "null". Any other text always yields an
        /// instance, even when Load fails, so malformed text gives an instance whose fields are all
        /// null.
        /// </summary>
        public static ReqLogin Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return null;
            }

            ReqLogin json = new ReqLogin();
            json.Load(jsonText);
            return json;
        }

        public static ReqLogin Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }

            ReqLogin newJson = new ReqLogin();
            newJson.Load(json);
            return newJson;
        }

        /// <summary>
        /// Resets each string to null; a fresh message depends on this because Load assigns only
        /// the keys that are present.
        /// </summary>
        public void Clear()
        {
            pid = null;
            user_id = null;
            rstr = null;
            vs = null;
            sessionToken = null;
            dm = null;
        }

        /// <summary>
        /// A parse error is logged rather than thrown and json stays null, so the Load(JObject)
        /// call below logs a second warning and returns false; text such as "{pid:" takes that
        /// path.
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
                // JObject.Parse also throws when the text is valid JSON but not an object, such as
                // "[1]", and that case takes the same logged path.
                json = JObject.Parse(jsonText);
            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.LogWarning(e.ToString());
            }

            return Load(json);
        }

        /// <summary>
        /// Does not clear first, so keys absent from json keep the field's current value; loading
        /// {"vs":"a"} into a filled instance changes only vs and still returns true.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                UnityEngine.Debug.LogWarning("ReqLogin.Load : Cannot load JObject(null)!");
                return false;
            }
            // Walks only the top-level properties in document order; keys that match no case fall
            // through the switch and are ignored, and nested objects are not searched.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                if (token is JProperty)
                {
                    JProperty jProp = token as JProperty;
                    string tKey = jProp.Name;
                    JToken tVal = jProp.Value;
                    switch (tKey)
                    {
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
                        case "dm":
                            dm = JsonClassUtil.ToString(tVal);
                            break;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Produces compact single-line JSON; the overload below accepts Formatting.Indented for
        /// readable output.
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
        /// Every field is added even when it is null, so the output always carries all six keys.
        /// The catch turns any failure during construction into a null return, which Store passes
        /// on as a null string.
        /// </summary>
        public JObject ToJObject()
        {
            JObject jsonObj = null;
            try
            {
                jsonObj = new JObject();
                jsonObj.Add("pid", pid);
                jsonObj.Add("user_id", user_id);
                jsonObj.Add("rstr", rstr);
                jsonObj.Add("vs", vs);
                jsonObj.Add("sessionToken", sessionToken);
                jsonObj.Add("dm", dm);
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
        /// The type test is false both for null and for any other type, so both cases return false
        /// without copying.
        /// </summary>
        public bool CopyFrom(System.Object value)
        {
            if (value is ReqLogin)
            {
                return CopyFrom((ReqLogin)value);
            }
            return false;
        }

        /// <summary>
        /// Replaces all six fields with the source's values, including nulls, so nothing from the
        /// previous state survives.
        /// </summary>
        public bool CopyFrom(ReqLogin value)
        {
            if (value == null)
            {
                return false;
            }
            pid = value.pid;
            user_id = value.user_id;
            rstr = value.rstr;
            vs = value.vs;
            sessionToken = value.sessionToken;
            dm = value.dm;

            return true;
        }
        #endregion
    }
}
