/*
 * Represents one InfoCardStrengthenReqCard row of four integer fields and converts it to and from
 * JSON objects named after those fields. A fresh instance starts at zeros through Clear, and Load
 * overwrites only the fields present in the JSON. ToJObject writes all four back, so Store output
 * loads back to the same values. GetPK1 reports icsrcsn as the record's key, and the static Parse
 * and Get_ helpers accept null without throwing.
 */
namespace Info
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using UnityEngine;

    [Serializable]
    public class InfoCardStrengthenReqCard : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public const string ClassName = "InfoCardStrengthenReqCard";
        /// <summary>
        /// Record key, returned by GetPK1.
        /// </summary>
        public int icsrcsn;
        /// <summary>
        /// base_rare, base_attrtype and icsn are stored and serialized as given; no check links
        /// them or limits their range.
        /// </summary>
        public int base_rare;
        public int base_attrtype;
        public int icsn;

        public InfoCardStrengthenReqCard()
        {
            this.Clear();
        }

        /// <summary>
        /// Assigns every field directly, so Clear is not called.
        /// </summary>
        public InfoCardStrengthenReqCard(int icsrcsn, int base_rare, int base_attrtype, int icsn)
        {
            this.icsrcsn = icsrcsn;
            this.base_rare = base_rare;
            this.base_attrtype = base_attrtype;
            this.icsn = icsn;
        }

        public string GetClassName()
        {
            return "InfoCardStrengthenReqCard";
        }

        /// <summary>
        /// Each static Get_ helper returns 0 for a null record, which cannot be told apart from a
        /// stored 0.
        /// </summary>
        public static int Get_base_attrtype(InfoCardStrengthenReqCard value)
        {
            if (value != null)
            {
                return value.base_attrtype;
            }
            return 0;
        }

        public static int Get_base_rare(InfoCardStrengthenReqCard value)
        {
            if (value != null)
            {
                return value.base_rare;
            }
            return 0;
        }

        public static int Get_icsn(InfoCardStrengthenReqCard value)
        {
            if (value != null)
            {
                return value.icsn;
            }
            return 0;
        }

        public static int Get_icsrcsn(InfoCardStrengthenReqCard value)
        {
            if (value != null)
            {
                return value.icsrcsn;
            }
            return 0;
        }

        /// <summary>
        /// Only null, empty or "null" text returns null. Malformed JSON still gives an all-zero
        /// record once Load has logged its warnings.
        /// </summary>
        public static InfoCardStrengthenReqCard Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return null;
            }
            InfoCardStrengthenReqCard card = new InfoCardStrengthenReqCard();
            card.Load(jsonText);
            return card;
        }

        /// <summary>
        /// A JObject with no recognized names also gives an all-zero record, not null.
        /// </summary>
        public static InfoCardStrengthenReqCard Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }
            InfoCardStrengthenReqCard card = new InfoCardStrengthenReqCard();
            card.Load(json);
            return card;
        }

        public void Clear()
        {
            this.icsrcsn = 0;
            this.base_rare = 0;
            this.base_attrtype = 0;
            this.icsn = 0;
        }

        public int GetPK1()
        {
            return this.icsrcsn;
        }

        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }
            // Remains null if JObject.Parse throws, so the following Load(JObject) logs a second
            // warning and returns false.
            JObject json = null;
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception exception)
            {
                Debug.LogWarning(exception.ToString());
            }
            return this.Load(json);
        }

        /// <summary>
        /// Fields not named in the JSON keep their current values, since nothing is reset first. On
        /// a fresh instance, {"icsrcsn":7,"icsn":12} gives icsrcsn 7, icsn 12 and zeros for
        /// base_rare and base_attrtype.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoCardStrengthenReqCard.Load : Cannot load JObject(null)!");
                return false;
            }
            for (JToken token = json.First; token != null; token = token.Next)
            {
                if (token is JProperty)
                {
                    JProperty property = token as JProperty;
                    string name = property.Name;
                    JToken token2 = property.Value;
                    string str2 = name;
                    if (str2 != null)
                    {
                        // Only exact, case-sensitive name matches count; other properties are
                        // ignored.
                        if (!(str2 == "icsrcsn"))
                        {
                            if (str2 == "base_rare")
                            {
                                this.base_rare = JsonClassUtil.ToInteger(token2);
                                continue;
                            }
                            if (str2 == "base_attrtype")
                            {
                                this.base_attrtype = JsonClassUtil.ToInteger(token2);
                                continue;
                            }
                            if (str2 == "icsn")
                            {
                                this.icsn = JsonClassUtil.ToInteger(token2);
                                continue;
                            }
                        }
                        else
                        {
                            this.icsrcsn = JsonClassUtil.ToInteger(token2);
                            continue;
                        }
                    }
                }
            }
            // Returns true even if no known property was found.
            return true;
        }

        public string Store()
        {
            return this.Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string str = null;
            JObject o = this.ToJObject();
            if (o != null)
            {
                str = o.ToString(formatting, new JsonConverter[0]);
            }
            return str;
        }

        /// <summary>
        /// Property names match those that Load reads, so the output round-trips. Any failure while
        /// building returns null, and Store then returns null.
        /// </summary>
        public JObject ToJObject()
        {
            JObject obj2 = null;
            try
            {
                obj2 = new JObject();
                obj2.Add("icsrcsn", this.icsrcsn);
                obj2.Add("base_rare", this.base_rare);
                obj2.Add("base_attrtype", this.base_attrtype);
                obj2.Add("icsn", this.icsn);
            }
            catch
            {
                return null;
            }
            return obj2;
        }

        /// <summary>
        /// Null, or a value of another type, returns false and copies nothing.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is InfoCardStrengthenReqCard)
            {
                return this.CopyFrom((InfoCardStrengthenReqCard) value);
            }
            return false;
        }

        public bool CopyFrom(InfoCardStrengthenReqCard value)
        {
            if (value == null)
            {
                return false;
            }
            // icsrcsn is copied along with the other fields, so the target takes on the source's
            // key.
            this.icsrcsn = value.icsrcsn;
            this.base_rare = value.base_rare;
            this.base_attrtype = value.base_attrtype;
            this.icsn = value.icsn;
            return true;
        }
    }
}
