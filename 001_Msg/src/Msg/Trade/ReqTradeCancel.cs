/*
 * Carries a request to cancel one trade listing, named by its trade serial number tsn, and
 * converts it to and from Newtonsoft JSON. Parse and Load(string) turn text into a JObject for
 * Load(JObject), which takes a tsn property when present; ToJObject and Store produce the outgoing
 * text. Nothing here looks at the state of the trade, so whether a cancel is allowed is decided
 * outside this class. Load leaves tsn as it was when the JSON has no tsn, so the default
 * constructor's Clear supplies the starting value 0.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Trade
{
    /// <summary>
    ///  거래 취소 (거래 중 상태일 경우 취소 불가능)
    /// </summary>
    [Serializable]
    public class ReqTradeCancel : NullCheck, IJsonClass
    {
        // 클래스 이름
        public const string ClassName = "ReqTradeCancel";

        /// <summary>
        /// 거래 SN
        /// </summary>
        public int tsn;

        // Default ___________________________________________________________________________
        /// <summary>
        ///  Default 생성자
        /// </summary>
        public ReqTradeCancel()
        {
            // Clear sets tsn to 0 so that a newly built request has a defined value before any
            // Load.
            Clear();
        }


        /// <summary>
        ///  생성자 (전체)
        /// </summary>
        public ReqTradeCancel(int tsn)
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
        unsafe public static int Get_tsn(ReqTradeCancel value)
        {
            // A null request reads as tsn 0, which cannot be told apart from an empty request.
            return (value != null) ? value.tsn : 0;
        }

        /// <summary>
        ///  JSON 파싱 (from string)
        /// </summary>
        public static ReqTradeCancel Parse(string jsonText)
        {
            // Null, empty and literal null text return null. Other text always gives an instance
            // because Load's result is ignored, so unparsable text yields a request with tsn 0.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

            ReqTradeCancel classInstance = new ReqTradeCancel();
            classInstance.Load(jsonText);
            return classInstance;
        }


        /// <summary>
        ///  JSON 파싱 (from JObject)
        /// </summary>
        public static ReqTradeCancel Parse(JObject json)
        {
            // A null JObject returns null; otherwise the new request holds 0 unless the object has
            // a tsn property.
            if (json == null) return null;

            ReqTradeCancel classInstance = new ReqTradeCancel();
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
                // JSON that is invalid, or whose root is not an object, throws here. The warning
                // is logged, json stays null, and the Load call below warns again and returns
                // false.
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
                Debug.LogWarning("ReqTradeCancel.Load : Cannot load JObject(null)!");
                return false;
            }

            // Only the tsn property is read and all other names are skipped. The method returns
            // true even when no tsn is found.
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
            // The parameterless overload gives compact output with no indentation.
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
                // The key matches what Load reads, so a stored cancel request parses back through
                // Parse.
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
            // Returns false for null and for any other type, and leaves tsn untouched.
            if (value is ReqTradeCancel)
            {
                return CopyFrom((ReqTradeCancel)value);
            }

            return false;
        }


        /// <summary>
        ///  복사
        /// </summary>
        public bool CopyFrom(ReqTradeCancel value)
        {
            // A null source returns false; otherwise tsn is copied and true is returned.
            if (value == null) return false;

            tsn = value.tsn;

            return true;
        }
    }
}
