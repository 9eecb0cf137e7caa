/*
 * Holds one user's arena record for a season, with win and loss counters, a score and its last
 * score time, rank, rank ratio and a tutorial flag, and moves it to and from JSON. Parse builds a
 * cleared instance and passes the text or JObject to Load, which sets only the fields whose keys
 * are present. ToJObject writes all fourteen fields, with is_tutorial as the string "Y" or "N".
 * The static Get_ accessors fall back to zero, false or null when the record is null. Unlike
 * ArenaParty and ArenaRanking, its primary key from GetPK1 is arsn rather than usn.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Data.Arena
{
    [Serializable]
    public class ArenaRecord : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public  const String ClassName = "ArenaRecord";

        #region Field
        /// <summary>일련번호(auto)</summary>
		public int arsn;

        /// <summary>시즌 번호</summary>
		public int season;

        /// <summary>유저 시리얼 넘버</summary>
		public int usn;

        /// <summary>닉네임</summary>
		public string nickname = null;

        /// <summary>승리 횟수</summary>
		public int win = 0;

        /// <summary>패배 횟수</summary>
		public int lose = 0;

        /// <summary>주간 승리 횟수</summary>
		public int swin = 0;

        /// <summary>주간 데일리 승리 횟수</summary>
		public int d_win = 0;

        /// <summary>주간 데일리 패배 횟수</summary>
		public int d_lose = 0;

        /// <summary>점수</summary>
		public int score = 0;

        /// <summary>점수 획득/만료 시간</summary>
		public int last_score_time = 0;

        /// <summary>순위</summary>
		public int rank = 0;

        /// <summary>순위 퍼센트</summary>
		public float rank_ratio = 0f;

        /// <summary>튜토리얼 여부</summary>
		public bool is_tutorial = false;

        #endregion  // Field


        #region 클래스 생성자
        /// <summary>
        /// New records start with every number at 0, is_tutorial false and nickname null, the same
        /// state Clear restores.
        /// </summary>
        public ArenaRecord() { Clear(); }
        /// <summary>
        /// Arguments are stored as given; nothing checks that the counts are non-negative or that
        /// rank_ratio is in any range.
        /// </summary>
        public ArenaRecord(int arsn, int season, int usn, string nickname, int win, int lose, int swin, int d_win, int d_lose, int score, int last_score_time, int rank, float rank_ratio, bool is_tutorial)
        {
            this.arsn = arsn;
            this.season = season;
            this.usn = usn;
            this.nickname = nickname;
            this.win = win;
            this.lose = lose;
            this.swin = swin;
            this.d_win = d_win;
            this.d_lose = d_lose;
            this.score = score;
            this.last_score_time = last_score_time;
            this.rank = rank;
            this.rank_ratio = rank_ratio;
            this.is_tutorial = is_tutorial;

        }
        #endregion  // 클래스 생성자


        #region public static access func
        public String GetClassName()
        {
            return ClassName;
        }

        /// <summary>일련번호(auto)</summary>
		public static int Get_arsn(ArenaRecord value) { return value != null ? value.arsn : 0; }

        /// <summary>시즌 번호</summary>
		public static int Get_season(ArenaRecord value) { return value != null ? value.season : 0; }

        /// <summary>유저 시리얼 넘버</summary>
		public static int Get_usn(ArenaRecord value) { return value != null ? value.usn : 0; }

        /// <summary>닉네임</summary>
		public static string Get_nickname(ArenaRecord value) { return value != null ? value.nickname : null; }

        /// <summary>승리 횟수</summary>
		public static int Get_win(ArenaRecord value) { return value != null ? value.win : 0; }

        /// <summary>패배 횟수</summary>
		public static int Get_lose(ArenaRecord value) { return value != null ? value.lose : 0; }

        /// <summary>주간 승리 횟수</summary>
		public static int Get_swin(ArenaRecord value) { return value != null ? value.swin : 0; }

        /// <summary>주간 데일리 승리 횟수</summary>
		public static int Get_d_win(ArenaRecord value) { return value != null ? value.d_win : 0; }

        /// <summary>주간 데일리 패배 횟수</summary>
		public static int Get_d_lose(ArenaRecord value) { return value != null ? value.d_lose : 0; }

        /// <summary>점수</summary>
		public static int Get_score(ArenaRecord value) { return value != null ? value.score : 0; }

        /// <summary>점수 획득/만료 시간</summary>
		public static int Get_last_score_time(ArenaRecord value) { return value != null ? value.last_score_time : 0; }

        /// <summary>순위</summary>
		public static int Get_rank(ArenaRecord value) { return value != null ? value.rank : 0; }

        /// <summary>순위 퍼센트</summary>
		public static float Get_rank_ratio(ArenaRecord value) { return value != null ? value.rank_ratio : 0f; }

        /// <summary>튜토리얼 여부</summary>
		public static bool Get_is_tutorial(ArenaRecord value) { return value != null ? value.is_tutorial : false; }


        #endregion  // public static access func


        #region public static func
        #region public static ArenaRecord Parse(...)
        /// <summary>
        /// Returns null only for null, empty or the literal "null". Text that fails to parse still
        /// produces a cleared record, since Load's result is discarded.
        /// </summary>
        public static ArenaRecord Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            { return null; }

            ArenaRecord value = new ArenaRecord();
            value.Load(jsonText);
            return value;
        }
        /// <summary>
        /// Any non-null JObject gives a record, even one with no recognised keys, which then cannot
        /// be told apart from a cleared record.
        /// </summary>
        public static ArenaRecord Parse(JObject json)
        {
            if (json == null)
            { return null; }

            ArenaRecord value = new ArenaRecord();
            value.Load(json);
            return value;
        }
        #endregion  // public static ArenaRecord Parse
        #endregion  // public static func

        #region public func
        /// <summary>
        /// Used by the default constructor. Calling it later wipes a loaded record, including arsn
        /// and usn, back to defaults.
        /// </summary>
        public void Clear()
        {
            // Clear : 일련번호(auto)
			arsn = 0;

            // Clear : 시즌 번호
			season = 0;

            // Clear : 유저 시리얼 넘버
			usn = 0;

            // Clear : 닉네임
			nickname = null;

            // Clear : 승리 횟수
			win = 0;

            // Clear : 패배 횟수
			lose = 0;

            // Clear : 주간 승리 횟수
			swin = 0;

            // Clear : 주간 데일리 승리 횟수
			d_win = 0;

            // Clear : 주간 데일리 패배 횟수
			d_lose = 0;

            // Clear : 점수
			score = 0;

            // Clear : 점수 획득/만료 시간
			last_score_time = 0;

            // Clear : 순위
			rank = 0;

            // Clear : 순위 퍼센트
			rank_ratio = 0f;

            // Clear : 튜토리얼 여부
			is_tutorial = false;


        }

        /// <summary>
        /// Returns arsn, not usn, so this key does not identify the user the record belongs to.
        /// </summary>
        public int GetPK1()
        {
            return arsn;
        }
        #endregion  // public func


        #region Json Interface
        public bool Load(String jsonText)
        {
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
            { return false; }

            JObject json = null;
            // Parse failures are logged and swallowed. json stays null, and Load(JObject) reports
            // the null with its own warning before returning false.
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
                UnityEngine.Debug.LogWarning("ArenaRecord.Load : Cannot load JObject(null)!");
                return false;
            }

            // Walks the properties in document order and overwrites only matching fields. Absent
            // keys keep the values already held, so loading a partial object into an existing
            // record merges into it.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                if (token is JProperty)
                {
                    JProperty jProp = token as JProperty;
                    string key = jProp.Name;
                    JToken value = jProp.Value;

                    switch (key)
                    {
                        case "arsn": // 일련번호(auto)
							arsn = JsonClassUtil.ToInteger(value); break;
                        
                        case "season": // 시즌 번호
							season = JsonClassUtil.ToInteger(value); break;
                        
                        case "usn": // 유저 시리얼 넘버
							usn = JsonClassUtil.ToInteger(value); break;
                        
                        case "nickname": // 닉네임
							nickname = JsonClassUtil.ToString(value); break;
                        
                        case "win": // 승리 횟수
							win = JsonClassUtil.ToInteger(value); break;
                        
                        case "lose": // 패배 횟수
							lose = JsonClassUtil.ToInteger(value); break;
                        
                        case "swin": // 주간 승리 횟수
							swin = JsonClassUtil.ToInteger(value); break;
                        
                        case "d_win": // 주간 데일리 승리 횟수
							d_win = JsonClassUtil.ToInteger(value); break;
                        
                        case "d_lose": // 주간 데일리 패배 횟수
							d_lose = JsonClassUtil.ToInteger(value); break;
                        
                        case "score": // 점수
							score = JsonClassUtil.ToInteger(value); break;
                        
                        case "last_score_time": // 점수 획득/만료 시간
							// last_score_time is the one field read through ToTimestamp instead of
							// ToInteger, though it is held and written as a plain int.
							last_score_time = JsonClassUtil.ToTimestamp(value); break;
                        
                        case "rank": // 순위
							rank = JsonClassUtil.ToInteger(value); break;
                        
                        case "rank_ratio": // 순위 퍼센트
							// rank_ratio is the only float field; every other numeric field is an
							// int.
							rank_ratio = JsonClassUtil.ToFloat(value); break;
                        
                        case "is_tutorial": // 튜토리얼 여부
							// is_tutorial goes through ToBoolean, while ToJObject writes it as "Y"
							// or "N". A stored record reloads its flag only as far as ToBoolean
							// reads that form.
							is_tutorial = JsonClassUtil.ToBoolean(value); break;
                        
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
        /// Formatting.None or indented under Formatting.Indented.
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
        /// Keys are written under the same names Load switches on. Any exception while building the
        /// object makes the method return null instead of a partial object.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("arsn", arsn);
                json.Add("season", season);
                json.Add("usn", usn);
                json.Add("nickname", nickname);
                json.Add("win", win);
                json.Add("lose", lose);
                json.Add("swin", swin);
                json.Add("d_win", d_win);
                json.Add("d_lose", d_lose);
                json.Add("score", score);
                json.Add("last_score_time", last_score_time);
                json.Add("rank", rank);
                json.Add("rank_ratio", rank_ratio);
                // A true flag becomes "Y" and false becomes "N", written as a string, not a JSON
                // boolean.
                json.Add("is_tutorial", (is_tutorial) ? "Y" : "N");

            }
            catch
            { return null; }
            return json;
        }

        /// <summary>
        /// A null, or a value of another type, returns false and leaves this record unchanged.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is ArenaRecord)
                return CopyFrom((ArenaRecord)value);
            return false;
        }
        public bool CopyFrom(ArenaRecord value)
        {
            if (value == null)
                return false;

            // All fourteen fields are copied, arsn included, so after the copy GetPK1 returns the
            // source's key.
            this.arsn = value.arsn;
            this.season = value.season;
            this.usn = value.usn;
            this.nickname = value.nickname;
            this.win = value.win;
            this.lose = value.lose;
            this.swin = value.swin;
            this.d_win = value.d_win;
            this.d_lose = value.d_lose;
            this.score = value.score;
            this.last_score_time = value.last_score_time;
            this.rank = value.rank;
            this.rank_ratio = value.rank_ratio;
            this.is_tutorial = value.is_tutorial;
            return true;
        }
        #endregion  // Json Interface
    }
}
