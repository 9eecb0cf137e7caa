/*
 * Keeps InfoSkillEffect records keyed by sn in a SafeDictionary and moves the whole table to and
 * from JSON. Load(string) parses the text once and dispatches an array or an object root to its
 * loader. Each loader builds records with InfoSkillEffect.Parse and keys them by the parsed sn.
 * Store serialises the values as a JSON array of each record's ToJObject output, which
 * Load(string) accepts back. CopyFrom merges a second map, updating matching records in place and
 * adding the rest.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
    /// <summary lang="en">
    /// Implementation of the class map that manages 'InfoSkillEffect'.
    /// </summary>
    /// 
    /// <summary lang="ko">
    /// 'InfoSkillEffect' 의 클래스 맵을 구현한다.
    /// </summary>
    public class InfoSkillEffectMap : SafeDictionary<int, InfoSkillEffect>, IJsonClassMap, IJsonClassMap<InfoSkillEffect>
    {
        public InfoSkillEffectMap()
        {

        }

        public bool Load(string jsonText)
        {
            // Empty text and "null" return false without attempting a parse.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return false;
            }

            // Exceptions from JToken.Parse are swallowed. A scalar root such as "42" matches
            // neither branch, so both cases end in false.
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
                    // A non-object element becomes null here, and Parse(JObject) returns null for
                    // it. An object without an "sn" property keeps the sn 0 set by Clear, so it
                    // lands under key 0.
                    InfoSkillEffect infoSkillEffect = InfoSkillEffect.Parse(jToken as JObject);
                    if (infoSkillEffect)
                    {
                        // Later elements with the same sn overwrite earlier ones.
                        this[infoSkillEffect.sn] = infoSkillEffect;
                    }
                }
            }
            catch
            {
                // Records added before the exception remain, so false may follow a partial load.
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
                    // The property name plays no part in the key; only the parsed record's sn
                    // does.
                    JToken jToken = property.Value;
                    InfoSkillEffect infoSkillEffect = InfoSkillEffect.Parse(jToken as JObject);
                    if (infoSkillEffect)
                    {
                        this[infoSkillEffect.sn] = infoSkillEffect;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool CopyFrom(InfoSkillEffectMap map)
        {
            if (map == null)
            {
                return false;
            }

            foreach (InfoSkillEffect src in map.Values)
            {
                if (src == null)
                {
                    continue;
                }

                // A null lookup is treated as a missing key: src itself is inserted and is then
                // shared by both maps. Otherwise InfoSkillEffect.CopyFrom overwrites every field
                // of the existing instance, so any holder of that instance sees the new values.
                InfoSkillEffect dest = this[src.sn];
                if (dest == null)
                {
                    this[src.sn] = src;
                    continue;
                }
                dest.CopyFrom(src);
            }
            // Returns true for any non-null map, even when it has no values.
            return true;
        }

        public string Store()
        {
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

        public JArray ToJArray()
        {
            JArray jArray = new JArray();
            foreach (InfoSkillEffect infoSkillEffect in ToValueArray())
            {
                // Elements are each record's nested object (ToJObject).
                jArray.Add(infoSkillEffect.ToJObject());
            }
            return jArray;
        }

        public override string ToString()
        {
            // With 2 records this gives "InfoSkillEffect[2]".
            return string.Format("InfoSkillEffect[{0}]", Count);
        }

        InfoSkillEffect[] IJsonClassMap<InfoSkillEffect>.ToValueArray()
        {
            return ToValueArray();
        }
    }
}
