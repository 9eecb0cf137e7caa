/*
 * Keeps InfoArenaGrade entries keyed by their iagsn field and converts the whole set to and from
 * JSON. Load(string) parses the text and passes an array or object to the matching overload, which
 * parses each element with InfoArenaGrade.Parse and stores it under its own key. Store goes back
 * out through ToJArray, and CopyFrom merges another map, updating entries that share a key in
 * place.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
    public class InfoArenaGradeMap : SafeDictionary<int, InfoArenaGrade>, IJsonClassMap, IJsonClassMap<InfoArenaGrade>
    {
        public InfoArenaGradeMap()
        {
        }

        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;
            try
            {
                // Parse errors end in the empty catch and give false. Valid JSON that is neither
                // an array nor an object, such as a bare number, also gives false.
                JToken json = JToken.Parse(jsonText);
                if (json is JArray)
                    return Load(json as JArray);
                else
                if (json is JObject)
                    return Load(json as JObject);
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
                // Entries stored before an exception stay in the map, though false is returned.
                foreach (JToken item in jArray)
                {
                    var value = InfoArenaGrade.Parse(item as JObject);
                    // A non-object element makes Parse return null, and this bool test decides
                    // whether the result is stored. A later element with the same iagsn replaces
                    // an earlier one.
                    if (value)
                        this[value.iagsn] = value;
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
                // Property names are ignored; each entry is keyed by the iagsn inside its value.
                foreach (JProperty data in jObject.Values<JProperty>())
                {
                    JToken value = data.Value;
                    var val = InfoArenaGrade.Parse(value as JObject);
                    if (val)
                        this[val.iagsn] = val;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool CopyFrom(InfoArenaGradeMap map)
        {
            if (map == null)
                return false;
            foreach (InfoArenaGrade value in map.Values)
            {
                if (value == null)
                    continue;
                // A null lookup counts as a missing key, and the source instance itself is then
                // stored and shared by both maps. An existing entry is instead overwritten in
                // place.
                InfoArenaGrade infoArenaGrade = this[value.iagsn];
                if (infoArenaGrade == null)
                {
                    this[value.iagsn] = value;
                }
                else
                {
                    infoArenaGrade.CopyFrom(value);
                }
            }
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string text = null;
            var jArray = ToJArray();
            if (jArray != null)
            {
                text = jArray.ToString(formatting);
            }
            return text;
        }

        /// <summary>
        /// Each element is the entry's ToJObject(), so the array holds nested objects.
        /// </summary>
        public JArray ToJArray()
        {
            JArray jArray = new JArray();
            InfoArenaGrade[] array = ToValueArray();
            foreach (InfoArenaGrade infoArenaGrade in array)
            {
                jArray.Add(infoArenaGrade.ToJObject());
            }
            return jArray;
        }

        public override string ToString()
        {
            return string.Format("InfoArenaGrade[{0}]", Count);
        }

        InfoArenaGrade[] IJsonClassMap<InfoArenaGrade>.ToValueArray()
        {
            return ToValueArray();
        }
    }
}
