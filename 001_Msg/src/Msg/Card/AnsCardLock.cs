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
    /// 카드 잠금 여부 반환
    /// </summary>
    [Serializable]
    public class AnsCardLock : NullCheck, IJsonClass
    {
        /// <summary>
        /// The Constant ClassName "AnsCardLock".
        /// </summary>
        public const string ClassName = "AnsCardLock";
        
        /// <summary>
        /// The msgCode (int).
        /// </summary>
        public int msgCode;
        
        /// <summary>
        /// The msgStr (string).
        /// </summary>
        public string msgStr;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Msg.Card.AnsCardLock"/> class.
        /// </summary>
        public AnsCardLock() 
        {
            // Start from defaults so a fresh instance matches what Clear leaves behind.
            Clear();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Msg.Card.AnsCardLock"/> class.
        /// </summary>
        public AnsCardLock(int msgCode, string msgStr) 
        {
            // This message carries only a result code and text, with no card or map data.
            this.msgCode = msgCode;
            this.msgStr = msgStr;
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
        public static int Get_msgCode(AnsCardLock value)
        {
            // A null message reads as code 0, indistinguishable from a real code of 0.
            return null != value ? value.msgCode : 0;
        }

        /// <summary>
        /// Gets the msgStr.
        /// </summary>
        public static string Get_msgStr(AnsCardLock value)
        {
            return null != value ? value.msgStr : null;
        }

        /// <summary>
        /// Parses the specified JSON text and return AnsCardLock.
        /// </summary>
        /// <param name="jsonText">The json text.</param>
        /// <returns>AnsCardLock</returns>
        public static AnsCardLock Parse(string jsonText)
        {
            // The literal text "null" yields a null result, just like empty text.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") 
            {
                return null;
            }
            AnsCardLock result = new AnsCardLock();
            // The Load result is ignored, so a parse failure still returns an instance carrying
            // the error code.
            result.Load(jsonText);
            return result;
        }
        
        /// <summary>
        /// Parses the specified JObject and return AnsCardLock.
        /// </summary>
        /// <param name="json">The JObject instance.</param>
        /// <returns>AnsCardLock</returns>
        public static AnsCardLock Parse(JObject json)
        {
            if (null == json) 
            {
                return null;
            }
            AnsCardLock result = new AnsCardLock();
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
        }

        /// <summary>
        /// Load from the specified JSON text.
        /// </summary>
        /// <param name="jsonText">The JSON text.</param>
        /// <returns>If failed then return false.</returns>
        public bool Load(string jsonText)
        {
            // Empty or "null" text returns false and leaves both fields untouched.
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
                Debug.LogWarning("AnsCardLock.Load : Cannot load JObject(null)!");
                return false;
            }
            // Only msgCode and msgStr are read. Other keys are skipped, and absent keys keep
            // earlier values.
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
                    }
                }
            }
            // Returns true once the object is walked, even if neither key was present.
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
                // Stays null only if ToJObject fails.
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
                // Only value fields are added here, so no nested Store call can make this return
                // null.
                result.Add("msgCode", msgCode);
                result.Add("msgStr", msgStr);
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
            if (value is AnsCardLock) 
            {
                return CopyFrom((AnsCardLock)value);
            }
            return false;
        }

        /// <summary>
        /// Copies from the specified value.
        /// </summary>
        /// <param name="value">The AnsCardLock instance.</param>
        /// <returns>This instance has successfully copied the specified AnsCardLock instance.</returns>
        public bool CopyFrom(AnsCardLock value)
        {
            if (null == value) 
            {
                return false;
            }
            // Both fields are plain values or immutable strings, so this copy leaves nothing
            // shared that could change later.
            msgCode = value.msgCode;
            msgStr = value.msgStr;
            return true;
        }
    }
}
