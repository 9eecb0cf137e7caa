/*
 * Holds InfoCardMaxStrengthen records indexed by each record's rare field, and moves the whole
 * collection to and from JSON text. Load(string) parses the text once and passes an array or an
 * object to the matching overload. That overload parses each element into a record and stores it
 * under its rare value. CopyFrom merges another map into this one. Store serializes every value
 * through ToJArray as a JSON array, so stored text is read back through the array path.
 */
namespace Info
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using UnityEngine;

    public class InfoCardMaxStrengthenMap : SafeDictionary<int, InfoCardMaxStrengthen>, IJsonClassMap, IJsonClassMap<InfoCardMaxStrengthen>
    {
        public InfoCardMaxStrengthenMap()
        {
        }

        public bool Load(string jsonText)
        {
            // Null, empty and the literal text "null" mean there is nothing to load, so the call
            // returns false without touching the map.
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }
            // Parse errors are swallowed here. A valid token that is neither an array nor an
            // object, such as a bare number, also ends at false.
            try
            {
                JToken token = JToken.Parse(jsonText);
                if (token is JArray)
                {
                    return this.Load(token as JArray);
                }
                if (token is JObject)
                {
                    return this.Load(token as JObject);
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Adds to the existing entries rather than replacing them. An element that is not a JSON
        /// object gives null from Parse and is skipped, and a later record with the same rare value
        /// overwrites an earlier one.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken token in jArray)
                {
                    InfoCardMaxStrengthen strengthen = InfoCardMaxStrengthen.Parse(token as JObject);
                    if (strengthen)
                    {
                        base[strengthen.rare] = strengthen;
                    }
                }
            }
            catch
            {
                // An exception partway through still leaves the records added before it in the
                // map.
                return false;
            }
            return true;
        }

        public bool Load(JObject jObject)
        {
            try
            {
                foreach (JProperty property in jObject.Values<JProperty>())
                {
                    JToken token = property.Value;
                    // The key comes from the parsed record's rare field; the property name itself
                    // plays no part.
                    InfoCardMaxStrengthen strengthen = InfoCardMaxStrengthen.Parse(token as JObject);
                    if (strengthen)
                    {
                        base[strengthen.rare] = strengthen;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool CopyFrom(InfoCardMaxStrengthenMap map)
        {
            if (map == null)
            {
                return false;
            }
            foreach (InfoCardMaxStrengthen strengthen in map.Values)
            {
                if (strengthen != null)
                {
                    // When the lookup yields null, the incoming record object itself is stored and
                    // shared with the source map. Otherwise the existing record is updated in
                    // place, so code holding a reference to it sees the new values.
                    InfoCardMaxStrengthen strengthen2 = base[strengthen.rare];
                    if (strengthen2 == null)
                    {
                        base[strengthen.rare] = strengthen;
                    }
                    else
                    {
                        strengthen2.CopyFrom(strengthen);
                    }
                }
            }
            return true;
        }

        public string Store()
        {
            return this.Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string str = null;
            JArray o = this.ToJArray();
            if (o != null)
            {
                str = o.ToString(formatting, new JsonConverter[0]);
            }
            return str;
        }

        /// <summary>
        /// Each element is the record's ToJObject(), so the array holds nested objects.
        /// </summary>
        public JArray ToJArray()
        {
            JArray array = new JArray();
            foreach (InfoCardMaxStrengthen strengthen in this.ToValueArray())
            {
                array.Add(strengthen.ToJObject());
            }
            return array;
        }

        public override string ToString()
        {
            return string.Format("InfoCardMaxStrengthen[{0}]", base.Count);
        }

        InfoCardMaxStrengthen[] IJsonClassMap<InfoCardMaxStrengthen>.ToValueArray()
        {
            return this.ToValueArray();
        }
    }
}
