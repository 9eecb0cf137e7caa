/*
 * Holds one guild battle reward record as 39 integer fields. Three of them are key fields: igbrsn,
 * rank_min and rank_max. The rest form a win set and a lose set, each with gold and cash amounts,
 * three numbered iisn/count pairs and five numbered icsn/count pairs. Parse turns JSON into a
 * record by building a zeroed instance and passing it to Load, and ToJObject and Store turn a
 * record back into JSON. Load overwrites only the fields whose property names it finds, so the
 * zeroing done by Clear decides the value of any missing property.
 */
namespace Info
{
    using Newtonsoft.Json.Linq;
    using System;
    using UnityEngine;

    [Serializable]
    public class InfoGuildBattleReward : NullCheck, IJsonClass, IJsonClassMapValue
    {
        /// <summary>
        /// Equals the literal that GetClassName returns, but GetClassName does not read this
        /// constant, so a rename must update both.
        /// </summary>
        public const string ClassName = "InfoGuildBattleReward";
        /// <summary>
        /// First key field, returned by GetPK1 and used by InfoGuildBattleRewardMap as the
        /// outermost key.
        /// </summary>
        public int igbrsn;
        /// <summary>
        /// Second key field, returned by GetPK2 and used as the middle map key.
        /// </summary>
        public int rank_min;
        /// <summary>
        /// Third key field, returned by GetPK3 and used as the innermost map key.
        /// </summary>
        public int rank_max;
        /// <summary>
        /// The win-side fields run from here to win_icsn_cnt5. Every field name is also the JSON
        /// property name used by Load and ToJObject, so renaming a field means changing both string
        /// keys too.
        /// </summary>
        public int win_reward_gold;
        public int win_reward_cash;
        public int win_iisn1;
        /// <summary>
        /// Goes with win_iisn1 by number only: the class stores, loads and copies the two
        /// independently.
        /// </summary>
        public int win_iisn_cnt1;
        public int win_iisn2;
        public int win_iisn_cnt2;
        public int win_iisn3;
        public int win_iisn_cnt3;
        /// <summary>
        /// The icsn slots run to five on each side, while the iisn slots stop at three.
        /// </summary>
        public int win_icsn1;
        public int win_icsn_cnt1;
        public int win_icsn2;
        public int win_icsn_cnt2;
        public int win_icsn3;
        public int win_icsn_cnt3;
        public int win_icsn4;
        public int win_icsn_cnt4;
        public int win_icsn5;
        public int win_icsn_cnt5;
        /// <summary>
        /// The lose-side fields mirror the win-side layout field for field, with the lose_ prefix
        /// in both field names and JSON keys.
        /// </summary>
        public int lose_reward_gold;
        public int lose_reward_cash;
        public int lose_iisn1;
        public int lose_iisn_cnt1;
        public int lose_iisn2;
        public int lose_iisn_cnt2;
        public int lose_iisn3;
        public int lose_iisn_cnt3;
        public int lose_icsn1;
        public int lose_icsn_cnt1;
        public int lose_icsn2;
        public int lose_icsn_cnt2;
        public int lose_icsn3;
        public int lose_icsn_cnt3;
        public int lose_icsn4;
        public int lose_icsn_cnt4;
        public int lose_icsn5;
        public int lose_icsn_cnt5;

        /// <summary>
        /// Calls Clear so that every field starts at 0. Parse relies on this, because Load leaves a
        /// field untouched when its property is missing.
        /// </summary>
        public InfoGuildBattleReward()
        {
            this.Clear();
        }

