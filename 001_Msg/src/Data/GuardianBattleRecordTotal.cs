/*
 * Holds a guild's overall guardian-battle totals: win, lose and draw counts with start and last
 * times under an sn. It converts them to and from a JSON object. Load reads the fields by name and
 * ToJObject writes the same names, so Store output parses back through Parse. CopyFrom overwrites
 * all seven fields from another instance. The null-tolerant Get_ accessors and GetPK1, which
 * returns sn, support GuardianBattleRecordTotalMap, which keys records by that sn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data
{
    [Serializable]
    public class GuardianBattleRecordTotal : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public const string ClassName = "GuardianBattleRecordTotal";
        public int sn;
        public string guildName;
        public int win;
        public int lose;
        public int draw;
        public int startTime;
        public int lastTime;

        static Dictionary<string, int> _offsets;

        /// <summary>
        /// Runs Clear, leaving the counts and times at 0 and guildName null.
        /// </summary>
        public GuardianBattleRecordTotal()
        {
            this.Clear();
        }

        public GuardianBattleRecordTotal(int sn, string guildName, int win, int lose, int draw, int startTime, int lastTime)
        {
            this.sn = sn;
            this.guildName = guildName;
            this.win = win;
            this.lose = lose;
            this.draw = draw;
            this.startTime = startTime;
            this.lastTime = lastTime;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Each accessor returns 0 or null, the type's default, when given a null record, instead
        /// of throwing.
        /// </summary>
        public static int Get_sn(GuardianBattleRecordTotal value)
        {
            return (value != null) ? value.sn : default(int);
        }
        public static string Get_guildName(GuardianBattleRecordTotal value)
        {
            return (value != null) ? value.guildName : default(string);
        }
        public static int Get_win(GuardianBattleRecordTotal value)
        {
            return (value != null) ? value.win : default(int);
        }
        public static int Get_lose(GuardianBattleRecordTotal value)
        {
            return (value != null) ? value.lose : default(int);
        }
        public static int Get_draw(GuardianBattleRecordTotal value)
        {
            return (value != null) ? value.draw : default(int);
        }
        public static int Get_startTime(GuardianBattleRecordTotal value)
        {
            return (value != null) ? value.startTime : default(int);
        }
        public static int Get_lastTime(GuardianBattleRecordTotal value)
        {
            return (value != null) ? value.lastTime : default(int);
        }

        /// <summary>
        /// Empty text or "null" returns null. Any other text returns a record even if Load fails,
        /// in which case every field stays at its cleared default.
        /// </summary>
        public static GuardianBattleRecordTotal Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;
            GuardianBattleRecordTotal value = new GuardianBattleRecordTotal();
            value.Load(jsonText);
            return value;
        }

        /// <summary>
        /// Null in gives null out. Otherwise the record is returned whatever Load reports.
        /// </summary>
        public static GuardianBattleRecordTotal Parse(JObject json)
        {
            if (json == null)
                return null;
            var value = new GuardianBattleRecordTotal();
            value.Load(json);
            return value;
        }

        /// <summary>
        /// Restores constructor defaults. Load does not call it, so fields absent from the input
        /// are kept.
        /// </summary>
        public void Clear()
        {
            this.sn = default(int);
            this.guildName = default(string);
            this.win = default(int);
            this.lose = default(int);
            this.draw = default(int);
            this.startTime = default(int);
            this.lastTime = default(int);
        }

        public int GetPK1() { return this.sn; }

        /// <summary>
        /// A JSON parse error is logged and json is handed on as null. Load(JObject) logs again and
        /// returns false, and the fields stay as they were.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            JObject json = null;
            try {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e) {
                Debug.LogWarning(e.ToString());
            }
            return this.Load(json);
        }

        /// <summary>
        /// Matches property names exactly and in document order. Unknown names are ignored, missing
        /// ones leave their fields alone, and a repeated name ends with its last value. For
        /// example, {"draw":2,"draw":5} leaves draw at 5.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("GuardianBattleRecordTotal.Load : Cannot load JObject(null)!");
                return false;
            }

            for (JToken token = json.First; token != null; token = token.Next)
            {
                if (token is JProperty)
                {
                    JProperty property = token as JProperty;
                    string propertyName = property.Name;
                    JToken value = property.Value;
                    switch (propertyName)
                    {
                    case "sn" :
                        this.sn = JsonClassUtil.ToInteger(value);
                        break;
                    case "guildName" :
                        this.guildName = JsonClassUtil.ToString(value);
                        break;
                    case "win" :
                        this.win = JsonClassUtil.ToInteger(value);
                        break;
                    case "lose" :
                        this.lose = JsonClassUtil.ToInteger(value);
                        break;
                    case "draw" :
                        this.draw = JsonClassUtil.ToInteger(value);
                        break;
                    // The time fields use ToTimestamp on input but are written back as plain
                    // stored integers by ToJObject.
                    case "startTime" :
                        this.startTime = JsonClassUtil.ToTimestamp(value);
                        break;
                    case "lastTime" :
                        this.lastTime = JsonClassUtil.ToTimestamp(value);
                        break;
                    }
                }
            }
            return true;
        }

        public string Store()
        {
            return this.Store(Formatting.None);
        }

        /// <summary>
        /// Null is returned only if ToJObject failed, and the formatting argument picks single-line
        /// or indented text.
        /// </summary>
        public string Store(Formatting formatting)
        {
            string jsonString = null;
            JObject json = this.ToJObject();
            if (json != null) jsonString = json.ToString(formatting);
            return jsonString;
        }

        /// <summary>
        /// Emits the same seven names that Load switches on. An exception anywhere drops the object
        /// and returns null.
        /// </summary>
        public JObject ToJObject()
        {
            JObject jsonObject = null;
            try {
                jsonObject = new JObject();
                jsonObject.Add("sn", this.sn);
                jsonObject.Add("guildName", this.guildName);
                jsonObject.Add("win", this.win);
                jsonObject.Add("lose", this.lose);
                jsonObject.Add("draw", this.draw);
                jsonObject.Add("startTime", this.startTime);
                jsonObject.Add("lastTime", this.lastTime);
            }
            catch {
                return null;
            }
            return jsonObject;
        }

        /// <summary>
        /// Null and objects of other types both fail the is test and return false.
        /// </summary>
        public bool CopyFrom(object value) {
            if (value is GuardianBattleRecordTotal) return this.CopyFrom((GuardianBattleRecordTotal)value);
            return false;
        }

        /// <summary>
        /// Every field is copied, sn included. A null source returns false and leaves the target
        /// unchanged.
        /// </summary>
        public bool CopyFrom(GuardianBattleRecordTotal value)
        {
            if (value == null) return false;
            this.sn = value.sn;
            this.guildName = value.guildName;
            this.win = value.win;
            this.lose = value.lose;
            this.draw = value.draw;
            this.startTime = value.startTime;
            this.lastTime = value.lastTime;
            return true;
        }
    }
}
