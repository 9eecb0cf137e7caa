using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Guild
{
	/// <summary>
	/// Request to sign up for a guild battle, carrying igbsn and igbsn_step as plain ints.
	/// </summary>
	[System.Serializable]
	public class ReqRegGuildBattle : NullCheck, IJsonClass
	{
		// 클래스 이름
		public const string ClassName = "ReqRegGuildBattle";

		// 멤버 변수 목록
		public int igbsn;
		public int igbsn_step;

		/**
		 * 생성자
		 */
		public ReqRegGuildBattle()
		{
			Clear();
		}

		/// <summary>
		/// Skips Clear; both fields are taken only from the arguments.
		/// </summary>
		public ReqRegGuildBattle(int igbsn, int igbsn_step)
		{
			this.igbsn = igbsn;
			this.igbsn_step = igbsn_step;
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

		public static int Get_igbsn(ReqRegGuildBattle value)
		{
			// A null message reads as 0, indistinguishable from a zero value.
			return (value != null) ? value.igbsn : 0;
		}
		public static int Get_igbsn_step(ReqRegGuildBattle value)
		{
			return (value != null) ? value.igbsn_step : 0;
		}

		/**
		 * Parser
		 */
		public static ReqRegGuildBattle Parse(string jsonText)
		{
			// 내용 검사
			if(true == string.IsNullOrEmpty(jsonText) || "null" == jsonText)
			{
				// 객체가 없으므로 null을 반환
				// 주의 : new 객체를 만들어 return 하면 안된다!
				return null;
			}

			// Returned even when the text fails to parse; both fields then stay 0 from Clear.
			ReqRegGuildBattle newObject = new ReqRegGuildBattle();
			newObject.Load(jsonText);

			return newObject;
		}

		public static ReqRegGuildBattle Parse(JObject json)
		{
			if(null == json) {	return null; }

			ReqRegGuildBattle newObject = new ReqRegGuildBattle();
			newObject.Load(json);

			return newObject;
		}

		/**
		 * Clear the class
		 */
		public void Clear()
		{
			igbsn = 0;
			igbsn_step = 0;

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

			// A parse exception is only logged; the null json makes Load(JObject) warn again and
			// return false.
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
				// Unknown keys are ignored and absent keys leave the current values, so loading
				// onto an existing object only overwrites the keys present.
				if(true == (jt is JProperty))
				{
					JProperty jp = jt as JProperty;
					string name = jp.Name;
					JToken val = jp.Value;

					switch(name)
					{
						case "igbsn":
							// 일반 값(문자열->정수)
							igbsn = JsonClassUtil.ToInteger(val);
							break;
						case "igbsn_step":
							// 일반 값(문자열->정수)
							igbsn_step = JsonClassUtil.ToInteger(val);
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
				json.Add("igbsn", igbsn);
				json.Add("igbsn_step", igbsn_step);
			}
			catch
			{
				// Any exception while building the object returns null, and Store then returns
				// null.
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
			// A null or differently typed argument returns false and leaves both fields unchanged.
			if(value is ReqRegGuildBattle)
			{
				return CopyFrom((ReqRegGuildBattle)value);
			}
			return false;
		}

		public bool CopyFrom(ReqRegGuildBattle value)
		{
			if(null == value) { return false; }

			igbsn = value.igbsn;
			igbsn_step = value.igbsn_step;

			return true;

		}
	} // end of class ReqRegGuildBattle
} // end of namespace Msg.Guild
