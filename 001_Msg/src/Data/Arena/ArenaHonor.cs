using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Data.Arena
{
    /// <summary>
	/// 아레나 기사단 정보
    ///  Arena.xsd에 정의된 ArenaHonor 대응
	/// </summary>
	[Serializable]
    public class ArenaHonor : NullCheck, IJsonClass, IJsonClassMapValue
    {
		/// <summary>
		/// 클래스 식별이름
		/// </summary>
        public const string ClassName = "ArenaHonor";


		/// <summary>
		/// 사용자 식별값
		/// </summary>
        public int usn;
		/// <summary>
		/// 랭킹
		/// </summary>
        public int rank;
		/// <summary>
		/// 명예의 기사단 식별값
		/// </summary>
        public int ihsn;
		/// <summary>
		/// 기사단 레벨
		/// </summary>
        public int ihsn_lv;
		/// <summary>
		/// 승
		/// </summary>
        public int win;
		/// <summary>
		/// 패
		/// </summary>
        public int lose;


		/// <summary>
		/// 캐릭명
		/// </summary>
        public string nick;
		/// <summary>
		/// 멤버 합체를 위한 값
		/// </summary>
        public int arena_iagsn;


        /// <summary>
        /// 생성자
        /// </summary>
        public ArenaHonor()
        {
            this.Clear();
        }


		/// <summary>         
		/// 생성자          
		/// </summary>         
		/// <param name="usn">사용자 식별값</param>         
		/// <param name="rank">랭킹</param>         
		/// <param name="ihsn">명예의 기사단 식별값</param>         
		/// <param name="ihsn_lv">기사단 레벨</param>         
		/// <param name="win">승</param>         
		/// <param name="lose">패</param>         
		/// <param name="nick">캐릭명</param>         
		/// <param name="arena_iagsn">멤버 합체를 위한 값</param>   
        public ArenaHonor(int usn, int rank, int ihsn, int ihsn_lv, int win, int lose, string nick, int arena_iagsn)
        {
            // This constructor skips Clear; all eight fields are assigned directly from the
            // arguments.
            this.usn = usn;
            this.rank = rank;
            this.ihsn = ihsn;
            this.ihsn_lv = ihsn_lv;
            this.win = win;
            this.lose = lose;
            this.nick = nick;
            this.arena_iagsn = arena_iagsn;
        }


        /// <summary>
        /// 클래스 이름(식별자)를 반환한다. (IJsonClass.GetClassName)
        /// </summary>
        public string GetClassName()
        {                        
            return ClassName;
        }


        /// <summary>
        /// 데이터의 usn속성을 반환한다.
        /// </summary>
        public static int Get_usn(ArenaHonor value)
        {
            // The static getters return 0 or null for a null record, which looks the same as real
            // zero values.
            return value != null ? value.usn : default(int);
        }        


        /// <summary>
        /// 데이터의 rank속성을 반환한다.
        /// </summary>
        public static int Get_rank(ArenaHonor value)
        {
            return value != null ? value.rank : default(int);
        }        


        /// <summary>
        /// 데이터의 ihsn속성을 반환한다.
        /// </summary>
        public static int Get_ihsn(ArenaHonor value)
        {
            return value != null ? value.ihsn : default(int);
        }        


        /// <summary>
        /// 데이터의 ihsn_lv속성을 반환한다.
        /// </summary>
        public static int Get_ihsn_lv(ArenaHonor value)
        {
            return value != null ? value.ihsn_lv : default(int);
        }        


        /// <summary>
        /// 데이터의 win속성을 반환한다.
        /// </summary>
        public static int Get_win(ArenaHonor value)
        {
            return value != null ? value.win : default(int);
        }        


        /// <summary>
        /// 데이터의 lose속성을 반환한다.
        /// </summary>
        public static int Get_lose(ArenaHonor value)
        {
            return value != null ? value.lose : default(int);
        }        


        /// <summary>
        /// 데이터의 nick속성을 반환한다.
        /// </summary>
        public static string Get_nick(ArenaHonor value)
        {
            return value != null ? value.nick : default(string);
        }        


        /// <summary>
        /// 데이터의 arena_iagsn속성을 반환한다.
        /// </summary>
        public static int Get_arena_iagsn(ArenaHonor value)
        {
            return value != null ? value.arena_iagsn : default(int);
        }        


        /// <summary>
        /// Json 텍스트를 분석하여 인스턴스를 생성한다.(IJsonClass.Parse)
        /// </summary>
        public static ArenaHonor Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText)) return null;
            if (jsonText == "null") return null;

            // The instance is returned even when Load fails, so bad text yields a default record
            // with usn 0 instead of null.
            ArenaHonor instance = new ArenaHonor();
            instance.Load(jsonText);

            return instance;
        }


        /// <summary>
        /// JSON 객체를 분석하여 인스턴스를 생성한다.(IJsonClass.Parse)
        /// </summary>
        public static ArenaHonor Parse(JObject json)
        {
            if (json == null) return null;

            ArenaHonor instance = new ArenaHonor();
            instance.Load(json);

            return instance;
        }


        /// <summary>
        /// 모든 멤버변수를 기본값으로 초기화 한다.(IJsonClass.Clear)
        /// </summary>
        public void Clear()
        {            
            this.usn = 0;
            this.rank = 0;
            this.ihsn = 0;
            this.ihsn_lv = 0;
            this.win = 0;
            this.lose = 0;
            // nick resets to null, not an empty string.
            this.nick = null;
            this.arena_iagsn = 0;
            
        }


        /// <summary>
        /// 고유번호를 반환한다.(IJsonClassMapValue.GetPK1)
        /// </summary>
        public int GetPK1()
        {
            // usn is the key ArenaHonorMap stores this record under; ihsn and arena_iagsn play no
            // part in it.
            return this.usn;
        }


        /// <summary>
        /// Json을 읽어 멤버변수를 갱신한다.(IJsonClass.Load)
        /// </summary>
        public bool Load(string jsonText)
        {
            //
            // Syntax Check
            //
            if (string.IsNullOrEmpty(jsonText)) return false;
            if (jsonText == "null") return false;


            //
            // Parsing & Building Json Object
            //
            JObject json = null;

            try
            {                
                // A parse failure is only logged, then json stays null and the null check in
                // Load(JObject) returns false.
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                Debug.LogWarning(e.ToString());
            }


            return Load(json);
        }


        /// <summary>
        /// JSON객체를 읽어 멤버변수를 갱신한다.(IJsonClass.Load)
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("ArenaHonor.Load : Cannot load JObject(null)!");
                return false;
            }


            // Fields are updated in place without clearing first, so fields missing from the JSON
            // keep their current values and unknown names are ignored.
            for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
            {
                if (!(jToken is JProperty)) continue;				

				JProperty jPropertyInfo = jToken as JProperty;
                string name = jPropertyInfo.Name;
				JToken jTokenValue = jPropertyInfo.Value;				

                switch (name)
                {
                    // If a name repeats, the last occurrence wins because each assignment
                    // overwrites the one before.
                    case "usn": this.usn = JsonClassUtil.ToInteger(jTokenValue); break;
                    case "rank": this.rank = JsonClassUtil.ToInteger(jTokenValue); break;
                    case "ihsn": this.ihsn = JsonClassUtil.ToInteger(jTokenValue); break;
                    case "ihsn_lv": this.ihsn_lv = JsonClassUtil.ToInteger(jTokenValue); break;
                    case "win": this.win = JsonClassUtil.ToInteger(jTokenValue); break;
                    case "lose": this.lose = JsonClassUtil.ToInteger(jTokenValue); break;
                    case "nick": this.nick = JsonClassUtil.ToString(jTokenValue); break;
                    case "arena_iagsn": this.arena_iagsn = JsonClassUtil.ToInteger(jTokenValue); break;
                   
                }
            }


            return true;
        }


        /// <summary>
        /// 지정한 변수를 JSON텍스트 형태로 변환한다.(Without format)(IJsonClass.Store)
        /// </summary>
        public string Store()
        {
            return Store(Formatting.None);
        }


        /// <summary>
        /// 지정한 변수를 JSON텍스트 형태로 변환한다.(IJsonClass.Store)
        /// </summary>
        public string Store(Formatting formatting)
        {
            string jsonText = null;

			JObject jObject = this.ToJObject();
			if (jObject != null)
			{
				jsonText = jObject.ToString(formatting);
			}

            return jsonText;
        }


        /// <summary>
        /// JSON 객체를 생성하여 반환한다.
        /// </summary>
        public JObject ToJObject()
        {
            JObject jObject = null;
			
			try
			{
				jObject = new JObject();
				// The key names written here must match the switch cases in Load(JObject) for the
				// record to round-trip.
				jObject.Add("usn", this.usn);
				jObject.Add("rank", this.rank);
				jObject.Add("ihsn", this.ihsn);
				jObject.Add("ihsn_lv", this.ihsn_lv);
				jObject.Add("win", this.win);
				jObject.Add("lose", this.lose);
				// A null nick is written as a JSON null value, and the key is still present.
				jObject.Add("nick", this.nick);
				jObject.Add("arena_iagsn", this.arena_iagsn);
				
			}
			catch
			{
				return null;
			}           

            return jObject;            
        }


        /// <summary>
        /// 지정한 인스턴스 값으로 멤버변수를 초기화한다.
        /// </summary>
        public bool CopyFrom(object value)
        {
            // Any other type, including null, returns false and leaves the fields unchanged.
            if (value is ArenaHonor)
            {
                return CopyFrom((ArenaHonor)value);
            }

            return false;
        }


        /// <summary>
        /// 지정한 인스턴스 값으로 멤버변수를 초기화한다.
        /// </summary>
        public bool CopyFrom(ArenaHonor value)
        {
            if (value == null) return false;			

			this.usn = value.usn;
			this.rank = value.rank;
			this.ihsn = value.ihsn;
			this.ihsn_lv = value.ihsn_lv;
			this.win = value.win;
			this.lose = value.lose;
			// The string is shared by reference; every other field is a value copy.
			this.nick = value.nick;
			this.arena_iagsn = value.arena_iagsn;
			
            return true;
        }


      
	} // The end of class

} // The end of namespace
