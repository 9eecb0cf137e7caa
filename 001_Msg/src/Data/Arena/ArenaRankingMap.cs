/*
 * Holds ArenaRanking rows keyed by usn, so each user has at most one row. Load(string) parses the
 * text once and dispatches to the array or object overload, and both merge rows into whatever is
 * already stored. CopyFrom merges another map, updating existing rows in place, and Store emits
 * the rows as a JSON array built by ToJArray.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Data.Arena
{
    public class ArenaRankingMap : SafeDictionary<int, ArenaRanking>, IJsonClassMap, IJsonClassMap<ArenaRanking>
    {
        public ArenaRankingMap()
        {
        }

        #region Json Interface
        public bool Load(String jsonText)
        {
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return false;
            }

            // Returns false for unparsable text and for a scalar root; only an array or an object
            // reaches the overloads.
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
                // Each element goes through ArenaRanking.Parse, which gives null for an element
                // that is not an object. Two rows with the same usn leave only the later one.
                foreach (JToken json in jArray)
                {
                    ArenaRanking value = ArenaRanking.Parse(json as JObject);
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
                // Only the values matter: the property names are dropped, and each row is keyed by
                // the usn inside it.
                foreach (JProperty jProp in jObject.Values<JProperty>())
                {
                    JToken token = jProp.Value;
                    ArenaRanking value = ArenaRanking.Parse(token as JObject);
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

        public bool CopyFrom(ArenaRankingMap map)
        {
            if (map == null)
                return false;

            foreach (ArenaRanking newValue in map.Values)
            {
                if (newValue == null)
                {
                    continue;
                }

                // A row already present under that usn keeps its identity and takes the new field
                // values; otherwise the other map's instance itself is stored.
                ArenaRanking value = this[newValue.usn];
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
            // ToJArray always returns an array, so an empty map is stored as "[]".
            JArray jArray = ToJArray();
            if (jArray != null)
            {
                json = jArray.ToString(formatting);
            }
            return json;
        }
        /// <summary>
        /// Each element is added as the row's ToJObject().
        /// </summary>
        public JArray ToJArray()
        {
            JArray jArray = new JArray();
            foreach (ArenaRanking value in ToValueArray())
            {
                jArray.Add(value.ToJObject());
            }
            return jArray;
        }


        #endregion  // Json Interface


        public override string ToString()
        {
            // For a map with 3 rows this yields "ArenaRanking[3]".
            return String.Format("ArenaRanking[{0}]", this.Count);
        }
        // 인터페이스 구현에 대한 Simh 코드
        ArenaRanking[] IJsonClassMap<global::Data.Arena.ArenaRanking>.ToValueArray()
        {
            return ToValueArray();
        }
    }
}
