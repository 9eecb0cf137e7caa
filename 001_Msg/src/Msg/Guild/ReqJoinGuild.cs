using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Guild
{
	/// <summary>
	/// Request to join the guild gsn, with an accompanying msg string.
	/// </summary>
	[System.Serializable]
	public class ReqJoinGuild : NullCheck, IJsonClass
	{
		// 클래스 이름
		public const string ClassName = "ReqJoinGuild";

		// 멤버 변수 목록
		public int gsn;
		public string msg;

		/**
		 * 생성자
		 */
		public ReqJoinGuild()
		{
			Clear();
		}

		/// <summary>
		/// Skips Clear, so a null msg argument stays null.
		/// </summary>
		public ReqJoinGuild(int gsn, string msg)
		{
			this.gsn = gsn;
			this.msg = msg;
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

		public static int Get_gsn(ReqJoinGuild value)
		{
			// A null message gives gsn 0 and msg null, the same values Clear sets.
			return (value != null) ? value.gsn : 0;
		}
		public static string Get_msg(ReqJoinGuild value)
		{
			return (value != null) ? value.msg : null;
		}

		/**
		 * Parser
		 */
		public static ReqJoinGuild Parse(string jsonText)
		{
			// 내용 검사
			if(true == string.IsNullOrEmpty(jsonText) || "null" == jsonText)
			{
				// 객체가 없으므로 null을 반환
				// 주의 : new 객체를 만들어 return 하면 안된다!
				return null;
			}

			// Returned even when the text is malformed; the fields then keep their cleared values
			// of 0 and null.
			ReqJoinGuild newObject = new ReqJoinGuild();
			newObject.Load(jsonText);

			return newObject;
		}

		public static ReqJoinGuild Parse(JObject json)
		{
			if(null == json) {	return null; }

			ReqJoinGuild newObject = new ReqJoinGuild();
			newObject.Load(json);

			return newObject;
		}

		/**
		 * Clear the class
		 */
		public void Clear()
		{
			gsn = 0;
			msg = null;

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

			// Exceptions from JObject.Parse are caught and logged, and the null json makes
			// Load(JObject) return false.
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
				// Only "gsn" and "msg" are read; other keys are ignored and missing ones keep
				// their prior values.
				if(true == (jt is JProperty))
				{
					JProperty jp = jt as JProperty;
					string name = jp.Name;
					JToken val = jp.Value;

					switch(name)
					{
						case "gsn":
							// 일반 값(문자열->정수)
							gsn = JsonClassUtil.ToInteger(val);
							break;
						case "msg":
							// 일반 값(문자열->문자열)
							msg = JsonClassUtil.ToString(val);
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
				json.Add("gsn", gsn);
				// A null msg is written as a JSON null token, so the key is always present.
				json.Add("msg", msg);
			}
			catch
			{
				// Any exception here returns null, which Store passes on as a null string.
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
			// Returns false, changing nothing, for null or a different type.
			if(value is ReqJoinGuild)
			{
				return CopyFrom((ReqJoinGuild)value);
			}
			return false;
		}

		public bool CopyFrom(ReqJoinGuild value)
		{
			if(null == value) { return false; }

			gsn = value.gsn;
			msg = value.msg;

			return true;

		}
	} // end of class ReqJoinGuild
} // end of namespace Msg.Guild
