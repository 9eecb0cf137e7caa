/*
 * Holds one record of five integer fields and converts it to and from JSON with Newtonsoft.Json.
 * Parse builds a fresh, zeroed instance and fills it through Load, which accepts either raw text
 * or an already parsed JObject. Store goes the other way through ToJObject, writing the same
 * property names that Load reads. The pair igbgsn and step forms the record's two-part key
 * (GetPK1, GetPK2), which InfoGuildBattleGuardianMap uses to file each record. The static Get_
 * helpers and CopyFrom let callers read or overwrite fields without first checking for null.
 */
using System.Collections.Generic;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info
{
    [Serializable]
    public class InfoGuildBattleGuardian : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public const string ClassName = "InfoGuildBattleGuardian";
        public int igbgsn;
        public int step;
        public int join_d_gold;
        public int win_guildgold;
        public int lose_guildgold;

        // private
        //==============================================================================================================
        static Dictionary<string, int> gp = null;
        //==============================================================================================================
        public InfoGuildBattleGuardian()
        {
            // Zeroes every field, so a default-built record starts in the same state Clear leaves
            // it in before Load runs.
            Clear();
        }
        
        /// <summary>
        /// Assigns all five fields directly, so no field needs Clear first.
        /// </summary>
        public InfoGuildBattleGuardian(int igbgsn, int step, int join_d_gold, int win_guildgold, int lose_guildgold)
        {
            this.igbgsn = igbgsn;
            this.step = step;
            this.join_d_gold = join_d_gold;
            this.win_guildgold = win_guildgold;
            this.lose_guildgold = lose_guildgold;
        }
        
        public string GetClassName()
        {
            return ClassName;
        }
        
        /// <summary>
        /// A null record reads as 0, the same as a record whose field is zero; the four getters
        /// below follow the same rule.
        /// </summary>
        public static int Get_igbgsn(InfoGuildBattleGuardian value)
        {
            return value != null ? value.igbgsn : 0;
        }

        public static int Get_step(InfoGuildBattleGuardian value)
        {
            return value != null ? value.step : 0;
        }

        public static int Get_join_d_gold(InfoGuildBattleGuardian value)
        {
            return value != null ? value.join_d_gold : 0;
        }

        public static int Get_win_guildgold(InfoGuildBattleGuardian value)
        {
            return value != null ? value.win_guildgold : 0;
        }

        public static int Get_lose_guildgold(InfoGuildBattleGuardian value)
        {
            return value != null ? value.lose_guildgold : 0;
        }

        public static InfoGuildBattleGuardian Parse(string jsonText)
        {
            // The literal text "null" is treated like empty input, so a JSON null gives no object
            // rather than a zeroed one.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            InfoGuildBattleGuardian obj = new InfoGuildBattleGuardian();

            obj.Load(jsonText);

            return obj;
        }

        public static InfoGuildBattleGuardian Parse(JObject json)
        {
            // A null JObject returns null quietly, whereas Load(JObject) would log a warning for
            // the same input.
            if (json == null)
                return null;

            InfoGuildBattleGuardian obj = new InfoGuildBattleGuardian();

            obj.Load(json);

            return obj;
        }


        public void Clear()
        {
            igbgsn = 0;
            step = 0;
            join_d_gold = 0;
            win_guildgold = 0;
            lose_guildgold = 0;
        }

        /// <summary>
        /// igbgsn and step together are the two keys under which the map stores this record.
        /// </summary>
        public int GetPK1()
        {
            return igbgsn;
        }

        public int GetPK2()
        {
            return step;
        }

        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            JObject json = null;

            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (System.Exception ex)
            {
                // A parse failure is only logged; json stays null, so the call below logs a second
                // warning and returns false instead of throwing.
                Debug.LogWarning(ex);
            }

            return Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoGuildBattleGuardian.Load : Cannot load JObject(null)!");
                return false;
            }

            // Only JProperty children are read, and names not matched by the switch are ignored.
            // Fields absent from the JSON keep their current values, so loading into an existing
            // record merges rather than replaces: loading {"step":3} into a record with igbgsn 7
            // leaves igbgsn 7 and sets step to 3.
            foreach (JToken first in json.Children())
            {
                if (first is JProperty)
                {
                    JProperty property = first as JProperty;

                    string name = property.Name;
                    JToken value = property.Value;

                    switch (name)
                    {
                        case "igbgsn":
                            igbgsn = JsonClassUtil.ToInteger(value);
                            break;
                        case "step":
                            step = JsonClassUtil.ToInteger(value);
                            break;
                        case "join_d_gold":
                            join_d_gold = JsonClassUtil.ToInteger(value);
                            break;
                        case "win_guildgold":
                            win_guildgold = JsonClassUtil.ToInteger(value);
                            break;
                        case "lose_guildgold":
                            lose_guildgold = JsonClassUtil.ToInteger(value);
                            break;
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
            // Stays null only when ToJObject fails.
            string result = null;

            JObject json = ToJObject();
            if (json != null)
                result = json.ToString(formatting);

            return result;
        }

        public JObject ToJObject()
        {
            JObject result = null;

            try
            {
                // Property names match the cases in Load, so Store output parses back into an
                // equal record.
                result = new JObject();
                result.Add("igbgsn", igbgsn);
                result.Add("step", step);
                result.Add("join_d_gold", join_d_gold);
                result.Add("win_guildgold", win_guildgold);
                result.Add("lose_guildgold", lose_guildgold);
            }
            catch
            {
                // Any failure while building returns null instead of a partly filled object.
                return null;
            }

            return result;
        }

        public bool CopyFrom(object value)
        {
            // Any other type, or null, returns false and leaves the fields unchanged.
            if (value is InfoGuildBattleGuardian)
            {
                return CopyFrom((InfoGuildBattleGuardian)value);
            }

            return false;
        }

        /// <summary>
        /// Copies field by field into this instance, so references already held to it see the new
        /// values.
        /// </summary>
        public bool CopyFrom(InfoGuildBattleGuardian value)
        {
            if (value == null)
                return false;

            igbgsn = value.igbgsn;
            step = value.step;
            join_d_gold = value.join_d_gold;
            win_guildgold = value.win_guildgold;
            lose_guildgold = value.lose_guildgold;

            return true;
        }
    }
}
