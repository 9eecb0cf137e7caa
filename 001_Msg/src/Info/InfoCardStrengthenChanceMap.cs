/*
 * Holds InfoCardStrengthenChance records under a two-level key, base_rare then material_rare, and
 * moves the collection to and from JSON text. Load(string) dispatches on whether the text is an
 * array or an object. Both overloads parse each element and store it at
 * [base_rare][material_rare]. CopyFrom merges another map's values in, and Store writes a flat
 * JSON array, so the nesting exists only in memory.
 */
namespace Info
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using UnityEngine;

    public class InfoCardStrengthenChanceMap : MultiKeyDictionary<int, int, InfoCardStrengthenChance>, IJsonClassMap, IJsonClassMap<InfoCardStrengthenChance>
    {
        public InfoCardStrengthenChanceMap()
        {
        }

        public bool Load(string jsonText)
        {
            // Null, empty or "null" text returns false without changing the map.
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }
            // Parse exceptions are swallowed. A valid token of another kind, such as a bare
            // number, also returns false.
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
        /// Adds to the existing entries. Non-object elements are skipped, and a later record with
        /// the same base_rare and material_rare replaces the earlier one regardless of icscsn. An
        /// exception mid-loop returns false and keeps the records already added.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken token in jArray)
                {
                    InfoCardStrengthenChance chance = InfoCardStrengthenChance.Parse(token as JObject);
                    if (chance)
                    {
                        // A record with base_rare 3 and material_rare 2 lands at [3][2].
                        base[chance.base_rare][chance.material_rare] = chance;
                    }
                }
            }
            catch
            {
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
                    InfoCardStrengthenChance chance = InfoCardStrengthenChance.Parse(token as JObject);
                    // The position comes from the record's own fields; the JSON property name is
                    // ignored.
                    if (chance)
                    {
                        base[chance.base_rare][chance.material_rare] = chance;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool CopyFrom(InfoCardStrengthenChanceMap map)
        {
            if (map == null)
            {
                return false;
            }
            foreach (InfoCardStrengthenChance chance in map.CastValues())
            {
                if (chance != null)
                {
                    // A null lookup stores the source record object itself, which both maps then
                    // share. Otherwise the existing record is overwritten in place.
                    InfoCardStrengthenChance chance2 = base[chance.base_rare][chance.material_rare];
                    if (chance2 == null)
                    {
                        base[chance.base_rare][chance.material_rare] = chance;
                    }
                    else
                    {
                        chance2.CopyFrom(chance);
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
        /// Elements are each record's ToJObject(), nested JSON objects.
        /// </summary>
        public JArray ToJArray()
        {
            JArray array = new JArray();
            foreach (InfoCardStrengthenChance chance in this.ToValueArray())
            {
                array.Add(chance.ToJObject());
            }
            return array;
        }

        public override string ToString()
        {
            return string.Format("InfoCardStrengthenChance[{0}]", base.Count);
        }

        InfoCardStrengthenChance[] IJsonClassMap<InfoCardStrengthenChance>.ToValueArray()
        {
            return this.ToValueArray();
        }
    }
}
