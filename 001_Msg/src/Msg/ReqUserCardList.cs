/*
 * Holds a single integer, usn, for a user card-list request and converts it to and from a JSON
 * object with the key "usn". Parse and Load read that key through JsonClassUtil.ToInteger, and
 * ToJObject and Store write it back. CopyFrom copies the value between instances, and Get_usn
 * reads it while tolerating a null instance.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg
{
    [System.Serializable]
    public class ReqUserCardList : NullCheck, IJsonClass

    {
        public const string ClassName = "ReqUserCardList";

        public int usn;

        #region Constructor
        public ReqUserCardList()
        {
            Clear();
        }
        /// <summary>
        /// Sets usn directly; the parameterless constructor reaches the same default of 0 through
        /// Clear.
        /// </summary>
        public ReqUserCardList(int usn)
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
        /// A null instance reads as 0, the same as a request whose usn is 0.
        /// </summary>
        public static int Get_usn(ReqUserCardList value)
        {
            return value != null ? value.usn : 0;
        }
        #endregion Getter

        #region Load - Store

        /// <summary>
        /// Returns null only for null, empty or "null"; any other text yields an instance, whose
        /// usn stays 0 if parsing fails.
        /// </summary>
        public static ReqUserCardList Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return null;
            }

            ReqUserCardList json = new ReqUserCardList();
            json.Load(jsonText);
            return json;
        }

        public static ReqUserCardList Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }

            ReqUserCardList newJson = new ReqUserCardList();
            newJson.Load(json);
            return newJson;
        }

        public void Clear()
        {
            usn = 0;
        }

        /// <summary>
        /// A parse exception is logged and json stays null, so the Load(JObject) call below warns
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
        /// Returns true whether or not "usn" is present; {"usn":15} sets usn to 15, and {} leaves
        /// the field unchanged.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                UnityEngine.Debug.LogWarning("ReqUserCardList.Load : Cannot load JObject(null)!");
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
        /// usn is always written, so a fresh instance serialises as {"usn":0}; any exception while
        /// building makes this return null, which Store passes on.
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
        /// Null and objects of other types fail the type test, so the method returns false and
        /// changes nothing.
        /// </summary>
        public bool CopyFrom(System.Object value)
        {
            if (value is ReqUserCardList)
            {
                return CopyFrom((ReqUserCardList)value);
            }
            return false;
        }

        public bool CopyFrom(ReqUserCardList value)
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
