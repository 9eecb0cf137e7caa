/*
 * Holds the outcome of one guild battle, keyed by gbsn, with the opposing gsn, a win flag kept as
 * a string and an end time, and converts it to and from JSON. Parse runs Clear through the
 * constructor and then Load, which copies the four recognised properties. Store goes through
 * ToJObject, which writes those four names back. CopyFrom overwrites all four fields so an
 * existing object can be updated without replacing it.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Data
{
    [Serializable]
    public class GuildBattleResult : NullCheck, IJsonClass, IJsonClassMapValue
    {
        /// <summary>
        /// Returned by GetClassName; as a literal it does not follow a renamed class.
        /// </summary>
        public const string ClassName = "GuildBattleResult";
        public int gbsn;
        public int enemy_gsn;
        /// <summary>
        /// A string rather than a bool, so whatever text the JSON holds is kept and tests must
        /// compare strings.
        /// </summary>
        public string is_win;
        /// <summary>
        /// Stored as int and read with JsonClassUtil.ToTimestamp, while ToJObject writes the stored
        /// int unchanged.
        /// </summary>
        public int end_time;

        //=========================================================================
        // Constructor/Destructor
        //=========================================================================

        public GuildBattleResult()
        {
            // Leaves gbsn, enemy_gsn and end_time at 0 and is_win null.
            Clear();
        }

        /// <summary>
        /// Assigns all four fields straight from the arguments; Clear is not needed because none is
        /// left unset.
        /// </summary>
        public GuildBattleResult(
            int gbsn, int enemy_gsn, string is_win, int end_time)
        {
            this.gbsn = gbsn;
            this.enemy_gsn = enemy_gsn;
            this.is_win = is_win;
            this.end_time = end_time;
        }

        //=========================================================================
        // IJsonClassMapValue implementation
        //=========================================================================

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Each getter tolerates a null result: Get_end_time(null) returns 0 and Get_is_win(null)
        /// returns null.
        /// </summary>
        public static int Get_gbsn(GuildBattleResult value) { return (value != null ? value.gbsn : default(int)); }
        public static int Get_enemy_gsn(GuildBattleResult value) { return (value != null ? value.enemy_gsn : default(int)); }
        public static string Get_is_win(GuildBattleResult value) { return (value != null ? value.is_win : default(string)); }
        public static int Get_end_time(GuildBattleResult value) { return (value != null ? value.end_time : default(int)); }

        //=========================================================================
        // Parse method
        //=========================================================================

        /**
         * JSON 문자열에서 파싱하여 GuildBattleResult 객체를 생성한다.
         *
         * @param jsonText GuildBattleResult 정보를 담은 JSON 문자열.
         * @return 생성된 GuildBattleResult 객체를 반환한다.
         */
        public static GuildBattleResult Parse(string jsonText)
        {
            // Only empty text or "null" gives null; since Load's result is ignored, malformed JSON
            // still returns a result object with default fields.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return (null);
            GuildBattleResult value = new GuildBattleResult();
            value.Load(jsonText);
            return (value);
        }

        /**
         * JSON 객체로부터 파싱하여 GuildBattleResult 객체를 생성한다.
         *
         * @param json GuildBattleResult 정보를 담은 JObject.
         * @return 생성된 GuildBattleResult 객체를 반환한다.
         */
        public static GuildBattleResult Parse(JObject json)
        {
            // Null input gives null; an empty object gives a result with every field at its
            // default.
            if (json == null)
                return (null);
            GuildBattleResult value = new GuildBattleResult();
            value.Load(json);
            return (value);
        }

        //=========================================================================
        // Member methods
        //=========================================================================

        /**
         * GuildBattleResult::Clear.
         */
        public void Clear()
        {
            // Not called by Load, so a reused object keeps old values for any property the next
            // JSON omits.
            this.gbsn = default(int);
            this.enemy_gsn = default(int);
            this.is_win = default(string);
            this.end_time = default(int);
        }

        /**
         * Primary Key 항목 Value를 반환(GuildBattleResult::GetPK1)한다.
         *
         * @return Primary Key Value
         */
        public int GetPK1()
        {
            // gbsn is the primary key value.
            return this.gbsn;
        }

        /**
         * JSON 문자열로부터 내용을 읽어오기(GuildBattleResult::Load)한다.
         *
         * @param jsonText Result 정보를 담은 JSON 문자열.
         * @return 결과를 반환한다.
         */
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return (false);
            JObject json = null;
            try
            {
                // Malformed text or a non-object root throws here; the warning is logged, json
                // stays null, and the Load below returns false after a second warning.
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                Debug.LogWarning(e.ToString());
            }
            return (Load(json));
        }

        /**
         * JSON 객체로부터 내용을 읽어오기(GuildBattleResult::Load)한다.
         *
         * @param json Result 정보를 담은 JObject.
         * @return 결과를 반환한다.
         */
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("GuildBattleResult.Load : Cannot load JObject(null)!");
                return (false);
            }
            // Names match case-sensitively; unknown names are skipped and missing ones leave their
            // fields as they were, so loading {"is_win":"Y"} changes only is_win.
            for (JToken node = json.First; node != null; node = node.Next)
            {
                if (node is JProperty)
                {
                    JProperty property = node as JProperty;
                    string name = property.Name;
                    JToken value = property.Value;
                    switch (name)
                    {
                        case "gbsn": this.gbsn = JsonClassUtil.ToInteger(value); break;
                        case "enemy_gsn": this.enemy_gsn = JsonClassUtil.ToInteger(value); break;
                        case "is_win": this.is_win = JsonClassUtil.ToString(value); break;
                        // end_time uses the timestamp converter, not ToInteger, so its accepted
                        // input can differ from the other int fields.
                        case "end_time": this.end_time = JsonClassUtil.ToTimestamp(value); break;
                    }
                }
            }
            // Any non-null object counts as success, even when nothing matched.
            return (true);
        }

        /**
         * JSON 문자열로 내용을 직렬화하기(GuildBattleResult::Store)한다.
         *
         * @return Result 정보를 담은 JSON 문자열을 반환한다.
         */
        public string Store()
        {
            // Formatting.None gives single-line JSON without whitespace.
            return (Store(Formatting.None));
        }

        /**
         * JSON 문자열로 내용을 직렬화하기(GuildBattleResult::Store)한다.
         *
         * @param formatting JSON 출력 포맷
         * @return Result 정보를 담은 JSON 문자열을 반환한다.
         */
        public string Store(Formatting formatting)
        {
            string ret = null;
            JObject json = ToJObject();
            // Passes a null from ToJObject through as a null string.
            if (json != null)
                ret = json.ToString(formatting);
            return (ret);
        }

        /**
         * GuildBattleResult::ToJObject.
         */
        public JObject ToJObject()
        {
            JObject ret = null;
            try
            {
                ret = new JObject();
                // These four names are exactly the ones Load recognises, so the output loads back
                // into the same field values.
                ret.Add("gbsn", this.gbsn);
                ret.Add("enemy_gsn", this.enemy_gsn);
                ret.Add("is_win", this.is_win);
                ret.Add("end_time", this.end_time);
            }
            catch
            {
                // An exception during building returns null instead of a partly filled object.
                return (null);
            }
            return (ret);
        }

        /**
         * GuildBattleResult::CopyFrom.
         */
        public bool CopyFrom(object value)
        {
            // The is test fails for null and other types, giving false with no field changed.
            if (value is GuildBattleResult)
                return CopyFrom((GuildBattleResult)value);
            return (false);
        }

        /**
         * GuildBattleResult::CopyFrom.
         */
        public bool CopyFrom(GuildBattleResult value)
        {
            // Null gives false; otherwise all four fields are overwritten and is_win's string
            // reference is shared.
            if (value == null)
                return (false);
            this.gbsn = value.gbsn;
            this.enemy_gsn = value.enemy_gsn;
            this.is_win = value.is_win;
            this.end_time = value.end_time;
            return (true);
        }
    }
}
