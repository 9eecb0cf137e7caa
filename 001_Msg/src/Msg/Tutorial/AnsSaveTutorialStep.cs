/*
 * Holds a reply made of a numeric code, a text and a mail map, and converts it between JSON text,
 * Json.NET JObjects and other instances. Load(string) parses text and passes the object on to
 * Load(JObject), which fills the matching fields and loads the map through Mail2Map.Load from
 * either an object or an array. ToJObject and Store write the fields back with the map in its
 * ToJArray form. CopyFrom takes another reply's values, and the static Parse and Get_ helpers
 * accept a null reply.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Tutorial
{
    [Serializable]
    public class AnsSaveTutorialStep : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsSaveTutorialStep";

        public int msgCode = 0;
        public string msgStr = null;
        public Data.Mail2Map mDataMap = null;
        
        public AnsSaveTutorialStep()
        {
            Clear();
        }

        /// <summary>
        /// The map reference is kept as passed, so the caller and this reply share one map.
        /// </summary>
        public AnsSaveTutorialStep(int msgCode, string msgStr, Data.Mail2Map mDataMap)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.mDataMap = mDataMap;
        }
        
        public string GetClassName() { return ClassName; }

        #region Get Key Value Functions
        /// <summary>
        /// Null-safe accessors: a null reply gives 0 or null.
        /// </summary>
        public static int Get_msgCode(AnsSaveTutorialStep value) { return (value != null) ? value.msgCode : 0; }
        public static string Get_msgStr(AnsSaveTutorialStep value) { return (value != null) ? value.msgStr : null; }
        public static Data.Mail2Map Get_mDataMap(AnsSaveTutorialStep value) { return (value != null) ? value.mDataMap : null; }
        #endregion
        
        /// <summary>
        /// Only empty text and the literal null return null; malformed text still returns an
        /// instance carrying code -7296.
        /// </summary>
        public static AnsSaveTutorialStep Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            AnsSaveTutorialStep inst = new AnsSaveTutorialStep();
            inst.Load(jsonText);

            return inst;
        }

        public static AnsSaveTutorialStep Parse(JObject json)
        {
            if (json == null)
                return null;

            AnsSaveTutorialStep inst = new AnsSaveTutorialStep();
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
        /// Returns false when the text is empty, is the literal null, or is not a parsable JSON
        /// object.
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
                // The failure code and its formatted message are stored before Load(null) returns
                // false, so the failure is visible on the reply itself.
                msgCode = -7296;
                msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);   
                Debug.LogWarning(exception.ToString());
			}
            return Load(json);
        }

        /// <summary>
        /// Nothing is reset first, so loading twice keeps any field the second JSON omits.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("AnsSaveTutorialStep.Load : Cannot load JObject(null)!");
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
                        // An existing map is loaded in place, and a new one is created only when
                        // none exists yet. The JSON may give the map as an object or as an array,
                        // matching the two Mail2Map.Load overloads; any other value leaves the map
                        // unloaded.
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
            // Returns true once the object has been walked, whatever keys it had.
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        /// <summary>
        /// Returns null whenever ToJObject returns null, for example when no map is set.
        /// </summary>
        public string Store(Formatting formatting)
        {
            string retText = null;
            JObject json = ToJObject();
            if (json != null)
                retText = json.ToString(formatting);
            return retText;
        }

        public JObject ToJObject()
        {
            JObject result = null;
            try
            {
                result = new JObject();
                result.Add("msgCode", msgCode);
                result.Add("msgStr", msgStr);
                // The map is added as its ToJArray(); a null map throws, is caught,
                // and this method returns null.
                result.Add("mDataMap", mDataMap.ToJArray()); 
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
            if (value is AnsSaveTutorialStep )
                return CopyFrom((AnsSaveTutorialStep)value);
            return false;
        }
        
        /// <summary>
        /// A null source returns false; otherwise code and text are always copied from it.
        /// </summary>
        public bool CopyFrom(AnsSaveTutorialStep value)
        {
            if (value == null)
                return false;

            msgCode = value.msgCode;
            msgStr = value.msgStr;
            if (mDataMap is IJsonClass)
            {   
                if (mDataMap == null)
                    mDataMap = new Data.Mail2Map();
                (mDataMap as IJsonClass).CopyFrom(value.mDataMap);
            }
            else 
            {   
                mDataMap = value.mDataMap;
            }

            return true;
        }
    }
}
