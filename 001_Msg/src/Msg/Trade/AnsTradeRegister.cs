/*
 * Holds the server's answer to registering a trade listing and converts it to and from Newtonsoft
 * JSON. The answer is a result code and message, the trade serial number, two gold amounts and an
 * end time. Text enters through Parse or Load(string), which turns it into a JObject and passes it
 * to Load(JObject); output goes the other way through ToJObject and then Store. Load overwrites
 * only the fields whose property names it finds, so Clear in the default constructor is what gives
 * absent fields their zero or null values. When the text cannot be parsed, Load(string) writes a
 * fixed error code and a formatted message into msgCode and msgStr before it reports failure.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Trade
{
    /// <summary>
    ///  내가 꽂은 매물
    /// </summary>
    [Serializable]
    public class AnsTradeRegister : NullCheck, IJsonClass
    {
        // 클래스 이름
        public const string ClassName = "AnsTradeRegister";

        /// <summary>
        /// 0:정상
        /// </summary>
        public int msgCode;

        /// <summary>
        /// 메세지
        /// </summary>
        public string msgStr;

        /// <summary>
        /// 거래 SN
        /// </summary>
        public int tsn;

        /// <summary>
        /// 매수자 Gold
        /// </summary>
        public int d_gold;

        /// <summary>
        /// 매도자 Gold
        /// </summary>
        public int c_gold;

        /// <summary>
        /// 종료시간
        /// </summary>
        public int end_time;

        // Default ___________________________________________________________________________
        /// <summary>
        ///  Default 생성자
        /// </summary>
        public AnsTradeRegister()
        {
            // Clear sets every field to zero or null, so an instance later filled by Load keeps
            // these defaults for any property the JSON leaves out.
            Clear();
        }


        /// <summary>
        ///  생성자 (전체)
        /// </summary>
        public AnsTradeRegister(int msgCode, string msgStr, int tsn, int d_gold, int c_gold, int end_time)
        {
            // The full constructor assigns all six fields directly and skips Clear, since no field
            // is left unset.
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.tsn = tsn;
            this.d_gold = d_gold;
            this.c_gold = c_gold;
            this.end_time = end_time;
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
        ///  Get: msgCode
        /// </summary>
        unsafe public static int Get_msgCode(AnsTradeRegister value)
        {
            // Each static getter returns the field's default (0 for the ints, null for msgStr)
            // when given a null instance instead of throwing, so a possibly missing answer can be
            // read in one expression.
            return (value != null) ? value.msgCode : 0;
        }


        /// <summary>
        ///  Get: msgStr
        /// </summary>
        unsafe public static string Get_msgStr(AnsTradeRegister value)
        {
            // A null instance and an instance whose msgStr is null both yield null, so the result
            // alone cannot tell the two apart.
            return (value != null) ? value.msgStr : null;
        }


        /// <summary>
        ///  Get: tsn
        /// </summary>
        unsafe public static int Get_tsn(AnsTradeRegister value)
        {
            return (value != null) ? value.tsn : 0;
        }


        /// <summary>
        ///  Get: d_gold
        /// </summary>
        unsafe public static int Get_d_gold(AnsTradeRegister value)
        {
            return (value != null) ? value.d_gold : 0;
        }


        /// <summary>
        ///  Get: c_gold
        /// </summary>
        unsafe public static int Get_c_gold(AnsTradeRegister value)
        {
            return (value != null) ? value.c_gold : 0;
        }


        /// <summary>
        ///  Get: end_time
        /// </summary>
        unsafe public static int Get_end_time(AnsTradeRegister value)
        {
            return (value != null) ? value.end_time : 0;
        }

        /// <summary>
        ///  JSON 파싱 (from string)
        /// </summary>
        public static AnsTradeRegister Parse(string jsonText)
        {
            // Null, empty text and the literal word null all mean there is no answer and return
            // null. Any other text yields an instance even when Load fails, because Load's result
            // is not checked: malformed text returns an object whose msgCode holds the error code
            // set in Load(string).
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

            AnsTradeRegister classInstance = new AnsTradeRegister();
            classInstance.Load(jsonText);
            return classInstance;
        }


        /// <summary>
        ///  JSON 파싱 (from JObject)
        /// </summary>
        public static AnsTradeRegister Parse(JObject json)
        {
            // A null JObject returns null; otherwise the new instance starts from Clear's defaults
            // and takes whichever matching properties Load finds.
            if (json == null) return null;

            AnsTradeRegister classInstance = new AnsTradeRegister();
            classInstance.Load(json);
            return classInstance;
        }

        /// <summary>
        ///  클래스 초기화
        /// </summary>
        public void Clear()
        {
            msgCode = 0;
            msgStr = null;
            tsn = 0;
            d_gold = 0;
            c_gold = 0;
            end_time = 0;
        }


        /// <summary>
        ///  JSON 로드 (from JSON 텍스트)
        /// </summary>
        public bool Load(string jsonText)
        {
            // Returns false for the same empty inputs that Parse rejects, and leaves the fields as
            // they were.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

            JObject json = null;

            try
            {
                // JObject.Parse throws on text that is not valid JSON or whose root is not an
                // object, and in that case json stays null.
                json = JObject.Parse(jsonText);
            }
            catch (Exception exp)
            {
                // On a parse failure the fixed error code and a message built from the
                // COMMON_ERROR_MSG script key and that code are stored, so a caller that ignores
                // the return value still sees a non-zero msgCode.
                msgCode = -7296;
                msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
                Debug.LogWarning(exp.ToString());
            }

            // After a failed parse json is null, so this call logs a second warning and returns
            // false; after a successful parse it returns true.
            return Load(json);
        }


        /// <summary>
        ///  JSON 로드 (from JSON 객체)
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("AnsTradeRegister.Load : Cannot load JObject(null)!");
                return false;
            }

            // Properties are visited in document order and unknown names are skipped. Fields whose
            // names are missing keep their current values, so loading into an instance that is
            // already filled merges the data rather than replacing it. An empty object such as {}
            // still returns true and changes nothing.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                if (token is JProperty)
                {
                    JProperty jsonItem = token as JProperty;
                    string itemName = jsonItem.Name;
                    JToken itemValue = jsonItem.Value;

                    switch (itemName)
                    {
                        case "msgCode":
                            msgCode = JsonClassUtil.ToInteger(itemValue);
                            break;
                        case "msgStr":
                            msgStr = JsonClassUtil.ToString(itemValue);
                            break;
                        case "tsn":
                            tsn = JsonClassUtil.ToInteger(itemValue);
                            break;
                        case "d_gold":
                            d_gold = JsonClassUtil.ToInteger(itemValue);
                            break;
                        case "c_gold":
                            c_gold = JsonClassUtil.ToInteger(itemValue);
                            break;
                        case "end_time":
                            // end_time is read through ToTimestamp rather than ToInteger, while
                            // ToJObject writes the stored int back unchanged.
                            end_time = JsonClassUtil.ToTimestamp(itemValue);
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
            // The parameterless overload produces compact output with no indentation.
            return Store(Newtonsoft.Json.Formatting.None);
        }


        /// <summary>
        ///  JSON 문자열로 리턴
        /// </summary>
        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            string jsonText = null;
            JObject json = ToJObject();
            // When ToJObject fails it returns null, and Store then returns null instead of text.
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
                // The keys written here are the same names Load's switch reads, so Store's output
                // can be fed back to Parse.
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
                json.Add("tsn", tsn);
                json.Add("d_gold", d_gold);
                json.Add("c_gold", c_gold);
                json.Add("end_time", end_time);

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
            // The is test is false for null and for any other type, so both cases return false
            // without touching the fields.
            if (value is AnsTradeRegister)
            {
                return CopyFrom((AnsTradeRegister)value);
            }

            return false;
        }


        /// <summary>
        ///  복사
        /// </summary>
        public bool CopyFrom(AnsTradeRegister value)
        {
            // A null source returns false and leaves this instance unchanged; otherwise every
            // field is assigned from the source, msgStr by reference.
            if (value == null) return false;

            msgCode = value.msgCode;
            msgStr = value.msgStr;
            tsn = value.tsn;
            d_gold = value.d_gold;
            c_gold = value.c_gold;
            end_time = value.end_time;

            return true;
        }
    }
}
