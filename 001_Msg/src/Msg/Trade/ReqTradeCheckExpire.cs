/*
 * Carries a request that holds one user serial number, usn, and converts it to and from Newtonsoft
 * JSON. Incoming text passes through Parse or Load(string) into a JObject and then Load(JObject),
 * which copies a usn property when present. ToJObject builds the outgoing object and Store turns
 * it into text. Load does not clear usn first, so a property missing from the JSON leaves the
 * earlier value, which is 0 for an instance made by the default constructor.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Trade
{
    /// <summary>
    ///  gold 적립 확인
    /// </summary>
    [Serializable]
    public class ReqTradeCheckExpire : NullCheck, IJsonClass
    {
        // 클래스 이름
        public const string ClassName = "ReqTradeCheckExpire";

        /// <summary>
        /// 유저 SN
        /// </summary>
        public int usn;

        // Default ___________________________________________________________________________
        /// <summary>
        ///  Default 생성자
        /// </summary>
        public ReqTradeCheckExpire()
        {
            // Clear sets usn to 0, so a fresh instance has a defined value for Load to keep when
            // the JSON lacks usn.
            Clear();
        }


        /// <summary>
        ///  생성자 (전체)
        /// </summary>
        public ReqTradeCheckExpire(int usn)
        {
            this.usn = usn;
        }


        /// <summary>
        ///  클래스 이름
        /// </summary>
        public string GetClassName()
        {
            return ClassName;
        }


        // Serialize & Deserialize ___________________________________________________________
        /// <summary>
        ///  Get: usn
        /// </summary>
        unsafe public static int Get_usn(ReqTradeCheckExpire value)
        {
            // A null request reads as usn 0, the same value an empty request reports.
            return (value != null) ? value.usn : 0;
        }

        /// <summary>
        ///  JSON 파싱 (from string)
        /// </summary>
        public static ReqTradeCheckExpire Parse(string jsonText)
        {
            // Null, empty and literal null text return null. Any other text produces an instance
            // even when Load fails, so malformed JSON yields a request whose usn is 0.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

            ReqTradeCheckExpire classInstance = new ReqTradeCheckExpire();
            classInstance.Load(jsonText);
            return classInstance;
        }


        /// <summary>
        ///  JSON 파싱 (from JObject)
        /// </summary>
        public static ReqTradeCheckExpire Parse(JObject json)
        {
            // A null JObject returns null; otherwise the new request keeps 0 unless the object
            // carries a usn property.
            if (json == null) return null;

            ReqTradeCheckExpire classInstance = new ReqTradeCheckExpire();
            classInstance.Load(json);
            return classInstance;
        }

        /// <summary>
        ///  클래스 초기화
        /// </summary>
        public void Clear()
        {
            usn = 0;
        }


        /// <summary>
        ///  JSON 로드 (from JSON 텍스트)
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

            JObject json = null;

            try
            {
                // Text that is not a JSON object throws here. The warning is logged and json stays
                // null, so the Load call that follows logs a second warning and returns false.
                json = JObject.Parse(jsonText);
            }
            catch (Exception exp)
            {
                Debug.LogWarning(exp.ToString());
            }

            return Load(json);
        }


        /// <summary>
        ///  JSON 로드 (from JSON 객체)
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("ReqTradeCheckExpire.Load : Cannot load JObject(null)!");
                return false;
            }

            // Only a property named usn is read and every other property is skipped. The result is
            // true even when no usn is present.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                if (token is JProperty)
                {
                    JProperty jsonItem = token as JProperty;
                    string itemName = jsonItem.Name;
                    JToken itemValue = jsonItem.Value;

                    switch (itemName)
                    {
                        case "usn":
                            usn = JsonClassUtil.ToInteger(itemValue);
                            break;
                    }
                }
            }

            return true;
        }


        /// <summary>
        ///  JSON 문자열 리턴
        /// </summary>
        public string Store()
        {
            // The parameterless overload writes compact JSON with no indentation.
            return Store(Newtonsoft.Json.Formatting.None);
        }


        /// <summary>
        ///  JSON 문자열로 리턴
        /// </summary>
        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            string jsonText = null;
            JObject json = ToJObject();
            // When ToJObject returns null, Store returns null instead of text.
            if (json != null)
            {
                jsonText = json.ToString(formatting);
            }

            return jsonText;
        }


        /// <summary>
        ///  JSON 객체로 리턴
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                // The key matches the name Load reads, so Store's output can be parsed back by
                // Parse.
                json.Add("usn", usn);

            }
            catch
            {
                return null;
            }

            return json;
        }


        /// <summary>
        ///  복사
        /// </summary>
        public bool CopyFrom(object value)
        {
            // Returns false for null and for any other type, and leaves usn as it was.
            if (value is ReqTradeCheckExpire)
            {
                return CopyFrom((ReqTradeCheckExpire)value);
            }

            return false;
        }


        /// <summary>
        ///  복사
        /// </summary>
        public bool CopyFrom(ReqTradeCheckExpire value)
        {
            // A null source returns false; otherwise usn is copied and true is returned.
            if (value == null) return false;

            usn = value.usn;

            return true;
        }
    }
}
