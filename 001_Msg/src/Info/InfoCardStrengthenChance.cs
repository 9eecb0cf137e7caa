/*
 * Represents one strengthen-chance row of six integer fields and converts it to and from JSON
 * objects named after those fields. Its identity is the pair base_rare and material_rare, exposed
 * through GetPK1 and GetPK2 and used as the two keys in InfoCardStrengthenChanceMap; icscsn is
 * stored but is not part of that key. A fresh instance starts at zeros through Clear, and Load
 * overwrites only the fields present in the JSON. ToJObject writes all six back, so Store output
 * loads back to the same values.
 */
namespace Info
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using UnityEngine;

    [Serializable]
    public class InfoCardStrengthenChance : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public const string ClassName = "InfoCardStrengthenChance";
        /// <summary>
        /// Serialized like the other fields but not used as a key. Two records with equal base_rare
        /// and material_rare collide in the map even if their icscsn differs.
        /// </summary>
        public int icscsn;
        public int base_rare;
        public int material_rare;
        /// <summary>
        /// The ratio fields are plain integers; this class applies no scale, range or sum check to
        /// them.
        /// </summary>
        public int success_ratio;
        public int success_attr_ratio;
        public int fail_success_add_ratio;

        public InfoCardStrengthenChance()
        {
            this.Clear();
        }

        /// <summary>
        /// Assigns all six fields directly, so Clear is not needed here.
        /// </summary>
        public InfoCardStrengthenChance(int icscsn, int base_rare, int material_rare, int success_ratio, int success_attr_ratio, int fail_success_add_ratio)
        {
            this.icscsn = icscsn;
            this.base_rare = base_rare;
            this.material_rare = material_rare;
            this.success_ratio = success_ratio;
            this.success_attr_ratio = success_attr_ratio;
            this.fail_success_add_ratio = fail_success_add_ratio;
        }

        public string GetClassName()
        {
            return "InfoCardStrengthenChance";
        }

        /// <summary>
        /// Each static Get_ helper returns 0 for a null record, which a caller cannot tell apart
        /// from a stored 0.
        /// </summary>
        public static int Get_base_rare(InfoCardStrengthenChance value)
        {
            if (value != null)
            {
                return value.base_rare;
            }
            return 0;
        }

        public static int Get_fail_success_add_ratio(InfoCardStrengthenChance value)
        {
            if (value != null)
            {
                return value.fail_success_add_ratio;
            }
            return 0;
        }

        public static int Get_icscsn(InfoCardStrengthenChance value)
        {
            if (value != null)
            {
                return value.icscsn;
            }
            return 0;
        }

        public static int Get_material_rare(InfoCardStrengthenChance value)
        {
            if (value != null)
            {
                return value.material_rare;
            }
            return 0;
        }

        public static int Get_success_attr_ratio(InfoCardStrengthenChance value)
        {
            if (value != null)
            {
                return value.success_attr_ratio;
            }
            return 0;
        }

        public static int Get_success_ratio(InfoCardStrengthenChance value)
        {
            if (value != null)
            {
                return value.success_ratio;
            }
            return 0;
        }

        /// <summary>
        /// Null comes back only for null, empty or "null" text. Text that fails to parse still
        /// produces an all-zero record after Load logs its warnings.
        /// </summary>
        public static InfoCardStrengthenChance Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return null;
            }
            InfoCardStrengthenChance chance = new InfoCardStrengthenChance();
            chance.Load(jsonText);
            return chance;
        }

        public static InfoCardStrengthenChance Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }
            InfoCardStrengthenChance chance = new InfoCardStrengthenChance();
            chance.Load(json);
            return chance;
        }

        public void Clear()
        {
            this.icscsn = 0;
            this.base_rare = 0;
            this.material_rare = 0;
            this.success_ratio = 0;
            this.success_attr_ratio = 0;
            this.fail_success_add_ratio = 0;
        }

        /// <summary>
        /// GetPK1 and GetPK2 together give the record's composite key; for example, base_rare 3 and
        /// material_rare 2 place it at [3][2].
        /// </summary>
        public int GetPK1()
        {
            return this.base_rare;
        }

        public int GetPK2()
        {
            return this.material_rare;
        }

        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }
            // Left null when JObject.Parse throws, so Load(JObject) then logs its own warning and
            // returns false.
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
        /// Does not reset first, so fields missing from the JSON keep their previous values. On a
        /// fresh instance, {"base_rare":3,"material_rare":2,"success_ratio":50} sets those three
        /// fields and leaves icscsn, success_attr_ratio and fail_success_add_ratio at 0.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoCardStrengthenChance.Load : Cannot load JObject(null)!");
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
                        // Names must match exactly; unknown properties are skipped without error.
                        if (!(str2 == "icscsn"))
                        {
                            if (str2 == "base_rare")
                            {
                                this.base_rare = JsonClassUtil.ToInteger(token2);
                                continue;
                            }
                            if (str2 == "material_rare")
                            {
                                this.material_rare = JsonClassUtil.ToInteger(token2);
                                continue;
                            }
                            if (str2 == "success_ratio")
                            {
                                this.success_ratio = JsonClassUtil.ToInteger(token2);
                                continue;
                            }
                            if (str2 == "success_attr_ratio")
                            {
                                this.success_attr_ratio = JsonClassUtil.ToInteger(token2);
                                continue;
                            }
                            if (str2 == "fail_success_add_ratio")
                            {
                                this.fail_success_add_ratio = JsonClassUtil.ToInteger(token2);
                                continue;
                            }
                        }
                        else
                        {
                            this.icscsn = JsonClassUtil.ToInteger(token2);
                            continue;
                        }
                    }
                }
            }
            // True is returned whether or not any known property was found.
            return true;
        }

        public string Store()
        {
            return this.Store(Formatting.None);
        }

        /// <summary>
        /// Formatting only changes whitespace; the parameterless Store uses Formatting.None.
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
        /// Uses the same names that Load recognizes, in a fixed order. A failure while building
        /// returns null, which Store passes on as a null string.
        /// </summary>
        public JObject ToJObject()
        {
            JObject obj2 = null;
            try
            {
                obj2 = new JObject();
                obj2.Add("icscsn", this.icscsn);
                obj2.Add("base_rare", this.base_rare);
                obj2.Add("material_rare", this.material_rare);
                obj2.Add("success_ratio", this.success_ratio);
                obj2.Add("success_attr_ratio", this.success_attr_ratio);
                obj2.Add("fail_success_add_ratio", this.fail_success_add_ratio);
            }
            catch
            {
                return null;
            }
            return obj2;
        }

        /// <summary>
        /// Returns false for null or any other type, leaving this record unchanged.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is InfoCardStrengthenChance)
            {
                return this.CopyFrom((InfoCardStrengthenChance) value);
            }
            return false;
        }

        public bool CopyFrom(InfoCardStrengthenChance value)
        {
            if (value == null)
            {
                return false;
            }
            // The key fields base_rare and material_rare are overwritten too, so a record stored
            // in the map should only take values from one with the same pair.
            this.icscsn = value.icscsn;
            this.base_rare = value.base_rare;
            this.material_rare = value.material_rare;
            this.success_ratio = value.success_ratio;
            this.success_attr_ratio = value.success_attr_ratio;
            this.fail_success_add_ratio = value.fail_success_add_ratio;
            return true;
        }
    }
}
