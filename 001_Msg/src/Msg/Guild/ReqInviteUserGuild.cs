using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Guild
{
	/// <summary>
	/// Request carrying the nick of the player to invite; converts to and from JSON and can be
	/// copied or cleared.
	/// </summary>
	[System.Serializable]
	public class ReqInviteUserGuild : NullCheck, IJsonClass
	{
		// 클래스 이름
		public const string ClassName = "ReqInviteUserGuild";

		// 멤버 변수 목록
		public string nick;

		/**
		 * 생성자
		 */
		public ReqInviteUserGuild()
		{
			Clear();
		}

		/// <summary>
		/// Unlike the parameterless constructor this one skips Clear, so every field is set only
		/// from the arguments.
		/// </summary>
		public ReqInviteUserGuild(string nick)
		{
			this.nick = nick;
		}

		/**
		 * 클래스 이름을 반환한다
		 */
		public string GetClassName()
		{
			return ClassName;
		}

		/**
		 * Getter
		 */

		public static string Get_nick(ReqInviteUserGuild value)
		{
			return (value != null) ? value.nick : null;
		}

		/**
		 * Parser
		 */
		public static ReqInviteUserGuild Parse(string jsonText)
		{
			// 내용 검사
			if(true == string.IsNullOrEmpty(jsonText) || "null" == jsonText)
			{
				// 객체가 없으므로 null을 반환
				// 주의 : new 객체를 만들어 return 하면 안된다!
				return null;
			}

			// The object is returned even when Load fails on malformed text, leaving nick at its
			// cleared value of null.
			ReqInviteUserGuild newObject = new ReqInviteUserGuild();
			newObject.Load(jsonText);

			return newObject;
		}

		public static ReqInviteUserGuild Parse(JObject json)
		{
			if(null == json) {	return null; }

			ReqInviteUserGuild newObject = new ReqInviteUserGuild();
			newObject.Load(json);

			return newObject;
		}

		/**
		 * Clear the class
		 */
		public void Clear()
		{
			nick = null;

		}

		/*
		 * Load The Class object from the string made by Store function
		 */
		public bool Load(string jsonText)
		{
			// 내용 검사
			if(true == string.IsNullOrEmpty(jsonText) || "null" == jsonText)
			{
				return false;
			}

			// If JObject.Parse throws, json stays null and Load(JObject) logs a second warning and
			// returns false.
			JObject json = null;
			try
			{
				// 1. Object로 변환한다
				// 그런데 가끔씩 Code 4004 에러가 나는 경우가 있다.
				// 4004번은 입력된 Text가 파싱 불가능하다는 에러이다.
				// http://forum.unity3d.com/threads/error-4004-it-must-not-happen-a-bug-report-please.90447/
				json = JObject.Parse(jsonText);
			}
			catch(System.Exception e)
			{
				Debug.LogWarning(e.ToString());
			}

			return Load(json);
		}

		public bool Load(JObject json)
		{
			// 내용 검사
			if(true == ReferenceEquals(json, null))
			{
				Debug.LogWarning(ClassName + ".Load : Cannot load JObject(null)!");
				return false;
			}

			// 2. 멤버 변수 각각에 대한 처리
			for(JToken jt = json.First; jt != null; jt = jt.Next)
			{
				// Keys other than "nick" are skipped, and a missing "nick" keeps whatever value
				// the field already held.
				if(true == (jt is JProperty))
				{
					JProperty jp = jt as JProperty;
					string name = jp.Name;
					JToken val = jp.Value;

					switch(name)
					{
						case "nick":
							// 일반 값(문자열->문자열)
							nick = JsonClassUtil.ToString(val);
							break;
					}
				}
			}

			return true;
		}

		/**
		 * Store The Class object to the string
		 */
		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string jsonText = null;

			JObject json = ToJObject();
			if(null != json)
			{
				jsonText = json.ToString(formatting);
			}

			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();

				// 구조체나 배열류가 아닌 일반형 변수는 바로 대입하면 된다
				json.Add("nick", nick);
			}
			catch
			{
				// Any exception while building the object yields null, which makes Store return
				// null as well.
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
			// Any other type, including null, returns false without touching this object.
			if(value is ReqInviteUserGuild)
			{
				return CopyFrom((ReqInviteUserGuild)value);
			}
			return false;
		}

		public bool CopyFrom(ReqInviteUserGuild value)
		{
			if(null == value) { return false; }

			nick = value.nick;

			return true;

		}
	} // end of class ReqInviteUserGuild
} // end of namespace Msg.Guild
