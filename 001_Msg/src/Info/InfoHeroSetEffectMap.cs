/*
 * Holds hero set effect records keyed by their ihsesn field and moves them to and from JSON.
 * Load(string) parses the text once and hands an array root or an object root to the matching Load
 * overload. That overload builds each element with InfoHeroSetEffect.Parse and stores it under its
 * own key. Loading and CopyFrom add to or update the existing entries without clearing the map
 * first. Store writes every record back as one JSON array, which is a form Load(string) accepts.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
    public class InfoHeroSetEffectMap : SafeDictionary<int, InfoHeroSetEffect>, IJsonClassMap, IJsonClassMap<InfoHeroSetEffect>
    {
        public InfoHeroSetEffectMap()
        {
        }
        /// <summary>
        /// Returns false for empty text, the literal "null", unparsable text, or a root that is
        /// neither an array nor an object (a bare number, for example). Parse exceptions are
        /// swallowed here.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return false;
            }
            try
            {
                JToken jtoken = JToken.Parse(jsonText);
                if (jtoken is JArray)
                {
                    return Load((JArray)jtoken);
                }
                if (jtoken is JObject)
                {
                    return Load((JObject)jtoken);
                }
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// A later element with the same ihsesn replaces an earlier one. If an exception stops the
        /// loop, false is returned, but the entries stored before it stay in the map.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken jtoken in jArray)
                {
                    InfoHeroSetEffect infoHeroSetEffect = InfoHeroSetEffect.Parse(jtoken as JObject);
                    if (infoHeroSetEffect)
                    {
                        this[infoHeroSetEffect.ihsesn] = infoHeroSetEffect;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The object's property names are ignored. For {"a":{...},"b":{...}}, each record is keyed
        /// by its own ihsesn, not by "a" or "b".
        /// </summary>
        public bool Load(JObject jObject)
        {
            try
            {
                foreach (JProperty jproperty in jObject.Values<JProperty>())
                {
                    JToken value = jproperty.Value;
                    InfoHeroSetEffect infoHeroSetEffect = InfoHeroSetEffect.Parse(value as JObject);
                    if (infoHeroSetEffect)
                    {
                        this[infoHeroSetEffect.ihsesn] = infoHeroSetEffect;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Merges map into this one. Keys not yet present receive the source record itself, so both
        /// maps then hold the same object. Keys already present keep their record and have its
        /// fields overwritten through CopyFrom.
        /// </summary>
        public bool CopyFrom(InfoHeroSetEffectMap map)
        {
            if (map == null)
            {
                return false;
            }
            foreach (InfoHeroSetEffect value in map.Values)
            {
                if (value != null)
                {
                    InfoHeroSetEffect infoHeroSetEffect = this[value.ihsesn];
                    if (infoHeroSetEffect == null)
                    {
                        this[value.ihsesn] = value;
                    }
                    else
                    {
                        infoHeroSetEffect.CopyFrom(value);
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
            string result = null;
            JArray jarray = ToJArray();
            if (jarray != null)
            {
                result = jarray.ToString(formatting, new JsonConverter[0]);
            }
            return result;
        }
        public JArray ToJArray()
        {
            JArray jarray = new JArray();
            foreach (InfoHeroSetEffect infoHeroSetEffect in ToValueArray())
            {
                // Each element is added as a nested object produced by ToJObject.
                jarray.Add(infoHeroSetEffect.ToJObject());
            }
            return jarray;
        }
        public override string ToString()
        {
            // With three entries this yields "InfoHeroSetEffect[3]".
            return string.Format("InfoHeroSetEffect[{0}]", Count);
        }
        InfoHeroSetEffect[] IJsonClassMap<InfoHeroSetEffect>.ToValueArray()
        {
            return ToValueArray();
        }
    }
}
