/*
 * Represents one arena ranking reward row keyed by iarrsn, holding a category, rank bounds, three
 * iisn/count pairs, five icsn/count pairs, gold, cash and spirit amounts, and ratio bounds.
 * Load(JObject) fills fields by matching JSON property names, and ToJObject writes the same names
 * back so Store and Load round-trip. Parse wraps construction plus Load for the map classes.
 * CopyFrom copies every field from another record so a map can update an existing instance in
 * place. The static Get_ helpers read a field from a possibly null record, returning a zero or
 * null default instead of throwing.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Info
{
    // PK : iarrsn
    [Serializable]
    public class InfoArenaRankingReward : NullCheck, IJsonClass, IJsonClassMapValue
    {
        /// <summary>
        /// Used by GetClassName and as the prefix of the label built by GetSource_title.
        /// </summary>
        public const string ClassName = "InfoArenaRankingReward";

        /// <summary>
        /// This is the primary key: GetPK1 returns it and the map classes store each record under
        /// it. Records that both leave it at 0 therefore land on the same key.
        /// </summary>
        public int iarrsn;
        public string title;
        /// <summary>
        /// Travels through JSON as a plain integer. Load casts whatever integer it reads, so values
        /// that match no named member are kept unchecked.
        /// </summary>
        public Enum.RewardCategory category;
        public int rank_min;
        public int rank_max;
        /// <summary>
        /// Each id field pairs with the count of the same suffix. Adding or renaming a field means
        /// changing the full constructor, Clear, the Load switch, ToJObject and CopyFrom together;
        /// otherwise the field silently drops out of loading, storing or copying.
        /// </summary>
        public int iisn1;
        public int iisn_cnt1;
        public int iisn2;
        public int iisn_cnt2;
        public int iisn3;
        public int iisn_cnt3;
        /// <summary>
        /// There are five icsn slots against three iisn slots. A slot absent from the JSON stays 0
        /// when loaded into a fresh record.
        /// </summary>
        public int icsn1;
        public int icsn_cnt1;
        public int icsn2;
        public int icsn_cnt2;
        public int icsn3;
        public int icsn_cnt3;
        public int icsn4;
        public int icsn_cnt4;
        public int icsn5;
        public int icsn_cnt5;
        /// <summary>
        /// These are plain amounts read and written under their own names. A missing property
        /// leaves the current value, which is 0 on a fresh record.
        /// </summary>
        public int reward_gold;
        public int reward_cash;
        public int reward_spirit;
        /// <summary>
        /// Like rank_min and rank_max, these bounds are only carried through load, store and copy;
        /// nothing here compares or validates them.
        /// </summary>
        public int rank_ratio_min;
        public int rank_ratio_max;

        /// <summary>
        /// Clear sets every field to the same zero or null value C# gives by default, so a new
        /// record has iarrsn 0 and a null title until loaded.
        /// </summary>
        public InfoArenaRankingReward()
        {
            Clear();
        }

        /// <summary>
        /// Arguments are taken in field declaration order. Since most are ints, passing two of them
        /// in swapped order still compiles, so callers must match this order exactly.
        /// </summary>
        public InfoArenaRankingReward(int iarrsn, string title, Enum.RewardCategory category, int rank_min, int rank_max, int iisn1, int iisn_cnt1, int iisn2, int iisn_cnt2, int iisn3, int iisn_cnt3, int icsn1, int icsn_cnt1, int icsn2, int icsn_cnt2, int icsn3, int icsn_cnt3, int icsn4, int icsn_cnt4, int icsn5, int icsn_cnt5, int reward_gold, int reward_cash, int reward_spirit, int rank_ratio_min, int rank_ratio_max)
        {
            this.iarrsn     = iarrsn    ;
            this.title      = title     ;
            this.category   = category  ;
            this.rank_min   = rank_min  ;
            this.rank_max   = rank_max  ;
            this.iisn1      = iisn1     ;
            this.iisn_cnt1  = iisn_cnt1 ;
            this.iisn2      = iisn2     ;
            this.iisn_cnt2  = iisn_cnt2 ;
            this.iisn3      = iisn3     ;
            this.iisn_cnt3  = iisn_cnt3 ;
            this.icsn1      = icsn1     ;
            this.icsn_cnt1  = icsn_cnt1 ;
            this.icsn2      = icsn2     ;
            this.icsn_cnt2  = icsn_cnt2 ;
            this.icsn3      = icsn3     ;
            this.icsn_cnt3  = icsn_cnt3 ;
            this.icsn4      = icsn4     ;
            this.icsn_cnt4  = icsn_cnt4 ;
            this.icsn5      = icsn5     ;
            this.icsn_cnt5  = icsn_cnt5 ;
            this.reward_gold    = reward_gold   ;
            this.reward_cash    = reward_cash   ;
            this.reward_spirit  = reward_spirit ;
            this.rank_ratio_min = rank_ratio_min;
            this.rank_ratio_max = rank_ratio_max;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// These static null-safe readers return the field of a non-null record, or a default of 0,
        /// null or category 0 for a null one; for example, Get_iarrsn(null) gives 0.
        /// </summary>
        public static int Get_iarrsn(InfoArenaRankingReward value)
        {
            return (value != null) ? value.iarrsn : 0;
        }

        public static string Get_title(InfoArenaRankingReward value)
        {
            return (value != null) ? value.title : null;
        }

        /// <summary>
        /// Builds a label naming the field and the row key; for example, iarrsn 12 gives
        /// "InfoArenaRankingReward.title.iarrsn=12".
        /// </summary>
        public string GetSource_title()
        {
            string source = GetClassName() + ".title";
            source += ".iarrsn=" + GetPK1().ToString();
            return source;
        }

        public static Enum.RewardCategory Get_category(InfoArenaRankingReward value)
        {
            return (value != null) ? value.category : (Enum.RewardCategory)0;
        }

        public static int Get_rank_min(InfoArenaRankingReward value)
        {
            return (value != null) ? value.rank_min : 0;
        }

        public static int Get_rank_max(InfoArenaRankingReward value)
        {
            return (value != null) ? value.rank_max : 0;
        }

        public static int Get_iisn1(InfoArenaRankingReward value)
        {
            return (value != null) ? value.iisn1 : 0;
        }

        public static int Get_iisn_cnt1(InfoArenaRankingReward value)
        {
            return (value != null) ? value.iisn_cnt1 : 0;
        }

        public static int Get_iisn2(InfoArenaRankingReward value)
        {
            return (value != null) ? value.iisn2 : 0;
        }

        public static int Get_iisn_cnt2(InfoArenaRankingReward value)
        {
            return (value != null) ? value.iisn_cnt2 : 0;
        }

        public static int Get_iisn3(InfoArenaRankingReward value)
        {
            return (value != null) ? value.iisn3 : 0;
        }

        public static int Get_iisn_cnt3(InfoArenaRankingReward value)
        {
            return (value != null) ? value.iisn_cnt3 : 0;
        }

        public static int Get_icsn1(InfoArenaRankingReward value)
        {
            return (value != null) ? value.icsn1 : 0;
        }

        public static int Get_icsn_cnt1(InfoArenaRankingReward value)
        {
            return (value != null) ? value.icsn_cnt1 : 0;
        }

        public static int Get_icsn2(InfoArenaRankingReward value)
        {
            return (value != null) ? value.icsn2 : 0;
        }

        public static int Get_icsn_cnt2(InfoArenaRankingReward value)
        {
            return (value != null) ? value.icsn_cnt2 : 0;
        }

        public static int Get_icsn3(InfoArenaRankingReward value)
        {
            return (value != null) ? value.icsn3 : 0;
        }

        public static int Get_icsn_cnt3(InfoArenaRankingReward value)
        {
            return (value != null) ? value.icsn_cnt3 : 0;
        }

        public static int Get_icsn4(InfoArenaRankingReward value)
        {
            return (value != null) ? value.icsn4 : 0;
        }

        public static int Get_icsn_cnt4(InfoArenaRankingReward value)
        {
            return (value != null) ? value.icsn_cnt4 : 0;
        }

        public static int Get_icsn5(InfoArenaRankingReward value)
        {
            return (value != null) ? value.icsn5 : 0;
        }

        public static int Get_icsn_cnt5(InfoArenaRankingReward value)
        {
            return (value != null) ? value.icsn_cnt5 : 0;
        }

        public static int Get_reward_gold(InfoArenaRankingReward value)
        {
            return (value != null) ? value.reward_gold : 0;
        }

        public static int Get_reward_cash(InfoArenaRankingReward value)
        {
            return (value != null) ? value.reward_cash : 0;
        }

        public static int Get_reward_spirit(InfoArenaRankingReward value)
        {
            return (value != null) ? value.reward_spirit : 0;
        }

        /// <summary>
        /// Get_rank_ratio_min(null) gives 0, which cannot be told apart from a stored 0.
        /// </summary>
        public static int Get_rank_ratio_min(InfoArenaRankingReward value)
        {
            return (value != null) ? value.rank_ratio_min : 0;
        }

        public static int Get_rank_ratio_max(InfoArenaRankingReward value)
        {
            return (value != null) ? value.rank_ratio_max : 0;
        }

        /// <summary>
        /// Returns null only for null, empty or "null" text, and any other text yields a record. If
        /// the text does not parse as an object, Load logs warnings and returns false; this method
        /// ignores that result and hands back a record with every field at its default.
        /// </summary>
        public static InfoArenaRankingReward Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;
            InfoArenaRankingReward value = new InfoArenaRankingReward();
            value.Load(jsonText);
            return value;
        }

        /// <summary>
        /// Fields whose names are absent from the object keep the defaults set by the constructor's
        /// Clear.
        /// </summary>
        public static InfoArenaRankingReward Parse(JObject json)
        {
            if (json == null)
                return null;
            InfoArenaRankingReward value = new InfoArenaRankingReward();
            value.Load(json);
            return value;
        }

        /// <summary>
        /// Resets every field. Load does not call it, so call it before reloading a record that
        /// should not keep old values.
        /// </summary>
        public void Clear()
        {
            this.iarrsn = 0;
            this.title = null;
            this.category = (Enum.RewardCategory)0;
            this.rank_min = 0;
            this.rank_max = 0;
            this.iisn1 = 0;
            this.iisn_cnt1 = 0;
            this.iisn2 = 0;
            this.iisn_cnt2 = 0;
            this.iisn3 = 0;
            this.iisn_cnt3 = 0;
            this.icsn1 = 0;
            this.icsn_cnt1 = 0;
            this.icsn2 = 0;
            this.icsn_cnt2 = 0;
            this.icsn3 = 0;
            this.icsn_cnt3 = 0;
            this.icsn4 = 0;
            this.icsn_cnt4 = 0;
            this.icsn5 = 0;
            this.icsn_cnt5 = 0;
            this.reward_gold = 0;
            this.reward_cash = 0;
            this.reward_spirit = 0;
            this.rank_ratio_min = 0;
            this.rank_ratio_max = 0;
        }

        /// <summary>
        /// Returns the single key field, which GetSource_title uses for its label.
        /// </summary>
        public int GetPK1()
        {
            return this.iarrsn;
        }

        /// <summary>
        /// Takes the JSON text of one object; null, empty or "null" text returns false with no
        /// warning.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;
            // Stays null when parsing fails, including for valid JSON that is an array or a bare
            // value rather than an object. The call below then logs a second warning and returns
            // false without touching any field.
            JObject json = null;
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception ex)
            {
                Debug.LogWarning(ex.ToString());
            }
            return Load(json);
        }

        /// <summary>
        /// Assigns only the fields whose names appear, so loading into a used record merges with
        /// its current values rather than replacing them. Returns false only for a null object.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoArenaRankingReward.Load : Cannot load JObject(null)!");
                return false;
            }
            // Walks the object's children as a sibling chain from First through Next. Each child
            // of a JObject is a property, which the check below confirms before casting.
            for (JToken cur = json.First; cur != null; cur = cur.Next)
            {
                if (cur is JProperty)
                {
                    JProperty data        = cur as JProperty;
                    string    memberName  = data.Name;
                    JToken    memberValue = data.Value;
                    switch (memberName)
                    {
                        case "iarrsn":
                            // Numeric conversion is delegated to JsonClassUtil. The same helper
                            // handles every int field below, so changes to it affect them all.
                            this.iarrsn = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "title":
                            // title is the only text field; all the others go through the integer
                            // helper.
                            this.title = JsonClassUtil.ToString(memberValue);
                            break;
                        case "category":
                            // The integer is cast without a range check, so it round-trips with
                            // the int written by ToJObject.
                            this.category = (Enum.RewardCategory)JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "rank_min":
                            this.rank_min = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "rank_max":
                            this.rank_max = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "iisn1":
                            this.iisn1 = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "iisn_cnt1":
                            this.iisn_cnt1 = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "iisn2":
                            this.iisn2 = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "iisn_cnt2":
                            this.iisn_cnt2 = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "iisn3":
                            this.iisn3 = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "iisn_cnt3":
                            this.iisn_cnt3 = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "icsn1":
                            this.icsn1 = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "icsn_cnt1":
                            this.icsn_cnt1 = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "icsn2":
                            this.icsn2 = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "icsn_cnt2":
                            this.icsn_cnt2 = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "icsn3":
                            this.icsn3 = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "icsn_cnt3":
                            this.icsn_cnt3 = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "icsn4":
                            this.icsn4 = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "icsn_cnt4":
                            this.icsn_cnt4 = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "icsn5":
                            this.icsn5 = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "icsn_cnt5":
                            this.icsn_cnt5 = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "reward_gold":
                            this.reward_gold = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "reward_cash":
                            this.reward_cash = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "reward_spirit":
                            this.reward_spirit = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "rank_ratio_min":
                            this.rank_ratio_min = JsonClassUtil.ToInteger(memberValue);
                            break;
                        case "rank_ratio_max":
                            this.rank_ratio_max = JsonClassUtil.ToInteger(memberValue);
                            break;
                        // Unknown property names are ignored, so extra JSON fields neither fail
                        // the load nor change the record.
                        default:
                            break;
                    }
                }
            }
            // Returns true even when no property matched a known field.
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        /// <summary>
        /// Returns null when ToJObject returned null. Formatting.None, used by Store(), gives
        /// compact single-line text.
        /// </summary>
        public string Store(Formatting formatting)
        {
            string text = null;
            // The JObject is rebuilt on each call, so the text reflects the current field values.
            JObject jObject = ToJObject();
            if (jObject != null)
            {
                text = jObject.ToString(formatting);
            }
            return text;
        }

        /// <summary>
        /// Writes every field under the same name Load reads, with category as its integer value,
        /// so Load on this output restores all fields. Any exception while building returns null
        /// instead of a partial object.
        /// </summary>
        public JObject ToJObject()
        {
            JObject jObject = null;
            try
            {
                jObject = new JObject();
                jObject.Add("iarrsn", (JToken)this.iarrsn);
                jObject.Add("title" , (JToken)this.title );
                jObject.Add("category", (JToken)((int)this.category));
                jObject.Add("rank_min", (JToken)this.rank_min);
                jObject.Add("rank_max", (JToken)this.rank_max);
                jObject.Add("iisn1"    , (JToken)this.iisn1    );
                jObject.Add("iisn_cnt1", (JToken)this.iisn_cnt1);
                jObject.Add("iisn2"    , (JToken)this.iisn2    );
                jObject.Add("iisn_cnt2", (JToken)this.iisn_cnt2);
                jObject.Add("iisn3"    , (JToken)this.iisn3    );
                jObject.Add("iisn_cnt3", (JToken)this.iisn_cnt3);
                jObject.Add("icsn1"    , (JToken)this.icsn1    );
                jObject.Add("icsn_cnt1", (JToken)this.icsn_cnt1);
                jObject.Add("icsn2"    , (JToken)this.icsn2    );
                jObject.Add("icsn_cnt2", (JToken)this.icsn_cnt2);
                jObject.Add("icsn3"    , (JToken)this.icsn3    );
                jObject.Add("icsn_cnt3", (JToken)this.icsn_cnt3);
                jObject.Add("icsn4"    , (JToken)this.icsn4    );
                jObject.Add("icsn_cnt4", (JToken)this.icsn_cnt4);
                jObject.Add("icsn5"    , (JToken)this.icsn5    );
                jObject.Add("icsn_cnt5", (JToken)this.icsn_cnt5);
                jObject.Add("reward_gold"  , (JToken)this.reward_gold  );
                jObject.Add("reward_cash"  , (JToken)this.reward_cash  );
                jObject.Add("reward_spirit", (JToken)this.reward_spirit);
                jObject.Add("rank_ratio_min", (JToken)this.rank_ratio_min);
                jObject.Add("rank_ratio_max", (JToken)this.rank_ratio_max);
            }
            catch
            {
                return null;
            }
            return jObject;
        }

        private static Dictionary<string, int> eq;

        /// <summary>
        /// Accepts only an InfoArenaRankingReward; any other type, or null, returns false and
        /// leaves this record unchanged.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is InfoArenaRankingReward)
                return CopyFrom((InfoArenaRankingReward)value);
            return false;
        }

        /// <summary>
        /// Copies every field including the iarrsn key. Copying from a record with a different key
        /// therefore changes this record's key value while a map still holds it under the old one.
        /// </summary>
        public bool CopyFrom(InfoArenaRankingReward value)
        {
            if (value == null)
                return false;
            // Fields are copied in declaration order; title shares the same immutable string.
            this.iarrsn     = value.iarrsn    ;
            this.title      = value.title     ;
            this.category   = value.category  ;
            this.rank_min   = value.rank_min  ;
            this.rank_max   = value.rank_max  ;
            this.iisn1      = value.iisn1     ;
            this.iisn_cnt1  = value.iisn_cnt1 ;
            this.iisn2      = value.iisn2     ;
            this.iisn_cnt2  = value.iisn_cnt2 ;
            this.iisn3      = value.iisn3     ;
            this.iisn_cnt3  = value.iisn_cnt3 ;
            this.icsn1      = value.icsn1     ;
            this.icsn_cnt1  = value.icsn_cnt1 ;
            this.icsn2      = value.icsn2     ;
            this.icsn_cnt2  = value.icsn_cnt2 ;
            this.icsn3      = value.icsn3     ;
            this.icsn_cnt3  = value.icsn_cnt3 ;
            this.icsn4      = value.icsn4     ;
            this.icsn_cnt4  = value.icsn_cnt4 ;
            this.icsn5      = value.icsn5     ;
            this.icsn_cnt5  = value.icsn_cnt5 ;
            this.reward_gold    = value.reward_gold   ;
            this.reward_cash    = value.reward_cash   ;
            this.reward_spirit  = value.reward_spirit ;
            this.rank_ratio_min = value.rank_ratio_min;
            this.rank_ratio_max = value.rank_ratio_max;
            return true;
        }
    }
}
