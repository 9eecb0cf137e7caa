using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
    //==================================================================================================
    /// <summary>
    /// Database info map class for InfoTutorial.
    /// </summary>
    public class InfoTutorialMap : SafeDictionary<int, InfoTutorial>, IJsonClassMap, IJsonClassMap<InfoTutorial>
    {
        #region Other Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public InfoTutorialMap()
        {
        }

        /// <summary>
        /// Load values in JSON
        /// </summary>
        /// <param name="jsonText">JSON format string</param>
        /// <returns>true:success, false:failure</returns>
        public bool Load(string jsonText)
        {
            // Empty or "null" text is rejected before parsing, with no log entry.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return false;
            }

            try
            {
                // Accepts both layouts: a JSON array of records, or an object whose property
                // values are records.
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
            // Reached for malformed text, for a top-level value that is neither array nor object,
            // and after any exception, which the empty catch swallows without logging.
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
                // Each element is passed through "as JObject", so elements that are not objects
                // become null and are skipped by Parse.
                foreach (var jt in jArray)
                {
                    var d = InfoTutorial.Parse(jt as JObject);
                    
                    // Relies on the NullCheck base's conversion to bool to skip the null results.
                    if(d) {
                        // Keyed by sn: a later element with the same sn replaces an earlier one,
                        // and every element lacking "sn" lands on key 0.
                        this[d.sn] = d;
                    }
                }
            }
            catch
            {
                // Entries added before the exception stay in the map even though false is
                // returned.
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
                // The property names of the outer object are not used as keys; each record is
                // keyed by its own sn field.
                foreach (var jp in jObject.Values<JProperty>())
                {
                    var jt = jp.Value;
                    
                    var d = InfoTutorial.Parse(jt as JObject);
                    
                    if(d) {
                        // As with the array form, duplicate sn values keep the last one seen.
                        this[d.sn] = d;
                    }
                }
            }
            catch
            {
                // A failure part-way leaves the entries loaded so far in place.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Share values with the specified instance.
        /// </summary>
        /// <param name="map">Instance.</param>
        public bool CopyFrom(InfoTutorialMap map)
        {
            if (map == null)
            {
                return false;
            }
            
            // Merges instead of replacing: entries that exist only in this map are kept.
            foreach (var value in map.Values)
            {
                if (value == null)
                {
                    continue;
                }
                
                // Expects this indexer to return null for a missing key rather than throw.
                InfoTutorial info = this[value.sn];
                if (info == null)
                {
                    // A new key stores the source map's own instance, so both maps share that
                    // record and later changes to it show in both.
                    this[value.sn] = value;
                }
                else
                {
                    // An existing key is updated in place, so references other code already holds
                    // to that record see the new values.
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
			// Compact output by default, matching the record Store.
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
            // ToJArray never returns null, so this check always passes.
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
            // Order follows ToValueArray; no sorting by sn is done here.
            var ret = new JArray();
            foreach (var value in ToValueArray())
            {
                // Adds each record's ToJObject() as a nested object, so the output is
                // an array of records that Load(JArray) can read back.
                ret.Add(value.ToJObject());
            }
            return ret;
        }

        /// <summary>
        /// A 'string' that represents the current InfoTutorialMap.
        /// </summary>
        /// <returns>A 'string' that represents the current InfoTutorialMap.</returns>
        public override string ToString()
        {
            // For a map with 3 records this gives "InfoTutorial[3]".
            return string.Format("InfoTutorial[{0}]", Count);
        }
        
        /// <summary>
        /// Explicit interface implementation that forwards to the inherited ToValueArray, so the
        /// interface and the class return the same array.
        /// </summary>
        InfoTutorial[] IJsonClassMap<InfoTutorial>.ToValueArray()
        {
            return ToValueArray();
        }
        
        #endregion Other Methods
    }
}
