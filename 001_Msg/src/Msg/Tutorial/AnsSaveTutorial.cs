/*
 * Holds a reply with a numeric code, a text and two integer amounts, d_cash and c_cash, and
 * converts it between JSON text, Json.NET JObjects and other instances. Load(string) parses text
 * and hands the object to Load(JObject), which sets each field whose key it finds; ToJObject and
 * Store write the four keys back. Every field is a number or a string, so CopyFrom is a plain
 * field-by-field assignment, and the static Parse and Get_ helpers return defaults for null.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Tutorial
{
    [Serializable]
    public class AnsSaveTutorial : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsSaveTutorial";

        public int msgCode = 0;
        public string msgStr = null;
        public int d_cash = 0;
        public int c_cash = 0;
        
        public AnsSaveTutorial()
        {
            Clear();
        }

        /// <summary>
        /// This constructor skips Clear, but it assigns every field, so the reply is still fully
        /// set.
        /// </summary>
        public AnsSaveTutorial(int msgCode, string msgStr, int d_cash, int c_cash)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.d_cash = d_cash;
            this.c_cash = c_cash;
        }
        
        public string GetClassName() { return ClassName; }

        #region Get Key Value Functions
        /// <summary>
        /// Each helper returns the field or, for a null reply, 0 for the numbers and null for
        /// msgStr.
        /// </summary>
        public static int Get_msgCode(AnsSaveTutorial value) { return (value != null) ? value.msgCode : 0; }
        public static string Get_msgStr(AnsSaveTutorial value) { return (value != null) ? value.msgStr : null; }
        public static int Get_d_cash(AnsSaveTutorial value) { return (value != null) ? value.d_cash : 0; }
        public static int Get_c_cash(AnsSaveTutorial value) { return (value != null) ? value.c_cash : 0; }
        #endregion
        
        /// <summary>
        /// Returns null only for empty text or the literal null; text that fails to parse still
        /// yields an instance holding code -7296 and the error text.
        /// </summary>
        public static AnsSaveTutorial Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            AnsSaveTutorial inst = new AnsSaveTutorial();
            inst.Load(jsonText);

            return inst;
        }

        public static AnsSaveTutorial Parse(JObject json)
        {
            if (json == null)
                return null;

            AnsSaveTutorial inst = new AnsSaveTutorial();
            inst.Load(json);

            return inst;
        }
        
        public void Clear()
        {
            msgCode = 0;
            msgStr = null;
            d_cash = 0;
            c_cash = 0;
        }
        
        /// <summary>
        /// Returns false for empty text, for the literal null, or for text JObject.Parse rejects,
        /// including a JSON array at the top level.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            JObject json = null;
            try
            {
				json = JObject.Parse(jsonText);	
			}
			catch(Exception exception)
			{
                // On a parse error the code and message are set before control falls through, so
                // callers see the failure on the reply even though Load(null) returns false.
                msgCode = -7296;
                msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);   
                Debug.LogWarning(exception.ToString());
			}
            return Load(json);
        }

        /// <summary>
        /// Keys are matched exactly and case-sensitively by the switch; an unknown or missing key
        /// leaves the field unchanged, because nothing is cleared here.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("AnsSaveTutorial.Load : Cannot load JObject(null)!");
                return false;
            }

            for (JToken jtoken = json.First; jtoken != null; jtoken = jtoken.Next)
            {
                if (jtoken is JProperty)
                {
                    JProperty prop = jtoken as JProperty;
                    string name = prop.Name;
                    JToken value = prop.Value;

                    switch (name)
                    {
                        case "msgCode": msgCode = JsonClassUtil.ToInteger(value); continue;                                                                                                                                                                                         
                        case "msgStr": msgStr = JsonClassUtil.ToString(value); continue;                                                                                                                                                                                            
                        // Both amounts are converted through JsonClassUtil.ToInteger, the same as
                        // msgCode.
                        case "d_cash": d_cash = JsonClassUtil.ToInteger(value); continue;                                                                                                                                                                                           
                        case "c_cash": c_cash = JsonClassUtil.ToInteger(value); continue;                                                                                                                                                                                           
                    }
                }
            }
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string retText = null;
            JObject json = ToJObject();
            if (json != null)
                retText = json.ToString(formatting);
            return retText;
        }

        /// <summary>
        /// All four keys are always written; for example code 0, text ok and amounts 5 and 3 store
        /// as {"msgCode":0,"msgStr":"ok","d_cash":5,"c_cash":3} with Store().
        /// </summary>
        public JObject ToJObject()
        {
            JObject result = null;
            try
            {
                result = new JObject();
                result.Add("msgCode", msgCode);
                result.Add("msgStr", msgStr);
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
        /// Returns false for null or any other type.
        /// </summary>
        public bool CopyFrom(System.Object value)
        {
            if (value is AnsSaveTutorial )
                return CopyFrom((AnsSaveTutorial)value);
            return false;
        }
        
        /// <summary>
        /// Returns false and leaves this reply untouched for a null source.
        /// </summary>
        public bool CopyFrom(AnsSaveTutorial value)
        {
            if (value == null)
                return false;

            msgCode = value.msgCode;
            msgStr = value.msgStr;
            d_cash = value.d_cash;
            c_cash = value.c_cash;

            return true;
        }
    }
}
