/*
 * Carries one integer, usn, for a re-login request and maps it to and from a JSON object with the
 * single key "usn". Parse and Load read that key from text or a JObject, and Store and ToJObject
 * write it back. CopyFrom copies it between instances, and Get_usn reads it while tolerating a
 * null instance.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg
{
    [System.Serializable]
    public class ReqReLogin : NullCheck, IJsonClass

    {
        public const string ClassName = "ReqReLogin";

        public int usn;

        #region Constructor
        public ReqReLogin()
        {
            Clear();
        }
        /// <summary>
        /// Sets usn directly; the parameterless constructor reaches the same zero default through
        /// Clear.
        /// </summary>
        public ReqReLogin(int usn)
        {
            this.usn = usn;
        }
        #endregion

        public string GetClassName()
        {
            return ClassName;
        }

        #region Getter
        /// <summary>
        /// Returns 0 for a null instance, so a missing message cannot be told apart from one whose
        /// usn is 0.
        /// </summary>
        public static int Get_usn(ReqReLogin value)
        {
            return value != null ? value.usn : 0;
        }
        #endregion Getter

        #region Load - Store

        /// <summary>
        /// Any non-empty text other than "null" yields an instance; if parsing fails, usn stays at
        /// the 0 set by the constructor.
        /// </summary>
        public static ReqReLogin Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return null;
            }

            ReqReLogin json = new ReqReLogin();
            json.Load(jsonText);
            return json;
        }

        public static ReqReLogin Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }

            ReqReLogin newJson = new ReqReLogin();
            newJson.Load(json);
            return newJson;
        }

        public void Clear()
        {
            usn = 0;
        }

        /// <summary>
        /// Parse failures are logged and leave json null, so the Load(JObject) call below logs
        /// again and returns false.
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
                json = JObject.Parse(jsonText);
            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.LogWarning(e.ToString());
            }

            return Load(json);
        }

        /// <summary>
        /// Returns true even when "usn" is absent, leaving the field unchanged; for {"usn":42} the
        /// field becomes 42 through JsonClassUtil.ToInteger.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                UnityEngine.Debug.LogWarning("ReqReLogin.Load : Cannot load JObject(null)!");
                return false;
            }
            for (JToken token = json.First; token != null; token = token.Next)
            {
                if (token is JProperty)
                {
                    JProperty jProp = token as JProperty;
                    string tKey = jProp.Name;
                    JToken tVal = jProp.Value;
                    switch (tKey)
                    {
                        case "usn":
                            usn = JsonClassUtil.ToInteger(tVal);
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
            string json = null;
            JObject jsonObj = ToJObject();
            if (jsonObj != null)
            {
                json = jsonObj.ToString(formatting);
            }
            return json;
        }

        /// <summary>
        /// usn is always written, so a zero value appears as "usn":0 and is not omitted; Store() on
        /// a usn of 42 gives {"usn":42}.
        /// </summary>
        public JObject ToJObject()
        {
            JObject jsonObj = null;
            try
            {
                jsonObj = new JObject();
                jsonObj.Add("usn", usn);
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
        /// Returns false without changing anything for null or for an object of another type.
        /// </summary>
        public bool CopyFrom(System.Object value)
        {
            if (value is ReqReLogin)
            {
                return CopyFrom((ReqReLogin)value);
            }
            return false;
        }

        public bool CopyFrom(ReqReLogin value)
        {
            if (value == null)
            {
                return false;
            }
            usn = value.usn;

            return true;
        }
        #endregion
    }
}
