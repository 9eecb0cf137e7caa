/*
 * Holds the userSN of a user to look up and converts it to and from JSON. Parse and Load(string)
 * reach Load(JObject), which reads the "userSN" property. Store and ToJObject write the same key
 * back out. Errors are logged as Unity warnings and reported through null or false rather than
 * exceptions from these methods.
 */
#pragma warning disable 162 // unreachable code
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;

namespace Msg
{
	/// <summary>요청 정보 입니다.</summary>
	[Serializable]
	public class ReqGetUserData : NullCheck, IJsonClass
	{
		/// <summary>클래스 명칭</summary>
		public const string ClassName = "ReqGetUserData";

		/// <summary>조회할 유저 SN</summary>
		public int userSN;

		public ReqGetUserData()
		{
			Clear();
		}

		/// <summary>Parameter set</summary>
		public ReqGetUserData(int userSN)
		{
			this.userSN = userSN;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}

		#region Static Method
		public static int Get_userSN(ReqGetUserData value)
		{
			// A null argument gives 0, matching the default that Clear assigns.
			return (value != null) ? value.userSN : 0;
		}

		/// <summary>string to JSON structure</summary>
		public static ReqGetUserData Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}

			ReqGetUserData value = new ReqGetUserData();
			// Parse does not check this result, so invalid JSON still produces an instance whose
			// userSN is 0.
			value.Load(jsonText);

			return value;
		}

		/// <summary>JObject을 로드한 JSON 구조체로 변환한다.</summary>
		public static ReqGetUserData Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}

			ReqGetUserData value = new ReqGetUserData();
			value.Load(json);

			return value;
		}
		#endregion Static Method


		
		/// <summary>Set all default value</summary>
		public void Clear()
		{
			this.userSN = 0; // 조회할 유저 SN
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
				// After this warning json is still null, so the following Load call warns again
				// and returns false.
				UnityEngine.Debug.LogWarning(ex.ToString());
			}

			return Load(json);
		}

		/// <summary>이미 로딩된 JSON 데이터 을(를) 읽어 맴버 변수 값들을 설정한다</summary>
		public bool Load(JObject json)
		{
			// A null object is rejected before the loop, leaving userSN unchanged.
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("ReqGetUserData.Load : Cannot load JObject(null)!");
				return false;
			}


			// Each property is examined once and only "userSN" changes state. Absent keys leave
			// the prior value because Clear is not run first; {"userSN":5,"x":1} sets userSN to 5
			// and ignores x.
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
				// For userSN 5 with Formatting.None this produces {"userSN":5}.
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
				// This uses the same key that Load matches, so Store output can be read back by
				// Parse.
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
			// Objects of other types, and null, fail this check and make the call return false.
			if (value is ReqGetUserData)
			{
				return this.CopyFrom((ReqGetUserData)value);
			}
			return false;
		}

		public bool CopyFrom(ReqGetUserData value)
		{
			if (value == null)
			{
				return false;
			}

			this.userSN = value.userSN; // 조회할 유저 SN

			return true;
		}
	}
}
