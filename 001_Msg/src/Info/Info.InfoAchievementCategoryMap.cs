/*
 * Collects InfoAchievementCategory records in a dictionary keyed by each record's sort value, and
 * loads them from or stores them to JSON. Load accepts either a JSON array of category objects or
 * an object whose property values are category objects; other shapes and parse errors give false.
 * CopyFrom merges another map into this one, and Store emits an array built from each category's
 * own Store text.
 */
namespace Info
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;

    public class InfoAchievementCategoryMap : SafeDictionary<int, InfoAchievementCategory>, IJsonClassMap, IJsonClassMap<InfoAchievementCategory>
    {
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }
            try
            {
                // A top-level token that is neither array nor object falls through to return
                // false, as does any parse exception swallowed below.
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
                // Elements that are not objects become null through the as cast, Parse returns
                // null for them, and they are skipped. A later element with the same sort replaces
                // an earlier one. If an exception occurs, entries added before it stay in the map
                // even though false is returned.
                foreach (JToken local1 in jArray)
                {
                    InfoAchievementCategory category = InfoAchievementCategory.Parse(local1 as JObject);
                    if (category != null)
                    {
                        base[category.sort] = category;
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
                // Property names are not used as keys; each value object is filed under its own
                // sort.
                foreach (JProperty property in jObject.Values<JProperty>())
                {
                    JToken token = property.Value;
                    InfoAchievementCategory category = InfoAchievementCategory.Parse(token as JObject);
                    if (category != null)
                    {
                        base[category.sort] = category;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool CopyFrom(InfoAchievementCategoryMap map)
        {
            if (map == null)
            {
                return false;
            }
            foreach (InfoAchievementCategory category in map.Values)
            {
                if (category != null)
                {
                    // A null from the indexer means there is no entry for this sort, so the
                    // incoming object itself is stored and shared with the other map. Otherwise
                    // the existing object is updated in place, and references to it elsewhere see
                    // the new values. Entries found only in this map are kept.
                    InfoAchievementCategory category2 = base[category.sort];
                    if (category2 == null)
                    {
                        base[category.sort] = category;
                    }
                    else
                    {
                        category2.CopyFrom(category);
                    }
                }
            }
            return true;
        }

        public string Store()
        {
            return this.Store(Newtonsoft.Json.Formatting.None);
        }

        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            string str = null;
            JArray arrayJson = this.ToJArray();
            if (arrayJson != null)
            {
                str = arrayJson.ToString(formatting, new JsonConverter[0]);
            }
            return str;
        }

        public JArray ToJArray()
        {
            JArray array = new JArray();
            foreach (InfoAchievementCategory category in this.ToValueArray())
            {
                // Adds the string returned by Store, so each array element is a JSON string
                // holding a serialized category rather than a nested object.
                array.Add(category.Store());
            }
            return array;
        }

        public override string ToString()
        {
            // With three entries this gives "InfoAchievementCategory[3]".
            return string.Format("InfoAchievementCategory[{0}]", base.Count);
        }

        /// <summary>
        /// Forwards the interface call to the inherited ToValueArray.
        /// </summary>
        InfoAchievementCategory[] IJsonClassMap<InfoAchievementCategory>.ToValueArray()
        {
            return this.ToValueArray();
        }
    }
}
