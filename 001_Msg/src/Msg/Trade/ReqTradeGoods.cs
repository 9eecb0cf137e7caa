/*
 * Carries a search of trade listings: a keyword, a sort choice, and two paging values, pageNumber
 * and pageBlockNumber. It converts the search to and from Newtonsoft JSON. Parse and Load(string)
 * turn text into a JObject for Load(JObject), which sets each of the four fields whose property
 * name appears; ToJObject and Store build the outgoing text with the same names. All four values
 * pass through unchecked: sortCriteria is a plain int with no mapping to the orders listed beside
 * it, and no page range is enforced. Properties absent from the JSON keep the instance's earlier
 * values, which Clear sets to null and zero.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Trade
{
    /// <summary>
    ///  거래소
    /// </summary>
    [Serializable]
    public class ReqTradeGoods : NullCheck, IJsonClass
    {
        // 클래스 이름
        public const string ClassName = "ReqTradeGoods";

        /// <summary>
        /// 아이템 검색
        /// </summary>
        public string searchKeyword;

        /// <summary>
        /// 정렬 기준
        /// </summary>
        //* 가격(하락순)
        //* 가격(상승순)
        //* 기간(하락순)
        //* 기간(상승순)
        //* 등급(하락순)
        //* 등급(상승순)
        public int sortCriteria;

        /// <summary>
        /// 페이지 번호
        /// </summary>
        public int pageNumber;

        /// <summary>
        /// 페이지 블록 번호
        /// </summary>
        public int pageBlockNumber;

        // Default ___________________________________________________________________________
        /// <summary>
        ///  Default 생성자
        /// </summary>
        public ReqTradeGoods()
        {
            // Clear leaves searchKeyword null and the three ints 0, which are the values Load
            // keeps for any property the JSON omits.
            Clear();
        }


        /// <summary>
        ///  생성자 (전체)
        /// </summary>
        public ReqTradeGoods(string searchKeyword, int sortCriteria, int pageNumber, int pageBlockNumber)
        {
            // The full constructor assigns all four fields in declaration order and skips Clear.
            this.searchKeyword = searchKeyword;
            this.sortCriteria = sortCriteria;
            this.pageNumber = pageNumber;
            this.pageBlockNumber = pageBlockNumber;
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
        ///  Get: searchKeyword
        /// </summary>
        unsafe public static string Get_searchKeyword(ReqTradeGoods value)
        {
            // A null request and a request with no keyword both give null here.
            return (value != null) ? value.searchKeyword : null;
        }


        /// <summary>
        ///  Get: sortCriteria
        /// </summary>
        unsafe public static int Get_sortCriteria(ReqTradeGoods value)
        {
            // A null request reads as sortCriteria 0, the same as a request that was only cleared.
            return (value != null) ? value.sortCriteria : 0;
        }


        /// <summary>
        ///  Get: pageNumber
        /// </summary>
        unsafe public static int Get_pageNumber(ReqTradeGoods value)
        {
            // The paging getters return 0 for a null request, matching the values a cleared
            // request holds.
            return (value != null) ? value.pageNumber : 0;
        }


        /// <summary>
        ///  Get: pageBlockNumber
        /// </summary>
        unsafe public static int Get_pageBlockNumber(ReqTradeGoods value)
        {
            return (value != null) ? value.pageBlockNumber : 0;
        }

        /// <summary>
        ///  JSON 파싱 (from string)
        /// </summary>
        public static ReqTradeGoods Parse(string jsonText)
        {
            // Null, empty and literal null text return null. Other text always gives an instance
            // because Load's result is not checked, so malformed JSON yields a search with a null
            // keyword and zeros.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

            ReqTradeGoods classInstance = new ReqTradeGoods();
            classInstance.Load(jsonText);
            return classInstance;
        }


        /// <summary>
        ///  JSON 파싱 (from JObject)
        /// </summary>
        public static ReqTradeGoods Parse(JObject json)
        {
            // A null JObject returns null; otherwise each field keeps its cleared value unless the
            // object carries its property.
            if (json == null) return null;

            ReqTradeGoods classInstance = new ReqTradeGoods();
            classInstance.Load(json);
            return classInstance;
        }

        /// <summary>
        ///  클래스 초기화
        /// </summary>
        public void Clear()
        {
            searchKeyword = null;
            sortCriteria = 0;
            pageNumber = 0;
            pageBlockNumber = 0;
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
                // Text that is not a JSON object throws here. The warning is logged, json stays
                // null, and the Load call below warns again and returns false.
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
                Debug.LogWarning("ReqTradeGoods.Load : Cannot load JObject(null)!");
                return false;
            }

            // Properties are taken in document order and names outside the four cases are skipped.
            // A field whose property is missing keeps its current value, so loading into a used
            // search mixes the old and new values. The method returns true even for {}.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                if (token is JProperty)
                {
                    JProperty jsonItem = token as JProperty;
                    string itemName = jsonItem.Name;
                    JToken itemValue = jsonItem.Value;

                    switch (itemName)
                    {
                        case "searchKeyword":
                            // The keyword goes through JsonClassUtil.ToString and the other three
                            // fields through ToInteger.
                            searchKeyword = JsonClassUtil.ToString(itemValue);
                            break;
                        case "sortCriteria":
                            sortCriteria = JsonClassUtil.ToInteger(itemValue);
                            break;
                        case "pageNumber":
                            pageNumber = JsonClassUtil.ToInteger(itemValue);
                            break;
                        case "pageBlockNumber":
                            pageBlockNumber = JsonClassUtil.ToInteger(itemValue);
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
            // The parameterless overload gives unindented output.
            return Store(Newtonsoft.Json.Formatting.None);
        }


        /// <summary>
        ///  JSON 문자열로 리턴
        /// </summary>
        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            string jsonText = null;
            JObject json = ToJObject();
            // If ToJObject fails it returns null, and Store then returns null.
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
                // All four keys are always written, including searchKeyword when it is null. They
                // match the names Load reads, so the text can be parsed back by Parse.
                json.Add("searchKeyword", searchKeyword);
                json.Add("sortCriteria", sortCriteria);
                json.Add("pageNumber", pageNumber);
                json.Add("pageBlockNumber", pageBlockNumber);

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
            // Returns false for null and for any other type, leaving every field unchanged.
            if (value is ReqTradeGoods)
            {
                return CopyFrom((ReqTradeGoods)value);
            }

            return false;
        }


        /// <summary>
        ///  복사
        /// </summary>
        public bool CopyFrom(ReqTradeGoods value)
        {
            // A null source returns false. Otherwise all four fields are assigned, the keyword by
            // reference, and true is returned.
            if (value == null) return false;

            searchKeyword = value.searchKeyword;
            sortCriteria = value.sortCriteria;
            pageNumber = value.pageNumber;
            pageBlockNumber = value.pageBlockNumber;

            return true;
        }
    }
}
