/*
 * Carries a request to buy one listing, named only by its trade serial number tsn, and converts it
 * to and from Newtonsoft JSON. Incoming text goes through Parse or Load(string) into a JObject and
 * then Load(JObject), which copies a tsn property when present. Outgoing text is built by
 * ToJObject and serialized by Store. Because Load does not reset tsn first, the value a request
 * ends up with depends on what the instance held before loading, which is 0 after the default
 * constructor.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Trade
{
    /// <summary>
    ///  아이템 구매하기
    /// </summary>
    [Serializable]
    public class ReqTradeBuy : NullCheck, IJsonClass
    {
        // 클래스 이름
        public const string ClassName = "ReqTradeBuy";

        /// <summary>
        /// 거래 SN
        /// </summary>
        public int tsn;

        // Default ___________________________________________________________________________
        /// <summary>
        ///  Default 생성자
        /// </summary>
        public ReqTradeBuy()
        {
            // Clear sets tsn to 0, giving a fresh instance a defined value for Load to keep when
            // the JSON has no tsn.
            Clear();
        }


        /// <summary>
        ///  생성자 (전체)
        /// </summary>
        public ReqTradeBuy(int tsn)
        {
            this.tsn = tsn;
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
        ///  Get: tsn
        /// </summary>
        unsafe public static int Get_tsn(ReqTradeBuy value)
        {
            // A null request reads as tsn 0, the same as an empty request.
            return (value != null) ? value.tsn : 0;
        }

        /// <summary>
        ///  JSON 파싱 (from string)
        /// </summary>
        public static ReqTradeBuy Parse(string jsonText)
        {
            // Null, empty and literal null text return null. Any other text yields an instance
            // even if Load fails, so malformed JSON gives a request whose tsn is 0.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

            ReqTradeBuy classInstance = new ReqTradeBuy();
            classInstance.Load(jsonText);
            return classInstance;
        }


        /// <summary>
        ///  JSON 파싱 (from JObject)
        /// </summary>
        public static ReqTradeBuy Parse(JObject json)
        {
            // A null JObject returns null; otherwise tsn stays 0 unless the object has a tsn
            // property.
            if (json == null) return null;

            ReqTradeBuy classInstance = new ReqTradeBuy();
            classInstance.Load(json);
            return classInstance;
        }

        /// <summary>
        ///  클래스 초기화
        /// </summary>
        public void Clear()
        {
            tsn = 0;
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
                // null, which makes the following Load call warn again and return false.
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
                Debug.LogWarning("ReqTradeBuy.Load : Cannot load JObject(null)!");
                return false;
            }

            // Only a property named tsn is read and every other property is ignored. The method
            // returns true even when no tsn is present, as for {}.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                if (token is JProperty)
                {
                    JProperty jsonItem = token as JProperty;
                    string itemName = jsonItem.Name;
                    JToken itemValue = jsonItem.Value;

                    switch (itemName)
                    {
                        case "tsn":
                            tsn = JsonClassUtil.ToInteger(itemValue);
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
            // The parameterless overload produces unindented JSON.
            return Store(Newtonsoft.Json.Formatting.None);
        }


        /// <summary>
        ///  JSON 문자열로 리턴
        /// </summary>
        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            string jsonText = null;
            JObject json = ToJObject();
            // When ToJObject returns null, Store returns null.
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
                // The key matches the name Load reads, so a stored request can be parsed back.
                json.Add("tsn", tsn);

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
            // Returns false for null and for any other type, and leaves tsn unchanged.
            if (value is ReqTradeBuy)
            {
                return CopyFrom((ReqTradeBuy)value);
            }

            return false;
        }


        /// <summary>
        ///  복사
        /// </summary>
        public bool CopyFrom(ReqTradeBuy value)
        {
            // A null source returns false; otherwise tsn is copied and true is returned.
            if (value == null) return false;

            tsn = value.tsn;

            return true;
        }
    }
}
