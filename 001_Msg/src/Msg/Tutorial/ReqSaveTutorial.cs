/*
 * Holds a request with two integers, level and step, and converts it between JSON text, Json.NET
 * JObjects and other instances. Load(string) parses text and hands the object to Load(JObject),
 * which sets each field whose key it finds; ToJObject and Store write both values back. CopyFrom
 * copies the two numbers, and the static Parse and Get_ helpers return 0 for a null request.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Tutorial
{
    [Serializable]
    public class ReqSaveTutorial : NullCheck, IJsonClass
    {
        public const string ClassName = "ReqSaveTutorial";

        public int level = 0;
        public int step = 0;
        
        public ReqSaveTutorial()
        {
            Clear();
        }

        /// <summary>
        /// Values are taken as given; no range is checked.
        /// </summary>
        public ReqSaveTutorial(int level, int step)
        {
            this.level = level;
            this.step = step;
        }
        
        public string GetClassName() { return ClassName; }

        #region Get Key Value Functions
        /// <summary>
        /// Null-safe accessors that return 0 for a null request.
        /// </summary>
        public static int Get_level(ReqSaveTutorial value) { return (value != null) ? value.level : 0; }
        public static int Get_step(ReqSaveTutorial value) { return (value != null) ? value.step : 0; }
        #endregion
        
        /// <summary>
        /// Empty text and the literal null give null; any other text gives an instance, with level
        /// and step left at 0 if parsing fails.
        /// </summary>
        public static ReqSaveTutorial Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            ReqSaveTutorial inst = new ReqSaveTutorial();
            inst.Load(jsonText);

            return inst;
        }

        public static ReqSaveTutorial Parse(JObject json)
        {
            if (json == null)
                return null;

            ReqSaveTutorial inst = new ReqSaveTutorial();
            inst.Load(json);

            return inst;
        }
        
        public void Clear()
        {
            level = 0;
            step = 0;
        }
        
        /// <summary>
        /// Returns false for empty text, for the literal null, or for text that does not parse as a
        /// JSON object; the parse error is only logged.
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
        /// No reset happens first, so loading {"step":4} into a request whose level is 2 keeps
        /// level 2 and changes only step.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("ReqSaveTutorial.Load : Cannot load JObject(null)!");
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
                        case "level": level = JsonClassUtil.ToInteger(value); continue;                                                                                                                                                                                             
                        case "step": step = JsonClassUtil.ToInteger(value); continue;                                                                                                                                                                                               
                    }
                }
            }
            // Returns true once the object is walked, even for {}.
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
        /// Both keys are always written; level 2 and step 4 give {"level":2,"step":4} with Store().
        /// </summary>
        public JObject ToJObject()
        {
            JObject result = null;
            try
            {
                result = new JObject();
                result.Add("level", level);
                result.Add("step", step); 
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
            if (value is ReqSaveTutorial )
                return CopyFrom((ReqSaveTutorial)value);
            return false;
        }
        
        /// <summary>
        /// Returns false and changes nothing for a null source.
        /// </summary>
        public bool CopyFrom(ReqSaveTutorial value)
        {
            if (value == null)
                return false;

            level = value.level;
            step = value.step;

            return true;
        }
    }
}
