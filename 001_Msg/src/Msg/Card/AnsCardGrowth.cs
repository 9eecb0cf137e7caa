#pragma warning disable 162, 168, 219, 108

using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

using Msg;
using Msg.Card;
using Data;

namespace Msg.Card
{
    /// <summary>
    /// 펫 강화 정보 반환
    /// </summary>
    [Serializable]
    public class AnsCardGrowth : NullCheck, IJsonClass
    {
        /// <summary>
        /// The Constant ClassName "AnsCardGrowth".
        /// </summary>
        public const string ClassName = "AnsCardGrowth";
        
        /// <summary>
        /// The msgCode (int).
        /// </summary>
        public int msgCode;
        
        /// <summary>
        /// The msgStr (string).
        /// </summary>
        public string msgStr;
        
        /// <summary>
        /// The is_large_success (string).
        /// </summary>
        public string is_large_success;
        
        /// <summary>
        /// The d_gold (int).
        /// </summary>
        public int d_gold;
        
        /// <summary>
        /// The c_gold (int).
        /// </summary>
        public int c_gold;
        
        /// <summary>
        /// The idmsn (int).
        /// </summary>
        public int idmsn;
        
        /// <summary>
        /// The idmsn_cnt (int).
        /// </summary>
        public int idmsn_cnt;
        
        /// <summary>
        /// The idmsn_is_clear (string).
        /// </summary>
        public string idmsn_is_clear;
        
        /// <summary>
        /// The d_exp (string).
        /// </summary>
        public string d_exp;
        
        /// <summary>
        /// The d_wbuff_exp (string).
        /// </summary>
        public string d_wbuff_exp;
        
        /// <summary>
        /// The cData (Data.Card).
        /// </summary>
        public Data.Card cData;
        
        /// <summary>
        /// The aDataMap (Data.AchieveDataMap).
        /// </summary>
        public Data.AchieveDataMap aDataMap;
        
        /// <summary>
        /// The mDataMap (Data.Mail2Map).
        /// </summary>
        public Data.Mail2Map mDataMap;
        
