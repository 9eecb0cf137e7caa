using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Guild
{
	/// <summary>
	/// Request for guild recommendations, carrying is_join as a string and passing it through
	/// unchanged.
	/// </summary>
	[System.Serializable]
	public class ReqRecommandGuild : NullCheck, IJsonClass
	{
		// 클래스 이름
		public const string ClassName = "ReqRecommandGuild";

		// 멤버 변수 목록
		public string is_join;

		/**
		 * 생성자
		 */
		public ReqRecommandGuild()
		{
			Clear();
		}

		/// <summary>
		/// Skips Clear, so a null is_join argument stays null.
		/// </summary>
		public ReqRecommandGuild(string is_join)
		{
			this.is_join = is_join;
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

		public static string Get_is_join(ReqRecommandGuild value)
		{
			// Returns null for a null message, the same value as a cleared is_join.
			return (value != null) ? value.is_join : null;
		}

		/**
		 * Parser
		 */
		public static ReqRecommandGuild Parse(string jsonText)
		{
			// 내용 검사
			if(true == string.IsNullOrEmpty(jsonText) || "null" == jsonText)
			{
				// 객체가 없으므로 null을 반환
				// 주의 : new 객체를 만들어 return 하면 안된다!
				return null;
			}

			// Returned even when the text is malformed, with is_join left null.
			ReqRecommandGuild newObject = new ReqRecommandGuild();
			newObject.Load(jsonText);

			return newObject;
		}

		public static ReqRecommandGuild Parse(JObject json)
		{
			if(null == json) {	return null; }

			ReqRecommandGuild newObject = new ReqRecommandGuild();
			newObject.Load(json);

			return newObject;
		}

		/**
		 * Clear the class
		 */
		public void Clear()
		{
			is_join = null;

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

			// A parse exception is only logged; Load(JObject) then gets null, warns and returns
			// false.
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
				// Only "is_join" is read; other keys are ignored and a missing key keeps the
				// current value.
				if(true == (jt is JProperty))
				{
					JProperty jp = jt as JProperty;
					string name = jp.Name;
					JToken val = jp.Value;

					switch(name)
					{
						case "is_join":
							// 일반 값(문자열->문자열)
							is_join = JsonClassUtil.ToString(val);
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
				json.Add("is_join", is_join);
			}
			catch
			{
				// Any exception returns null, which Store passes on as a null string.
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
			// A null or differently typed value returns false with no change.
			if(value is ReqRecommandGuild)
			{
				return CopyFrom((ReqRecommandGuild)value);
			}
			return false;
		}

		public bool CopyFrom(ReqRecommandGuild value)
		{
			if(null == value) { return false; }

			is_join = value.is_join;

			return true;

		}
	} // end of class ReqRecommandGuild
} // end of namespace Msg.Guild
