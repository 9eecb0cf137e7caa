/*
 * Holds InfoInfiniteDungeon records keyed by iidsn and converts the whole set to and from JSON.
 * Load(string) parses once and sends an array or object root to the matching overload. Each
 * overload builds records with InfoInfiniteDungeon.Parse and stores them under their own iidsn.
 * Loading and CopyFrom add to and update existing entries without clearing the map, and Store
 * emits a JSON array that Load(string) reads back.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
    public class InfoInfiniteDungeonMap : SafeDictionary<int, InfoInfiniteDungeon>, IJsonClassMap, IJsonClassMap<InfoInfiniteDungeon>
    {
        public InfoInfiniteDungeonMap()
        {
        }
        /// <summary>
        /// Returns false for empty text, "null", unparsable text, or a root that is neither an
        /// array nor an object; the exception is swallowed.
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
        /// An element that is not an object reaches Parse as null, and Parse returns null for it. A
        /// record with no iidsn property is stored under key 0, since Clear set it to 0. A later
        /// record with a repeated iidsn replaces the earlier one. An exception returns false but
        /// keeps what was already stored.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken jtoken in jArray)
                {
                    InfoInfiniteDungeon infoInfiniteDungeon = InfoInfiniteDungeon.Parse(jtoken as JObject);
                    if (infoInfiniteDungeon)
                    {
                        this[infoInfiniteDungeon.iidsn] = infoInfiniteDungeon;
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
        /// The property names are not used as keys; each record goes under the iidsn read from its
        /// own value.
        /// </summary>
        public bool Load(JObject jObject)
        {
            try
            {
                foreach (JProperty jproperty in jObject.Values<JProperty>())
                {
                    JToken value = jproperty.Value;
                    InfoInfiniteDungeon infoInfiniteDungeon = InfoInfiniteDungeon.Parse(value as JObject);
                    if (infoInfiniteDungeon)
                    {
                        this[infoInfiniteDungeon.iidsn] = infoInfiniteDungeon;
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
        /// Keys not yet present receive the source map's record instance itself, so both maps share
        /// that object. Keys already present keep their own instance and have all seven fields
        /// overwritten.
        /// </summary>
        public bool CopyFrom(InfoInfiniteDungeonMap map)
        {
            if (map == null)
            {
                return false;
            }
            foreach (InfoInfiniteDungeon value in map.Values)
            {
                if (value != null)
                {
                    InfoInfiniteDungeon infoInfiniteDungeon = this[value.iidsn];
                    if (infoInfiniteDungeon == null)
                    {
                        this[value.iidsn] = value;
                    }
                    else
                    {
                        infoInfiniteDungeon.CopyFrom(value);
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
            foreach (InfoInfiniteDungeon infoInfiniteDungeon in ToValueArray())
            {
                // Each element is the record's JSON as an embedded object.
                jarray.Add(infoInfiniteDungeon.ToJObject());
            }
            return jarray;
        }
        public override string ToString()
        {
            // For example, two entries give "InfoInfiniteDungeon[2]".
            return string.Format("InfoInfiniteDungeon[{0}]", Count);
        }
        InfoInfiniteDungeon[] IJsonClassMap<InfoInfiniteDungeon>.ToValueArray()
        {
            return ToValueArray();
        }
    }
}
