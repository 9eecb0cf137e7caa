//======================================================================
// InfoCharAniSfxMap.cs
//======================================================================

using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
    /// <summary>
    /// Maps InfoCharAniSfx records by their icsn value. It loads from a JSON array or from an
    /// object of records, merges another map into itself, and stores as a JSON array.
    /// </summary>
    public class InfoCharAniSfxMap : SafeDictionary<int, InfoCharAniSfx>, IJsonClassMap, IJsonClassMap<InfoCharAniSfx>
    {
        //
        // Constructor(s)
        //
        public InfoCharAniSfxMap()
            : base()
        {
        }
        //
        // IJsonClassMap Method(s)
        //
        // Use load of JToken. for unknown structure type
        public bool Load(string jsonText)
        {
            // Empty text or the literal "null" returns false at once.
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }

            // Unparsable text and top-level scalars both end at the final false, with exceptions
            // swallowed by the empty catch.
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
                // All InfoCharAniSfx
                foreach (JToken jToken in jArray)
                {
                    // Non-object elements turn into null through the as cast and are skipped by
                    // the test below.
                    InfoCharAniSfx obj = InfoCharAniSfx.Parse(jToken as JObject);
                    if (obj)
                    {
                        // A later record with the same icsn replaces the earlier one.
                        this[obj.icsn] = obj;
                    }
                }
            }
            catch
            {
                // Earlier entries stay stored. A null array throws in foreach and also lands here.
                return false;
            }

            return true;
        }

        public bool Load(JObject jObject)
        {
            try
            {
                // All InfoCharAniSfx
                foreach (JProperty one in jObject.Values<JProperty>())
                {
                    // Only the value is read, so the property name has no effect on where the
                    // record is stored.
                    JToken jToken = one.Value;
                    InfoCharAniSfx obj = InfoCharAniSfx.Parse(jToken as JObject);
                    if (obj)
                    {
                        this[obj.icsn] = obj;
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        public bool CopyFrom(InfoCharAniSfxMap map)
        {
            if (map == null)
            {
                return false;
            }

            // Null source entries are skipped, and each remaining record is merged by its icsn.
            foreach (InfoCharAniSfx one in map.Values)
            {
                if (one == null)
                {
                    continue;
                }

                // If the lookup yields null, the source object itself goes into this map.
                // Otherwise the existing object is overwritten field by field, so anyone holding
                // it sees the new values.
                InfoCharAniSfx obj = this[one.icsn];
                if (obj == null)
                {
                    this[one.icsn] = one;
                }
                else
                {
                    obj.CopyFrom(one);
                }
            }

            // Returns true for any non-null source map.
            return true;
        }

        public string Store()
        {
            return this.Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string storeText = null;

            // Output is always an array, whatever shape the map was loaded from.
            JArray jArray = this.ToJArray();
            if (jArray != null)
            {
                storeText = jArray.ToString(formatting);
            }

            return storeText;
        }

        /// <summary>
        /// Each element is a record's JSON object, so the output is an array of objects.
        /// </summary>
        public JArray ToJArray()
        {
            JArray jArray = new JArray();

            // All InfoCharAniSfx
            InfoCharAniSfx[] vars = this.ToValueArray();
            foreach (InfoCharAniSfx one in vars)
            {
                jArray.Add(one.ToJObject());
            }

            return jArray;
        }

        public override string ToString()
        {
            // For a base Count of 2 this gives "InfoCharAniSfx[2]".
            return string.Format("InfoCharAniSfx[{0}]", this.Count);
        }

        //
        // IJsonClassMap<InfoCharAniSfx> Method(s)
        //
        InfoCharAniSfx[] IJsonClassMap<InfoCharAniSfx>.ToValueArray()
        {
            // Resolves to the inherited public ToValueArray, so this explicit implementation only
            // forwards.
            return this.ToValueArray();
        }
    }
}
