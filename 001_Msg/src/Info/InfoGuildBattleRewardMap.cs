/*
 * Collects InfoGuildBattleReward records in a three-level dictionary keyed by igbrsn, rank_min and
 * rank_max. Load accepts JSON text, an array of record objects, or an object whose property values
 * are records. It adds to whatever the map already holds. Store writes the map out as a JSON array
 * built by ToJArray.
 */
namespace Info
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Runtime.CompilerServices;

    public class InfoGuildBattleRewardMap : MultiKeyDictionary<int, int, int, InfoGuildBattleReward>, IJsonClassMap, IJsonClassMap<InfoGuildBattleReward>
    {
        /// <summary>
        /// Swallows every parse error and returns false. Text that parses to something other than
        /// an array or object, such as a number, also returns false.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }
            try
            {
                JToken json = JToken.Parse(jsonText);
                if (json is JArray)
                {
                    return this.Load(json as JArray);
                }
                if (json is JObject)
                {
                    return this.Load(json as JObject);
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Stores each parsed record under its key path. An exception stops the loop and returns
        /// false, but records stored before it stay in the map.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken local in jArray)
                {
                    InfoGuildBattleReward reward = InfoGuildBattleReward.Parse(local as JObject);
                    // Records for which the bool conversion yields false are skipped.
                    if ((bool) reward)
                    {
                        base[reward.igbrsn][reward.rank_min][reward.rank_max] = reward;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public bool Load(JObject jObject)
        {
            try
            {
                // The property names are ignored: only each value's own key fields decide where
                // the record is stored.
                foreach (JProperty property in jObject.Values<JProperty>())
                {
                    JToken token = property.Value;
                    InfoGuildBattleReward reward = InfoGuildBattleReward.Parse(token as JObject);
                    if ((bool) reward)
                    {
                        base[reward.igbrsn][reward.rank_min][reward.rank_max] = reward;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// For a key that is already present, copies the fields into the existing instance, so
        /// outside references to it see the new values. Otherwise it stores the source's own
        /// instance, which both maps then share.
        /// </summary>
        public bool CopyFrom(InfoGuildBattleRewardMap map)
        {
            if (map == null)
            {
                return false;
            }
            foreach (InfoGuildBattleReward reward in map.CastValues())
            {
                if (reward == null)
                {
                    continue;
                }
                InfoGuildBattleReward reward2 = base[reward.igbrsn][reward.rank_min][reward.rank_max];
                if (reward2 == null)
                {
                    base[reward.igbrsn][reward.rank_min][reward.rank_max] = reward;
                    continue;
                }
                reward2.CopyFrom(reward);
            }
            return true;
        }

        public string Store()
        {
            return this.Store(Newtonsoft.Json.Formatting.None);
        }

        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            string text = null;
            JArray array = this.ToJArray();
            if (array != null)
            {
                text = array.ToString(formatting, new JsonConverter[0]);
            }
            return text;
        }

        public JArray ToJArray()
        {
            JArray array = new JArray();
            // Each element is the compact string from Store, so the array holds JSON text values
            // rather than nested objects.
            foreach (InfoGuildBattleReward reward in this.ToValueArray())
            {
                array.Add(reward.Store());
            }
            return array;
        }

        /// <summary>
        /// Shows the type name and base.Count, for example InfoGuildBattleReward[3] when Count is
        /// 3.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}[{1}]", typeof(InfoGuildBattleReward).Name, base.Count);
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the inherited ToValueArray.
        /// </summary>
        InfoGuildBattleReward[] IJsonClassMap<InfoGuildBattleReward>.ToValueArray()
        {
            return this.ToValueArray();
        }
    }
}
