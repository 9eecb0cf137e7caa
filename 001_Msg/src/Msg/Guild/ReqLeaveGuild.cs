using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Guild
{
	/// <summary>
	/// Request to leave a guild, identified by the player's usn.
	/// </summary>
	[System.Serializable]
	public class ReqLeaveGuild : NullCheck, IJsonClass
	{
		// 클래스 이름
		public const string ClassName = "ReqLeaveGuild";

		// 멤버 변수 목록
		public int usn;

		/**
		 * 생성자
		 */
		public ReqLeaveGuild()
		{
			Clear();
		}

		/// <summary>
		/// Skips Clear; usn is set only from the argument.
		/// </summary>
		public ReqLeaveGuild(int usn)
		{
			this.usn = usn;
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

		public static int Get_usn(ReqLeaveGuild value)
		{
			// Returns 0 for a null message, the same value as a cleared usn.
			return (value != null) ? value.usn : 0;
		}

		/**
		 * Parser
		 */
		public static ReqLeaveGuild Parse(string jsonText)
		{
			// 내용 검사
			if(true == string.IsNullOrEmpty(jsonText) || "null" == jsonText)
			{
				// 객체가 없으므로 null을 반환
				// 주의 : new 객체를 만들어 return 하면 안된다!
				return null;
			}

			// Returned even if the text fails to parse, with usn left at 0 from Clear.
			ReqLeaveGuild newObject = new ReqLeaveGuild();
			newObject.Load(jsonText);

			return newObject;
		}

		public static ReqLeaveGuild Parse(JObject json)
		{
			if(null == json) {	return null; }

			ReqLeaveGuild newObject = new ReqLeaveGuild();
			newObject.Load(json);

			return newObject;
		}

		/**
		 * Clear the class
		 */
		public void Clear()
		{
			usn = 0;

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

			// A parse exception is only logged; Load(JObject) then receives null, warns and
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
				// Only the "usn" key is read; if it is absent the field keeps its current value.
				if(true == (jt is JProperty))
				{
					JProperty jp = jt as JProperty;
					string name = jp.Name;
					JToken val = jp.Value;

					switch(name)
					{
						case "usn":
							// 일반 값(문자열->정수)
							usn = JsonClassUtil.ToInteger(val);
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
				json.Add("usn", usn);
			}
			catch
			{
				// Returns null on any exception, making Store return null too.
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
			// A null or differently typed value returns false without changing usn.
			if(value is ReqLeaveGuild)
			{
				return CopyFrom((ReqLeaveGuild)value);
			}
			return false;
		}

		public bool CopyFrom(ReqLeaveGuild value)
		{
			if(null == value) { return false; }

			usn = value.usn;

			return true;

		}
	} // end of class ReqLeaveGuild
} // end of namespace Msg.Guild
