/*
 * Collects InfoAchievement records in a two-level dictionary, first by iacsn and then by sort, and
 * loads them from or stores them to JSON. Load takes a JSON array of achievement objects or an
 * object whose property values are achievement objects, and returns false for other shapes or
 * errors. CopyFrom merges another map entry by entry, and Store writes an array built from each
 * achievement's Store text.
 */
namespace Info
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;

    public class InfoAchievementMap : MultiKeyDictionary<int, int, InfoAchievement>, IJsonClassMap, IJsonClassMap<InfoAchievement>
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
                // Non-object elements are skipped, because the as cast yields null and Parse
                // returns null. An element with iacsn 2 and sort 4 goes to base[2][4] and replaces
                // any earlier record with that pair. Entries added before an exception remain
                // after false is returned.
                foreach (JToken local1 in jArray)
                {
                    InfoAchievement achievement = InfoAchievement.Parse(local1 as JObject);
                    if (achievement != null)
                    {
                        base[achievement.iacsn][achievement.sort] = achievement;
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
                // Property names are not used as keys; each value is filed under its own iacsn and
                // sort.
                foreach (JProperty property in jObject.Values<JProperty>())
                {
                    JToken token = property.Value;
                    InfoAchievement achievement = InfoAchievement.Parse(token as JObject);
                    if (achievement != null)
                    {
                        base[achievement.iacsn][achievement.sort] = achievement;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool CopyFrom(InfoAchievementMap map)
        {
            if (map == null)
            {
                return false;
            }
            // For each record of the other map, a null from the lookup means the pair is missing,
            // and the incoming object itself is stored, shared between both maps. Otherwise the
            // existing record is updated in place through CopyFrom. Records found only in this map
            // stay.
            foreach (InfoAchievement achievement in map.CastValues())
            {
                if (achievement != null)
                {
                    InfoAchievement achievement2 = base[achievement.iacsn][achievement.sort];
                    if (achievement2 == null)
                    {
                        base[achievement.iacsn][achievement.sort] = achievement;
                    }
                    else
                    {
                        achievement2.CopyFrom(achievement);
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
            foreach (InfoAchievement achievement in this.ToValueArray())
            {
                // Adds the string returned by Store, so each array element is a JSON string
                // holding a serialized achievement rather than a nested object.
                array.Add(achievement.Store());
            }
            return array;
        }

        public override string ToString()
        {
            // Reports base.Count in brackets after the class name.
            return string.Format("InfoAchievement[{0}]", base.Count);
        }

        /// <summary>
        /// Forwards the interface call to the inherited ToValueArray.
        /// </summary>
        InfoAchievement[] IJsonClassMap<InfoAchievement>.ToValueArray()
        {
            return this.ToValueArray();
        }
    }
}
