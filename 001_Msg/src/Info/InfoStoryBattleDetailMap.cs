/*
 * Collects InfoStoryBattleDetail rows in a three-level dictionary keyed by isbsn, then turn, then
 * sort. It is filled from JSON text, a JArray or a JObject and written back out as a JArray.
 * Load(string) picks the array or object path from the parsed token's type; each path parses rows
 * one at a time and places them by their own key fields. CopyFrom merges another map into this
 * one.
 */
namespace Info
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;

    public class InfoStoryBattleDetailMap : MultiKeyDictionary<int, int, int, InfoStoryBattleDetail>, IJsonClassMap, IJsonClassMap<InfoStoryBattleDetail>
    {
        /// <summary>
        /// Returns false for empty or "null" text, for a JSON value that is neither an array nor an
        /// object, and for any parse error, which is swallowed without logging.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }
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

        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken token in jArray)
                {
                    // A non-object element becomes null through the cast, so Parse returns null
                    // and the element is skipped. A later row with the same triple is assigned to
                    // the same slot as the earlier one.
                    InfoStoryBattleDetail detail = InfoStoryBattleDetail.Parse(token as JObject);
                    if (detail != null)
                    {
                        this[detail.isbsn][detail.turn][detail.sort] = detail;
                    }
                }
            }
            catch
            {
                // An exception ends the load with false but keeps the rows already added, because
                // the map is not cleared first.
                return false;
            }
            return true;
        }

        public bool Load(JObject jObject)
        {
            try
            {
                // Only the property values are read; the object's own keys play no part, and each
                // row lands in the slot named by its fields.
                foreach (JProperty property in jObject.Values<JProperty>())
                {
                    JToken token = property.Value;
                    InfoStoryBattleDetail detail = InfoStoryBattleDetail.Parse(token as JObject);
                    if (detail != null)
                    {
                        this[detail.isbsn][detail.turn][detail.sort] = detail;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool CopyFrom(InfoStoryBattleDetailMap map)
        {
            if (map == null)
            {
                return false;
            }
            // A null from the indexer counts as an empty slot, and the source's instance itself is
            // stored there, not a copy. Rows already present are overwritten field by field, and
            // rows found only in this map stay as they are.
            foreach (InfoStoryBattleDetail detail in map.CastValues())
            {
                if (detail != null)
                {
                    InfoStoryBattleDetail detail2 = this[detail.isbsn][detail.turn][detail.sort];
                    if (detail2 == null)
                    {
                        this[detail.isbsn][detail.turn][detail.sort] = detail;
                        continue;
                    }
                    detail2.CopyFrom(detail);
                }
            }
            return true;
        }

        public string Store()
        {
            return this.Store(0);
        }

        public string Store(Formatting formatting)
        {
            string str = null;
            JArray array = this.ToJArray();
            if (array != null)
            {
                str = array.ToString(formatting, new JsonConverter[0]);
            }
            return str;
        }

        public JArray ToJArray()
        {
            JArray array = new JArray();
            // Each element is the row's own compact JSON text, added as a string value rather than
            // as a nested object.
            foreach (InfoStoryBattleDetail detail in base.ToValueArray())
            {
                array.Add(detail.Store());
            }
            return array;
        }

        public override string ToString()
        {
            return string.Format("InfoStoryBattleDetail[{0}]", base.Count);
        }

        InfoStoryBattleDetail[] IJsonClassMap<InfoStoryBattleDetail>.ToValueArray()
        {
            return base.ToValueArray();
        }
    }
}
