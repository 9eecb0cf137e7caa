//======================================================================
// InfoCardStrengthenReqCardMap.cs
//======================================================================

using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
    /// <summary>
    /// Maps each InfoCardStrengthenReqCard record to its icsrcsn value. Records come in from a JSON
    /// array or from a JSON object whose properties each hold one record, and go out as a JSON
    /// array.
    /// </summary>
    public class InfoCardStrengthenReqCardMap : SafeDictionary<int, InfoCardStrengthenReqCard>, IJsonClassMap, IJsonClassMap<InfoCardStrengthenReqCard>
    {
        //
        // Constructor(s)
        //
        public InfoCardStrengthenReqCardMap()
            : base()
        {
        }
        //
        // IJsonClassMap Method(s)
        //
        // Use load of JToken. for unknown structure type
        public bool Load(string jsonText)
        {
            // Empty text and the literal "null" are rejected before any parsing, so a missing
            // payload returns false without raising an exception.
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }

            // Text that fails to parse, or a top-level value that is neither an array nor an
            // object (for example a bare number), reaches the final return false. The empty catch
            // swallows exceptions from JToken.Parse and from the nested loads.
            try
            {
                JToken jToken = JToken.Parse(jsonText);
                if ((jToken as JArray) != null)
                {
                    return this.Load(jToken as JArray);
                }
                else if ((jToken as JObject) != null)
                {
                    return this.Load(jToken as JObject);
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
                // All InfoCardStrengthenReqCard
                foreach (JToken jToken in jArray)
                {
                    // An element that is not an object becomes null through the as cast, and Parse
                    // returns null for it, so the truth test below skips it.
                    InfoCardStrengthenReqCard obj = InfoCardStrengthenReqCard.Parse(jToken as JObject);
                    if (obj)
                    {
                        // Each record is stored under its own icsrcsn value, so a later element
                        // with the same value replaces an earlier one.
                        this[obj.icsrcsn] = obj;
                    }
                }
            }
            catch
            {
                // Records stored before the exception stay in the map, so false only reports that
                // loading stopped partway. A null jArray also ends here, because foreach over null
                // throws.
                return false;
            }

            return true;
        }

        public bool Load(JObject jObject)
        {
            try
            {
                // All InfoCardStrengthenReqCard
                foreach (JProperty one in jObject.Values<JProperty>())
                {
                    // Only the property's value is used. The property name is ignored and the
                    // record's own icsrcsn decides where it is stored.
                    JToken jToken = one.Value;
                    InfoCardStrengthenReqCard obj = InfoCardStrengthenReqCard.Parse(jToken as JObject);
                    if (obj)
                    {
                        this[obj.icsrcsn] = obj;
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        public bool CopyFrom(InfoCardStrengthenReqCardMap map)
        {
            if (map == null)
            {
                return false;
            }

            // Merges record by record, and null entries in the source are skipped.
            foreach (InfoCardStrengthenReqCard one in map.Values)
            {
                if (one == null)
                {
                    continue;
                }

                InfoCardStrengthenReqCard obj = this[one.icsrcsn];
                // If the lookup yields null, the source record is placed in this map (this method
                // does not clone it). Otherwise its fields are copied into the existing object, so
                // other holders of that object see the new values.
                if (obj == null)
                {
                    this[one.icsrcsn] = one;
                }
                else
                {
                    obj.CopyFrom(one);
                }
            }

            // Returns true even when the source map is empty.
            return true;
        }

        public string Store()
        {
            // Formatting.None gives compact single-line JSON.
            return this.Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string storeText = null;

            JArray jArray = this.ToJArray();
            if (jArray != null)
            {
                storeText = jArray.ToString(formatting);
            }

            return storeText;
        }

        /// <summary>
        /// Each element is parsed from the record's JSON text, so the array holds nested
        /// objects and not strings.
        /// </summary>
        public JArray ToJArray()
        {
            JArray jArray = new JArray();

            // All InfoCardStrengthenReqCard
            InfoCardStrengthenReqCard[] vars = this.ToValueArray();
            foreach (InfoCardStrengthenReqCard one in vars)
            {
                // Output is always an array, even when the map was loaded from an object, so the
                // property names of such input are not kept.
                jArray.Add(one.ToJObject());
            }

            return jArray;
        }

        public override string ToString()
        {
            // With the base Count at 3 this gives "InfoCardStrengthenReqCard[3]".
            return string.Format("InfoCardStrengthenReqCard[{0}]", this.Count);
        }

        //
        // IJsonClassMap<InfoCardStrengthenReqCard> Method(s)
        //
        InfoCardStrengthenReqCard[] IJsonClassMap<InfoCardStrengthenReqCard>.ToValueArray()
        {
            // Inside the class, this.ToValueArray binds to the inherited public method and not to
            // this explicit implementation, so the call forwards instead of recursing.
            return this.ToValueArray();
        }
    }
}
