/*
 * Converts a request holding one integer, userSN, between JSON text and a C# object. Text enters
 * through Parse or Load(string), which parses it into a JObject and passes it to Load(JObject),
 * the one method that reads fields. Store goes the other way through ToJObject. Failures show up
 * as null or false return values plus Unity warnings, so callers must check results.
 */
#pragma warning disable 162 // unreachable code
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;

namespace Msg
{
	/// <summary>캐릭터 카드 슬롯 리스트를 조회 합니다. 요청정보입니다.</summary>
	[Serializable]
	public class ReqGetCharCardSlot : NullCheck, IJsonClass
	{
		/// <summary>클래스 명칭</summary>
		public const string ClassName = "ReqGetCharCardSlot";

		/// <summary>유저식별자(serial number)</summary>
		public int userSN;

		public ReqGetCharCardSlot()
		{
			Clear();
		}

		/// <summary>Parameter set</summary>
		public ReqGetCharCardSlot(int userSN)
		{
			// Clear is not called here, but with userSN as the only field, assigning it leaves
			// nothing else to reset.
			this.userSN = userSN;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}

		#region Static Method
		public static int Get_userSN(ReqGetCharCardSlot value)
		{
			// A null instance yields 0, the same value Clear sets, so callers cannot tell a
			// missing request from an unset userSN.
			return (value != null) ? value.userSN : 0;
		}

		/// <summary>string to JSON structure</summary>
		public static ReqGetCharCardSlot Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}

			ReqGetCharCardSlot value = new ReqGetCharCardSlot();
			// The bool from Load is ignored, so text that fails to parse still returns a new
			// object with userSN 0 rather than null.
			value.Load(jsonText);

			return value;
		}

		/// <summary>JObject을 로드한 JSON 구조체로 변환한다.</summary>
		public static ReqGetCharCardSlot Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}

			ReqGetCharCardSlot value = new ReqGetCharCardSlot();
			value.Load(json);

			return value;
		}
		#endregion Static Method


		
		/// <summary>Set all default value</summary>
		public void Clear()
		{
			this.userSN = 0; // 유저식별자(serial number)
		}

		
		/// <summary>JSON Format 문자열 을(를) 읽어 맴버 변수 값들을 설정한다</summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}

			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				// The parse error is only logged and json stays null, so the Load call below logs
				// a second warning and returns false.
				UnityEngine.Debug.LogWarning(ex.ToString());
			}

			return Load(json);
		}

		/// <summary>이미 로딩된 JSON 데이터 을(를) 읽어 맴버 변수 값들을 설정한다</summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("ReqGetCharCardSlot.Load : Cannot load JObject(null)!");
				return false;
			}


			// Properties are walked in order and names other than userSN are skipped. If userSN is
			// absent, the current value is kept, because Load never calls Clear; for {"userSN":42}
			// the field becomes 42.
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
				    case "userSN":
				    {
				        this.userSN = JsonClassUtil.ToInteger(memberValue);
				        break;
				    }
				}
			}
			// True means only that an object was read, not that userSN was present in it.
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
				// With Formatting.None a userSN of 42 becomes {"userSN":42}.
				jsonText = json.ToString(formatting);
			}

			return jsonText;
		}

		/// <summary>JSON 구조체를 JObject로 변환한다.</summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("userSN" , this.userSN);
			}
			catch
			{
				// Any failure while building the object makes ToJObject return null, which Store
				// passes on as a null string.
				return null;
			}
			return json;
		}
		
		
		public bool CopyFrom(object value)
		{
			// A null argument fails this type test too, so it returns false just like an object of
			// another type.
			if (value is ReqGetCharCardSlot)
			{
				return this.CopyFrom((ReqGetCharCardSlot)value);
			}
			return false;
		}

		public bool CopyFrom(ReqGetCharCardSlot value)
		{
			if (value == null)
			{
				return false;
			}

			this.userSN = value.userSN; // 유저식별자(serial number)

			return true;
		}
	}
}
