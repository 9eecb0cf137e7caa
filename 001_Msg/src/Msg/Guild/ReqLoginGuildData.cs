using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Guild
{
	/// <summary>
	/// Request for the player's guild data at login, keyed by usn.
	/// </summary>
	[System.Serializable]
	public class ReqLoginGuildData : NullCheck, IJsonClass
	{
		// 클래스 이름
		public const string ClassName = "ReqLoginGuildData";

		// 멤버 변수 목록
		public int usn;

		/**
		 * 생성자
		 */
		public ReqLoginGuildData()
		{
			Clear();
		}

		/// <summary>
		/// Skips Clear; usn comes only from the argument.
		/// </summary>
		public ReqLoginGuildData(int usn)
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

		public static int Get_usn(ReqLoginGuildData value)
		{
			// Returns 0 for a null message, matching a cleared usn.
			return (value != null) ? value.usn : 0;
		}

		/**
		 * Parser
		 */
		public static ReqLoginGuildData Parse(string jsonText)
		{
			// 내용 검사
			if(true == string.IsNullOrEmpty(jsonText) || "null" == jsonText)
			{
				// 객체가 없으므로 null을 반환
				// 주의 : new 객체를 만들어 return 하면 안된다!
				return null;
			}

			// Returned even when Load fails on bad text, with usn at its cleared value of 0.
			ReqLoginGuildData newObject = new ReqLoginGuildData();
			newObject.Load(jsonText);

			return newObject;
		}

		public static ReqLoginGuildData Parse(JObject json)
		{
			if(null == json) {	return null; }

			ReqLoginGuildData newObject = new ReqLoginGuildData();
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

			// A parse exception is logged here, and the null json then makes Load(JObject) warn
			// and return false.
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
				// Keys other than "usn" are ignored, and a missing "usn" leaves the field
				// unchanged.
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
				// Any exception yields null, and Store returns null as well.
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
			// A null or differently typed value returns false with no change.
			if(value is ReqLoginGuildData)
			{
				return CopyFrom((ReqLoginGuildData)value);
			}
			return false;
		}

		public bool CopyFrom(ReqLoginGuildData value)
		{
			if(null == value) { return false; }

			usn = value.usn;

			return true;

		}
	} // end of class ReqLoginGuildData
} // end of namespace Msg.Guild
