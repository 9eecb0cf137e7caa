/*
 * Keeps GuildGuardian records in a dictionary keyed by each record's ggsn value, and moves them to
 * and from JSON. Load(string) parses the text and passes an array or an object to the matching
 * Load overload. Each overload runs every element through GuildGuardian.Parse and files the result
 * under its ggsn. Store and ToJArray go the other way and always emit an array. CopyFrom merges
 * another map into this one, updating in place the records that already exist.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;
namespace Data
{
    public class GuildGuardianMap : SafeDictionary<int, GuildGuardian>, IJsonClassMap, IJsonClassMap<GuildGuardian>
    {
        public GuildGuardianMap()
        {
        }

        /// <summary>
        /// Malformed text and JSON scalars both end in false, and the parse exception is swallowed
        /// without logging.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;
            try
            {
                JToken jToken = JToken.Parse(jsonText);
                if (jToken is JArray)
                    return Load(jToken as JArray);
                if (jToken is JObject)
                    return Load(jToken as JObject);
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Elements that are not objects become null through the as-cast and are skipped. A later
        /// element with the same ggsn replaces an earlier one. If an element throws part way
        /// through, the records added before it stay and the method returns false.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken jToken in jArray)
                {
                    GuildGuardian guildguardian = GuildGuardian.Parse(jToken as JObject);
                    if (guildguardian)
                        this[guildguardian.ggsn] = guildguardian;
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
                // Property names are ignored, so each record is keyed only by its own ggsn value.
                foreach (JProperty jProperty in jObject.Values<JProperty>())
                {
                    JToken jToken = jProperty.Value;
                    GuildGuardian guildguardian = GuildGuardian.Parse(jToken as JObject);
                    if (guildguardian)
                        this[guildguardian.ggsn] = guildguardian;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A null from this[value.ggsn] is taken as no entry, so the source's own instance is
        /// stored and both maps then share it. Otherwise the existing record copies the fields.
        /// Entries that are absent from the source are kept.
        /// </summary>
        public bool CopyFrom(GuildGuardianMap map)
        {
            if (map == null)
                return false;
            foreach (GuildGuardian value in map.Values)
            {
                if (value == null)
                    continue;
                GuildGuardian guildguardian = this[value.ggsn];
                if (guildguardian == null)
                    this[value.ggsn] = value;
                else
                    guildguardian.CopyFrom(value);
            }
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JArray jArray = ToJArray();
            if (jArray != null)
                jsonText = jArray.ToString(formatting);
            return jsonText;
        }

        public JArray ToJArray()
        {
            JArray jArray = new JArray();
            // Each element is the record's ToJObject(), so the array holds one
            // JSON object per record.
            foreach (GuildGuardian guildguardian in ToValueArray())
                jArray.Add(guildguardian.ToJObject());
            return jArray;
        }

        public override string ToString()
        {
            // Shows only the entry count, for example "GuildGuardian[3]" for three records.
            return String.Format("GuildGuardian[{0}]", Count);
        }

        /// <summary>
        /// Meets the generic interface by forwarding to the inherited ToValueArray.
        /// </summary>
        GuildGuardian[] IJsonClassMap<GuildGuardian>.ToValueArray()
        {
            return ToValueArray();
        }
    }
}
