using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data
{
	/// <summary>
	/// 계급장 교환 테이블
	/// </summary>
	[Serializable]
    public class UserChangeMedal : NullCheck, IJsonClass, IJsonClassMapValue
    {
		/// <summary>
		/// 클래스명 - Migration 에서 클래스 키 식별에 사용되는 값입니다.
		/// </summary>
        public const string ClassName = "UserChangeMedal";

		/// <summary>
		/// Imssn
		/// </summary>
		public int imssn;
		/// <summary>
		/// 개수
		/// </summary>
		public int cnt;
		
        /// <summary>
        /// 생성자
        /// </summary>
        public UserChangeMedal()
        {
            // Starts at zero for both fields, so keys missing from the JSON stay 0.
            Clear();
        }
        
        /// <summary>
        /// 생성자
        /// </summary>
        public UserChangeMedal(int imssn, int cnt)
        {
            // Sets both fields directly with no clearing step.
            this.imssn = imssn;
            this.cnt = cnt;
        }
        
        /// <summary>
        /// 인스턴스의 클래스명을 반환합니다. - Migration 에서 클래스 키 식별에 사용됩니다.
        /// </summary>
        public string GetClassName()
        {
            return ClassName;
        }
        
		
		/// <summary>
		/// imssn 값을 반환합니다.
		/// </summary>
        static public int Get_imssn(UserChangeMedal value)
        {
            // A null record reads as 0.
            return value != null ? value.imssn : 0;
        }
		/// <summary>
		/// cnt 값을 반환합니다.
		/// </summary>
        static public int Get_cnt(UserChangeMedal value)
        {
            // A null record reads as 0, the same as an empty count.
            return value != null ? value.cnt : 0;
        }
		
        /// <summary>
        /// JText 의 Json 문서로 부터 인스턴스를 생성 후 Load 합니다.
        /// </summary>
        static public UserChangeMedal Parse(string jsonText)
        {
            // Empty text and "null" give no instance. Malformed JSON still returns a zeroed
            // instance.
            if ( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
                return null;
            var result = new UserChangeMedal();
            result.Load(jsonText);
            return result;
        }
		
        /// <summary>
        /// json 으로 부터 인스턴스를 생성 후 Load 합니다.
        /// </summary>
        static public UserChangeMedal Parse(JObject json)
        {
            if ( json == null )
                return null;
            var result = new UserChangeMedal();
            result.Load(json);
            return result;
        }
        
		/// <summary>
		/// 클래스 내부 변수를 초기화합니다.
		/// </summary>
		public void Clear()
		{
			this.imssn = 0;
			this.cnt = 0;
		}
        
		/// <summary>
		/// 1차 키에 해당하는 Key 값을 반환합니다.
		/// </summary>
		public int GetPK1()
		{
			// imssn is the primary key, used by UserChangeMedalMap. cnt is payload only.
			return this.imssn;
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
				// A parse error is only logged. The null json then makes Load return false.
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
				Debug.LogWarning("UserChangeMedal.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Absent keys keep their current value, and unknown keys are skipped.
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
					case "imssn":
						this.imssn = JsonClassUtil.ToInteger(value);
						break;
					case "cnt":
						this.cnt = JsonClassUtil.ToInteger(value);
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
				// Key names must stay in step with the case labels in Load.
				json.Add("imssn", this.imssn);
				json.Add("cnt", this.cnt);
			}
			catch
			{
				// A failure while building makes the result null, and Store then returns null.
				return null;
			}
			return json;
		}


        /// <summary>
        /// object 를 복사해줍니다.
        /// </summary>
        public bool CopyFrom(object value)
        {
            // Other types return false without copying.
            if ( value is UserChangeMedal )
                return this.CopyFrom((UserChangeMedal)value);
            return false;
        }

		/// <summary>
		/// 내부변수를 복사해줍니다.
		/// </summary>
		public bool CopyFrom(UserChangeMedal value)
		{
			if (value == null)
				return false;

			// Copies the key field imssn along with cnt.
			this.imssn = value.imssn;
			this.cnt = value.cnt;

			return true;
		}

    }
}
