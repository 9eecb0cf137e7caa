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
    /// 컬렉션 보상 정보 반환
    /// </summary>
    [Serializable]
    public class AnsCardCollection : NullCheck, IJsonClass
    {
        /// <summary>
        /// The Constant ClassName "AnsCardCollection".
        /// </summary>
        public const string ClassName = "AnsCardCollection";
        
        /// <summary>
        /// The msgCode (int).
        /// </summary>
        public int msgCode;
        
        /// <summary>
        /// The msgStr (string).
        /// </summary>
        public string msgStr;
        
        /// <summary>
        /// The mDataMap (Data.Mail2Map).
        /// </summary>
        public Data.Mail2Map mDataMap;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Msg.Card.AnsCardCollection"/> class.
        /// </summary>
        public AnsCardCollection() 
        {
            // Start from defaults so a fresh instance matches what Clear leaves behind.
            Clear();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Msg.Card.AnsCardCollection"/> class.
        /// </summary>
        public AnsCardCollection(int msgCode, string msgStr, Data.Mail2Map mDataMap) 
        {
            // Stores the given references as they are, so the mail map is shared with the caller
            // rather than copied.
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.mDataMap = mDataMap;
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
        public static int Get_msgCode(AnsCardCollection value)
        {
            // A null message reads as code 0, so callers cannot tell a missing response from a
            // code of 0.
            return null != value ? value.msgCode : 0;
        }

        /// <summary>
        /// Gets the msgStr.
        /// </summary>
        public static string Get_msgStr(AnsCardCollection value)
        {
            return null != value ? value.msgStr : null;
        }

        /// <summary>
        /// Gets the mDataMap (value may be null if value is null).
        /// </summary>
        public static Data.Mail2Map Get_mDataMap(AnsCardCollection value)
        {
            return null != value ? value.mDataMap : null;
        }

        /// <summary>
        /// Parses the specified JSON text and return AnsCardCollection.
        /// </summary>
        /// <param name="jsonText">The json text.</param>
        /// <returns>AnsCardCollection</returns>
        public static AnsCardCollection Parse(string jsonText)
        {
            // The literal text "null" is treated like empty input, so it yields a null result
            // instead of an empty instance.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") 
            {
                return null;
            }
            AnsCardCollection result = new AnsCardCollection();
            // The result of Load is ignored, so malformed text still returns a non-null instance
            // carrying the error code set in Load.
            result.Load(jsonText);
            return result;
        }
        
        /// <summary>
        /// Parses the specified JObject and return AnsCardCollection.
        /// </summary>
        /// <param name="json">The JObject instance.</param>
        /// <returns>AnsCardCollection</returns>
        public static AnsCardCollection Parse(JObject json)
        {
            if (null == json) 
            {
                return null;
            }
            AnsCardCollection result = new AnsCardCollection();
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
            mDataMap = default(Data.Mail2Map);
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
                // Malformed JSON throws here. The catch below turns that into an error code
                // instead of letting the exception escape.
                json = JObject.Parse(jsonText);
            } 
            catch (System.Exception ex) 
            {
                // Records a failure code and localized text on this instance. json stays null, so
                // the Load call below logs a warning and returns false.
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
                Debug.LogWarning("AnsCardCollection.Load : Cannot load JObject(null)!");
                return false;
            }
            // Walks the properties in document order. Keys not named below are ignored, and fields
            // whose keys are absent keep their current values.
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
                    case "mDataMap": 
                        // Reuses an existing map so repeated loads go into the same instance. A
                        // map is created only when none exists yet.
                        if (null == mDataMap) 
                        {
                            mDataMap = new Data.Mail2Map();
                        }
                        // The map accepts either an object or an array form. Any other token, such
                        // as null, leaves the map created but not loaded.
                        if (value is JObject) 
                        {
                            mDataMap.Load(value as JObject);
                        } 
                        else if (value is JArray) 
                        {
                            mDataMap.Load(value as JArray);
                        }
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
                // Stays null when ToJObject fails, so callers must check for null before using the
                // text.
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
                // With mDataMap null the key is left out, so the other fields are still stored.
                if (null != mDataMap) 
                {
                    result.Add("mDataMap", mDataMap.Store());
                }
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
            if (value is AnsCardCollection) 
            {
                return CopyFrom((AnsCardCollection)value);
            }
            return false;
        }

        /// <summary>
        /// Copies from the specified value.
        /// </summary>
        /// <param name="value">The AnsCardCollection instance.</param>
        /// <returns>This instance has successfully copied the specified AnsCardCollection instance.</returns>
        public bool CopyFrom(AnsCardCollection value)
        {
            if (null == value) 
            {
                return false;
            }
            // Scalars and the string reference are copied before the map is handled.
            msgCode = value.msgCode;
            msgStr = value.msgStr;
            // When the field here is null the is test fails, so the else branch shares the source
            // map reference instead of copying its contents.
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
                // After this both instances point to the same map object, so a change through one
                // is seen by the other.
                mDataMap = value.mDataMap;
            }
            return true;
        }
    }
}
