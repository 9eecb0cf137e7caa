/*
 * Holds a reply made of a numeric code, a text and a mail map, and converts it between JSON text,
 * Json.NET JObjects and other instances. Load(string) parses the text and hands the JObject to
 * Load(JObject), which walks the properties, fills matching fields and loads the map through
 * Mail2Map.Load. Store and ToJObject run the other way, writing the same keys with the map as a
 * nested array. CopyFrom copies field values from another reply, and the static Parse and Get_
 * helpers wrap these calls so callers can pass null.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Tutorial
{
    [Serializable]
    public class AnsCompleteTutorial : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsCompleteTutorial";

        public int msgCode = 0;
        public string msgStr = null;
        public Data.Mail2Map mDataMap = null;
        
        /// <summary>
        /// Clear only restates the field initializers, so a new reply starts with code 0, a null
        /// text and no map.
        /// </summary>
        public AnsCompleteTutorial()
        {
            Clear();
        }

        /// <summary>
        /// The map reference is stored as given, not copied, so later changes to that map show
        /// through this reply.
        /// </summary>
        public AnsCompleteTutorial(int msgCode, string msgStr, Data.Mail2Map mDataMap)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.mDataMap = mDataMap;
        }
        
        public string GetClassName() { return ClassName; }

        #region Get Key Value Functions
        /// <summary>
        /// Each Get_ helper reads one field and returns that field's default (0 or null) when the
        /// reply itself is null, so callers need no null check of their own.
        /// </summary>
        public static int Get_msgCode(AnsCompleteTutorial value) { return (value != null) ? value.msgCode : 0; }
        public static string Get_msgStr(AnsCompleteTutorial value) { return (value != null) ? value.msgStr : null; }
        public static Data.Mail2Map Get_mDataMap(AnsCompleteTutorial value) { return (value != null) ? value.mDataMap : null; }
        #endregion
        
        /// <summary>
        /// An empty string or the literal text null gives null, but any other text gives an
        /// instance even when Load fails, so a malformed reply comes back holding code -7296 and
        /// the error text rather than as null.
        /// </summary>
        public static AnsCompleteTutorial Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            AnsCompleteTutorial inst = new AnsCompleteTutorial();
            inst.Load(jsonText);

            return inst;
        }

        /// <summary>
        /// Loads into a fresh instance, so fields absent from json keep their cleared defaults.
        /// </summary>
        public static AnsCompleteTutorial Parse(JObject json)
        {
            if (json == null)
                return null;

            AnsCompleteTutorial inst = new AnsCompleteTutorial();
            inst.Load(json);

            return inst;
        }
        
        public void Clear()
        {
            msgCode = 0;
            msgStr = null;
            mDataMap = null;
        }
        
        /// <summary>
        /// Returns false for empty text, for the text null and for text that JObject.Parse rejects;
        /// true means Load(JObject) ran over the parsed object.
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
                // When parsing fails, the fixed code -7296 and the text JsonClassUtil.FormatScript
                // builds from it are stored before Load(null) below logs a warning and returns
                // false.
                msgCode = -7296;
                msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);   
                Debug.LogWarning(exception.ToString());
			}
            return Load(json);
        }

        /// <summary>
        /// Fields are not cleared first: a key missing from json leaves that field as it was, and a
        /// key not named in the switch is skipped.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("AnsCompleteTutorial.Load : Cannot load JObject(null)!");
                return false;
            }

            // Walking First/Next visits the object's direct children in document order, and only
            // JProperty children are read.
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
                        // The map is created only when none exists and is otherwise reused, so
                        // loading into a reply that already has a map writes into that same
                        // instance; a value that is neither object nor array, such as JSON null,
                        // leaves the map as it stood or as newly constructed.
                        case "mDataMap":
                        {
                            if (mDataMap == null)
                                mDataMap = new Data.Mail2Map();
                            if (value is JObject)
                            {
                                mDataMap.Load(value as JObject);
                            }
                            else if (value is JArray)
                            {
                                mDataMap.Load(value as JArray);
                            }
                        }
                        continue;
                    }
                }
            }
            // Returns true even when no known key was found, for example for {}.
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        /// <summary>
        /// Returns null when ToJObject returns null; Store() passes Formatting.None, which gives
        /// compact single-line text.
        /// </summary>
        public string Store(Formatting formatting)
        {
            string retText = null;
            JObject json = ToJObject();
            if (json != null)
                retText = json.ToString(formatting);
            return retText;
        }

        /// <summary>
        /// Any exception while building makes this return null, and Store then returns null as
        /// well. A null mDataMap is left out.
        /// </summary>
        public JObject ToJObject()
        {
            JObject result = null;
            try
            {
                result = new JObject();
                result.Add("msgCode", msgCode);
                result.Add("msgStr", msgStr);
                // The map is written as a nested JSON array.
                if (mDataMap != null)
                    result.Add("mDataMap", mDataMap.ToJArray()); 
            }
            catch
            {
                return null;
            }
            return result;
        }
        /// <summary>
        /// A null value or one of another type gives false and leaves this reply unchanged.
        /// </summary>
        public bool CopyFrom(System.Object value)
        {
            if (value is AnsCompleteTutorial )
                return CopyFrom((AnsCompleteTutorial)value);
            return false;
        }
        
        /// <summary>
        /// Returns false and changes nothing for a null source; otherwise msgCode and msgStr are
        /// always taken from it.
        /// </summary>
        public bool CopyFrom(AnsCompleteTutorial value)
        {
            if (value == null)
                return false;

            msgCode = value.msgCode;
            msgStr = value.msgStr;
            // The source's mails are copied into this reply's own map, emptied first; a null
            // source map sets the target's map to null as well.
            if (value.mDataMap != null)
            {   
                if (mDataMap == null)
                    mDataMap = new Data.Mail2Map();
                else
                    mDataMap.Clear();
                mDataMap.CopyFrom(value.mDataMap);
            }
            else 
            {   
                mDataMap = value.mDataMap;
            }

            return true;
        }
    }
}
