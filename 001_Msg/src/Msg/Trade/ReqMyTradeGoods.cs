/*
 * Carries a request for one user's own trade listings, identified by the single field userSN, and
 * converts it to and from Newtonsoft JSON. Parse and Load(string) turn text into a JObject and
 * pass it to Load(JObject), which copies a userSN property when one is present; ToJObject and then
 * Store build the outgoing text. Load never resets the field, so a userSN missing from the JSON
 * keeps whatever the instance already held, which is zero for an instance made by the default
 * constructor.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Trade
{
    /// <summary>
    ///  내 매물 정보
    /// </summary>
    [Serializable]
    public class ReqMyTradeGoods : NullCheck, IJsonClass
    {
        // 클래스 이름
        public const string ClassName = "ReqMyTradeGoods";

        /// <summary>
        /// 유저 SN
        /// </summary>
        public int userSN;

        // Default ___________________________________________________________________________
        /// <summary>
        ///  Default 생성자
        /// </summary>
        public ReqMyTradeGoods()
        {
            // Clear zeroes userSN, so a fresh instance has a known value that Load keeps when the
            // JSON has no userSN.
            Clear();
        }


        /// <summary>
        ///  생성자 (전체)
        /// </summary>
        public ReqMyTradeGoods(int userSN)
        {
            this.userSN = userSN;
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
        ///  Get: userSN
        /// </summary>
        unsafe public static int Get_userSN(ReqMyTradeGoods value)
        {
            // A null request reads as userSN 0, the same value an empty instance has, so the
            // result cannot tell the two apart.
            return (value != null) ? value.userSN : 0;
        }

        /// <summary>
        ///  JSON 파싱 (from string)
        /// </summary>
        public static ReqMyTradeGoods Parse(string jsonText)
        {
            // Null, empty and literal null text return null. Other text always yields an instance
            // because Load's result is not checked, so invalid JSON gives an object with userSN 0.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

            ReqMyTradeGoods classInstance = new ReqMyTradeGoods();
            classInstance.Load(jsonText);
            return classInstance;
        }


        /// <summary>
        ///  JSON 파싱 (from JObject)
        /// </summary>
        public static ReqMyTradeGoods Parse(JObject json)
        {
            // A null JObject returns null; otherwise the instance holds 0 unless the object
            // carries a userSN property.
            if (json == null) return null;

            ReqMyTradeGoods classInstance = new ReqMyTradeGoods();
            classInstance.Load(json);
            return classInstance;
        }

        /// <summary>
        ///  클래스 초기화
        /// </summary>
        public void Clear()
        {
            userSN = 0;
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
                // Invalid JSON, or a root that is not an object, throws here. The warning is
                // logged and json stays null, so the Load call below logs again and returns false;
                // no error is recorded in the object itself.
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
                Debug.LogWarning("ReqMyTradeGoods.Load : Cannot load JObject(null)!");
                return false;
            }

            // Only a property named userSN is used and every other property is skipped. The method
            // returns true even when nothing matches, so true does not mean a userSN was found.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                if (token is JProperty)
                {
                    JProperty jsonItem = token as JProperty;
                    string itemName = jsonItem.Name;
                    JToken itemValue = jsonItem.Value;

                    switch (itemName)
                    {
                        case "userSN":
                            userSN = JsonClassUtil.ToInteger(itemValue);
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
            // A null from ToJObject makes Store return null rather than text.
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
                // The key is the same name Load reads, so Store's text can be parsed back by
                // Parse.
                json.Add("userSN", userSN);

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
            // Returns false for null and for objects of any other type, and leaves the field
            // unchanged.
            if (value is ReqMyTradeGoods)
            {
                return CopyFrom((ReqMyTradeGoods)value);
            }

            return false;
        }


        /// <summary>
        ///  복사
        /// </summary>
        public bool CopyFrom(ReqMyTradeGoods value)
        {
            // A null source returns false; otherwise userSN is copied and true is returned.
            if (value == null) return false;

            userSN = value.userSN;

            return true;
        }
    }
}
