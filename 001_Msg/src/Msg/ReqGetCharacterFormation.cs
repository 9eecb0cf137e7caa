/*
 * Moves a request holding one integer, userSN, between JSON and object form. Parse and
 * Load(string) turn text into a JObject and rely on Load(JObject) to set the field. ToJObject
 * builds the reverse object, which Store renders as text. The key "userSN" is written in ToJObject
 * and matched in Load, so the two must stay identical for a value to round-trip.
 */
#pragma warning disable 162 // unreachable code
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;

namespace Msg
{
	/// <summary>해당 유저에 대한 전체 캐릭터 리스트를 요청한다.</summary>
	[Serializable]
	public class ReqGetCharacterFormation : NullCheck, IJsonClass
	{
		/// <summary>클래스 명칭</summary>
		public const string ClassName = "ReqGetCharacterFormation";

		/// <summary>유저식별자(Serial Number)</summary>
		public int userSN;

		public ReqGetCharacterFormation()
		{
			// Clear sets userSN to 0, so a default-built request holds 0 until Load, CopyFrom or
			// direct assignment changes it.
			Clear();
		}

		/// <summary>Parameter set</summary>
		public ReqGetCharacterFormation(int userSN)
		{
			this.userSN = userSN;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}

		#region Static Method
		public static int Get_userSN(ReqGetCharacterFormation value)
		{
			// Returns 0 for a null instance, which looks the same as a stored userSN of 0.
			return (value != null) ? value.userSN : 0;
		}

		/// <summary>string to JSON structure</summary>
		public static ReqGetCharacterFormation Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}

			ReqGetCharacterFormation value = new ReqGetCharacterFormation();
			// A new object is returned even when Load fails, so malformed text yields a request
			// with userSN 0, not null.
			value.Load(jsonText);

			return value;
		}

		/// <summary>JObject을 로드한 JSON 구조체로 변환한다.</summary>
		public static ReqGetCharacterFormation Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}

			ReqGetCharacterFormation value = new ReqGetCharacterFormation();
			value.Load(json);

			return value;
		}
		#endregion Static Method


		
		/// <summary>Set all default value</summary>
		public void Clear()
		{
			this.userSN = 0; // 유저식별자(Serial Number)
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
				// The exception is swallowed after logging, and the null json then makes
				// Load(JObject) return false.
				UnityEngine.Debug.LogWarning(ex.ToString());
			}

			return Load(json);
		}

		/// <summary>이미 로딩된 JSON 데이터 을(를) 읽어 맴버 변수 값들을 설정한다</summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("ReqGetCharacterFormation.Load : Cannot load JObject(null)!");
				return false;
			}


			// Only the userSN property is used and others are ignored. A missing key leaves the
			// field unchanged, so reusing an instance can keep a value from an earlier load.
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
				        // The stored number is whatever JsonClassUtil.ToInteger gives for this
				        // token.
				        this.userSN = JsonClassUtil.ToInteger(memberValue);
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

			// A null from ToJObject leaves jsonText null, so Store returns null instead of
			// throwing.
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
			try
			{
				json = new JObject();
				// This key must match the "userSN" case in Load, so that 7 is stored as
				// {"userSN":7} and loads back as 7.
				json.Add("userSN" , this.userSN);
			}
			catch
			{
				return null;
			}
			return json;
		}
		
		
		public bool CopyFrom(object value)
		{
			// Any other type, and null, returns false without changing this instance.
			if (value is ReqGetCharacterFormation)
			{
				return this.CopyFrom((ReqGetCharacterFormation)value);
			}
			return false;
		}

		public bool CopyFrom(ReqGetCharacterFormation value)
		{
			if (value == null)
			{
				return false;
			}

			this.userSN = value.userSN; // 유저식별자(Serial Number)

			return true;
		}
	}
}
