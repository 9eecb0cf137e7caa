using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data
{
	/// <summary>
	/// 기기 인증 정보
	/// </summary>
	[Serializable]
    public class UserAuth : NullCheck, IJsonClass
    {
		/// <summary>
		/// 클래스명 - Migration 에서 클래스 키 식별에 사용되는 값입니다.
		/// </summary>
        public const string ClassName = "UserAuth";

		/// <summary>
		/// 사용자 식별정보
		/// </summary>
        private SecureTypeForUnity.SecureInt m_userSN;

        /// <summary>
        /// 생성자
        /// </summary>
        public UserAuth()
        {
            // Starts from zeroed fields and null strings, so a record parsed from JSON keeps these
            // defaults for any key the JSON leaves out.
            Clear();
        }
        
        /// <summary>
        /// 생성자
        /// </summary>
        public UserAuth(int userSN, string uid, int authToken, string deviceID)
        {
            // Assigns through the properties, so the two numeric values go into their SecureInt
            // backing fields and not plain ints.
            this.userSN = userSN;
            this.uid = uid;
            this.authToken = authToken;
            this.deviceID = deviceID;
        }
        
        /// <summary>
        /// 인스턴스의 클래스명을 반환합니다. - Migration 에서 클래스 키 식별에 사용됩니다.
        /// </summary>
        public string GetClassName()
        {
            return ClassName;
        }
        
		/// <summary>
		/// 사용자 식별정보
		/// </summary>
		public int userSN
		{
			// The cast reads the int back out of the SecureInt wrapper. Callers only ever see
			// plain ints.
			get { return (int)this.m_userSN; }
			set { this.m_userSN = value; }
		}
		/// <summary>
		/// 아이디
		/// </summary>
		public string uid;
		/// <summary>
		/// 인증 토큰
		/// </summary>
		private SecureTypeForUnity.SecureInt m_authToken;
		/// <summary>
		/// 기기ID
		/// </summary>
		public string deviceID;
		
		/// <summary>
		/// userSN 값을 반환합니다.
		/// </summary>
        static public int Get_userSN(UserAuth value)
        {
            // A null record reads as 0, the same value Clear leaves, so callers cannot tell "no
            // record" from "cleared record".
            return value != null ? value.userSN : 0;
        }
		/// <summary>
		/// uid 값을 반환합니다.
		/// </summary>
        static public string Get_uid(UserAuth value)
        {
            // A null record gives null, the same as a cleared uid.
            return value != null ? value.uid : null;
        }
		/// <summary>
		/// authToken 값을 반환합니다.
		/// </summary>
		public int authToken
		{
			// Stored in a SecureInt like userSN, and exposed only through this property.
			get { return (int)this.m_authToken; }
			set { this.m_authToken = value; }
		}
		
		/// <summary>
		/// authToken 값을 반환합니다.
		/// </summary>
        static public int Get_authToken(UserAuth value)
        {
            // A null record reads as 0.
            return value != null ? value.authToken : 0;
        }
		/// <summary>
		/// deviceID 값을 반환합니다.
		/// </summary>
        static public string Get_deviceID(UserAuth value)
        {
            return value != null ? value.deviceID : null;
        }
		
        /// <summary>
        /// JText 의 Json 문서로 부터 인스턴스를 생성 후 Load 합니다.
        /// </summary>
        static public UserAuth Parse(string jsonText)
        {
            // Empty text and the literal "null" both give no instance. Malformed JSON still
            // returns an instance, with the default values Clear set.
            if ( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
                return null;
            var result = new UserAuth();
            // The result of Load is ignored, so a failed load still returns the cleared instance.
            result.Load(jsonText);
            return result;
        }
		
        /// <summary>
        /// json 으로 부터 인스턴스를 생성 후 Load 합니다.
        /// </summary>
        static public UserAuth Parse(JObject json)
        {
            if ( json == null )
                return null;
            var result = new UserAuth();
            result.Load(json);
            return result;
        }
        
		/// <summary>
		/// 클래스 내부 변수를 초기화합니다.
		/// </summary>
		public void Clear()
		{
			// Goes through the properties so the SecureInt fields are reset too.
			this.userSN = 0;
			this.uid = null;
			this.authToken = 0;
			this.deviceID = null;
		}
        
		/// <summary>
		/// 1차 키에 해당하는 Key 값을 반환합니다.
		/// </summary>
		public int GetPK1()
		{
			// userSN is the primary key. Changing it after the record sits in a keyed collection
			// leaves the stored key stale.
			return this.userSN;
		}
		
        /// <summary>
        /// Jtext 문서로 부터 클래스 내부 변수를 로드 합니다.
        /// </summary>
		public bool Load(string jsonText)
		{
		    // The literal "null" is treated like empty text and returns false without logging.
		    if ( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
				return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				// A parse error is only logged. json stays null, so the Load call below logs again
				// and returns false.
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
				Debug.LogWarning("UserAuth.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Walks the properties in document order. Names not listed below are skipped, and a
			// field whose key is absent keeps its current value, so a partial object only
			// overwrites what it names.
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
						// Numeric and string conversion goes through JsonClassUtil, the same path
						// every record here uses.
						this.userSN = JsonClassUtil.ToInteger(value);
						break;
					case "uid":
						this.uid = JsonClassUtil.ToString(value);
						break;
					case "authToken":
						this.authToken = JsonClassUtil.ToInteger(value);
						break;
					case "deviceID":
						this.deviceID = JsonClassUtil.ToString(value);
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
				// Formatting.None gives single-line output, which is the form the parameterless
				// Store uses.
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
				// Keys written here must match the case labels in Load, or a stored record will
				// not round-trip.
				json.Add("userSN", this.userSN);
				json.Add("uid", this.uid);
				json.Add("authToken", this.authToken);
				json.Add("deviceID", this.deviceID);
			}
			catch
			{
				// Any failure while building the object yields null, which makes Store return null
				// as well.
				return null;
			}
			return json;
		}


        /// <summary>
        /// object 를 복사해줍니다.
        /// </summary>
        public bool CopyFrom(object value)
        {
            // Only an exact UserAuth or a subclass is copied. Any other type returns false and
            // changes nothing.
            if ( value is UserAuth )
                return this.CopyFrom((UserAuth)value);
            return false;
        }

		/// <summary>
		/// 내부변수를 복사해줍니다.
		/// </summary>
		public bool CopyFrom(UserAuth value)
		{
			if (value == null)
				return false;

			// Copies every field, including the primary key userSN.
			this.userSN = value.userSN;
			this.uid = value.uid;
			this.authToken = value.authToken;
			this.deviceID = value.deviceID;

			return true;
		}

    }
}
