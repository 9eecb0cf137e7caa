/*
 * Represents one recipe row of nine integer fields and converts it to and from JSON objects whose
 * property names match the field names. A new instance starts at all zeros through Clear. Load
 * then overwrites only the fields named in the JSON, while ToJObject writes every field back out,
 * so Store followed by Load restores the same values. The static Parse and Get_ methods accept
 * null without throwing, and icrsn is the record's key, both through GetPK1 and in
 * InfoCardRecipeMap.
 */
namespace Info
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using UnityEngine;

    [Serializable]
    public class InfoCardRecipe : NullCheck, IJsonClass, IJsonClassMapValue
    {
        /// <summary>
        /// Matches the string returned by GetClassName.
        /// </summary>
        public const string ClassName = "InfoCardRecipe";
        /// <summary>
        /// Key of the record: GetPK1 returns it, and InfoCardRecipeMap stores the recipe under this
        /// value.
        /// </summary>
        public int icrsn;
        /// <summary>
        /// The three numbered icsn and icsn_cnt slots, result_icsn and d_gold are stored and
        /// serialized independently; nothing in this class links them or checks their range.
        /// </summary>
        public int icsn1;
        public int icsn_cnt1;
        public int icsn2;
        public int icsn_cnt2;
        public int icsn3;
        public int icsn_cnt3;
        public int result_icsn;
        public int d_gold;

        public InfoCardRecipe()
        {
            this.Clear();
        }

        /// <summary>
        /// Sets every field directly without calling Clear, so no field is left unassigned.
        /// </summary>
        public InfoCardRecipe(int icrsn, int icsn1, int icsn_cnt1, int icsn2, int icsn_cnt2, int icsn3, int icsn_cnt3, int result_icsn, int d_gold)
        {
            this.icrsn = icrsn;
            this.icsn1 = icsn1;
            this.icsn_cnt1 = icsn_cnt1;
            this.icsn2 = icsn2;
            this.icsn_cnt2 = icsn_cnt2;
            this.icsn3 = icsn3;
            this.icsn_cnt3 = icsn_cnt3;
            this.result_icsn = result_icsn;
            this.d_gold = d_gold;
        }

        public string GetClassName()
        {
            return "InfoCardRecipe";
        }

        /// <summary>
        /// Each static Get_ helper returns 0 for a null record, so a 0 result cannot tell a missing
        /// record from a stored zero.
        /// </summary>
        public static int Get_icrsn(InfoCardRecipe value)
        {
            if (value != null)
            {
                return value.icrsn;
            }
            return 0;
        }

        public static int Get_icsn1(InfoCardRecipe value)
        {
            if (value != null)
            {
                return value.icsn1;
            }
            return 0;
        }

        public static int Get_icsn2(InfoCardRecipe value)
        {
            if (value != null)
            {
                return value.icsn2;
            }
            return 0;
        }

        public static int Get_icsn3(InfoCardRecipe value)
        {
            if (value != null)
            {
                return value.icsn3;
            }
            return 0;
        }

        public static int Get_icsn_cnt1(InfoCardRecipe value)
        {
            if (value != null)
            {
                return value.icsn_cnt1;
            }
            return 0;
        }

        public static int Get_icsn_cnt2(InfoCardRecipe value)
        {
            if (value != null)
            {
                return value.icsn_cnt2;
            }
            return 0;
        }

        public static int Get_icsn_cnt3(InfoCardRecipe value)
        {
            if (value != null)
            {
                return value.icsn_cnt3;
            }
            return 0;
        }

        public static int Get_result_icsn(InfoCardRecipe value)
        {
            if (value != null)
            {
                return value.result_icsn;
            }
            return 0;
        }

        public static int Get_d_gold(InfoCardRecipe value)
        {
            if (value != null)
            {
                return value.d_gold;
            }
            return 0;
        }

        /// <summary>
        /// Returns null only for null, empty or "null" text. Malformed JSON still yields a record,
        /// left at all zeros because Load fails after logging a warning.
        /// </summary>
        public static InfoCardRecipe Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return null;
            }
            InfoCardRecipe recipe = new InfoCardRecipe();
            recipe.Load(jsonText);
            return recipe;
        }

        /// <summary>
        /// A JObject with none of the known property names likewise gives an all-zero record rather
        /// than null.
        /// </summary>
        public static InfoCardRecipe Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }
            InfoCardRecipe recipe = new InfoCardRecipe();
            recipe.Load(json);
            return recipe;
        }

        /// <summary>
        /// Resets all nine fields to 0. The default constructor relies on it, and Load does not
        /// call it.
        /// </summary>
        public void Clear()
        {
            this.icrsn = 0;
            this.icsn1 = 0;
            this.icsn_cnt1 = 0;
            this.icsn2 = 0;
            this.icsn_cnt2 = 0;
            this.icsn3 = 0;
            this.icsn_cnt3 = 0;
            this.result_icsn = 0;
            this.d_gold = 0;
        }

        public int GetPK1()
        {
            return this.icrsn;
        }

        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }
            // Stays null when parsing throws, so the Load(JObject) call below logs a second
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
        /// Fields whose names are absent from the JSON keep their current values, so loading into a
        /// used instance merges rather than replaces; call Clear first for a clean load. For
        /// example, {"icrsn":5,"d_gold":100} on a fresh instance gives icrsn 5, d_gold 100 and
        /// zeros elsewhere.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoCardRecipe.Load : Cannot load JObject(null)!");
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
                        // Property names are compared exactly and case-sensitively. Any name not
                        // listed falls through the chain and is ignored, leaving every field
                        // unchanged.
                        if (!(str2 == "icrsn"))
                        {
                            if (str2 == "icsn1")
                            {
                                this.icsn1 = JsonClassUtil.ToInteger(token2);
                                continue;
                            }
                            if (str2 == "icsn_cnt1")
                            {
                                this.icsn_cnt1 = JsonClassUtil.ToInteger(token2);
                                continue;
                            }
                            if (str2 == "icsn2")
                            {
                                this.icsn2 = JsonClassUtil.ToInteger(token2);
                                continue;
                            }
                            if (str2 == "icsn_cnt2")
                            {
                                this.icsn_cnt2 = JsonClassUtil.ToInteger(token2);
                                continue;
                            }
                            if (str2 == "icsn3")
                            {
                                this.icsn3 = JsonClassUtil.ToInteger(token2);
                                continue;
                            }
                            if (str2 == "icsn_cnt3")
                            {
                                this.icsn_cnt3 = JsonClassUtil.ToInteger(token2);
                                continue;
                            }
                            if (str2 == "result_icsn")
                            {
                                this.result_icsn = JsonClassUtil.ToInteger(token2);
                                continue;
                            }
                            if (str2 == "d_gold")
                            {
                                this.d_gold = JsonClassUtil.ToInteger(token2);
                                continue;
                            }
                        }
                        else
                        {
                            this.icrsn = JsonClassUtil.ToInteger(token2);
                            continue;
                        }
                    }
                }
            }
            // Returns true even when no known property was present.
            return true;
        }

        public string Store()
        {
            return this.Store(Formatting.None);
        }

        /// <summary>
        /// Formatting only changes whitespace; the parameterless Store uses Formatting.None for
        /// compact text.
        /// </summary>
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
        /// Properties are added in a fixed order under the same names that Load reads.
        /// </summary>
        public JObject ToJObject()
        {
            JObject obj2 = null;
            try
            {
                obj2 = new JObject();
                obj2.Add("icrsn", this.icrsn);
                obj2.Add("icsn1", this.icsn1);
                obj2.Add("icsn_cnt1", this.icsn_cnt1);
                obj2.Add("icsn2", this.icsn2);
                obj2.Add("icsn_cnt2", this.icsn_cnt2);
                obj2.Add("icsn3", this.icsn3);
                obj2.Add("icsn_cnt3", this.icsn_cnt3);
                obj2.Add("result_icsn", this.result_icsn);
                obj2.Add("d_gold", this.d_gold);
            }
            catch
            {
                // On any failure the result is null, which Store turns into a null string.
                return null;
            }
            return obj2;
        }

        /// <summary>
        /// A null argument, or one that is not an InfoCardRecipe, returns false and changes
        /// nothing.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is InfoCardRecipe)
            {
                return this.CopyFrom((InfoCardRecipe) value);
            }
            return false;
        }

        public bool CopyFrom(InfoCardRecipe value)
        {
            if (value == null)
            {
                return false;
            }
            // The key icrsn is copied too. A record held in a map should therefore only be copied
            // from one with the same icrsn, or its field and its map key will disagree.
            this.icrsn = value.icrsn;
            this.icsn1 = value.icsn1;
            this.icsn_cnt1 = value.icsn_cnt1;
            this.icsn2 = value.icsn2;
            this.icsn_cnt2 = value.icsn_cnt2;
            this.icsn3 = value.icsn3;
            this.icsn_cnt3 = value.icsn_cnt3;
            this.result_icsn = value.result_icsn;
            this.d_gold = value.d_gold;
            return true;
        }
    }
}
