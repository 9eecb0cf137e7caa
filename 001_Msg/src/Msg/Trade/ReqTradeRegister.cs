/*
 * Carries a request to list an inventory item for sale, with five int fields: the inventory item
 * number iisn, the seller number ucsn, price, duration and amount. It converts the request to and
 * from Newtonsoft JSON. Parse and Load(string) turn text into a JObject for Load(JObject), which
 * sets each field whose property name appears; ToJObject and Store write all five back under the
 * same names. No value is range-checked here. For example, duration is documented as one of the
 * day counts from 1 to 7, but Clear sets it to 0 and any int from the JSON or the constructor is
 * kept as given.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Trade
{
    /// <summary>
    ///  매물 올리기
    /// </summary>
    [Serializable]
    public class ReqTradeRegister : NullCheck, IJsonClass
    {
        // 클래스 이름
        public const string ClassName = "ReqTradeRegister";

        /// <summary>
        /// 인벤토리아이템SN
        /// </summary>
        public int iisn;

        /// <summary>
        /// 판매자SN
        /// </summary>
        public int ucsn;

        /// <summary>
        /// 아이템 가격
        /// </summary>
        public int price;

        /// <summary>
        /// 판매기간
        /// </summary>
        //* 1일
        //* 2일
        //* 3일
        //* 4일
        //* 5일
        //* 6일
        //* 7일
        public int duration;

        /// <summary>
        /// 아이템 수량
        /// </summary>
        public int amount;

        // Default ___________________________________________________________________________
        /// <summary>
        ///  Default 생성자
        /// </summary>
        public ReqTradeRegister()
        {
            // Clear sets all five fields to 0. Because Load only overwrites the properties it
            // finds, these zeros remain for any property the JSON omits, including a duration
            // outside the listed day counts.
            Clear();
        }


        /// <summary>
        ///  생성자 (전체)
        /// </summary>
        public ReqTradeRegister(int iisn, int ucsn, int price, int duration, int amount)
        {
            // All five parameters are ints taken in the order iisn, ucsn, price, duration, amount,
            // so swapped arguments still compile and are stored as given.
            this.iisn = iisn;
            this.ucsn = ucsn;
            this.price = price;
            this.duration = duration;
            this.amount = amount;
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
        ///  Get: iisn
        /// </summary>
        unsafe public static int Get_iisn(ReqTradeRegister value)
        {
            // Each getter returns 0 for a null request, the same as the field's cleared value.
            return (value != null) ? value.iisn : 0;
        }


        /// <summary>
        ///  Get: ucsn
        /// </summary>
        unsafe public static int Get_ucsn(ReqTradeRegister value)
        {
            return (value != null) ? value.ucsn : 0;
        }


        /// <summary>
        ///  Get: price
        /// </summary>
        unsafe public static int Get_price(ReqTradeRegister value)
        {
            // Price comes back exactly as stored; a negative or zero value is not rejected here.
            return (value != null) ? value.price : 0;
        }


        /// <summary>
        ///  Get: duration
        /// </summary>
        unsafe public static int Get_duration(ReqTradeRegister value)
        {
            // A null request and a cleared request both read as duration 0, which is not one of
            // the listed day counts.
            return (value != null) ? value.duration : 0;
        }


        /// <summary>
        ///  Get: amount
        /// </summary>
        unsafe public static int Get_amount(ReqTradeRegister value)
        {
            return (value != null) ? value.amount : 0;
        }

        /// <summary>
        ///  JSON 파싱 (from string)
        /// </summary>
        public static ReqTradeRegister Parse(string jsonText)
        {
            // Null, empty and literal null text return null. Any other text yields an instance
            // because Load's result is not checked, so malformed JSON gives a request with all
            // fields 0.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

            ReqTradeRegister classInstance = new ReqTradeRegister();
            classInstance.Load(jsonText);
            return classInstance;
        }


        /// <summary>
        ///  JSON 파싱 (from JObject)
        /// </summary>
        public static ReqTradeRegister Parse(JObject json)
        {
            // A null JObject returns null; otherwise each field stays 0 unless the object carries
            // its property.
            if (json == null) return null;

            ReqTradeRegister classInstance = new ReqTradeRegister();
            classInstance.Load(json);
            return classInstance;
        }

        /// <summary>
        ///  클래스 초기화
        /// </summary>
        public void Clear()
        {
            iisn = 0;
            ucsn = 0;
            price = 0;
            duration = 0;
            amount = 0;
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
                // is logged, json stays null, and the following Load call warns again and returns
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
                Debug.LogWarning("ReqTradeRegister.Load : Cannot load JObject(null)!");
                return false;
            }

            // Properties are read in document order and unknown names are ignored. A missing
            // property leaves its field at its current value, so reloading a used request merges
            // the data. The method returns true even when nothing matches.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                if (token is JProperty)
                {
                    JProperty jsonItem = token as JProperty;
                    string itemName = jsonItem.Name;
                    JToken itemValue = jsonItem.Value;

                    switch (itemName)
                    {
                        case "iisn":
                            iisn = JsonClassUtil.ToInteger(itemValue);
                            break;
                        case "ucsn":
                            ucsn = JsonClassUtil.ToInteger(itemValue);
                            break;
                        case "price":
                            price = JsonClassUtil.ToInteger(itemValue);
                            break;
                        case "duration":
                            // Duration is converted like the other fields, with no check against
                            // the one-to-seven-day list.
                            duration = JsonClassUtil.ToInteger(itemValue);
                            break;
                        case "amount":
                            amount = JsonClassUtil.ToInteger(itemValue);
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
            // The parameterless overload writes compact JSON.
            return Store(Newtonsoft.Json.Formatting.None);
        }


        /// <summary>
        ///  JSON 문자열로 리턴
        /// </summary>
        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            string jsonText = null;
            JObject json = ToJObject();
            // A null from ToJObject makes Store return null instead of text.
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
                // The five keys match the cases in Load, so Store's text can be parsed back by
                // Parse.
                json.Add("iisn", iisn);
                json.Add("ucsn", ucsn);
                json.Add("price", price);
                json.Add("duration", duration);
                json.Add("amount", amount);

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
            // Returns false for null and for any other type, and leaves the fields unchanged.
            if (value is ReqTradeRegister)
            {
                return CopyFrom((ReqTradeRegister)value);
            }

            return false;
        }


        /// <summary>
        ///  복사
        /// </summary>
        public bool CopyFrom(ReqTradeRegister value)
        {
            // A null source returns false; otherwise all five ints are copied and true is
            // returned.
            if (value == null) return false;

            iisn = value.iisn;
            ucsn = value.ucsn;
            price = value.price;
            duration = value.duration;
            amount = value.amount;

            return true;
        }
    }
}
