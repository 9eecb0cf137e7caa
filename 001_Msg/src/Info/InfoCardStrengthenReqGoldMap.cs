//======================================================================
// InfoCardStrengthenReqGoldMap.cs
//======================================================================

using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
    /// <summary>
    /// Holds InfoCardStrengthenReqGold records in a two-level index: first by rare, then by rank.
    /// Loading and merging work as in the single-key maps, and output is a flat JSON array.
    /// </summary>
    public class InfoCardStrengthenReqGoldMap : MultiKeyDictionary<int, int, InfoCardStrengthenReqGold>, IJsonClassMap, IJsonClassMap<InfoCardStrengthenReqGold>
    {
        //
        // Constructor(s)
        //
        public InfoCardStrengthenReqGoldMap()
            : base()
        {
        }
        //
        // IJsonClassMap Method(s)
        //
        // Use load of JToken. for unknown structure type
        public bool Load(string jsonText)
        {
            // Empty text or the literal "null" returns false before any parsing.
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }

            // A parse failure, or a top-level value that is neither an array nor an object, falls
            // through the empty catch to the final false.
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
                // All InfoCardStrengthenReqGold
                foreach (JToken jToken in jArray)
                {
                    InfoCardStrengthenReqGold obj = InfoCardStrengthenReqGold.Parse(jToken as JObject);
                    // A non-object element reaches Parse as null and is skipped. Two records with
                    // the same rare and rank keep only the later one, even if their icsrgsn values
                    // differ.
                    if (obj)
                    {
                        // 2Keys : rare, rank
                        this[obj.rare][obj.rank] = obj;
                    }
                }
            }
            catch
            {
                // Entries stored before the failure remain in the map. A null array also ends
                // here, because foreach over null throws.
                return false;
            }

            return true;
        }

        public bool Load(JObject jObject)
        {
            try
            {
                // All InfoCardStrengthenReqGold
                foreach (JProperty one in jObject.Values<JProperty>())
                {
                    // The property name is ignored. Only the rare and rank inside the record
                    // choose its slot.
                    JToken jToken = one.Value;
                    InfoCardStrengthenReqGold obj = InfoCardStrengthenReqGold.Parse(jToken as JObject);
                    if (obj)
                    {
                        // 2Keys : rare, rank
                        this[obj.rare][obj.rank] = obj;
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        public bool CopyFrom(InfoCardStrengthenReqGoldMap map)
        {
            if (map == null)
            {
                return false;
            }

            // Walks the source's values, skips nulls and merges each record by its pair of keys.
            foreach (InfoCardStrengthenReqGold one in map.CastValues())
            {
                if (one == null)
                {
                    continue;
                }

                // 2Keys : rare, rank
                InfoCardStrengthenReqGold obj = this[one.rare][one.rank];
                // An empty slot receives the source object itself, not a clone. An occupied slot
                // has its existing object overwritten field by field.
                if (obj == null)
                {
                    this[one.rare][one.rank] = one;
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

            // The two-level index is flattened, so the output array carries no grouping by rare. A
            // reader rebuilds the grouping from each record's own fields.
            JArray jArray = this.ToJArray();
            if (jArray != null)
            {
                storeText = jArray.ToString(formatting);
            }

            return storeText;
        }

        /// <summary>
        /// Elements are nested objects made by each record's ToJObject.
        /// </summary>
        public JArray ToJArray()
        {
            JArray jArray = new JArray();

            // All InfoCardStrengthenReqGold
            InfoCardStrengthenReqGold[] vars = this.ToValueArray();
            foreach (InfoCardStrengthenReqGold one in vars)
            {
                jArray.Add(one.ToJObject());
            }

            return jArray;
        }

        public override string ToString()
        {
            // Shows the base Count in brackets, for example "InfoCardStrengthenReqGold[4]".
            return string.Format("InfoCardStrengthenReqGold[{0}]", this.Count);
        }

        //
        // IJsonClassMap<InfoCardStrengthenReqGold> Method(s)
        //
        InfoCardStrengthenReqGold[] IJsonClassMap<InfoCardStrengthenReqGold>.ToValueArray()
        {
            // Forwards to the inherited public ToValueArray. The explicit implementation is not
            // reachable through this, so the call does not recurse.
            return this.ToValueArray();
        }
    }
}
