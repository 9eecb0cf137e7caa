/*
 * Collects InfoArenaRankingReward records into a map keyed by iarrsn and reads or writes the set
 * as JSON. Load(string) routes a parsed array or object to the matching overload, each of which
 * builds records with InfoArenaRankingReward.Parse. ToJArray and Store produce an array of the
 * records' ToJObject output. CopyFrom merges another map of the same type into this one.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
    public class InfoArenaRankingRewardMap : SafeDictionary<int, InfoArenaRankingReward>, IJsonClassMap, IJsonClassMap<InfoArenaRankingReward>
    {
        public InfoArenaRankingRewardMap()
        {
        }

        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;
            try
            {
                // Any parse error is swallowed and yields false. Top-level JSON that is neither an
                // array nor an object also yields false.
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
                // A null array throws here and is caught as false; records added before a failure
                // remain.
                foreach (JToken item in jArray)
                {
                    var value = InfoArenaRankingReward.Parse(item as JObject);
                    // Elements that are not objects give a null Parse result, and this test
                    // decides whether to store it. For duplicate iarrsn values, the last one read
                    // is kept.
                    if (value)
                        this[value.iarrsn] = value;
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
                // Only the property values matter, because the key is the iarrsn read from each
                // value. A property named "7" holding iarrsn 9 is stored under 9.
                foreach (JProperty data in jObject.Values<JProperty>())
                {
                    JToken value = data.Value;
                    var val = InfoArenaRankingReward.Parse(value as JObject);
                    if (val)
                        this[val.iarrsn] = val;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool CopyFrom(InfoArenaRankingRewardMap map)
        {
            if (map == null)
                return false;
            foreach (InfoArenaRankingReward value in map.Values)
            {
                if (value == null)
                    continue;
                // When the key is present, the existing record takes the source's values by
                // CopyFrom, so other holders of it see them; otherwise the source record is
                // shared. Keys found only in this map stay.
                InfoArenaRankingReward infoArenaRankingReward = this[value.iarrsn];
                if (infoArenaRankingReward == null)
                {
                    this[value.iarrsn] = value;
                }
                else
                {
                    infoArenaRankingReward.CopyFrom(value);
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
        /// Each element is the entry's Store() text parsed into a JSON token, so the array holds
        /// nested objects that Load(JArray) reads back.
        /// </summary>
        public JArray ToJArray()
        {
            JArray jArray = new JArray();
            InfoArenaRankingReward[] array = ToValueArray();
            foreach (InfoArenaRankingReward infoArenaRankingReward in array)
            {
                jArray.Add(infoArenaRankingReward.ToJObject());
            }
            return jArray;
        }

        public override string ToString()
        {
            // Reports only the entry count, for example "InfoArenaRankingReward[5]" for five
            // records.
            return string.Format("InfoArenaRankingReward[{0}]", Count);
        }

        InfoArenaRankingReward[] IJsonClassMap<InfoArenaRankingReward>.ToValueArray()
        {
            return ToValueArray();
        }
    }
}
