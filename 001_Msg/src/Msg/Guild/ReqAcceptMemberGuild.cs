/*
 * Carries one integer, usn, and moves it between JSON text, a Newtonsoft JObject and this object's
 * field. Parse and Load(string) turn text into a JObject and pass it to Load(JObject), which
 * copies the usn property when present. ToJObject and Store write it back under the same name, and
 * CopyFrom takes it from another instance.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Guild
{
	[Serializable]
	public class ReqAcceptMemberGuild : NullCheck, IJsonClass
	{
		//------------------------------------------------------------------------------------------
		// 멤버 변수
		public int usn;

		// 상수
		public const string ClassName = "ReqAcceptMemberGuild";

		//------------------------------------------------------------------------------------------
		// 생성 & 파괴
		public ReqAcceptMemberGuild()
		{
			Clear();
		}

		/// <summary>
		/// Sets the only field directly, so Clear is not called.
		/// </summary>
		public ReqAcceptMemberGuild(int usn)
		{
			this.usn = usn;
		}

		// 멤버 참조
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// A null instance reads as 0, the same value a cleared instance holds.
		/// </summary>
		public static int Get_usn(ReqAcceptMemberGuild value)
		{
			return (value != null) ? value.usn : 0;
		}

		// 파싱
		public static ReqAcceptMemberGuild Parse(string jsonText)
		{
			// Empty text or the literal "null" gives null; otherwise an instance is returned even
			// when Load fails, leaving usn at 0.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}
			ReqAcceptMemberGuild retError = new ReqAcceptMemberGuild();
			retError.Load(jsonText);
			return retError;
		}

		public static ReqAcceptMemberGuild Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}
			ReqAcceptMemberGuild retError = new ReqAcceptMemberGuild();
			retError.Load(json);
			return retError;
		}

		// 초기화
		public void Clear()
		{
			usn = default(int);
		}

		// 문자열로부터 로딩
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
				// Malformed text only logs a warning; json stays null, so Load(JObject) below logs
				// again and returns false with usn unchanged.
				Debug.LogWarning(ex.ToString());
			}

			return Load(json);
		}

		// JObject로부터 로딩
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("ReqAcceptMemberGuild.Load : Cannot load JObject(null)!");
				return false;
			}

			// Unknown property names are ignored, and when usn is absent the field keeps its
			// previous value; a present value is converted by JsonClassUtil.ToInteger.
			for (JToken token = json.First; token != null; token = token.Next)
			{
				if (token is JProperty)
				{
					var jp = token as JProperty;
					string name = jp.Name;
					JToken jv = jp.Value;
					switch (name)
					{
						case "usn":
						{
							usn = JsonClassUtil.ToInteger(jv);
						}
						break;
						default:
						{
						}
						break;
					}
				}
			}

			return true;
		}

		// 문자열로 변환
		public string Store()
		{
			// Compact form, for example a usn of 7 gives {"usn":7}.
			return Store(Newtonsoft.Json.Formatting.None);
		}

		// 문자열로 변환
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string retStr = null;
			JObject json = ToJObject();
			if (json != null)
			{
				retStr = json.ToString(formatting);
			}
			return retStr;
		}

		// JObject로 변환
		public JObject ToJObject()
		{
			JObject json = null;

			try
			{
				json = new JObject();
				json.Add("usn", usn);
			}
			catch
			{
				// Any exception while building yields null, which Store passes on as a null
				// string.
				return null;
			}

			return json;
		}

		// 객체 복사
		public bool CopyFrom(System.Object value)
		{
			// Null or another type returns false without touching usn.
			if(value is ReqAcceptMemberGuild)
			{
				return CopyFrom((ReqAcceptMemberGuild)value);
			}
			return false;
		}

		// 객체 복사
		public bool CopyFrom(ReqAcceptMemberGuild value)
		{
			if (value == null)
			{
				return false;
			}

			usn = value.usn;

			return true;
		}
	}
}
