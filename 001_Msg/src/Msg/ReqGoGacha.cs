#pragma warning disable 162 // unreachable code
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;

namespace Msg
{
	/// <summary>뽑기를 진행합니다. 요청정보입니다.</summary>
	[Serializable]
	public class ReqGoGacha : NullCheck, IJsonClass, IJsonClassMapValue
	{
		/// <summary>클래스 명칭</summary>
		public const string ClassName = "ReqGoGacha";

		/// <summary>뽑기 시트 식별 번호</summary>
		public int igsn;

		/// <summary>뽑기 횟수</summary>
		public int cnt;

		/// <summary>뽑기 재료 아이템 식별 번호</summary>
		public int imsn;

		/// <summary>연속 뽑기일경우 Y</summary>
		public string is_onemore;

		/// <summary>
		/// Clear sets the three numbers to 0 and is_onemore to null.
		/// </summary>
		public ReqGoGacha()
		{
			Clear();
		}

		/// <summary>Parameter set</summary>
		public ReqGoGacha(int igsn, int cnt, int imsn, string is_onemore)
		{
			this.igsn = igsn;
			this.cnt = cnt;
			this.imsn = imsn;
			this.is_onemore = is_onemore;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}

		#region Static Method
		/// <summary>
		/// A null request reads as 0 for every number and null for is_onemore.
		/// </summary>
		public static int Get_igsn(ReqGoGacha value)
		{
			return (value != null) ? value.igsn : 0;
		}

		public static int Get_cnt(ReqGoGacha value)
		{
			return (value != null) ? value.cnt : 0;
		}

		public static int Get_imsn(ReqGoGacha value)
		{
			return (value != null) ? value.imsn : 0;
		}

		public static string Get_is_onemore(ReqGoGacha value)
		{
			return (value != null) ? value.is_onemore : null;
		}

		/// <summary>string to JSON structure</summary>
		public static ReqGoGacha Parse(string jsonText)
		{
			// Empty text or the literal "null" returns null rather than an instance.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}

			ReqGoGacha value = new ReqGoGacha();
			// Parse failure is not reported to the caller. The returned instance then keeps the
			// Clear defaults, with cnt at 0.
			value.Load(jsonText);

			return value;
		}

		/// <summary>JObject을 로드한 JSON 구조체로 변환한다.</summary>
		public static ReqGoGacha Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}

			ReqGoGacha value = new ReqGoGacha();
			value.Load(json);

			return value;
		}
		#endregion Static Method


		
		/// <summary>Set all default value</summary>
		public void Clear()
		{
			this.igsn = 0; // 뽑기 시트 식별 번호
			this.cnt = 0; // 뽑기 횟수
			this.imsn = 0; // 뽑기 재료 아이템 식별 번호
			this.is_onemore = null; // 연속 뽑기일경우 Y
		}

		
		/// <summary>JSON Format 문자열 을(를) 읽어 맴버 변수 값들을 설정한다</summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}

			JObject json = null;
			// The exception is only logged. A null json is then rejected by Load(JObject), which
			// warns again.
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
				UnityEngine.Debug.LogWarning("ReqGoGacha.Load : Cannot load JObject(null)!");
				return false;
			}


			// Absent keys keep their existing values because Load does not clear first, so reusing
			// an instance can carry an old cnt forward. Extra keys are ignored.
			for (JToken token = json.First; token != null; token = token.Next)
			{
				if (!(token is JProperty))
				{
					continue;
				}
				JProperty field = token as JProperty;

				string memberName = field.Name;
				JToken memberValue = field.Value;

				switch (memberName)
				{
				    case "igsn":
				    {
				        this.igsn = JsonClassUtil.ToInteger(memberValue);
				        break;
				    }
				    case "cnt":
				    {
				        this.cnt = JsonClassUtil.ToInteger(memberValue);
				        break;
				    }
				    case "imsn":
				    {
				        this.imsn = JsonClassUtil.ToInteger(memberValue);
				        break;
				    }
				    case "is_onemore":
				    {
				        // is_onemore is kept as text. The comment only documents "Y", and no other
				        // value is checked.
				        this.is_onemore = JsonClassUtil.ToString(memberValue);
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
			// Any exception yields null instead of a partial request. A null is_onemore is still
			// written, as JSON null.
			try
			{
				json = new JObject();
				json.Add("igsn" , this.igsn);
				json.Add("cnt" , this.cnt);
				json.Add("imsn" , this.imsn);
				json.Add("is_onemore" , this.is_onemore);
			}
			catch
			{
				return null;
			}
			return json;
		}
		
		
		public bool CopyFrom(object value)
		{
			// A null argument or a different type returns false and leaves this request unchanged.
			if (value is ReqGoGacha)
			{
				return this.CopyFrom((ReqGoGacha)value);
			}
			return false;
		}

		public bool CopyFrom(ReqGoGacha value)
		{
			if (value == null)
			{
				return false;
			}

			this.igsn = value.igsn; // 뽑기 시트 식별 번호
			this.cnt = value.cnt; // 뽑기 횟수
			this.imsn = value.imsn; // 뽑기 재료 아이템 식별 번호
			this.is_onemore = value.is_onemore; // 연속 뽑기일경우 Y

			return true;
		}
	}
}
