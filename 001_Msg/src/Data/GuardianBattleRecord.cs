/*
 * Holds one guild's guardian-battle results: win, lose and draw counts, month, start and last
 * times, user count and level. It converts them to and from a JSON object. Parse and Load fill the
 * fields by property name, ToJObject and Store write the same names back, and CopyFrom copies
 * every field from another instance. Static Get_ accessors read a field even when the record is
 * null. GetPK1 exposes sn, the key that GuardianBattleRecordMap stores records under.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data
{
    [Serializable]
    public class GuardianBattleRecord : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public const string ClassName = "GuardianBattleRecord";
        public int sn;
        public int guildSN;
        public string guildName;
        public int win;
        public int lose;
        public int draw;
        public string month;
        public int startTime;
        public int lastTime;
        public int userCount;
        public int guardianLevel;

        static Dictionary<string, int> _offsets;

        /// <summary>
        /// Goes through Clear, so every int starts at 0 and both strings start as null.
        /// </summary>
        public GuardianBattleRecord()
        {
            this.Clear();
        }

        public GuardianBattleRecord(int sn, int guildSN, string guildName, int win, int lose, int draw, string month, int startTime, int lastTime, int userCount, int guardianLevel)
        {
            this.sn = sn;
            this.guildSN = guildSN;
            this.guildName = guildName;
            this.win = win;
            this.lose = lose;
            this.draw = draw;
            this.month = month;
            this.startTime = startTime;
            this.lastTime = lastTime;
            this.userCount = userCount;
            this.guardianLevel = guardianLevel;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Each Get_ accessor returns the field's value, or the type's default (0 or null) when the
        /// record passed in is null.
        /// </summary>
        public static int Get_sn(GuardianBattleRecord value)
        {
            return (value != null) ? value.sn : default(int);
        }
        public static int Get_guildSN(GuardianBattleRecord value)
        {
            return (value != null) ? value.guildSN : default(int);
        }
        public static string Get_guildName(GuardianBattleRecord value)
        {
            return (value != null) ? value.guildName : default(string);
        }
        public static int Get_win(GuardianBattleRecord value)
        {
            return (value != null) ? value.win : default(int);
        }
        public static int Get_lose(GuardianBattleRecord value)
        {
            return (value != null) ? value.lose : default(int);
        }
        public static int Get_draw(GuardianBattleRecord value)
        {
            return (value != null) ? value.draw : default(int);
        }
        public static string Get_month(GuardianBattleRecord value)
        {
            return (value != null) ? value.month : default(string);
        }
        public static int Get_startTime(GuardianBattleRecord value)
        {
            return (value != null) ? value.startTime : default(int);
        }
        public static int Get_lastTime(GuardianBattleRecord value)
        {
            return (value != null) ? value.lastTime : default(int);
        }
        public static int Get_userCount(GuardianBattleRecord value)
        {
            return (value != null) ? value.userCount : default(int);
        }
        public static int Get_guardianLevel(GuardianBattleRecord value)
        {
            return (value != null) ? value.guardianLevel : default(int);
        }

        /// <summary>
        /// Only empty text or "null" gives null. Malformed JSON still returns a record, left at the
        /// cleared defaults after Load logs its warnings, so a failed parse looks like a record of
        /// zeros rather than null.
        /// </summary>
        public static GuardianBattleRecord Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;
            GuardianBattleRecord value = new GuardianBattleRecord();
            value.Load(jsonText);
            return value;
        }

        /// <summary>
        /// Returns null only for a null object, and the result of Load is not checked, so any
        /// JObject yields a record.
        /// </summary>
        public static GuardianBattleRecord Parse(JObject json)
        {
            if (json == null)
                return null;
            var value = new GuardianBattleRecord();
            value.Load(json);
            return value;
        }

        /// <summary>
        /// Puts the record back into the same state as the parameterless constructor. Load never
        /// calls this, so fields missing from the input keep their earlier values.
        /// </summary>
        public void Clear()
        {
            this.sn = default(int);
            this.guildSN = default(int);
            this.guildName = default(string);
            this.win = default(int);
            this.lose = default(int);
            this.draw = default(int);
            this.month = default(string);
            this.startTime = default(int);
            this.lastTime = default(int);
            this.userCount = default(int);
            this.guardianLevel = default(int);
        }

        public int GetPK1() { return this.sn; }

        /// <summary>
        /// A parse failure is logged and json is passed on as null. Load(JObject) then logs a
        /// second warning and returns false without changing any field.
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
        /// Walks the properties in order and sets only fields whose names match a case exactly,
        /// since a string switch compares case-sensitively. Unknown names are skipped and absent
        /// names leave their fields as they were. For example, loading {"win":3} onto an existing
        /// record changes win alone. A name that appears twice is applied twice, so the later value
        /// remains.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("GuardianBattleRecord.Load : Cannot load JObject(null)!");
                return false;
            }

            for (JToken token = json.First; token != null; token = token.Next)
            {
                // Only JProperty tokens carry the name and value that the switch matches on.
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
                    case "guildSN" :
                        this.guildSN = JsonClassUtil.ToInteger(value);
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
                    case "month" :
                        this.month = JsonClassUtil.ToString(value);
                        break;
                    case "startTime" :
                        // Both time fields are converted with ToTimestamp instead of ToInteger,
                        // while ToJObject writes them back as the stored integers.
                        this.startTime = JsonClassUtil.ToTimestamp(value);
                        break;
                    case "lastTime" :
                        this.lastTime = JsonClassUtil.ToTimestamp(value);
                        break;
                    case "userCount" :
                        this.userCount = JsonClassUtil.ToInteger(value);
                        break;
                    case "guardianLevel" :
                        this.guardianLevel = JsonClassUtil.ToInteger(value);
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
        /// Returns null only when ToJObject failed. Formatting.None produces a single line and
        /// Formatting.Indented a multi-line layout.
        /// </summary>
        public string Store(Formatting formatting)
        {
            string jsonString = null;
            JObject json = this.ToJObject();
            if (json != null) jsonString = json.ToString(formatting);
            return jsonString;
        }

        /// <summary>
        /// The property names match the cases in Load, so Store output loads back into a record
        /// with the same fields. Any exception while building discards the object and returns null
        /// instead of a partial result.
        /// </summary>
        public JObject ToJObject()
        {
            JObject jsonObject = null;
            try {
                jsonObject = new JObject();
                jsonObject.Add("sn", this.sn);
                jsonObject.Add("guildSN", this.guildSN);
                jsonObject.Add("guildName", this.guildName);
                jsonObject.Add("win", this.win);
                jsonObject.Add("lose", this.lose);
                jsonObject.Add("draw", this.draw);
                jsonObject.Add("month", this.month);
                jsonObject.Add("startTime", this.startTime);
                jsonObject.Add("lastTime", this.lastTime);
                jsonObject.Add("userCount", this.userCount);
                jsonObject.Add("guardianLevel", this.guardianLevel);
            }
            catch {
                return null;
            }
            return jsonObject;
        }

        /// <summary>
        /// Returns false for null or for any other type, because the is test fails in both cases.
        /// </summary>
        public bool CopyFrom(object value) {
            if (value is GuardianBattleRecord) return this.CopyFrom((GuardianBattleRecord)value);
            return false;
        }

        /// <summary>
        /// Copies every field, including sn, so the target takes on the source's key. A null value
        /// returns false and leaves the target unchanged.
        /// </summary>
        public bool CopyFrom(GuardianBattleRecord value)
        {
            if (value == null) return false;
            this.sn = value.sn;
            this.guildSN = value.guildSN;
            this.guildName = value.guildName;
            this.win = value.win;
            this.lose = value.lose;
            this.draw = value.draw;
            this.month = value.month;
            this.startTime = value.startTime;
            this.lastTime = value.lastTime;
            this.userCount = value.userCount;
            this.guardianLevel = value.guardianLevel;
            return true;
        }
    }
}
