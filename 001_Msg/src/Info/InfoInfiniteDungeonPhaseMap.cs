/*
 * Holds InfoInfiniteDungeonPhase records in a two-level map, indexed first by iidpsn and then by
 * phase, and converts the set to and from JSON. Load(string) parses the text once and passes an
 * array or object root to the matching overload. That overload builds each record with
 * InfoInfiniteDungeonPhase.Parse and files it at [iidpsn][phase]. Loading and CopyFrom merge into
 * existing entries without clearing, and Store writes all records as one flat JSON array that
 * Load(string) accepts again.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
    public class InfoInfiniteDungeonPhaseMap : MultiKeyDictionary<int, int, InfoInfiniteDungeonPhase>, IJsonClassMap, IJsonClassMap<InfoInfiniteDungeonPhase>
    {
        public InfoInfiniteDungeonPhaseMap()
        {
        }
        /// <summary>
        /// Returns false for empty text, "null", a parse error, or a root other than an array or
        /// object; the exception itself is discarded.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return false;
            }
            try
            {
                JToken jtoken = JToken.Parse(jsonText);
                if (jtoken is JArray)
                {
                    return Load((JArray)jtoken);
                }
                if (jtoken is JObject)
                {
                    return Load((JObject)jtoken);
                }
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Non-object elements reach Parse as null, and Parse returns null for them. A repeated
        /// (iidpsn, phase) pair replaces the earlier record, while the same iidpsn with a different
        /// phase adds a second entry. An exception ends the loop with false but keeps what was
        /// already stored.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken jtoken in jArray)
                {
                    InfoInfiniteDungeonPhase infoInfiniteDungeonPhase = InfoInfiniteDungeonPhase.Parse(jtoken as JObject);
                    if (infoInfiniteDungeonPhase)
                    {
                        this[infoInfiniteDungeonPhase.iidpsn][infoInfiniteDungeonPhase.phase] = infoInfiniteDungeonPhase;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Property names are ignored; the key comes from each record's own iidpsn and phase
        /// fields.
        /// </summary>
        public bool Load(JObject jObject)
        {
            try
            {
                foreach (JProperty jproperty in jObject.Values<JProperty>())
                {
                    JToken value = jproperty.Value;
                    InfoInfiniteDungeonPhase infoInfiniteDungeonPhase = InfoInfiniteDungeonPhase.Parse(value as JObject);
                    if (infoInfiniteDungeonPhase)
                    {
                        this[infoInfiniteDungeonPhase.iidpsn][infoInfiniteDungeonPhase.phase] = infoInfiniteDungeonPhase;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Walks the source records through CastValues. Pairs not yet present receive the source
        /// instance itself, which both maps then share. Pairs already present keep their instance
        /// and get all four fields copied.
        /// </summary>
        public bool CopyFrom(InfoInfiniteDungeonPhaseMap map)
        {
            if (map == null)
            {
                return false;
            }
            foreach (InfoInfiniteDungeonPhase infoInfiniteDungeonPhase in map.CastValues())
            {
                if (infoInfiniteDungeonPhase != null)
                {
                    InfoInfiniteDungeonPhase infoInfiniteDungeonPhase2 = this[infoInfiniteDungeonPhase.iidpsn][infoInfiniteDungeonPhase.phase];
                    if (infoInfiniteDungeonPhase2 == null)
                    {
                        this[infoInfiniteDungeonPhase.iidpsn][infoInfiniteDungeonPhase.phase] = infoInfiniteDungeonPhase;
                    }
                    else
                    {
                        infoInfiniteDungeonPhase2.CopyFrom(infoInfiniteDungeonPhase);
                    }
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
            string result = null;
            JArray jarray = ToJArray();
            if (jarray != null)
            {
                result = jarray.ToString(formatting, new JsonConverter[0]);
            }
            return result;
        }
        /// <summary>
        /// The array is flat: the two-level keys are not written separately, but each record's
        /// iidpsn and phase fields carry them, and Load uses those fields to rebuild the nesting.
        /// </summary>
        public JArray ToJArray()
        {
            JArray jarray = new JArray();
            foreach (InfoInfiniteDungeonPhase infoInfiniteDungeonPhase in ToValueArray())
            {
                // Each element is the record's JSON object (ToJObject).
                jarray.Add(infoInfiniteDungeonPhase.ToJObject());
            }
            return jarray;
        }
        public override string ToString()
        {
            return string.Format("InfoInfiniteDungeonPhase[{0}]", Count);
        }
        InfoInfiniteDungeonPhase[] IJsonClassMap<InfoInfiniteDungeonPhase>.ToValueArray()
        {
            return ToValueArray();
        }
    }
}
