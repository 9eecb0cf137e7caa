/*
 * Holds InfoDungeonRoom2 records in a two-level map, addressed first by idsn and then by room_no,
 * and converts the whole collection to and from JSON. Load(string) parses the text and hands an
 * array or an object to the matching overload. Each overload parses every element with
 * InfoDungeonRoom2.Parse and stores it under its own idsn and room_no. CopyFrom merges another map
 * in, and Store writes every value out as a JSON array built by ToJArray.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info
{
    public class InfoDungeonRoom2Map : MultiKeyDictionary<int, int, InfoDungeonRoom2>, IJsonClassMap, IJsonClassMap<InfoDungeonRoom2>
    {
        public InfoDungeonRoom2Map() : base() { }

        // IJsonClassMap
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            try {
                JToken jToken = JToken.Parse(jsonText);
                // Only an array or an object root is loaded. Any other root, such as a bare
                // number, returns false, and so does any parse exception.
                if (jToken is JArray)
                    return Load(jToken as JArray);
                else if (jToken is JObject)
                    return Load(jToken as JObject);
            }
            catch {}

            return false;
        }

        // IJsonClassMap
        public bool Load(JArray jArray)
        {
            try {
                foreach (JToken jToken in jArray) {
                    InfoDungeonRoom2 value = InfoDungeonRoom2.Parse(jToken as JObject);
                    // The as cast turns non-object elements into null. Only values that pass the
                    // type's bool check are stored, and a later element with the same idsn and
                    // room_no is assigned over an earlier one.
                    if (value)
                        this[value.idsn][value.room_no] = value;
                }
            }
            catch {
                // The exception ends the loop, but elements stored before it stay in the map even
                // though false is returned.
                return false;
            }

            return true;
        }

        // IJsonClassMap
        public bool Load(JObject jObject)
        {
            try {
                foreach (JProperty jProperty in jObject.Values<JProperty>()) {
                    JToken jToken = jProperty.Value;

                    InfoDungeonRoom2 value = InfoDungeonRoom2.Parse(jToken as JObject);
                    if (value)
                        this[value.idsn][value.room_no] = value;
                }
            }
            catch {
                return false;
            }

            return true;
        }

        // IJsonClassMap
        public bool CopyFrom(InfoDungeonRoom2Map map)
        {
            if (map == null)
                return false;

            foreach (InfoDungeonRoom2 value in map.CastValues()) {
                if (value == null)
                    continue;
                // A null lookup counts as an empty slot, and that slot then gets the source's
                // instance itself, so both maps share it. An existing entry is updated in place
                // instead.
                InfoDungeonRoom2 origin = this[value.idsn][value.room_no];
                if (origin == null)
                    this[value.idsn][value.room_no] = value;
                else
                    origin.CopyFrom(value);
            }

            return true;
        }

        // IJsonClassMap
        public string Store()
        {
            return this.Store(Formatting.None);
        }

        // IJsonClassMap
        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JArray jArray = this.ToJArray();
            if (jArray != null)
                jsonText = jArray.ToString(formatting);
            return jsonText;
        }

        // IJsonClassMap
        public JArray ToJArray()
        {
            JArray jArray = new JArray();
            // Using extension method instead of base index operator.
            foreach (InfoDungeonRoom2 item in this.ToValueArray())
                jArray.Add(item.ToJObject());
            return jArray;
        }

        public override string ToString()
        {
            return string.Format("InfoDungeonRoom2[{0}]", Count);
        }

        // IJsonClassMap<InfoDungeonRoom2>
        InfoDungeonRoom2[] IJsonClassMap<InfoDungeonRoom2>.ToValueArray()
        {
            // Inside this explicit implementation the call binds to the ToValueArray extension
            // method and not back to itself, because explicit members are not reachable through
            // this.
            return this.ToValueArray();
        }
    }
}