        /// <summary>
        /// Positional constructor taking all 39 fields in declaration order. It needs no Clear
        /// because it assigns every field. Since every parameter is an int, swapping two arguments
        /// still compiles, so call sites must keep this exact order.
        /// </summary>
        public InfoGuildBattleReward(int igbrsn, int rank_min, int rank_max, int win_reward_gold, int win_reward_cash, int win_iisn1, int win_iisn_cnt1, int win_iisn2, int win_iisn_cnt2, int win_iisn3, int win_iisn_cnt3, int win_icsn1, int win_icsn_cnt1, int win_icsn2, int win_icsn_cnt2, int win_icsn3, int win_icsn_cnt3, int win_icsn4, int win_icsn_cnt4, int win_icsn5, int win_icsn_cnt5, int lose_reward_gold, int lose_reward_cash, int lose_iisn1, int lose_iisn_cnt1, int lose_iisn2, int lose_iisn_cnt2, int lose_iisn3, int lose_iisn_cnt3, int lose_icsn1, int lose_icsn_cnt1, int lose_icsn2, int lose_icsn_cnt2, int lose_icsn3, int lose_icsn_cnt3, int lose_icsn4, int lose_icsn_cnt4, int lose_icsn5, int lose_icsn_cnt5)
        {
            this.igbrsn = igbrsn;
            this.rank_min = rank_min;
            this.rank_max = rank_max;
            this.win_reward_gold = win_reward_gold;
            this.win_reward_cash = win_reward_cash;
            this.win_iisn1 = win_iisn1;
            this.win_iisn_cnt1 = win_iisn_cnt1;
            this.win_iisn2 = win_iisn2;
            this.win_iisn_cnt2 = win_iisn_cnt2;
            this.win_iisn3 = win_iisn3;
            this.win_iisn_cnt3 = win_iisn_cnt3;
            this.win_icsn1 = win_icsn1;
            this.win_icsn_cnt1 = win_icsn_cnt1;
            this.win_icsn2 = win_icsn2;
            this.win_icsn_cnt2 = win_icsn_cnt2;
            this.win_icsn3 = win_icsn3;
            this.win_icsn_cnt3 = win_icsn_cnt3;
            this.win_icsn4 = win_icsn4;
            this.win_icsn_cnt4 = win_icsn_cnt4;
            this.win_icsn5 = win_icsn5;
            this.win_icsn_cnt5 = win_icsn_cnt5;
            this.lose_reward_gold = lose_reward_gold;
            this.lose_reward_cash = lose_reward_cash;
            this.lose_iisn1 = lose_iisn1;
            this.lose_iisn_cnt1 = lose_iisn_cnt1;
            this.lose_iisn2 = lose_iisn2;
            this.lose_iisn_cnt2 = lose_iisn_cnt2;
            this.lose_iisn3 = lose_iisn3;
            this.lose_iisn_cnt3 = lose_iisn_cnt3;
            this.lose_icsn1 = lose_icsn1;
            this.lose_icsn_cnt1 = lose_icsn_cnt1;
            this.lose_icsn2 = lose_icsn2;
            this.lose_icsn_cnt2 = lose_icsn_cnt2;
            this.lose_icsn3 = lose_icsn3;
            this.lose_icsn_cnt3 = lose_icsn_cnt3;
            this.lose_icsn4 = lose_icsn4;
            this.lose_icsn_cnt4 = lose_icsn_cnt4;
            this.lose_icsn5 = lose_icsn5;
            this.lose_icsn_cnt5 = lose_icsn_cnt5;
        }

        /// <summary>
        /// Returns a literal that matches ClassName rather than reading the constant.
        /// </summary>
        public string GetClassName()
        {
            return "InfoGuildBattleReward";
        }

        /// <summary>
        /// Each Get_ accessor below maps a null record to 0, so a caller cannot tell a missing
        /// record from one whose field holds 0. For example, Get_rank_max(null) and Get_rank_max of
        /// a freshly constructed record both return 0.
        /// </summary>
        public static int Get_igbrsn(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.igbrsn : 0);
        }

