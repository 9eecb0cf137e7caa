/*
 * Holds one guild battle ranking row, made of rank, igbsn, usn, nick and total_atk, and converts
 * it to and from JSON. Parse builds a row through the constructor's Clear and then Load, which
 * copies only recognised property names. ToJObject and Store emit the same five names, so stored
 * text can be loaded back. GetPK1 and GuildBattleRankMap both key rows by rank rather than by a
 * per-player field.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Data
{
    [Serializable]
    public class GuildBattleRank : NullCheck, IJsonClass, IJsonClassMapValue
    {
        /// <summary>
        /// GetClassName returns this literal, so it stays fixed if the type is renamed.
        /// </summary>
        public const string ClassName = "GuildBattleRank";
        /// <summary>
        /// Serves as the primary key, so two rows with equal rank occupy one map slot.
        /// </summary>
        public int rank;
        public int igbsn;
        public int usn;
        public string nick;
        /// <summary>
        /// The one long field; JSON values are read with JsonClassUtil.ToLong.
        /// </summary>
        public long total_atk;

        //=========================================================================
        // Constructor/Destructor
        //=========================================================================

        public GuildBattleRank()
        {
            // Every field ends at its type default: zeros, 0L and a null nick.
            Clear();
        }

        /// <summary>
        /// Stores each argument as given and skips Clear, since all five fields are assigned here.
        /// </summary>
        public GuildBattleRank(
            int rank, int igbsn, int usn, string nick, long total_atk)
        {
            this.rank = rank;
            this.igbsn = igbsn;
            this.usn = usn;
            this.nick = nick;
            this.total_atk = total_atk;
        }

        //=========================================================================
        // IJsonClassMapValue implementation
        //=========================================================================

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Null-tolerant readers: Get_rank(null) returns 0 and Get_nick(null) returns null instead
        /// of throwing.
        /// </summary>
        public static int Get_rank(GuildBattleRank value) { return (value != null ? value.rank : default(int)); }
        public static int Get_igbsn(GuildBattleRank value) { return (value != null ? value.igbsn : default(int)); }
        public static int Get_usn(GuildBattleRank value) { return (value != null ? value.usn : default(int)); }
        public static string Get_nick(GuildBattleRank value) { return (value != null ? value.nick : default(string)); }
        public static long Get_total_atk(GuildBattleRank value) { return (value != null ? value.total_atk : default(long)); }

        //=========================================================================
        // Parse method
        //=========================================================================

        /**
         * JSON 문자열에서 파싱하여 GuildBattleRank 객체를 생성한다.
         *
         * @param jsonText GuildBattleRank 정보를 담은 JSON 문자열.
         * @return 생성된 GuildBattleRank 객체를 반환한다.
         */
        public static GuildBattleRank Parse(string jsonText)
        {
            // Returns null only for empty text or "null"; other text always produces a row,
            // because Load's bool is discarded, so malformed JSON gives a row of defaults.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return (null);
            GuildBattleRank value = new GuildBattleRank();
            value.Load(jsonText);
            return (value);
        }

        /**
         * JSON 객체로부터 파싱하여 GuildBattleRank 객체를 생성한다.
         *
         * @param json GuildBattleRank 정보를 담은 JObject.
         * @return 생성된 GuildBattleRank 객체를 반환한다.
         */
        public static GuildBattleRank Parse(JObject json)
        {
            // A null JObject returns null; any other object, including {}, yields a row.
            if (json == null)
                return (null);
            GuildBattleRank value = new GuildBattleRank();
            value.Load(json);
            return (value);
        }

        //=========================================================================
        // Member methods
        //=========================================================================

        /**
         * GuildBattleRank::Clear.
         */
        public void Clear()
        {
            // Load never calls this, so reset a reused row first if stale values must not survive
            // a partial load.
            this.rank = default(int);
            this.igbsn = default(int);
            this.usn = default(int);
            this.nick = default(string);
            this.total_atk = default(long);
        }

        /**
         * Primary Key 항목 Value를 반환(GuildBattleRank::GetPK1)한다.
         *
         * @return Primary Key Value
         */
        public int GetPK1()
        {
            // Returns rank, matching the key GuildBattleRankMap stores the row under.
            return this.rank;
        }

        /**
         * JSON 문자열로부터 내용을 읽어오기(GuildBattleRank::Load)한다.
         *
         * @param jsonText Rank 정보를 담은 JSON 문자열.
         * @return 결과를 반환한다.
         */
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return (false);
            JObject json = null;
            try
            {
                // Throws for malformed text or for a root that is not an object; the warning is
                // logged, json stays null, and Load(JObject) then logs again and returns false.
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                Debug.LogWarning(e.ToString());
            }
            return (Load(json));
        }

        /**
         * JSON 객체로부터 내용을 읽어오기(GuildBattleRank::Load)한다.
         *
         * @param json Rank 정보를 담은 JObject.
         * @return 결과를 반환한다.
         */
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("GuildBattleRank.Load : Cannot load JObject(null)!");
                return (false);
            }
            // Matches names case-sensitively and skips unknown ones. Absent names leave their
            // fields untouched, so loading {"nick":"a"} onto a filled row changes only nick.
            for (JToken node = json.First; node != null; node = node.Next)
            {
                if (node is JProperty)
                {
                    JProperty property = node as JProperty;
                    string name = property.Name;
                    JToken value = property.Value;
                    switch (name)
                    {
                        case "rank": this.rank = JsonClassUtil.ToInteger(value); break;
                        case "igbsn": this.igbsn = JsonClassUtil.ToInteger(value); break;
                        case "usn": this.usn = JsonClassUtil.ToInteger(value); break;
                        case "nick": this.nick = JsonClassUtil.ToString(value); break;
                        case "total_atk": this.total_atk = JsonClassUtil.ToLong(value); break;
                    }
                }
            }
            // True for any non-null object, whether or not any name matched.
            return (true);
        }

        /**
         * JSON 문자열로 내용을 직렬화하기(GuildBattleRank::Store)한다.
         *
         * @return Rank 정보를 담은 JSON 문자열을 반환한다.
         */
        public string Store()
        {
            // Compact output with no indentation or line breaks.
            return (Store(Formatting.None));
        }

        /**
         * JSON 문자열로 내용을 직렬화하기(GuildBattleRank::Store)한다.
         *
         * @param formatting JSON 출력 포맷
         * @return Rank 정보를 담은 JSON 문자열을 반환한다.
         */
        public string Store(Formatting formatting)
        {
            string ret = null;
            // A null from ToJObject propagates as a null string.
            JObject json = ToJObject();
            if (json != null)
                ret = json.ToString(formatting);
            return (ret);
        }

        /**
         * GuildBattleRank::ToJObject.
         */
        public JObject ToJObject()
        {
            JObject ret = null;
            try
            {
                // Names mirror the Load cases exactly, which is what lets Store output round-trip
                // through Load.
                ret = new JObject();
                ret.Add("rank", this.rank);
                ret.Add("igbsn", this.igbsn);
                ret.Add("usn", this.usn);
                ret.Add("nick", this.nick);
                ret.Add("total_atk", this.total_atk);
            }
            catch
            {
                // A failure while adding drops the half-built object and returns null.
                return (null);
            }
            return (ret);
        }

        /**
         * GuildBattleRank::CopyFrom.
         */
        public bool CopyFrom(object value)
        {
            // Null and any other type fail the is test and return false with no change.
            if (value is GuildBattleRank)
                return CopyFrom((GuildBattleRank)value);
            return (false);
        }

        /**
         * GuildBattleRank::CopyFrom.
         */
        public bool CopyFrom(GuildBattleRank value)
        {
            // Rejects null with false; otherwise all five fields take the source's values, and
            // nick is shared by reference.
            if (value == null)
                return (false);
            this.rank = value.rank;
            this.igbsn = value.igbsn;
            this.usn = value.usn;
            this.nick = value.nick;
            this.total_atk = value.total_atk;
            return (true);
        }
    }
}
