namespace Msg.Character
{
    using System;
    using UnityEngine;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Required Item Use : 캐릭터가 아이템 사용
    /// </summary>
	[Serializable]
	public class ReqUseItemByChar : NullCheck, IJsonClass
	{
		/// <summary>
		/// Name returned by GetClassName and used as the prefix of load warnings.
		/// </summary>
		public const string ClassName = "ReqUseItemByChar";
		
		public int		uhsn;
		public int		iisn;

		public ReqUseItemByChar()
		{
			Clear();
		}

		/// <summary>
		/// Takes the values as given, without calling Clear first.
		/// </summary>
		public ReqUseItemByChar(int uhsn, int iisn)
		{
			this.uhsn	= uhsn;
			this.iisn	= iisn;
		}

        public string GetClassName()
        {
            return ClassName;
        }

		/// <summary>
		/// Null-tolerant accessor: a null message reads as 0 instead of throwing.
		/// </summary>
		public static int Get_uhsn(ReqUseItemByChar value) { return value != null ? value.uhsn : 0; }
		public static int Get_iisn(ReqUseItemByChar value) { return value != null ? value.iisn : 0; }

		/// <summary>
		/// json 데이터로부터 Character.ReqUseItemByChar를 반환합니다.
		/// </summary>
		/// <param name="jsonText">json 데이터.</param>
		/// <returns>생성된 객체.</returns>
		public static ReqUseItemByChar Parse(string jsonText)
		{
			// Empty text and the literal "null" give a null result, not an empty message.
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			ReqUseItemByChar instance = new ReqUseItemByChar();
			// The Load result is not checked, so text that fails to parse still returns an
			// instance, holding the zero values from Clear.
			instance.Load(jsonText);
			return instance;
		}

		/// <summary>
		/// JSON 객체로부터 Character.ReqUseItemByChar를 반환합니다.
		/// </summary>
		/// <param name="json">JSON 객체.</param>
		/// <returns>생성된 객체.</returns>
		public static ReqUseItemByChar Parse(JObject json)
		{
			if (json == null)
				return null;

			ReqUseItemByChar instance = new ReqUseItemByChar();

			instance.Load(json);
			return instance;
		}

		/// <summary>
		/// 객체를 초기화 합니다.
		/// </summary>
		public void Clear()
		{
			uhsn		= 0;
			iisn		= 0;
		}

		/// <summary>
		/// json 데이터로부터 로드합니다.
		/// </summary>
		/// <param name="jsonText">json 데이터.</param>
		/// <returns><c>true</c> 정상 처리 된 경우</returns>
		public bool Load(string jsonText)
		{
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;
		
			try
			{
				// A parse failure is only logged; json stays null and the Load(JObject) call below
				// then returns false.
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				Debug.LogWarning(e.ToString());
			}

			return this.Load(json);
		}

		/// <summary>
		/// JSON 객체로부터 로드합니다.
		/// </summary>
		/// <param name="json">JSON 객체.</param>
		/// <returns><c>true</c> 정상 처리 된 경우</returns>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning(ClassName + ".Load : Cannot load JObject(null)!");
				return false;
			}

			// Keys not listed below are ignored, and missing keys keep their current values,
			// because the object is not cleared before loading.
			foreach (JToken jToken in json.Children())
			{
				if (jToken is JProperty)
				{
					JProperty jProperty = jToken as JProperty;

					string   _name	= jProperty.Name;
					JToken   _value	= jProperty.Value;

					switch (_name)
					{
						case "uhsn":
							uhsn		= JsonClassUtil.ToInteger(_value);
							break;
						case "iisn":
							iisn		= JsonClassUtil.ToInteger(_value);
							break;
					}
				}
			}
			return true;
		}
	        
		/// <summary>
		/// 객체를 텍스트로 변환합니다.
		/// </summary>
		/// <returns>텍스트.</returns>
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		/// <summary>
		/// 객체를 텍스트로 변환합니다.
		/// </summary>
		/// <returns>텍스트.</returns>
		/// <param name="formatting">텍스트 형식.</param>
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string result = null;

			JObject json = ToJObject();
			if (json != null)
				result = json.ToString(formatting);

			return result;
		}
	  
		/// <summary>
		/// JSON 객체로 변환합니다.
		/// </summary>
		/// <returns>JSON 객체.</returns>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				// Any exception while building makes the whole result null, never a partial
				// object.
				json = new JObject();

				json.Add("uhsn", uhsn);
				json.Add("iisn", iisn);
			}
			catch
			{
				return null;
			}

			return json;
		}
  		
		/// <summary>
		/// 객체만 데이터를 복사한다.
		/// </summary>
		public bool CopyFrom(object value)
		{
			// An object of another type copies nothing and returns false.
			if (value is ReqUseItemByChar) return CopyFrom((ReqUseItemByChar)value);
			return false;
		}

		/// <summary>
		/// 객체만 데이터를 복사한다.
		/// </summary>
		public bool CopyFrom(ReqUseItemByChar value)
		{
			// A null source leaves this object unchanged.
			if (value == null) return false;

			this.uhsn			= value.uhsn;
			this.iisn			= value.iisn;
			return true;
		}
	}	//	ReqUseItemByChar
}	// namespace Msg.Character
