using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
    //==================================================================================================
    /// <summary>
    /// Database info map class for InfoTutorialStep.
    /// </summary>
    public class InfoTutorialStepMap : SafeDictionary<int, InfoTutorialStep>, IJsonClassMap, IJsonClassMap<InfoTutorialStep>
    {
        #region Other Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public InfoTutorialStepMap()
        {
        }

        /// <summary>
        /// Load values in JSON
        /// </summary>
        /// <param name="jsonText">JSON format string</param>
        /// <returns>true:success, false:failure</returns>
        public bool Load(string jsonText)
        {
            // Empty or "null" text is rejected without logging.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return false;
            }

            try
            {
                // Accepts either a JSON array of step records or an object whose property values
                // are step records.
                var jo = JToken.Parse(jsonText);
                if (jo is JArray)
                {
                    return Load(jo as JArray);
                }
                else if (jo is JObject)
                {
                    return Load(jo as JObject);
                }
            }
            catch
            {
            }
            // Malformed text, other top-level kinds and swallowed exceptions all end here with no
            // log entry.
            return false;
        }

        /// <summary>
        /// Load values from JSON(JArray).
        /// </summary>
        /// <param name="jArray">JSON handler.</param>
        /// <returns>true : success, false : failure.</returns>
        public bool Load(JArray jArray)
        {
            try
            {
                // Non-object elements become null through "as JObject" and are skipped.
                foreach (var jt in jArray)
                {
                    var d = InfoTutorialStep.Parse(jt as JObject);
                    
                    // Tested through the NullCheck base's conversion to bool.
                    if(d) {
                        // Keyed by step: a repeated step replaces the earlier record, and records
                        // without "step" collide on key 0.
                        this[d.step] = d;
                    }
                }
            }
            catch
            {
                // Records added before the exception remain in the map.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Load values from JSON(JObject).
        /// </summary>
        /// <param name="jObject">JSON handler.</param>
        /// <returns>true : success, false : failure.</returns>
        public bool Load(JObject jObject)
        {
            try
            {
                // Outer property names are ignored; the key comes from each record's step field.
                foreach (var jp in jObject.Values<JProperty>())
                {
                    var jt = jp.Value;
                    
                    var d = InfoTutorialStep.Parse(jt as JObject);
                    
                    if(d) {
                        this[d.step] = d;
                    }
                }
            }
            catch
            {
                // A failure part-way leaves the records loaded so far in place.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Share values with the specified instance.
        /// </summary>
        /// <param name="map">Instance.</param>
        public bool CopyFrom(InfoTutorialStepMap map)
        {
            if (map == null)
            {
                return false;
            }
            
            // Merges into this map; keys present only here are kept.
            foreach (var value in map.Values)
            {
                if (value == null)
                {
                    continue;
                }
                
                // Expects the indexer to return null for a missing key.
                InfoTutorialStep info = this[value.step];
                if (info == null)
                {
                    // The source instance itself is stored, so both maps share it from then on.
                    this[value.step] = value;
                }
                else
                {
                    // An existing record is updated in place, keeping references held elsewhere
                    // valid.
                    info.CopyFrom(value);
                }
            }
            return true;
        }

		/// <summary>
		/// Store values in JSON format.
		/// </summary>
		/// <returns>JSON format string. Return null if parsing fails.</returns>
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}
        
		/// <summary>
		/// Store values in JSON format.
		/// </summary>
		/// <param name="formatting">Formatting.</param>
		/// <returns>JSON format string. Return null if parsing fails.</returns>
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string ret = null;
            var jarray = ToJArray();
            // Always true, because ToJArray never returns null.
            if (jarray != null)
            {
                ret = jarray.ToString(formatting);
            }
            return ret;
        }

        /// <summary>
        /// Store values in JSON format.
        /// </summary>
        /// <returns>JSON format string. Return null if parsing fails.</returns>
        public JArray ToJArray()
        {
            var ret = new JArray();
            foreach (var value in ToValueArray())
            {
                // Each element is the record's JSON object, so Load(JArray) reads it back.
                ret.Add(value.ToJObject());
            }
            return ret;
        }

        /// <summary>
        /// A 'string' that represents the current InfoTutorialStepMap.
        /// </summary>
        /// <returns>A 'string' that represents the current InfoTutorialStepMap.</returns>
        public override string ToString()
        {
            // For 5 steps this gives "InfoTutorialStep[5]".
            return string.Format("InfoTutorialStep[{0}]", Count);
        }
        
        /// <summary>
        /// Forwards the interface call to the inherited ToValueArray.
        /// </summary>
        InfoTutorialStep[] IJsonClassMap<InfoTutorialStep>.ToValueArray()
        {
            return ToValueArray();
        }
        
        #endregion Other Methods
    }
}
