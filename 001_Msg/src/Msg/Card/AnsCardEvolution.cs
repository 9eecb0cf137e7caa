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
    /// 카드 진화 결과 반환
    /// </summary>
    [Serializable]
    public class AnsCardEvolution : NullCheck, IJsonClass
    {
        /// <summary>
        /// The Constant ClassName "AnsCardEvolution".
        /// </summary>
        public const string ClassName = "AnsCardEvolution";
        
        /// <summary>
        /// The msgCode (int).
        /// </summary>
        public int msgCode;
        
        /// <summary>
        /// The msgStr (string).
        /// </summary>
        public string msgStr;
        
        /// <summary>
        /// The d_gold (int).
        /// </summary>
        public int d_gold;
        
        /// <summary>
        /// The c_gold (int).
        /// </summary>
        public int c_gold;
        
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
        /// The d_cash (int).
        /// </summary>
        public int d_cash;
        
        /// <summary>
        /// The c_cash (int).
        /// </summary>
        public int c_cash;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Msg.Card.AnsCardEvolution"/> class.
        /// </summary>
        public AnsCardEvolution() 
        {
            // Start from defaults so a fresh instance matches what Clear leaves behind.
            Clear();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Msg.Card.AnsCardEvolution"/> class.
        /// </summary>
        public AnsCardEvolution(int msgCode, string msgStr, int d_gold, int c_gold, Data.Card cData, Data.AchieveDataMap aDataMap, Data.Mail2Map mDataMap, int d_cash, int c_cash) 
        {
            // References passed in are stored as they are, so the card and maps are shared with
            // the caller.
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.d_gold = d_gold;
            this.c_gold = c_gold;
            this.cData = cData;
            this.aDataMap = aDataMap;
            this.mDataMap = mDataMap;
            this.d_cash = d_cash;
            this.c_cash = c_cash;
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
        public static int Get_msgCode(AnsCardEvolution value)
        {
            // A null message reads as code 0, indistinguishable from a real code of 0.
            return null != value ? value.msgCode : 0;
        }

        /// <summary>
        /// Gets the msgStr.
        /// </summary>
        public static string Get_msgStr(AnsCardEvolution value)
        {
            return null != value ? value.msgStr : null;
        }

        /// <summary>
        /// Gets the d_gold (value may be 0 if value is null).
        /// </summary>
        public static int Get_d_gold(AnsCardEvolution value)
        {
            // Gold and cash getters also return 0 for a null message, so 0 does not prove the
            // server sent 0.
            return null != value ? value.d_gold : 0;
        }

        /// <summary>
        /// Gets the c_gold (value may be 0 if value is null).
        /// </summary>
        public static int Get_c_gold(AnsCardEvolution value)
        {
            return null != value ? value.c_gold : 0;
        }

        /// <summary>
        /// Gets the cData (value may be null if value is null).
        /// </summary>
        public static Data.Card Get_cData(AnsCardEvolution value)
        {
            return null != value ? value.cData : null;
        }

        /// <summary>
        /// Gets the aDataMap (value may be null if value is null).
        /// </summary>
        public static Data.AchieveDataMap Get_aDataMap(AnsCardEvolution value)
        {
            return null != value ? value.aDataMap : null;
        }

        /// <summary>
        /// Gets the mDataMap (value may be null if value is null).
        /// </summary>
        public static Data.Mail2Map Get_mDataMap(AnsCardEvolution value)
        {
            return null != value ? value.mDataMap : null;
        }

        /// <summary>
        /// Gets the d_cash (value may be 0 if value is null).
        /// </summary>
        public static int Get_d_cash(AnsCardEvolution value)
        {
            return null != value ? value.d_cash : 0;
        }

        /// <summary>
        /// Gets the c_cash (value may be 0 if value is null).
        /// </summary>
        public static int Get_c_cash(AnsCardEvolution value)
        {
            return null != value ? value.c_cash : 0;
        }

        /// <summary>
        /// Parses the specified JSON text and return AnsCardEvolution.
        /// </summary>
        /// <param name="jsonText">The json text.</param>
        /// <returns>AnsCardEvolution</returns>
        public static AnsCardEvolution Parse(string jsonText)
        {
            // The literal text "null" yields a null result, just like empty text.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") 
            {
                return null;
            }
            AnsCardEvolution result = new AnsCardEvolution();
            // The Load result is ignored, so a parse failure still returns an instance carrying
            // the error code.
            result.Load(jsonText);
            return result;
        }
        
        /// <summary>
        /// Parses the specified JObject and return AnsCardEvolution.
        /// </summary>
        /// <param name="json">The JObject instance.</param>
        /// <returns>AnsCardEvolution</returns>
        public static AnsCardEvolution Parse(JObject json)
        {
            if (null == json) 
            {
                return null;
            }
            AnsCardEvolution result = new AnsCardEvolution();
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
            d_gold = default(int);
            c_gold = default(int);
            cData = default(Data.Card);
            aDataMap = default(Data.AchieveDataMap);
            mDataMap = default(Data.Mail2Map);
            d_cash = default(int);
            c_cash = default(int);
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
                Debug.LogWarning("AnsCardEvolution.Load : Cannot load JObject(null)!");
                return false;
            }
            // Properties are applied in document order. Unknown keys are skipped, and absent keys
            // keep earlier values.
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
                    case "d_gold": 
                        d_gold = JsonClassUtil.ToInteger(value);
                        break;
                    case "c_gold": 
                        c_gold = JsonClassUtil.ToInteger(value);
                        break;
                    case "cData": 
                        // The card is replaced by a newly parsed instance each time rather than
                        // loaded in place. A non-object value passes null to Parse.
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
                        // created but empty of new data.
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
                    case "d_cash": 
                        d_cash = JsonClassUtil.ToInteger(value);
                        break;
                    case "c_cash": 
                        c_cash = JsonClassUtil.ToInteger(value);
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
                result.Add("d_gold", d_gold);
                result.Add("c_gold", c_gold);
                // Nested objects are written as JSON tokens; a null cData, aDataMap or mDataMap is
                // written as a JSON null.
                result.Add("cData", null != cData ? cData.ToJObject() : null);
                result.Add("aDataMap", null != aDataMap ? aDataMap.ToJArray() : null);
                result.Add("mDataMap", null != mDataMap ? mDataMap.ToJArray() : null);
                result.Add("d_cash", d_cash);
                result.Add("c_cash", c_cash);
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
            if (value is AnsCardEvolution) 
            {
                return CopyFrom((AnsCardEvolution)value);
            }
            return false;
        }

        /// <summary>
        /// Copies from the specified value.
        /// </summary>
        /// <param name="value">The AnsCardEvolution instance.</param>
        /// <returns>This instance has successfully copied the specified AnsCardEvolution instance.</returns>
        public bool CopyFrom(AnsCardEvolution value)
        {
            if (null == value) 
            {
                return false;
            }
            // Scalars and strings are copied first. Gold fields are copied here, and cash fields
            // after the nested objects.
            msgCode = value.msgCode;
            msgStr = value.msgStr;
            d_gold = value.d_gold;
            c_gold = value.c_gold;
            // For each nested object: when the field here is null, the is test fails and the else
            // branch shares the source reference instead of copying.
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
            // Cash fields are copied last. They do not depend on the nested copies above.
            d_cash = value.d_cash;
            c_cash = value.c_cash;
            return true;
        }
    }
}
