/*
 * Stores InfoSkillEffectRes records keyed by isersn and reads or writes the whole set as JSON.
 * Load(string) parses the text once and routes an array or object root to the matching loader.
 * Each loader builds records through InfoSkillEffectRes.Parse. Store turns the values into a JSON
 * array of per-record objects carrying isersn, icsn, isesn as an int and resist_ratio, a shape
 * that Load(string) reads back. CopyFrom folds another map into this one.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
    /// <summary lang="en">
    /// Implementation of the class map that manages 'InfoSkillEffectRes'.
    /// </summary>
    /// 
    /// <summary lang="ko">
    /// 'InfoSkillEffectRes' 의 클래스 맵을 구현한다.
    /// </summary>
    public class InfoSkillEffectResMap : SafeDictionary<int, InfoSkillEffectRes>, IJsonClassMap, IJsonClassMap<InfoSkillEffectRes>
    {
        public InfoSkillEffectResMap()
        {

        }

        public bool Load(string jsonText)
        {
            // The empty string and "null" are rejected before any parsing.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return false;
            }

            // Malformed JSON and roots that are neither an array nor an object, such as "true",
            // both return false.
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
                    // Parse sets only the four known properties and ignores any others. A missing
                    // "isersn" leaves the value 0 from Clear, so that record is keyed 0.
                    InfoSkillEffectRes infoSkillEffectRes = InfoSkillEffectRes.Parse(jToken as JObject);
                    if (infoSkillEffectRes)
                    {
                        // The key is isersn alone. Two elements that share icsn but not isersn are
                        // both kept, while a repeated isersn replaces the earlier record.
                        this[infoSkillEffectRes.isersn] = infoSkillEffectRes;
                    }
                }
            }
            catch
            {
                // Records stored before the exception stay in the map, so false can mean a partial
                // load.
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
                    JToken jToken = property.Value;
                    // A property value that is not an object reaches Parse as null and yields
                    // null.
                    InfoSkillEffectRes infoSkillEffectRes = InfoSkillEffectRes.Parse(jToken as JObject);
                    if (infoSkillEffectRes)
                    {
                        this[infoSkillEffectRes.isersn] = infoSkillEffectRes;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool CopyFrom(InfoSkillEffectResMap map)
        {
            if (map == null)
            {
                return false;
            }

            foreach (InfoSkillEffectRes src in map.Values)
            {
                if (src == null)
                {
                    continue;
                }

                // A null lookup counts as absent, and src itself is inserted. Otherwise the
                // existing instance has all four fields overwritten from src.
                InfoSkillEffectRes dest = this[src.isersn];
                if (dest == null)
                {
                    this[src.isersn] = src;
                    continue;
                }
                dest.CopyFrom(src);
            }
            return true;
        }

        public string Store()
        {
            // Formatting.None yields compact JSON without indentation.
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
            foreach (InfoSkillEffectRes infoSkillEffectRes in ToValueArray())
            {
                // Elements are JSON objects of each record.
                jArray.Add(infoSkillEffectRes.ToJObject());
            }
            return jArray;
        }

        public override string ToString()
        {
            // A map of 4 records prints "InfoSkillEffectRes[4]".
            return string.Format("InfoSkillEffectRes[{0}]", Count);
        }

        InfoSkillEffectRes[] IJsonClassMap<InfoSkillEffectRes>.ToValueArray()
        {
            // Hands the inherited value array to the generic interface.
            return ToValueArray();
        }
    }
}
