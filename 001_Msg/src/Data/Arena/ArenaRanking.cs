/*
 * Holds one arena ranking row for a user (rank, score, rank ratio, nickname and main-hero details)
 * and converts it to and from JSON. Parse creates a cleared instance and hands the text or JObject
 * to Load, which overwrites only the fields whose keys appear. ToJObject and Store write every
 * field back under the same key names. The static Get_ accessors return the field, or a zero or
 * null default when the row itself is null. ArenaRankingMap keys rows by the usn that GetPK1 also
 * returns.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Data.Arena
{
    [Serializable]
    public class ArenaRanking : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public  const String ClassName = "ArenaRanking";

        #region Field
        /// <summary>유저 시리얼 넘버</summary>
		public int usn;

        /// <summary>순위</summary>
		public int rank;

        /// <summary>순위 퍼센트</summary>
		public float rank_ratio;

        /// <summary>점수</summary>
		public int score;

        /// <summary>유저 닉네임</summary>
		public string nick;

        /// <summary>유저 셀렉트된 메인 히어로 시리얼 넘버</summary>
		public int ihsn;

        /// <summary>유저 셀렉트된 메인 히어로 레벨</summary>
		public int level;

        /// <summary>원정대 시리얼 넘버</summary>
		public int arena_iagsn;

        #endregion  // Field


        #region 클래스 생성자
        /// <summary>
        /// Clear zeroes every number and nulls nick, so a row made this way and never loaded reads
        /// as usn 0 with rank_ratio 0f.
        /// </summary>
        public ArenaRanking() { Clear(); }
        /// <summary>
        /// Arguments are stored as given; nothing here checks that rank_ratio or rank fall in any
        /// range.
        /// </summary>
        public ArenaRanking(int usn, int rank, float rank_ratio, int score, string nick, int ihsn, int level, int arena_iagsn)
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
        #endregion  // 클래스 생성자


        #region public static access func
        public String GetClassName()
        {
            return ClassName;
        }

        /// <summary>유저 시리얼 넘버</summary>
		public static int Get_usn(ArenaRanking value) { return value != null ? value.usn : 0; }

        /// <summary>순위</summary>
		public static int Get_rank(ArenaRanking value) { return value != null ? value.rank : 0; }

        /// <summary>순위 퍼센트</summary>
		public static float Get_rank_ratio(ArenaRanking value) { return value != null ? value.rank_ratio : 0f; }

        /// <summary>점수</summary>
		public static int Get_score(ArenaRanking value) { return value != null ? value.score : 0; }

        /// <summary>유저 닉네임</summary>
		public static string Get_nick(ArenaRanking value) { return value != null ? value.nick : null; }

        /// <summary>유저 셀렉트된 메인 히어로 시리얼 넘버</summary>
		public static int Get_ihsn(ArenaRanking value) { return value != null ? value.ihsn : 0; }

        /// <summary>유저 셀렉트된 메인 히어로 레벨</summary>
		public static int Get_level(ArenaRanking value) { return value != null ? value.level : 0; }

        /// <summary>원정대 시리얼 넘버</summary>
		public static int Get_arena_iagsn(ArenaRanking value) { return value != null ? value.arena_iagsn : 0; }


        #endregion  // public static access func


        #region public static func
        #region public static ArenaRanking Parse(...)
        /// <summary>
        /// Only null, empty or the exact text "null" give null. Malformed JSON still returns a
        /// cleared row, because the result of Load is ignored here.
        /// </summary>
        public static ArenaRanking Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            { return null; }

            ArenaRanking value = new ArenaRanking();
            value.Load(jsonText);
            return value;
        }
        /// <summary>
        /// A null JObject yields null; any other object yields a row, even if none of its keys
        /// match.
        /// </summary>
        public static ArenaRanking Parse(JObject json)
        {
            if (json == null)
            { return null; }

            ArenaRanking value = new ArenaRanking();
            value.Load(json);
            return value;
        }
        #endregion  // public static ArenaRanking Parse
        #endregion  // public static func

        #region public func
        public void Clear()
        {
            // Clear : 유저 시리얼 넘버
			usn = 0;

            // Clear : 순위
			rank = 0;

            // Clear : 순위 퍼센트
			rank_ratio = 0f;

            // Clear : 점수
			score = 0;

            // Clear : 유저 닉네임
			nick = null;

            // Clear : 유저 셀렉트된 메인 히어로 시리얼 넘버
			ihsn = 0;

            // Clear : 유저 셀렉트된 메인 히어로 레벨
			level = 0;

            // Clear : 원정대 시리얼 넘버
			arena_iagsn = 0;


        }

        /// <summary>
        /// The primary key is usn, the same value ArenaRankingMap uses as its dictionary key.
        /// </summary>
        public int GetPK1()
        {
            return usn;
        }
        #endregion  // public func


        #region Json Interface
        public bool Load(String jsonText)
        {
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
            { return false; }

            JObject json = null;
            // A parse failure is only logged. json stays null, and the call below then logs a
            // second warning and returns false.
            try
            { json = JObject.Parse(jsonText); }
            catch (Exception e)
            { UnityEngine.Debug.LogWarning(e.ToString()); }

            return Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                UnityEngine.Debug.LogWarning("ArenaRanking.Load : Cannot load JObject(null)!");
                return false;
            }

            // Fields are not cleared first, so keys missing from the JSON leave the current values
            // in place, and keys not in the switch are ignored.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                if (token is JProperty)
                {
                    JProperty jProp = token as JProperty;
                    string key = jProp.Name;
                    JToken value = jProp.Value;

                    switch (key)
                    {
                        case "usn": // 유저 시리얼 넘버
							usn = JsonClassUtil.ToInteger(value); break;
                        
                        case "rank": // 순위
							rank = JsonClassUtil.ToInteger(value); break;
                        
                        case "rank_ratio": // 순위 퍼센트
							// rank_ratio is the only field read as a float.
							rank_ratio = JsonClassUtil.ToFloat(value); break;
                        
                        case "score": // 점수
							score = JsonClassUtil.ToInteger(value); break;
                        
                        case "nick": // 유저 닉네임
							// nick is the only string field and is read through ToString rather
							// than a numeric converter.
							nick = JsonClassUtil.ToString(value); break;
                        
                        case "ihsn": // 유저 셀렉트된 메인 히어로 시리얼 넘버
							ihsn = JsonClassUtil.ToInteger(value); break;
                        
                        case "level": // 유저 셀렉트된 메인 히어로 레벨
							level = JsonClassUtil.ToInteger(value); break;
                        
                        case "arena_iagsn": // 원정대 시리얼 넘버
							arena_iagsn = JsonClassUtil.ToInteger(value); break;
                        
                    }
                }
            }
            return true;
        }

        public String Store()
        {
            return Store(Formatting.None);
        }
        /// <summary>
        /// Returns null when ToJObject fails; otherwise the object text, compact under
        /// Formatting.None.
        /// </summary>
        public String Store(Formatting formatting)
        {
            String json = null;
            JObject jObject = ToJObject();
            if (jObject != null)
            {
                json = jObject.ToString(formatting);
            }
            return json;
        }
        /// <summary>
        /// Writes all eight fields under the keys Load switches on. If building the object throws,
        /// null is returned, and Store then returns null too.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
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
            { return null; }
            return json;
        }

        /// <summary>
        /// Returns false for null or for any object that is not an ArenaRanking, leaving this row
        /// unchanged.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is ArenaRanking)
                return CopyFrom((ArenaRanking)value);
            return false;
        }
        public bool CopyFrom(ArenaRanking value)
        {
            if (value == null)
                return false;

            // Every field is overwritten, including usn; ArenaRankingMap.CopyFrom only calls this
            // for rows already matched on usn.
            this.usn = value.usn;
            this.rank = value.rank;
            this.rank_ratio = value.rank_ratio;
            this.score = value.score;
            this.nick = value.nick;
            this.ihsn = value.ihsn;
            this.level = value.level;
            this.arena_iagsn = value.arena_iagsn;
            return true;
        }
        #endregion  // Json Interface
    }
}
