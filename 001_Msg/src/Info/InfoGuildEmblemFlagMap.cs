/*
 * Keeps InfoGuildEmblemFlag records in a SafeDictionary keyed by igefsn. JSON text is parsed once
 * and routed to the array loader or the object loader. Each loader turns elements into records
 * with InfoGuildEmblemFlag.Parse and adds them without clearing older entries. CopyFrom merges
 * another map, and Store serialises the values through ToJArray.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Info
{
    public class InfoGuildEmblemFlagMap : SafeDictionary<int, InfoGuildEmblemFlag>, IJsonClassMap, IJsonClassMap<InfoGuildEmblemFlag>
    {
        public InfoGuildEmblemFlagMap()
            : base()
        {
        }

        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return false;
            }
            try
            {
                // Parse errors are caught silently, and a top-level token that is neither a JArray
                // nor a JObject falls through to false.
                JToken json = JToken.Parse(jsonText);
                if (json is JArray)
                {
                    return Load(json as JArray);
                }
                if (json is JObject)
                {
                    return Load(json as JObject);
                }
            }
            catch
            {
            }
            return false;
        }

        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken j in jArray)
                {
                    // as JObject yields null for non-object elements, so Parse returns null for
                    // them. The bool conversion of the result decides whether it is stored.
                    InfoGuildEmblemFlag infoGuildEmblemFlag = InfoGuildEmblemFlag.Parse(j as JObject);
                    if (!(bool)infoGuildEmblemFlag)
                    {
                        continue;
                    }
                    // Keyed by the parsed igefsn: an element without that key is stored under 0,
                    // and of two elements sharing a key the later one is assigned last.
                    this[infoGuildEmblemFlag.igefsn] = infoGuildEmblemFlag;
                }
            }
            catch
            {
                // Records added before the exception remain in the map.
                return false;
            }
            return true;
        }

        public bool Load(JObject jObject)
        {
            try
            {
                // Only property values are read, so the outer property names may differ from the
                // igefsn keys actually used.
                foreach (JProperty property in jObject.Values<JProperty>())
                {
                    JToken j = property.Value;
                    InfoGuildEmblemFlag infoGuildEmblemFlag = InfoGuildEmblemFlag.Parse(j as JObject);
                    if (!(bool)infoGuildEmblemFlag)
                    {
                        continue;
                    }
                    this[infoGuildEmblemFlag.igefsn] = infoGuildEmblemFlag;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool CopyFrom(InfoGuildEmblemFlagMap map)
        {
            if (map == null)
            {
                return false;
            }
            foreach (InfoGuildEmblemFlag infoGuildEmblemFlag in map.Values)
            {
                if (infoGuildEmblemFlag == null)
                {
                    continue;
                }
                // When this lookup gives null, the instance from map is stored by reference. When
                // a record already exists, it is updated through CopyFrom, so references to it
                // held elsewhere see the new values.
                InfoGuildEmblemFlag src = this[infoGuildEmblemFlag.igefsn];
                if (src == null)
                {
                    this[infoGuildEmblemFlag.igefsn] = infoGuildEmblemFlag;
                }
                else
                {
                    src.CopyFrom(infoGuildEmblemFlag);
                }
            }
            // Returns true even when map is empty or every value in it was null.
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JArray json = ToJArray();
            if (json != null)
            {
                jsonText = json.ToString(formatting);
            }
            return jsonText;
        }

        public JArray ToJArray()
        {
            JArray json = new JArray();

            foreach (InfoGuildEmblemFlag value in ToValueArray())
            {
                // Adds each record's compact Store text as a JSON string element.
                json.Add(value.Store());
            }

            return json;
        }

        public override string ToString()
        {
            // For five records the text is "InfoGuildEmblemFlag[5]".
            return string.Format("InfoGuildEmblemFlag[{0}]", base.Count);
        }


        InfoGuildEmblemFlag[] IJsonClassMap<InfoGuildEmblemFlag>.ToValueArray()
        {
            return this.ToValueArray();
        }
    }
}
