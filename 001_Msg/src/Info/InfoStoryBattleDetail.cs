/*
 * Holds one row of six fields, keyed by the triple isbsn, turn and sort, and converts it to and
 * from Newtonsoft JSON along the same path as InfoStoryBattle. Text goes through Load(string) to
 * Load(JObject), which assigns the fields it recognises, and ToJObject and Store produce the
 * reverse. GetPK1 to GetPK3 expose that triple, the same one InfoStoryBattleDetailMap uses as its
 * three nested keys. CopyFrom lets the map overwrite a stored row in place.
 */
namespace Info
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using UnityEngine;

    [Serializable]
    public class InfoStoryBattleDetail : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public const string ClassName = "InfoStoryBattleDetail";
        /// <summary>
        /// Stored and serialised, but not part of the key triple, so two rows that differ only here
        /// share one map slot.
        /// </summary>
        public int isbdsn;
        /// <summary>
        /// First of the three key parts (GetPK1), followed by turn and sort;
        /// InfoStoryBattleDetailMap nests rows by these in that order.
        /// </summary>
        public int isbsn;
        public int turn;
        public int sort;
        public int isgsn;
        public string action_str;

        public InfoStoryBattleDetail()
        {
            this.Clear();
        }

        public InfoStoryBattleDetail(int isbdsn, int isbsn, int turn, int sort, int isgsn, string action_str)
        {
            this.isbdsn = isbdsn;
            this.isbsn = isbsn;
            this.turn = turn;
            this.sort = sort;
            this.isgsn = isgsn;
            this.action_str = action_str;
        }

        public string GetClassName()
        {
            return "InfoStoryBattleDetail";
        }

        public static int Get_isbdsn(InfoStoryBattleDetail value)
        {
            return ((value == null) ? 0 : value.isbdsn);
        }

        public static int Get_isbsn(InfoStoryBattleDetail value)
        {
            return ((value == null) ? 0 : value.isbsn);
        }

        public static int Get_turn(InfoStoryBattleDetail value)
        {
            return ((value == null) ? 0 : value.turn);
        }

        public static int Get_sort(InfoStoryBattleDetail value)
        {
            return ((value == null) ? 0 : value.sort);
        }

        public static int Get_isgsn(InfoStoryBattleDetail value)
        {
            return ((value == null) ? 0 : value.isgsn);
        }

        public static string Get_action_str(InfoStoryBattleDetail value)
        {
            return ((value == null) ? null : value.action_str);
        }

        /// <summary>
        /// Labels this field with the full key. For example, isbsn 3, turn 2 and sort 1 give
        /// "InfoStoryBattleDetail.action_str.isbsn=3,turn=2,sort=1".
        /// </summary>
        public string GetSource_action_str()
        {
            string str = this.GetClassName() + ".action_str";
            str = (((((str + ".isbsn=" + this.GetPK1()) + "") + ",turn=" + this.GetPK2()) + "") + ",sort=" + this.GetPK3()) + "";
            return (str + "");
        }

        /// <summary>
        /// Null, empty or "null" text gives null. Malformed text still gives an instance, because
        /// Load's result is ignored; that instance is left cleared, with a zero key.
        /// </summary>
        public static InfoStoryBattleDetail Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return null;
            }
            InfoStoryBattleDetail detail = new InfoStoryBattleDetail();
            detail.Load(jsonText);
            return detail;
        }

        public static InfoStoryBattleDetail Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }
            InfoStoryBattleDetail detail = new InfoStoryBattleDetail();
            detail.Load(json);
            return detail;
        }

        public void Clear()
        {
            this.isbdsn = 0;
            this.isbsn = 0;
            this.turn = 0;
            this.sort = 0;
            this.isgsn = 0;
            this.action_str = null;
        }

        public int GetPK1()
        {
            return this.isbsn;
        }

        public int GetPK2()
        {
            return this.turn;
        }

        public int GetPK3()
        {
            return this.sort;
        }

        /// <summary>
        /// A parse error is logged once here, then again by Load(JObject) on the null it receives,
        /// which then returns false.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }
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

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoStoryBattleDetail.Load : Cannot load JObject(null)!");
                return false;
            }
            // Unknown property names are skipped, and absent ones leave their field as it was. A
            // freshly constructed row therefore keeps zeros and a null action_str for anything
            // missing.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                JProperty property = token as JProperty;
                if (property != null)
                {
                    string name = property.Name;
                    JToken token2 = property.Value;
                    switch (name)
                    {
                        case "isbdsn":
                            this.isbdsn = JsonClassUtil.ToInteger(token2);
                            break;
                        case "isbsn":
                            this.isbsn = JsonClassUtil.ToInteger(token2);
                            break;
                        case "turn":
                            this.turn = JsonClassUtil.ToInteger(token2);
                            break;
                        case "sort":
                            this.sort = JsonClassUtil.ToInteger(token2);
                            break;
                        case "isgsn":
                            this.isgsn = JsonClassUtil.ToInteger(token2);
                            break;
                        case "action_str":
                            this.action_str = JsonClassUtil.ToString(token2);
                            break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 0 is Formatting.None, which gives compact text.
        /// </summary>
        public string Store()
        {
            return this.Store(0);
        }

        public string Store(Formatting formatting)
        {
            string str = null;
            JObject obj2 = this.ToJObject();
            if (obj2 != null)
            {
                str = obj2.ToString(formatting, new JsonConverter[0]);
            }
            return str;
        }

        /// <summary>
        /// Uses the same property names Load matches. On any exception it returns null, which Store
        /// passes on as a null string.
        /// </summary>
        public JObject ToJObject()
        {
            JObject obj = null;
            try
            {
                obj = new JObject();
                obj.Add("isbdsn", this.isbdsn);
                obj.Add("isbsn", this.isbsn);
                obj.Add("turn", this.turn);
                obj.Add("sort", this.sort);
                obj.Add("isgsn", this.isgsn);
                obj.Add("action_str", this.action_str);
            }
            catch
            {
                return null;
            }
            return obj;
        }

        /// <summary>
        /// Any argument that is not a row, including null, returns false.
        /// </summary>
        public bool CopyFrom(object value)
        {
            return ((value is InfoStoryBattleDetail) && this.CopyFrom((InfoStoryBattleDetail) value));
        }

        /// <summary>
        /// Overwrites all six fields, key parts included. A null source returns false and changes
        /// nothing.
        /// </summary>
        public bool CopyFrom(InfoStoryBattleDetail value)
        {
            if (value == null)
            {
                return false;
            }
            this.isbdsn = value.isbdsn;
            this.isbsn = value.isbsn;
            this.turn = value.turn;
            this.sort = value.sort;
            this.isgsn = value.isgsn;
            this.action_str = value.action_str;
            return true;
        }
    }
}