        public static int Get_rank_min(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.rank_min : 0);
        }

        public static int Get_rank_max(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.rank_max : 0);
        }

        public static int Get_win_reward_gold(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.win_reward_gold : 0);
        }

        public static int Get_win_reward_cash(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.win_reward_cash : 0);
        }

        public static int Get_win_iisn1(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.win_iisn1 : 0);
        }

        public static int Get_win_iisn_cnt1(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.win_iisn_cnt1 : 0);
        }

        public static int Get_win_iisn2(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.win_iisn2 : 0);
        }

        public static int Get_win_iisn_cnt2(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.win_iisn_cnt2 : 0);
        }

        public static int Get_win_iisn3(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.win_iisn3 : 0);
        }

        public static int Get_win_iisn_cnt3(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.win_iisn_cnt3 : 0);
        }

        public static int Get_win_icsn1(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.win_icsn1 : 0);
        }

        public static int Get_win_icsn_cnt1(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.win_icsn_cnt1 : 0);
        }

        public static int Get_win_icsn2(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.win_icsn2 : 0);
        }

        public static int Get_win_icsn_cnt2(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.win_icsn_cnt2 : 0);
        }

        public static int Get_win_icsn3(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.win_icsn3 : 0);
        }

        public static int Get_win_icsn_cnt3(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.win_icsn_cnt3 : 0);
        }

        public static int Get_win_icsn4(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.win_icsn4 : 0);
        }

        public static int Get_win_icsn_cnt4(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.win_icsn_cnt4 : 0);
        }

        public static int Get_win_icsn5(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.win_icsn5 : 0);
        }

        public static int Get_win_icsn_cnt5(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.win_icsn_cnt5 : 0);
        }

        /// <summary>
        /// The lose-side accessors follow the same null-to-0 rule as the win-side ones above.
        /// </summary>
        public static int Get_lose_reward_gold(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.lose_reward_gold : 0);
        }

        public static int Get_lose_reward_cash(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.lose_reward_cash : 0);
        }

        public static int Get_lose_iisn1(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.lose_iisn1 : 0);
        }

        public static int Get_lose_iisn_cnt1(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.lose_iisn_cnt1 : 0);
        }

        public static int Get_lose_iisn2(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.lose_iisn2 : 0);
        }

        public static int Get_lose_iisn_cnt2(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.lose_iisn_cnt2 : 0);
        }

        public static int Get_lose_iisn3(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.lose_iisn3 : 0);
        }

        public static int Get_lose_iisn_cnt3(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.lose_iisn_cnt3 : 0);
        }

        public static int Get_lose_icsn1(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.lose_icsn1 : 0);
        }

        public static int Get_lose_icsn_cnt1(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.lose_icsn_cnt1 : 0);
        }

        public static int Get_lose_icsn2(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.lose_icsn2 : 0);
        }

        public static int Get_lose_icsn_cnt2(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.lose_icsn_cnt2 : 0);
        }

        public static int Get_lose_icsn3(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.lose_icsn3 : 0);
        }

        public static int Get_lose_icsn_cnt3(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.lose_icsn_cnt3 : 0);
        }

        public static int Get_lose_icsn4(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.lose_icsn4 : 0);
        }

        public static int Get_lose_icsn_cnt4(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.lose_icsn_cnt4 : 0);
        }

        public static int Get_lose_icsn5(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.lose_icsn5 : 0);
        }

        public static int Get_lose_icsn_cnt5(InfoGuildBattleReward value)
        {
            return ((value != null) ? value.lose_icsn_cnt5 : 0);
        }

        /// <summary>
        /// Treats null, empty text and the literal text null as no record and returns null. Any
        /// other input always yields an instance, even when Load fails on malformed text, and that
        /// instance keeps its all-zero state. Callers that need to detect bad input should call
        /// Load themselves and check its result.
        /// </summary>
        public static InfoGuildBattleReward Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return null;
            }
            // The new instance is already zeroed, so any property absent from the JSON ends up as
            // 0. For example, text holding only igbrsn leaves the other 38 fields at 0.
            InfoGuildBattleReward reward = new InfoGuildBattleReward();
            reward.Load(jsonText);
            return reward;
        }

        /// <summary>
        /// JObject form of Parse: null gives null, and anything else gives a new instance filled by
        /// Load(JObject), whatever Load returns.
        /// </summary>
        public static InfoGuildBattleReward Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }
            InfoGuildBattleReward reward = new InfoGuildBattleReward();
            reward.Load(json);
            return reward;
        }

        /// <summary>
        /// Resets all 39 fields to 0. Call it before Load when reusing an instance, because Load
        /// keeps the old value of any field whose property is absent.
        /// </summary>
        public void Clear()
        {
            this.igbrsn = 0;
            this.rank_min = 0;
            this.rank_max = 0;
            this.win_reward_gold = 0;
            this.win_reward_cash = 0;
            this.win_iisn1 = 0;
            this.win_iisn_cnt1 = 0;
            this.win_iisn2 = 0;
            this.win_iisn_cnt2 = 0;
            this.win_iisn3 = 0;
            this.win_iisn_cnt3 = 0;
            this.win_icsn1 = 0;
            this.win_icsn_cnt1 = 0;
            this.win_icsn2 = 0;
            this.win_icsn_cnt2 = 0;
            this.win_icsn3 = 0;
            this.win_icsn_cnt3 = 0;
            this.win_icsn4 = 0;
            this.win_icsn_cnt4 = 0;
            this.win_icsn5 = 0;
            this.win_icsn_cnt5 = 0;
            this.lose_reward_gold = 0;
            this.lose_reward_cash = 0;
            this.lose_iisn1 = 0;
            this.lose_iisn_cnt1 = 0;
            this.lose_iisn2 = 0;
            this.lose_iisn_cnt2 = 0;
            this.lose_iisn3 = 0;
            this.lose_iisn_cnt3 = 0;
            this.lose_icsn1 = 0;
            this.lose_icsn_cnt1 = 0;
            this.lose_icsn2 = 0;
            this.lose_icsn_cnt2 = 0;
            this.lose_icsn3 = 0;
            this.lose_icsn_cnt3 = 0;
            this.lose_icsn4 = 0;
            this.lose_icsn_cnt4 = 0;
            this.lose_icsn5 = 0;
            this.lose_icsn_cnt5 = 0;
        }

        /// <summary>
        /// GetPK1, GetPK2 and GetPK3 return igbrsn, rank_min and rank_max. These are the same three
        /// fields, in the same order, that InfoGuildBattleRewardMap uses as its key path.
        /// </summary>
        public int GetPK1()
        {
            return this.igbrsn;
        }

        public int GetPK2()
        {
            return this.rank_min;
        }

        public int GetPK3()
        {
            return this.rank_max;
        }

        /// <summary>
        /// Returns false without touching any field for null, empty text or the text null.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }
            // Starts as null so that a failed parse falls through to the null branch of
            // Load(JObject).
            JObject json = null;
            try
            {
                // JObject.Parse accepts only a JSON object, so array text or a bare value throws
                // here just as malformed text does.
                json = JObject.Parse(jsonText);
            }
            catch (Exception exception)
            {
                // Logs the exception and carries on instead of rethrowing. The caller learns of
                // the failure only through the false result below.
                Debug.LogWarning(exception);
            }
            return this.Load(json);
        }

        /// <summary>
        /// Overwrites fields from the object's properties and returns true whenever json is not
        /// null, even if no property matched.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                // This warning also fires after a failed text parse in Load(string), so one bad
                // input produces two log entries.
                Debug.LogWarning("InfoGuildBattleReward.Load : Cannot load JObject(null)!");
                return false;
            }
            // Reads only the direct JProperty children. Nested objects are never searched for
            // field names.
            foreach (JToken token in json.Children())
            {
                if (token is JProperty)
                {
                    JProperty property = token as JProperty;
                    string name = property.Name;
                    JToken token2 = property.Value;
                    // A C# string switch compares names exactly, including case, so rank_Min would
                    // not match. Names with no case do nothing, so extra properties are ignored
                    // and a misspelled key leaves its field at its previous value.
                    switch (name)
                    {
                        case "igbrsn":
                            this.igbrsn = JsonClassUtil.ToInteger(token2);
                            break;

                        case "rank_min":
                            this.rank_min = JsonClassUtil.ToInteger(token2);
                            break;

                        case "rank_max":
                            this.rank_max = JsonClassUtil.ToInteger(token2);
                            break;

                        case "win_reward_gold":
                            this.win_reward_gold = JsonClassUtil.ToInteger(token2);
                            break;

                        case "win_reward_cash":
                            this.win_reward_cash = JsonClassUtil.ToInteger(token2);
                            break;

                        case "win_iisn1":
                            this.win_iisn1 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "win_iisn_cnt1":
                            this.win_iisn_cnt1 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "win_iisn2":
                            this.win_iisn2 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "win_iisn_cnt2":
                            this.win_iisn_cnt2 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "win_iisn3":
                            this.win_iisn3 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "win_iisn_cnt3":
                            this.win_iisn_cnt3 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "win_icsn1":
                            this.win_icsn1 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "win_icsn_cnt1":
                            this.win_icsn_cnt1 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "win_icsn2":
                            this.win_icsn2 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "win_icsn_cnt2":
                            this.win_icsn_cnt2 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "win_icsn3":
                            this.win_icsn3 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "win_icsn_cnt3":
                            this.win_icsn_cnt3 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "win_icsn4":
                            this.win_icsn4 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "win_icsn_cnt4":
                            this.win_icsn_cnt4 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "win_icsn5":
                            this.win_icsn5 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "win_icsn_cnt5":
                            this.win_icsn_cnt5 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "lose_reward_gold":
                            this.lose_reward_gold = JsonClassUtil.ToInteger(token2);
                            break;

                        case "lose_reward_cash":
                            this.lose_reward_cash = JsonClassUtil.ToInteger(token2);
                            break;

                        case "lose_iisn1":
                            this.lose_iisn1 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "lose_iisn_cnt1":
                            this.lose_iisn_cnt1 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "lose_iisn2":
                            this.lose_iisn2 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "lose_iisn_cnt2":
                            this.lose_iisn_cnt2 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "lose_iisn3":
                            this.lose_iisn3 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "lose_iisn_cnt3":
                            this.lose_iisn_cnt3 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "lose_icsn1":
                            this.lose_icsn1 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "lose_icsn_cnt1":
                            this.lose_icsn_cnt1 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "lose_icsn2":
                            this.lose_icsn2 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "lose_icsn_cnt2":
                            this.lose_icsn_cnt2 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "lose_icsn3":
                            this.lose_icsn3 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "lose_icsn_cnt3":
                            this.lose_icsn_cnt3 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "lose_icsn4":
                            this.lose_icsn4 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "lose_icsn_cnt4":
                            this.lose_icsn_cnt4 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "lose_icsn5":
                            this.lose_icsn5 = JsonClassUtil.ToInteger(token2);
                            break;

                        case "lose_icsn_cnt5":
                            this.lose_icsn_cnt5 = JsonClassUtil.ToInteger(token2);
                            break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Compact form: Formatting.None writes the object on one line without indentation.
        /// </summary>
        public string Store()
        {
            return this.Store(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
        /// Returns null when ToJObject fails and the serialized text otherwise. With no converters
        /// passed, the int fields are written as plain JSON numbers.
        /// </summary>
        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            string text = null;
            JObject obj2 = this.ToJObject();
            if (obj2 != null)
            {
                text = obj2.ToString(formatting, new Newtonsoft.Json.JsonConverter[0]);
            }
            return text;
        }

        /// <summary>
        /// Builds a new JObject holding all 39 fields, with keys in declaration order, and Load can
        /// read each key back into the field of the same name. Any exception during construction
        /// makes it return null rather than a partly filled object.
        /// </summary>
        public JObject ToJObject()
        {
            JObject obj2 = null;
            try
            {
                obj2 = new JObject();
                // Each int converts implicitly to a JValue. JObject.Add throws on a repeated key
                // and the catch turns that into null, so every key here must stay distinct.
                obj2.Add("igbrsn", this.igbrsn);
                obj2.Add("rank_min", this.rank_min);
                obj2.Add("rank_max", this.rank_max);
                obj2.Add("win_reward_gold", this.win_reward_gold);
                obj2.Add("win_reward_cash", this.win_reward_cash);
                obj2.Add("win_iisn1", this.win_iisn1);
                obj2.Add("win_iisn_cnt1", this.win_iisn_cnt1);
                obj2.Add("win_iisn2", this.win_iisn2);
                obj2.Add("win_iisn_cnt2", this.win_iisn_cnt2);
                obj2.Add("win_iisn3", this.win_iisn3);
                obj2.Add("win_iisn_cnt3", this.win_iisn_cnt3);
                obj2.Add("win_icsn1", this.win_icsn1);
                obj2.Add("win_icsn_cnt1", this.win_icsn_cnt1);
                obj2.Add("win_icsn2", this.win_icsn2);
                obj2.Add("win_icsn_cnt2", this.win_icsn_cnt2);
                obj2.Add("win_icsn3", this.win_icsn3);
                obj2.Add("win_icsn_cnt3", this.win_icsn_cnt3);
                obj2.Add("win_icsn4", this.win_icsn4);
                obj2.Add("win_icsn_cnt4", this.win_icsn_cnt4);
                obj2.Add("win_icsn5", this.win_icsn5);
                obj2.Add("win_icsn_cnt5", this.win_icsn_cnt5);
                obj2.Add("lose_reward_gold", this.lose_reward_gold);
                obj2.Add("lose_reward_cash", this.lose_reward_cash);
                obj2.Add("lose_iisn1", this.lose_iisn1);
                obj2.Add("lose_iisn_cnt1", this.lose_iisn_cnt1);
                obj2.Add("lose_iisn2", this.lose_iisn2);
                obj2.Add("lose_iisn_cnt2", this.lose_iisn_cnt2);
                obj2.Add("lose_iisn3", this.lose_iisn3);
                obj2.Add("lose_iisn_cnt3", this.lose_iisn_cnt3);
                obj2.Add("lose_icsn1", this.lose_icsn1);
                obj2.Add("lose_icsn_cnt1", this.lose_icsn_cnt1);
                obj2.Add("lose_icsn2", this.lose_icsn2);
                obj2.Add("lose_icsn_cnt2", this.lose_icsn_cnt2);
                obj2.Add("lose_icsn3", this.lose_icsn3);
                obj2.Add("lose_icsn_cnt3", this.lose_icsn_cnt3);
                obj2.Add("lose_icsn4", this.lose_icsn4);
                obj2.Add("lose_icsn_cnt4", this.lose_icsn_cnt4);
                obj2.Add("lose_icsn5", this.lose_icsn5);
                obj2.Add("lose_icsn_cnt5", this.lose_icsn_cnt5);
            }
            catch (Exception)
            {
                return null;
            }
            return obj2;
        }

        /// <summary>
        /// Accepts any object but copies only from an InfoGuildBattleReward. Other types and null
        /// return false and leave this instance unchanged.
        /// </summary>
        public bool CopyFrom(object value)
        {
            return ((value is InfoGuildBattleReward) && this.CopyFrom((InfoGuildBattleReward) value));
        }

        /// <summary>
        /// Overwrites all 39 fields with the source's values. Because they are all ints, the two
        /// instances share no state afterward. A null source returns false and changes nothing.
        /// </summary>
        public bool CopyFrom(InfoGuildBattleReward value)
        {
            if (value == null)
            {
                return false;
            }
            this.igbrsn = value.igbrsn;
            this.rank_min = value.rank_min;
            this.rank_max = value.rank_max;
            this.win_reward_gold = value.win_reward_gold;
            this.win_reward_cash = value.win_reward_cash;
            this.win_iisn1 = value.win_iisn1;
            this.win_iisn_cnt1 = value.win_iisn_cnt1;
            this.win_iisn2 = value.win_iisn2;
            this.win_iisn_cnt2 = value.win_iisn_cnt2;
            this.win_iisn3 = value.win_iisn3;
            this.win_iisn_cnt3 = value.win_iisn_cnt3;
            this.win_icsn1 = value.win_icsn1;
            this.win_icsn_cnt1 = value.win_icsn_cnt1;
            this.win_icsn2 = value.win_icsn2;
            this.win_icsn_cnt2 = value.win_icsn_cnt2;
            this.win_icsn3 = value.win_icsn3;
            this.win_icsn_cnt3 = value.win_icsn_cnt3;
            this.win_icsn4 = value.win_icsn4;
            this.win_icsn_cnt4 = value.win_icsn_cnt4;
            this.win_icsn5 = value.win_icsn5;
            this.win_icsn_cnt5 = value.win_icsn_cnt5;
            this.lose_reward_gold = value.lose_reward_gold;
            this.lose_reward_cash = value.lose_reward_cash;
            this.lose_iisn1 = value.lose_iisn1;
            this.lose_iisn_cnt1 = value.lose_iisn_cnt1;
            this.lose_iisn2 = value.lose_iisn2;
            this.lose_iisn_cnt2 = value.lose_iisn_cnt2;
            this.lose_iisn3 = value.lose_iisn3;
            this.lose_iisn_cnt3 = value.lose_iisn_cnt3;
            this.lose_icsn1 = value.lose_icsn1;
            this.lose_icsn_cnt1 = value.lose_icsn_cnt1;
            this.lose_icsn2 = value.lose_icsn2;
            this.lose_icsn_cnt2 = value.lose_icsn_cnt2;
            this.lose_icsn3 = value.lose_icsn3;
            this.lose_icsn_cnt3 = value.lose_icsn_cnt3;
            this.lose_icsn4 = value.lose_icsn4;
            this.lose_icsn_cnt4 = value.lose_icsn_cnt4;
            this.lose_icsn5 = value.lose_icsn5;
            this.lose_icsn_cnt5 = value.lose_icsn_cnt5;
            return true;
        }
    }
}
