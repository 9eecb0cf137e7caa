/*
 * Collects ArenaParty entries in a dictionary keyed by each party's usn. It fills the dictionary
 * from a JSON array or object of party objects and writes it back out as a JSON array.
 * Load(string) picks the array or object overload from the parsed root token, and both overloads
 * add or overwrite entries without clearing what is already stored. CopyFrom merges another map in
 * place, and Store serializes through ToJArray.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Data.Arena
{
    public class ArenaPartyMap : SafeDictionary<int, ArenaParty>, IJsonClassMap, IJsonClassMap<ArenaParty>
    {
        public ArenaPartyMap()
        {
        }

        #region Json Interface
        public bool Load(String jsonText)
        {
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return false;
            }

            // A parse error, or a root that is neither an array nor an object (a bare number or
            // string), falls through to return false and leaves the map untouched.
            try
            {
                JToken json = JToken.Parse(jsonText);

                if (json is JArray)
                {
                    return Load(json as JArray);
                }
                else if (json is JObject)
                {
                    return Load(json as JObject);
                }
            }
            catch
            { }
            return false;
        }
        public bool Load(JArray jArray)
        {
            try
            {
                // Elements are merged into the existing entries. A later element with the same usn
                // replaces an earlier one, and entries added before an exception stay in the map.
                foreach (JToken json in jArray)
                {
                    ArenaParty value = ArenaParty.Parse(json as JObject);
                    if (value)
                    { this[value.usn] = value; }
                }
            }
            catch
            { return false; }
            return true;
        }
        public bool Load(JObject jObject)
        {
            try
            {
                // Property names are ignored: each property's value is parsed as a party and keyed
                // by its own usn, so {"a":{"usn":5}} stores one entry under 5.
                foreach (JProperty jProp in jObject.Values<JProperty>())
                {
                    JToken token = jProp.Value;
                    ArenaParty value = ArenaParty.Parse(token as JObject);
                    if (value)
                    {
                        this[value.usn] = value;
                    }
                }

            }
            catch
            { return false; }
            return true;
        }

        public bool CopyFrom(ArenaPartyMap map)
        {
            if (map == null)
                return false;

            foreach (ArenaParty newValue in map.Values)
            {
                if (newValue == null)
                {
                    continue;
                }

                // An existing entry is updated field by field, so references to it stay valid; a
                // new one is inserted as the same instance taken from the other map.
                ArenaParty value = this[newValue.usn];
                if (value == null)
                {
                    this[newValue.usn] = newValue;
                }
                else
                {
                    value.CopyFrom(newValue);
                }
            }

            return true;
        }
        public String Store()
        {
            return Store(Formatting.None);
        }
        public String Store(Formatting formatting)
        {
            String json = null;
            JArray jArray = ToJArray();
            if (jArray != null)
            {
                json = jArray.ToString(formatting);
            }
            return json;
        }
        /// <summary>
        /// Each element is added as the party's ToJObject().
        /// </summary>
        public JArray ToJArray()
        {
            JArray jArray = new JArray();
            foreach (ArenaParty value in ToValueArray())
            {
                jArray.Add(value.ToJObject());
            }
            return jArray;
        }


        #endregion  // Json Interface


        public override string ToString()
        {
            // For a map holding 3 parties this yields "ArenaParty[3]".
            return String.Format("ArenaParty[{0}]", this.Count);
        }
        // 인터페이스 구현에 대한 Simh 코드
        ArenaParty[] IJsonClassMap<global::Data.Arena.ArenaParty>.ToValueArray()
        {
            // Explicit interface member that returns the dictionary's own ToValueArray result.
            return ToValueArray();
        }
    }
}