        /// <summary>
        /// The is_fullup (string).
        /// </summary>
        public string is_fullup;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Msg.Card.AnsCardGrowth"/> class.
        /// </summary>
        public AnsCardGrowth() 
        {
            // Start from defaults so a fresh instance matches what Clear leaves behind.
            Clear();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Msg.Card.AnsCardGrowth"/> class.
        /// </summary>
        public AnsCardGrowth(int msgCode, string msgStr, string is_large_success, int d_gold, int c_gold, int idmsn, int idmsn_cnt, string idmsn_is_clear, string d_exp, string d_wbuff_exp, Data.Card cData, Data.AchieveDataMap aDataMap, Data.Mail2Map mDataMap, string is_fullup) 
        {
            // References passed in are stored as they are, so the card and maps are shared with
            // the caller.
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.is_large_success = is_large_success;
            this.d_gold = d_gold;
            this.c_gold = c_gold;
            this.idmsn = idmsn;
            this.idmsn_cnt = idmsn_cnt;
            this.idmsn_is_clear = idmsn_is_clear;
            this.d_exp = d_exp;
            this.d_wbuff_exp = d_wbuff_exp;
            this.cData = cData;
            this.aDataMap = aDataMap;
            this.mDataMap = mDataMap;
            this.is_fullup = is_fullup;
        }

        /// <summary>
        /// Gets the name of the class.
        /// </summary>
        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Gets the msgCode (value may be 0 if value is null).
        /// </summary>
        public static int Get_msgCode(AnsCardGrowth value)
        {
            // A null message reads as code 0, indistinguishable from a real code of 0.
            return null != value ? value.msgCode : 0;
        }

        /// <summary>
        /// Gets the msgStr.
        /// </summary>
        public static string Get_msgStr(AnsCardGrowth value)
        {
            return null != value ? value.msgStr : null;
        }

        /// <summary>
        /// Gets the is_large_success.
        /// </summary>
        public static string Get_is_large_success(AnsCardGrowth value)
        {
            // The flag-like and experience fields are kept as strings, so a null message and an
            // absent key both read as null.
            return null != value ? value.is_large_success : null;
        }

        /// <summary>
        /// Gets the d_gold (value may be 0 if value is null).
        /// </summary>
        public static int Get_d_gold(AnsCardGrowth value)
        {
            return null != value ? value.d_gold : 0;
        }

        /// <summary>
        /// Gets the c_gold (value may be 0 if value is null).
        /// </summary>
        public static int Get_c_gold(AnsCardGrowth value)
        {
            return null != value ? value.c_gold : 0;
        }

        /// <summary>
        /// Gets the idmsn (value may be 0 if value is null).
        /// </summary>
        public static int Get_idmsn(AnsCardGrowth value)
        {
            // idmsn and its count read as 0 both for a null message and when the server sent 0.
            return null != value ? value.idmsn : 0;
        }

        /// <summary>
        /// Gets the idmsn_cnt (value may be 0 if value is null).
        /// </summary>
        public static int Get_idmsn_cnt(AnsCardGrowth value)
        {
            return null != value ? value.idmsn_cnt : 0;
        }

        /// <summary>
        /// Gets the idmsn_is_clear.
        /// </summary>
        public static string Get_idmsn_is_clear(AnsCardGrowth value)
        {
            return null != value ? value.idmsn_is_clear : null;
        }

        /// <summary>
        /// Gets the d_exp.
        /// </summary>
        public static string Get_d_exp(AnsCardGrowth value)
        {
            return null != value ? value.d_exp : null;
        }

        /// <summary>
        /// Gets the d_wbuff_exp.
        /// </summary>
        public static string Get_d_wbuff_exp(AnsCardGrowth value)
        {
            return null != value ? value.d_wbuff_exp : null;
        }

        /// <summary>
        /// Gets the cData (value may be null if value is null).
        /// </summary>
        public static Data.Card Get_cData(AnsCardGrowth value)
        {
            return null != value ? value.cData : null;
        }

        /// <summary>
        /// Gets the aDataMap (value may be null if value is null).
        /// </summary>
        public static Data.AchieveDataMap Get_aDataMap(AnsCardGrowth value)
        {
            return null != value ? value.aDataMap : null;
        }

        /// <summary>
        /// Gets the mDataMap (value may be null if value is null).
        /// </summary>
        public static Data.Mail2Map Get_mDataMap(AnsCardGrowth value)
        {
            return null != value ? value.mDataMap : null;
        }

        /// <summary>
        /// Gets the is_fullup.
        /// </summary>
        public static string Get_is_fullup(AnsCardGrowth value)
        {
            return null != value ? value.is_fullup : null;
        }

        /// <summary>
        /// Parses the specified JSON text and return AnsCardGrowth.
        /// </summary>
        /// <param name="jsonText">The json text.</param>
        /// <returns>AnsCardGrowth</returns>
        public static AnsCardGrowth Parse(string jsonText)
        {
            // The literal text "null" yields a null result, just like empty text.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") 
            {
                return null;
            }
            AnsCardGrowth result = new AnsCardGrowth();
            // The Load result is ignored, so a parse failure still returns an instance carrying
            // the error code.
            result.Load(jsonText);
            return result;
        }
        
        /// <summary>
        /// Parses the specified JObject and return AnsCardGrowth.
        /// </summary>
        /// <param name="json">The JObject instance.</param>
        /// <returns>AnsCardGrowth</returns>
        public static AnsCardGrowth Parse(JObject json)
        {
            if (null == json) 
            {
                return null;
            }
            AnsCardGrowth result = new AnsCardGrowth();
            result.Load(json);
            return result;
        }

        /// <summary>
        /// Clear all fields.
        /// </summary>
        public void Clear()
        {
            msgCode = default(int);
            msgStr = default(string);
            is_large_success = default(string);
            d_gold = default(int);
            c_gold = default(int);
            idmsn = default(int);
            idmsn_cnt = default(int);
            idmsn_is_clear = default(string);
            d_exp = default(string);
            d_wbuff_exp = default(string);
            cData = default(Data.Card);
            aDataMap = default(Data.AchieveDataMap);
            mDataMap = default(Data.Mail2Map);
            is_fullup = default(string);
        }

        /// <summary>
        /// Load from the specified JSON text.
        /// </summary>
        /// <param name="jsonText">The JSON text.</param>
        /// <returns>If failed then return false.</returns>
        public bool Load(string jsonText)
        {
            // Empty or "null" text returns false and leaves every field untouched.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") 
            {
                return false;
            }
            
            JObject json = null;
            try 
            {
                json = JObject.Parse(jsonText);
            } 
            catch (System.Exception ex) 
            {
                // On malformed JSON this instance gets a failure code and localized text. json
                // stays null, so the Load call below returns false.
                msgCode = -7296;
                msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
                Debug.LogWarning(ex.ToString());
            }
            return Load(json);
        }

        /// <summary>
        /// Load from the specified JObject.
        /// </summary>
        /// <param name="json">The JObject instance.</param>
        /// <returns>If failed then return false.</returns>
        public bool Load(JObject json)
        {
            if (null == json) 
            {
                Debug.LogWarning("AnsCardGrowth.Load : Cannot load JObject(null)!");
                return false;
            }
            // Properties are applied in document order. Unknown keys are skipped, and absent keys
            // keep earlier values, including from a previous load.
            for (JToken current = json.First; null != current; current = current.Next)
            {
                if (current is JProperty) 
                {
                    JProperty property = current as JProperty;
                    string key = property.Name;
                    JToken value = property.Value;
                    switch (key)
                    {
                    case "msgCode": 
                        msgCode = JsonClassUtil.ToInteger(value);
                        break;
                    case "msgStr": 
                        msgStr = JsonClassUtil.ToString(value);
                        break;
                    case "is_large_success": 
                        // Flag-like values are stored as text through ToString, so callers compare
                        // strings rather than booleans.
                        is_large_success = JsonClassUtil.ToString(value);
                        break;
                    case "d_gold": 
                        d_gold = JsonClassUtil.ToInteger(value);
                        break;
                    case "c_gold": 
                        c_gold = JsonClassUtil.ToInteger(value);
                        break;
                    case "idmsn": 
                        idmsn = JsonClassUtil.ToInteger(value);
                        break;
                    case "idmsn_cnt": 
                        idmsn_cnt = JsonClassUtil.ToInteger(value);
                        break;
                    case "idmsn_is_clear": 
                        idmsn_is_clear = JsonClassUtil.ToString(value);
                        break;
                    case "d_exp": 
                        // Both experience values are kept as strings, so callers convert them
                        // before doing any arithmetic.
                        d_exp = JsonClassUtil.ToString(value);
                        break;
                    case "d_wbuff_exp": 
                        d_wbuff_exp = JsonClassUtil.ToString(value);
                        break;
                    case "cData": 
                        // The card is replaced by a newly parsed instance on each load. A
                        // non-object value passes null to Parse.
                        cData = Data.Card.Parse(value as JObject);
                        break;
                    case "aDataMap": 
                        // Both maps are created only when missing and then loaded in place, so an
                        // existing instance is reused across loads.
                        if (null == aDataMap) 
                        {
                            aDataMap = new Data.AchieveDataMap();
                        }
                        // Object and array forms are both accepted. Any other token leaves the map
                        // created without new data.
                        if (value is JObject) 
                        {
                            aDataMap.Load(value as JObject);
                        } 
                        else if (value is JArray) 
                        {
                            aDataMap.Load(value as JArray);
                        }
                        break;
                    case "mDataMap": 
                        if (null == mDataMap) 
                        {
                            mDataMap = new Data.Mail2Map();
                        }
                        if (value is JObject) 
                        {
                            mDataMap.Load(value as JObject);
                        } 
                        else if (value is JArray) 
                        {
                            mDataMap.Load(value as JArray);
                        }
                        break;
                    case "is_fullup": 
                        is_fullup = JsonClassUtil.ToString(value);
                        break;
                    }
                }
            }
            // Returns true once the object is walked, even if no key matched.
            return true;
        }

        /// <summary>
        /// Store to the string.
        /// </summary>
        /// <returns>The JSON text.</returns>
        public string Store()
        {
            return Store(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
        /// Store to the string.
        /// </summary>
        /// <param name="formatting">The formatting.</param>
        /// <returns>The JSON text.</returns>
        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            string result = null;
            JObject json = ToJObject();
            if (null != json) 
            {
                // Stays null when ToJObject fails, so Store can return null.
                result = json.ToString(formatting);
            }
            return result;
        }

        /// <summary>
        /// Convert to JObject.
        /// </summary>
        /// <returns>The JObject instance.</returns>
        public JObject ToJObject()
        {
            JObject result = null;
            try 
            {
                result = new JObject();
                result.Add("msgCode", msgCode);
                result.Add("msgStr", msgStr);
                result.Add("is_large_success", is_large_success);
                result.Add("d_gold", d_gold);
                result.Add("c_gold", c_gold);
                result.Add("idmsn", idmsn);
                result.Add("idmsn_cnt", idmsn_cnt);
                result.Add("idmsn_is_clear", idmsn_is_clear);
                result.Add("d_exp", d_exp);
                result.Add("d_wbuff_exp", d_wbuff_exp);
                // If cData, aDataMap or mDataMap is null, Store throws, the catch returns null,
                // and the message serializes to null. The string fields are added even when null.
                result.Add("cData", cData.Store());
                result.Add("aDataMap", aDataMap.Store());
                result.Add("mDataMap", mDataMap.Store());
                result.Add("is_fullup", is_fullup);
            } 
            catch 
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// Copies from the specified value.
        /// </summary>
        /// <param name="value">The IJsonClass instance.</param>
        /// <returns>This instance has successfully copied the specified IJsonClass instance.</returns>
        public bool CopyFrom(object value)
        {
            // Any other type, including null, is rejected with false and nothing is changed.
            if (value is AnsCardGrowth) 
            {
                return CopyFrom((AnsCardGrowth)value);
            }
            return false;
        }

        /// <summary>
        /// Copies from the specified value.
        /// </summary>
        /// <param name="value">The AnsCardGrowth instance.</param>
        /// <returns>This instance has successfully copied the specified AnsCardGrowth instance.</returns>
        public bool CopyFrom(AnsCardGrowth value)
        {
            if (null == value) 
            {
                return false;
            }
            // All scalar and string fields are copied before the nested objects. Strings are
            // immutable, so sharing them is harmless.
            msgCode = value.msgCode;
            msgStr = value.msgStr;
            is_large_success = value.is_large_success;
            d_gold = value.d_gold;
            c_gold = value.c_gold;
            idmsn = value.idmsn;
            idmsn_cnt = value.idmsn_cnt;
            idmsn_is_clear = value.idmsn_is_clear;
            d_exp = value.d_exp;
            d_wbuff_exp = value.d_wbuff_exp;
            // For each nested object: when the field here is null, the is test fails and the else
            // branch shares the source reference instead of copying contents.
            if (cData is IJsonClass) 
            {
                if (null == cData) 
                {
                    cData = new Data.Card();
                }
                ((IJsonClass)cData).CopyFrom(value.cData);
            } 
            else 
            {
                // After this both messages refer to the same card instance.
                cData = value.cData;
            }
            if (aDataMap is IJsonClass) 
            {
                if (null == aDataMap) 
                {
                    aDataMap = new Data.AchieveDataMap();
                }
                (aDataMap as IJsonClass).CopyFrom(value.aDataMap);
            } 
            else 
            {
                aDataMap = value.aDataMap;
            }
            if (mDataMap is IJsonClass) 
            {
                if (null == mDataMap) 
                {
                    mDataMap = new Data.Mail2Map();
                }
                (mDataMap as IJsonClass).CopyFrom(value.mDataMap);
            } 
            else 
            {
                mDataMap = value.mDataMap;
            }
            // is_fullup is copied after the nested objects. It does not depend on them.
            is_fullup = value.is_fullup;
            return true;
        }
    }
}
