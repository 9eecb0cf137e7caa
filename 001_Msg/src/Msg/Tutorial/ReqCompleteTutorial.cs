/*
 * Holds a request with a single string field, is_complete, and converts it between JSON text,
 * Json.NET JObjects and other instances. Load(string) parses text and passes the object to
 * Load(JObject), which sets the field when its key is present; ToJObject and Store write it back
 * under the same key. CopyFrom copies the string, and the static Parse and Get_ helpers return
 * null for a null request.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Tutorial
{
    [Serializable]
    public class ReqCompleteTutorial : NullCheck, IJsonClass
    {
        public const string ClassName = "ReqCompleteTutorial";

        public string is_complete = null;
        
        public ReqCompleteTutorial()
        {
            Clear();
        }

        /// <summary>
        /// The value is stored as given; nothing checks what text it holds.
        /// </summary>
        public ReqCompleteTutorial(string is_complete)
        {
            this.is_complete = is_complete;
        }
        
        public string GetClassName() { return ClassName; }

        #region Get Key Value Functions
        /// <summary>
        /// Returns null both for a null request and for a request whose field is null.
        /// </summary>
        public static string Get_is_complete(ReqCompleteTutorial value) { return (value != null) ? value.is_complete : null; }
        #endregion
        
        /// <summary>
        /// Text that is neither empty nor the literal null always yields an instance, even if it
        /// cannot be parsed; such an instance keeps is_complete null.
        /// </summary>
        public static ReqCompleteTutorial Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            ReqCompleteTutorial inst = new ReqCompleteTutorial();
            inst.Load(jsonText);

            return inst;
        }

        public static ReqCompleteTutorial Parse(JObject json)
        {
            if (json == null)
                return null;

            ReqCompleteTutorial inst = new ReqCompleteTutorial();
            inst.Load(json);

            return inst;
        }
        
        public void Clear()
        {
            is_complete = null;
        }
        
        /// <summary>
        /// A parse failure is only logged here, because this request has no code field to record
        /// it; Load(null) then returns false.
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
                Debug.LogWarning(exception.ToString());
			}
            return Load(json);
        }

        /// <summary>
        /// The field is not reset first, so JSON without an is_complete key keeps the current
        /// value; other keys are ignored.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("ReqCompleteTutorial.Load : Cannot load JObject(null)!");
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
                        case "is_complete": is_complete = JsonClassUtil.ToString(value); continue;                                                                                                                                                                                  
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
        /// is_complete is always written, and a null value is written as JSON null.
        /// </summary>
        public JObject ToJObject()
        {
            JObject result = null;
            try
            {
                result = new JObject();
                result.Add("is_complete", is_complete); 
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
            if (value is ReqCompleteTutorial )
                return CopyFrom((ReqCompleteTutorial)value);
            return false;
        }
        
        /// <summary>
        /// Returns false for a null source.
        /// </summary>
        public bool CopyFrom(ReqCompleteTutorial value)
        {
            if (value == null)
                return false;

            is_complete = value.is_complete;

            return true;
        }
    }
}
