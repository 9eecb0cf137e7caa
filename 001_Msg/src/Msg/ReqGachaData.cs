#pragma warning disable 162 // unreachable code
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;

namespace Msg
{
	/// <summary>뽑기 재료 아이템의 뽑기 정보를 조회하는 요청 정보입니다.</summary>
	[Serializable]
	public class ReqGachaData : NullCheck, IJsonClass
	{
		/// <summary>클래스 명칭</summary>
		public const string ClassName = "ReqGachaData";

		/// <summary>인벤토리에 저장된 뽑기 재료 아템의 저장번호</summary>
		public int usn;

		/// <summary>
		/// Resets the field to its default so an instance built empty and then loaded starts from a
		/// known state.
		/// </summary>
		public ReqGachaData()
		{
			Clear();
		}

		/// <summary>Parameter set</summary>
		public ReqGachaData(int usn)
		{
			this.usn = usn;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}

		#region Static Method
		/// <summary>
		/// Lets callers read the field without a null check; a null message reads as 0.
		/// </summary>
		public static int Get_usn(ReqGachaData value)
		{
			return (value != null) ? value.usn : 0;
		}

		/// <summary>string to JSON structure</summary>
		public static ReqGachaData Parse(string jsonText)
		{
			// Both an empty string and the literal text "null" mean no message, so the caller gets
			// null rather than an empty instance.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}

			ReqGachaData value = new ReqGachaData();
			// The result of Load is ignored, so malformed but non-empty text still returns an
			// instance holding the default usn of 0.
			value.Load(jsonText);

			return value;
		}

		/// <summary>JObject을 로드한 JSON 구조체로 변환한다.</summary>
		public static ReqGachaData Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}

			ReqGachaData value = new ReqGachaData();
			value.Load(json);

			return value;
		}
		#endregion Static Method


		
		/// <summary>Set all default value</summary>
		public void Clear()
		{
			this.usn = 0; // 인벤토리에 저장된 뽑기 재료 아템의 저장번호
		}

		
		/// <summary>JSON Format 문자열 을(를) 읽어 맴버 변수 값들을 설정한다</summary>
		public bool Load(string jsonText)
		{
			// Returns false without logging, unlike the null-JObject path below.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}

			JObject json = null;
			// A parse error is only logged, and json stays null. The call below then logs a second
			// warning and returns false.
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				UnityEngine.Debug.LogWarning(ex.ToString());
			}

			return Load(json);
		}

		/// <summary>이미 로딩된 JSON 데이터 을(를) 읽어 맴버 변수 값들을 설정한다</summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("ReqGachaData.Load : Cannot load JObject(null)!");
				return false;
			}


			// Walks the object's children in order. Only "usn" is read and other keys are ignored.
			// If "usn" is absent, the current value is kept because Load never calls Clear.
			for (JToken token = json.First; token != null; token = token.Next)
			{
				// Skips anything that is not a JProperty, so the cast below cannot yield null.
				if (!(token is JProperty))
				{
					continue;
				}
				JProperty field = token as JProperty;

				string memberName = field.Name;
				JToken memberValue = field.Value;

				switch (memberName)
				{
				    case "usn":
				    {
				        this.usn = JsonClassUtil.ToInteger(memberValue);
				        break;
				    }
				}
			}
			return true;
		}

		/// <summary>JSON 포맷의 문자열로 변환한다.</summary>
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		/// <summary>JSON 포맷의 문자열로 변환한다.</summary>
		public string Store(Formatting formatting)
		{
			string jsonText = null;

			JObject json = ToJObject();
			if (json != null)
			{
				jsonText = json.ToString(formatting);
			}

			return jsonText;
		}

		/// <summary>JSON 구조체를 JObject로 변환한다.</summary>
		public JObject ToJObject()
		{
			JObject json = null;
			// Any failure while building the object makes this return null, and Store then returns
			// null as well.
			try
			{
				json = new JObject();
				json.Add("usn" , this.usn);
			}
			catch
			{
				return null;
			}
			return json;
		}
		
		
		public bool CopyFrom(object value)
		{
			// Any other type, including null, is rejected with false and leaves this instance
			// unchanged.
			if (value is ReqGachaData)
			{
				return this.CopyFrom((ReqGachaData)value);
			}
			return false;
		}

		public bool CopyFrom(ReqGachaData value)
		{
			if (value == null)
			{
				return false;
			}

			this.usn = value.usn; // 인벤토리에 저장된 뽑기 재료 아템의 저장번호

			return true;
		}
	}
}
