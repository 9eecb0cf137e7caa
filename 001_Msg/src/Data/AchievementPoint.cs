using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Data
{
    /// <summary>
	/// 업적 포인트를 정의한 클래스
    ///  Achieve.xsd에 정의된 AchievementPoint 대응
	/// </summary>
	[Serializable]
    public class AchievementPoint : NullCheck, IJsonClass, IJsonClassMapValue
    {
		/// <summary>
		/// 클래스 식별이름
		/// </summary>
        public const string ClassName = "AchievementPoint";


		/// <summary>
		/// 사용자 식별값
		/// </summary>
        public int usn;
		/// <summary>
		/// 사용자 닉네임
		/// </summary>
        public string nick;
		/// <summary>
		/// 총 업적 포인트
		/// </summary>
        public int apt;
		/// <summary>
		/// 업적포인트 랭킹
		/// </summary>
        public int rank;


        /// <summary>
        /// 생성자
        /// </summary>
        public AchievementPoint()
        {
            this.Clear();
        }


		/// <summary>         
		/// 생성자          
		/// </summary>         
		/// <param name="usn">사용자 식별값</param>         
		/// <param name="nick">사용자 닉네임</param>         
		/// <param name="apt">총 업적 포인트</param>         
		/// <param name="rank">업적포인트 랭킹</param>   
        public AchievementPoint(int usn, string nick, int apt, int rank)
        {
            // This constructor skips Clear; every field is assigned directly from the arguments.
            this.usn = usn;
            this.nick = nick;
            this.apt = apt;
            this.rank = rank;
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
        public static int Get_usn(AchievementPoint value)
        {
            // The static getters return 0 or null for a null record, which looks the same as real
            // zero values.
            return value != null ? value.usn : default(int);
        }        


        /// <summary>
        /// 데이터의 nick속성을 반환한다.
        /// </summary>
        public static string Get_nick(AchievementPoint value)
        {
            return value != null ? value.nick : default(string);
        }        


        /// <summary>
        /// 데이터의 apt속성을 반환한다.
        /// </summary>
        public static int Get_apt(AchievementPoint value)
        {
            return value != null ? value.apt : default(int);
        }        


        /// <summary>
        /// 데이터의 rank속성을 반환한다.
        /// </summary>
        public static int Get_rank(AchievementPoint value)
        {
            return value != null ? value.rank : default(int);
        }        


        /// <summary>
        /// Json 텍스트를 분석하여 인스턴스를 생성한다.(IJsonClass.Parse)
        /// </summary>
        public static AchievementPoint Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText)) return null;
            if (jsonText == "null") return null;

            // The instance is returned even when Load fails, so bad text yields a default record
            // with usn 0 instead of null.
            AchievementPoint instance = new AchievementPoint();
            instance.Load(jsonText);

            return instance;
        }


        /// <summary>
        /// JSON 객체를 분석하여 인스턴스를 생성한다.(IJsonClass.Parse)
        /// </summary>
        public static AchievementPoint Parse(JObject json)
        {
            if (json == null) return null;

            AchievementPoint instance = new AchievementPoint();
            instance.Load(json);

            return instance;
        }


        /// <summary>
        /// 모든 멤버변수를 기본값으로 초기화 한다.(IJsonClass.Clear)
        /// </summary>
        public void Clear()
        {            
            this.usn = 0;
            // nick resets to null, not an empty string, so callers showing it must handle null.
            this.nick = null;
            this.apt = 0;
            this.rank = 0;
            
        }


        /// <summary>
        /// 고유번호를 반환한다.(IJsonClassMapValue.GetPK1)
        /// </summary>
        public int GetPK1()
        {
            // usn, not rank, is the key AchievementPointMap stores this record under, so two
            // entries with the same rank can coexist.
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
                Debug.LogWarning("AchievementPoint.Load : Cannot load JObject(null)!");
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
                    // If a name repeats, the last occurrence wins.
                    case "usn": this.usn = JsonClassUtil.ToInteger(jTokenValue); break;
                    case "nick": this.nick = JsonClassUtil.ToString(jTokenValue); break;
                    case "apt": this.apt = JsonClassUtil.ToInteger(jTokenValue); break;
                    case "rank": this.rank = JsonClassUtil.ToInteger(jTokenValue); break;
                   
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
				jObject.Add("usn", this.usn);
				// A null nick is written as a JSON null value, and the key is still present.
				jObject.Add("nick", this.nick);
				jObject.Add("apt", this.apt);
				jObject.Add("rank", this.rank);
				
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
            if (value is AchievementPoint)
            {
                return CopyFrom((AchievementPoint)value);
            }

            return false;
        }


        /// <summary>
        /// 지정한 인스턴스 값으로 멤버변수를 초기화한다.
        /// </summary>
        public bool CopyFrom(AchievementPoint value)
        {
            if (value == null) return false;			

			this.usn = value.usn;
			// The string is shared by reference; every other field is a value copy.
			this.nick = value.nick;
			this.apt = value.apt;
			this.rank = value.rank;
			
            return true;
        }


      
	} // The end of class

} // The end of namespace
