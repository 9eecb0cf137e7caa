/*
 * Holds InfoSkillActiveCondition records in a SafeDictionary keyed by each record's isacsn, and
 * converts the whole table to and from JSON. Load(string) parses the text once and hands an array
 * root or an object root to the matching loader. Each loader parses the records one by one and
 * stores those that pass the record's bool test. Store writes the map back as a JSON array built
 * by ToJArray, and Load(string) accepts that output again. CopyFrom merges another map into this
 * one record by record.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
    /// <summary>
    /// Implementation of the class map that manages 'InfoSkillActiveCondition'.
    /// </summary>
    public class InfoSkillActiveConditionMap : SafeDictionary<int, InfoSkillActiveCondition>, IJsonClassMap, IJsonClassMap<InfoSkillActiveCondition>
    {
        public InfoSkillActiveConditionMap()
        {

        }

        public bool Load(string jsonText)
        {
            // Empty text and the literal "null" are refused before any parsing, so they raise no
            // exception.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return false;
            }

            // Parse errors are swallowed here. A root that is neither an array nor an object, such
            // as the text "42", also ends at the final return false.
            try
            {
                JToken jToken = JToken.Parse(jsonText);
                if (jToken is JArray)
                {
                    return Load(jToken as JArray);
                }
                else if (jToken is JObject)
                {
                    return Load(jToken as JObject);
                }
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// Loads all records, which are stored in a JSON array instance.
        /// </summary>
        /// <param name="jArray">JSON array instance.</param>
        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken jToken in jArray)
                {
                    InfoSkillActiveCondition infoSkillActiveCondition = InfoSkillActiveCondition.Parse(jToken as JObject);
                    if (infoSkillActiveCondition)
                    {
                        // The key comes from the record, not from its position. If two elements
                        // carry the same isacsn, the later one replaces the earlier.
                        this[infoSkillActiveCondition.isacsn] = infoSkillActiveCondition;
                    }
                }
            }
            catch
            {
                // Records stored before the failing element stay in the map, so false can follow a
                // partial load.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads all records, which are stored in a JSON object instance.
        /// </summary>
        /// <param name="jObject">JSON object instance.</param>
        public bool Load(JObject jObject)
        {
            try
            {
                foreach (JProperty property in jObject.Values<JProperty>())
                {
                    // Property names play no part in the key; each value is parsed as a record and
                    // keyed by its own isacsn.
                    JToken jToken = property.Value;
                    InfoSkillActiveCondition infoSkillActiveCondition = InfoSkillActiveCondition.Parse(jToken as JObject);
                    if (infoSkillActiveCondition)
                    {
                        this[infoSkillActiveCondition.isacsn] = infoSkillActiveCondition;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool CopyFrom(InfoSkillActiveConditionMap map)
        {
            if (map == null)
            {
                return false;
            }

            foreach (InfoSkillActiveCondition src in map.Values)
            {
                if (src == null)
                {
                    continue;
                }

                // A null result is taken to mean the key is absent, and then the source instance
                // itself is stored, so both maps share it. An existing record is instead updated
                // in place through its own CopyFrom.
                InfoSkillActiveCondition dest = this[src.isacsn];
                if (dest == null)
                {
                    this[src.isacsn] = src;
                    continue;
                }
                dest.CopyFrom(src);
            }
            // Returns true for any non-null map, including an empty one.
            return true;
        }

        public string Store()
        {
            // Formatting.None gives compact single-line JSON.
            return Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JArray jArray = ToJArray();
            if (jArray != null)
            {
                jsonText = jArray.ToString(formatting);
            }
            return jsonText;
        }

        /// <summary>
        /// Each element is the record's ToJObject(), so the array holds nested objects.
        /// </summary>
        public JArray ToJArray()
        {
            JArray jArray = new JArray();
            foreach (InfoSkillActiveCondition infoSkillActiveCondition in ToValueArray())
            {
                jArray.Add(infoSkillActiveCondition.ToJObject());
            }
            return jArray;
        }

        public override string ToString()
        {
            // For a map holding 3 records this yields "InfoSkillActiveCondition[3]".
            return string.Format("InfoSkillActiveCondition[{0}]", Count);
        }

        InfoSkillActiveCondition[] IJsonClassMap<InfoSkillActiveCondition>.ToValueArray()
        {
            // Forwards to the inherited ToValueArray, so the generic interface sees the same
            // values that ToJArray serialises.
            return ToValueArray();
        }
    }
}
