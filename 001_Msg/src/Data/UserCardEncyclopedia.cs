using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data
{
	/// <summary>
	/// 유저별 도감 카드
	/// </summary>
	[Serializable]
    public class UserCardEncyclopedia : NullCheck, IJsonClass, IJsonClassMapValue
    {
		/// <summary>
		/// 클래스명 - Migration 에서 클래스 키 식별에 사용되는 값입니다.
		/// </summary>
        public const string ClassName = "UserCardEncyclopedia";

		/// <summary>
		/// 사용자 번호
		/// </summary>
		public int userSN;
		/// <summary>
		/// 정보카드SN
		/// </summary>
		public int infoCardSN;
		
        /// <summary>
        /// 생성자
        /// </summary>
        public UserCardEncyclopedia()
        {
            // Starts from zeroed fields, so keys missing from the JSON stay 0.
            Clear();
        }
        
        /// <summary>
        /// 생성자
        /// </summary>
        public UserCardEncyclopedia(int userSN, int infoCardSN)
        {
            // Sets both fields directly; nothing is cleared first.
            this.userSN = userSN;
            this.infoCardSN = infoCardSN;
        }
        
        /// <summary>
        /// 인스턴스의 클래스명을 반환합니다. - Migration 에서 클래스 키 식별에 사용됩니다.
        /// </summary>
        public string GetClassName()
        {
            return ClassName;
        }
        
		
		/// <summary>
		/// userSN 값을 반환합니다.
		/// </summary>
        static public int Get_userSN(UserCardEncyclopedia value)
        {
            // A null record reads as 0, the same as a cleared field.
            return value != null ? value.userSN : 0;
        }
		/// <summary>
		/// infoCardSN 값을 반환합니다.
		/// </summary>
        static public int Get_infoCardSN(UserCardEncyclopedia value)
        {
            // A null record reads as 0.
            return value != null ? value.infoCardSN : 0;
        }
		
        /// <summary>
        /// JText 의 Json 문서로 부터 인스턴스를 생성 후 Load 합니다.
        /// </summary>
        static public UserCardEncyclopedia Parse(string jsonText)
        {
            // Empty text and "null" give no instance. Malformed JSON still gives a zeroed
            // instance, because the Load result is ignored.
            if ( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
                return null;
            var result = new UserCardEncyclopedia();
            result.Load(jsonText);
            return result;
        }
		
        /// <summary>
        /// json 으로 부터 인스턴스를 생성 후 Load 합니다.
        /// </summary>
        static public UserCardEncyclopedia Parse(JObject json)
        {
            if ( json == null )
                return null;
            var result = new UserCardEncyclopedia();
            result.Load(json);
            return result;
        }
        
		/// <summary>
		/// 클래스 내부 변수를 초기화합니다.
		/// </summary>
		public void Clear()
		{
			this.userSN = 0;
			this.infoCardSN = 0;
		}
        
		/// <summary>
		/// 1차 키에 해당하는 Key 값을 반환합니다.
		/// </summary>
		public int GetPK1()
		{
			// infoCardSN is the primary key and the key UserCardEncyclopediaMap stores entries
			// under. userSN plays no part in the key.
			return this.infoCardSN;
		}
		
        /// <summary>
        /// Jtext 문서로 부터 클래스 내부 변수를 로드 합니다.
        /// </summary>
		public bool Load(string jsonText)
		{
		    // The literal "null" returns false without logging.
		    if ( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
				return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				// A parse failure is only logged. Load(JObject) then receives null and returns
				// false.
				Debug.LogWarning(e.ToString());
			}
			return this.Load(json);
		}
		
        /// <summary>
        /// Json 문으로 부터 클래스 내부 변수를 로드 합니다.
        /// </summary>
		public bool Load(JObject json)
		{
			if ( json == null )
			{
				Debug.LogWarning("UserCardEncyclopedia.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Absent keys keep their current values, and unrecognised keys are ignored.
			var property = json.First;
			while (property != null)
			{
				if (property is JProperty)
				{
					var token = (property as JProperty);
					var key = token.Name;
					var value = token.Value;
					switch (key)
					{
					case "userSN":
						this.userSN = JsonClassUtil.ToInteger(value);
						break;
					case "infoCardSN":
						this.infoCardSN = JsonClassUtil.ToInteger(value);
						break;
					}
				}
				property = property.Next;
			}
			return true;
		}


		/// <summary>
		/// 내부변수를 Json 문서로 변환합니다.
		/// </summary>
		public string Store()
		{
			return Store(Formatting.None);
		}
		

		/// <summary>
		/// 내부변수를 Json 문서로 변환합니다.
		/// </summary>
		public string Store(Formatting formatting)
		{
			string jsonText = null;
			var json = this.ToJObject();
			if ( json != null )
			{
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}
		

		/// <summary>
		/// 내부변수를 Json 오브젝트로 변환합니다.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				// Property names must match the case labels in Load for a stored record to load
				// back.
				json.Add("userSN", this.userSN);
				json.Add("infoCardSN", this.infoCardSN);
			}
			catch
			{
				// Any failure while building makes the result null, and Store then returns null.
				return null;
			}
			return json;
		}


        /// <summary>
        /// object 를 복사해줍니다.
        /// </summary>
        public bool CopyFrom(object value)
        {
            // Non-matching types return false with no change.
            if ( value is UserCardEncyclopedia )
                return this.CopyFrom((UserCardEncyclopedia)value);
            return false;
        }

		/// <summary>
		/// 내부변수를 복사해줍니다.
		/// </summary>
		public bool CopyFrom(UserCardEncyclopedia value)
		{
			if (value == null)
				return false;

			// Copies both fields, including the key field infoCardSN.
			this.userSN = value.userSN;
			this.infoCardSN = value.infoCardSN;

			return true;
		}

    }
}
