/*
 * Keeps InfoStoryBattle records in a dictionary keyed by isbsn, filled from JSON text, a JArray or
 * a JObject and written back as a JArray. Load(string) chooses the path from the parsed token's
 * type, and both paths parse each record and store it under its own isbsn. CopyFrom merges another
 * map, reusing existing instances where the key is already present.
 */
namespace Info
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;

    public class InfoStoryBattleMap : SafeDictionary<int, InfoStoryBattle>, IJsonClassMap, IJsonClassMap<InfoStoryBattle>
    {
        /// <summary>
        /// Returns false for empty or "null" text, for a JSON value that is neither an array nor an
        /// object, and for any parse error, which is dropped silently.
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
                    // Elements that are not objects are skipped. Records sharing an isbsn leave
                    // the later one in the slot, and a record without an isbsn property is stored
                    // under 0.
                    InfoStoryBattle battle = InfoStoryBattle.Parse(token as JObject);
                    if (battle != null)
                    {
                        this[battle.isbsn] = battle;
                    }
                }
            }
            catch
            {
                // Records added before the exception remain in the map.
                return false;
            }
            return true;
        }

        public bool Load(JObject jObject)
        {
            try
            {
                // The object's own keys are not read; each value's isbsn decides where the record
                // goes.
                foreach (JProperty property in jObject.Values<JProperty>())
                {
                    JToken token = property.Value;
                    InfoStoryBattle battle = InfoStoryBattle.Parse(token as JObject);
                    if (battle != null)
                    {
                        this[battle.isbsn] = battle;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool CopyFrom(InfoStoryBattleMap map)
        {
            if (map == null)
            {
                return false;
            }
            // For a key not yet present, the source's instance itself is stored, so both maps then
            // share it. Otherwise the record already held is overwritten in place and keeps its
            // identity.
            foreach (InfoStoryBattle battle in map.Values)
            {
                if (battle != null)
                {
                    InfoStoryBattle battle2 = this[battle.isbsn];
                    if (battle2 == null)
                    {
                        this[battle.isbsn] = battle;
                        continue;
                    }
                    battle2.CopyFrom(battle);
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
            // Each entry is written as its Store() text, so the array holds strings of JSON rather
            // than objects.
            foreach (InfoStoryBattle battle in base.ToValueArray())
            {
                array.Add(battle.Store());
            }
            return array;
        }

        public override string ToString()
        {
            return string.Format("InfoStoryBattle[{0}]", base.Count);
        }

        InfoStoryBattle[] IJsonClassMap<InfoStoryBattle>.ToValueArray()
        {
            return base.ToValueArray();
        }
    }
}
