/*
 * Holds one ranking entry of eight fields and converts it to and from Newtonsoft JSON. The fields
 * are usn, rank, rank_ratio, score, nick, ihsn, level and arena_iagsn. Parse or Load start from
 * Clear's defaults and overwrite only the properties present, reading ints with
 * JsonClassUtil.ToInteger, rank_ratio with ToFloat and nick with ToString. Store and ToJObject
 * write all eight fields back under the same names. GetPK1 exposes usn as the entry's key for
 * IJsonClassMapValue.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Data.Dungeon
{
    [Serializable]
    public class DungeonRanking : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public const string ClassName = "DungeonRanking";

        /// <summary>
        /// GetPK1 returns this value, so entries are identified by usn rather than by rank.
        /// </summary>
        public int usn;
        public int rank;
        /// <summary>
        /// The only float field. It is read through JsonClassUtil.ToFloat and written back by
        /// ToJObject as a JSON number.
        /// </summary>
        public float rank_ratio;
        public int score;
        /// <summary>
        /// The only reference field. Clear sets it to null, and Get_nick returns null for a null
        /// entry.
        /// </summary>
        public string nick;
        public int ihsn;
        public int level;
        public int arena_iagsn;

        #region Constructor

        public DungeonRanking()
        {
            // Construction goes through Clear, giving zeros and a null nick.
            Clear();
        }

        /// <summary>
        /// Eight positional parameters, in field order. Several neighbouring ones are int, so a
        /// swap such as rank with score compiles silently.
        /// </summary>
        public DungeonRanking(int usn, int rank, float rank_ratio, int score, string nick, int ihsn, int level, int arena_iagsn)
        {
            this.usn = usn;
            this.rank = rank;
            this.rank_ratio = rank_ratio;
            this.score = score;
            this.nick = nick;
            this.ihsn = ihsn;
            this.level = level;
            this.arena_iagsn = arena_iagsn;
        }

        public string GetClassName() {
            return ClassName;
        }

        #endregion Constructor

        #region Property

        /// <summary>
        /// 유저 번호
        /// </summary>
        public static int Get_usn(DungeonRanking value)
        {
            return value != null ? value.usn : 0;
        }

        /// <summary>
        /// 등수
        /// </summary>
        public static int Get_rank(DungeonRanking value)
        {
            return value != null ? value.rank : 0;
        }

        /// <summary>
        /// 등수 비율(상위 몇 퍼센트)
        /// </summary>
        public static float Get_rank_ratio(DungeonRanking value)
        {
            // The int literal 0 converts to 0f here, so a null entry reads as a ratio of 0.
            return value != null ? value.rank_ratio : 0;
        }

        /// <summary>
        /// 점수
        /// </summary>
        public static int Get_score(DungeonRanking value)
        {
            return value != null ? value.score : 0;
        }

        /// <summary>
        /// 유저 닉네임
        /// </summary>
        public static string Get_nick(DungeonRanking value)
        {
            return value != null ? value.nick : null;
        }

        /// <summary>
        /// 유저 아바타 일련번호
        /// </summary>
        public static int Get_ihsn(DungeonRanking value)
        {
            return value != null ? value.ihsn : 0;
        }

        /// <summary>
        /// 유저 레벨
        /// </summary>
        public static int Get_level(DungeonRanking value)
        {
            return value != null ? value.level : 0;
        }

        /// <summary>
        /// 유저가 장착하고 있는 무기 일련번호 
        /// </summary>
        public static int Get_arena_iagsn(DungeonRanking value)
        {
            return value != null ? value.arena_iagsn : 0;
        }

        #endregion Property

        #region Serialize

        public static DungeonRanking Parse(string jsonText)
        {
            // Returns null only for null, empty or "null" text. Malformed JSON still gives a
            // non-null instance holding Clear's defaults, because the Load result is ignored.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

            DungeonRanking instance = new DungeonRanking();
            instance.Load(jsonText);

            return instance;
        }

        public static DungeonRanking Parse(JObject json)
        {
            // Any non-null JObject gives a non-null instance, whether or not its properties match.
            if (json == null) return null;

            DungeonRanking instance = new DungeonRanking();
            instance.Load(json);

            return instance;
        }

        public void Clear()
        {
            usn = 0;
            rank = 0;
            rank_ratio = 0;
            score = 0;
            nick = null;
            ihsn = 0;
            level = 0;
            arena_iagsn = 0;
        }

		public int GetPK1() {
			// Two entries with the same usn share this key, whatever their rank or score.
			return usn;
        }

		public bool Load(string jsonText)
        {
            // This guard returns false without logging. A parse exception is logged, and json
            // stays null, so Load(JObject) logs again and returns false.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

			JObject json = null;
			try {
                json = JObject.Parse(jsonText);
            }
			catch (Exception e) {
				Debug.LogWarning(e.ToString());
			}
			return Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("DungeonRanking.Load : Cannot load JObject(null)!");
                return false;
            }

            // Unknown property names are ignored and absent ones keep their current values, so
            // loading into a filled entry merges rather than resets.
            for (JToken item = json.First; item != null; item = item.Next)
            {
                if (item is JProperty)
                {
                    JProperty property = item as JProperty;
                    string propertyName = property.Name;
                    JToken propertyValue = property.Value;

                    switch (propertyName)
                    {
                        case "usn":
                            usn = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "rank":
                            rank = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "rank_ratio":
                            // rank_ratio is the only field read through ToFloat; every other
                            // numeric field goes through ToInteger.
                            rank_ratio = JsonClassUtil.ToFloat(propertyValue);
                            break;
                        case "score":
                            score = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "nick":
                            nick = JsonClassUtil.ToString(propertyValue);
                            break;
                        case "ihsn":
                            ihsn = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "level":
                            level = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "arena_iagsn":
                            arena_iagsn = JsonClassUtil.ToInteger(propertyValue);
                            break;
                    }
                }
            }

            // Returns true for any non-null object, however many of the eight fields matched.
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JObject json = ToJObject();
            // jsonText stays null when ToJObject caught an exception and returned null.
            if (json != null) jsonText = json.ToString(formatting);

            return jsonText;
        }

        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                // The keys match the Load case labels, so Store output loads back into an equal
                // entry.
                json.Add("usn", usn);
                json.Add("rank", rank);
                json.Add("rank_ratio", rank_ratio);
                json.Add("score", score);
                json.Add("nick", nick);
                json.Add("ihsn", ihsn);
                json.Add("level", level);
                json.Add("arena_iagsn", arena_iagsn);
            }
            catch
            {
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
            // Only a DungeonRanking is accepted. Any other type, or null, returns false and leaves
            // the fields untouched.
            if (value is DungeonRanking)
            {
                return CopyFrom((DungeonRanking)value);
            }
            return false;
        }

		public bool CopyFrom(DungeonRanking value){
			// A null source returns false before any assignment. Otherwise all eight fields are
			// copied, and nick ends up as the same string instance as the source's.
			if (value == null) return false;
            usn = value.usn;
            rank = value.rank;
            rank_ratio = value.rank_ratio;
            score = value.score;
            nick = value.nick;
            ihsn = value.ihsn;
            level = value.level;
            arena_iagsn = value.arena_iagsn;
			return true;
        }

        #endregion Serialize
    }
}
