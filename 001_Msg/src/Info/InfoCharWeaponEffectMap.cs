//======================================================================
// InfoCharWeaponEffectMap.cs
//======================================================================

using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
    /// <summary>
    /// Maps InfoCharWeaponEffect records by icwesn. It loads from a JSON array or from an object
    /// whose properties each hold a record, merges another map into itself, and stores as a JSON
    /// array.
    /// </summary>
    public class InfoCharWeaponEffectMap : SafeDictionary<int, InfoCharWeaponEffect>, IJsonClassMap, IJsonClassMap<InfoCharWeaponEffect>
    {
        //
        // Constructor(s)
        //
        public InfoCharWeaponEffectMap()
            : base()
        {
        }
        //
        // IJsonClassMap Method(s)
        //
        // Use load of JToken. for unknown structure type
        public bool Load(string jsonText)
        {
            // Empty text or the literal "null" returns false without parsing.
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }

            // Invalid JSON and top-level scalars end at the final false, because the empty catch
            // swallows the exception.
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
                // All InfoCharWeaponEffect
                foreach (JToken jToken in jArray)
                {
                    // Elements that are not objects become null through the as cast and are
                    // skipped by the test below.
                    InfoCharWeaponEffect obj = InfoCharWeaponEffect.Parse(jToken as JObject);
                    if (obj)
                    {
                        // Keyed by icwesn, not icsn, so several records for one icsn can coexist
                        // as long as their icwesn values differ.
                        this[obj.icwesn] = obj;
                    }
                }
            }
            catch
            {
                // Entries added before the failure are kept. A null array also lands here, because
                // foreach over null throws.
                return false;
            }

            return true;
        }

        public bool Load(JObject jObject)
        {
            try
            {
                // All InfoCharWeaponEffect
                foreach (JProperty one in jObject.Values<JProperty>())
                {
                    // The property name is ignored, and the record's own icwesn decides its slot.
                    JToken jToken = one.Value;
                    InfoCharWeaponEffect obj = InfoCharWeaponEffect.Parse(jToken as JObject);
                    if (obj)
                    {
                        this[obj.icwesn] = obj;
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        public bool CopyFrom(InfoCharWeaponEffectMap map)
        {
            if (map == null)
            {
                return false;
            }

            // Null source entries are skipped, and the rest are merged by icwesn.
            foreach (InfoCharWeaponEffect one in map.Values)
            {
                if (one == null)
                {
                    continue;
                }

                // If the lookup yields null, the source object itself is stored, not cloned.
                // Otherwise the existing object is overwritten in place, so references to it
                // elsewhere see the new values.
                InfoCharWeaponEffect obj = this[one.icwesn];
                if (obj == null)
                {
                    this[one.icwesn] = one;
                }
                else
                {
                    obj.CopyFrom(one);
                }
            }

            // True for any non-null source, including an empty one.
            return true;
        }

        public string Store()
        {
            return this.Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string storeText = null;

            // Always written as an array, so property names from object-shaped input are not kept.
            JArray jArray = this.ToJArray();
            if (jArray != null)
            {
                storeText = jArray.ToString(formatting);
            }

            return storeText;
        }

        /// <summary>
        /// The array holds each record's JSON as a parsed element.
        /// </summary>
        public JArray ToJArray()
        {
            JArray jArray = new JArray();

            // All InfoCharWeaponEffect
            InfoCharWeaponEffect[] vars = this.ToValueArray();
            foreach (InfoCharWeaponEffect one in vars)
            {
                jArray.Add(one.ToJObject());
            }

            return jArray;
        }

        public override string ToString()
        {
            // With a base Count of 5 this gives "InfoCharWeaponEffect[5]".
            return string.Format("InfoCharWeaponEffect[{0}]", this.Count);
        }

        //
        // IJsonClassMap<InfoCharWeaponEffect> Method(s)
        //
        InfoCharWeaponEffect[] IJsonClassMap<InfoCharWeaponEffect>.ToValueArray()
        {
            // Forwards to the inherited public ToValueArray. The explicit implementation is not
            // reachable through this, so there is no recursion.
            return this.ToValueArray();
        }
    }
}
