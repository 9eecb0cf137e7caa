/*
 * Carries one integer, buycnt, and moves it between JSON text, a Newtonsoft JObject and this
 * object's field. Parse and Load(string) parse the text and hand the JObject to Load(JObject),
 * which reads buycnt if present. ToJObject and Store write it back under the same name, and
 * CopyFrom copies it from another instance.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Guild
{
	[Serializable]
	public class ReqBuyGTicket : NullCheck, IJsonClass
	{
		//------------------------------------------------------------------------------------------
		// 멤버 변수
		public int buycnt;

		// 상수
		public const string ClassName = "ReqBuyGTicket";

		//------------------------------------------------------------------------------------------
		// 생성 & 파괴
		public ReqBuyGTicket()
		{
			Clear();
		}

		/// <summary>
		/// Sets buycnt directly, so Clear is not called.
		/// </summary>
		public ReqBuyGTicket(int buycnt)
		{
			this.buycnt = buycnt;
		}

		// 멤버 참조
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// A null instance reads as 0, the same as a cleared one.
		/// </summary>
		public static int Get_buycnt(ReqBuyGTicket value)
		{
			return (value != null) ? value.buycnt : 0;
		}

		// 파싱
		public static ReqBuyGTicket Parse(string jsonText)
		{
			// Only empty text or the literal "null" returns null; malformed text still yields an
			// instance with buycnt at 0, since Load's result is ignored here.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}
			ReqBuyGTicket retError = new ReqBuyGTicket();
			retError.Load(jsonText);
			return retError;
		}

		public static ReqBuyGTicket Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}
			ReqBuyGTicket retError = new ReqBuyGTicket();
			retError.Load(json);
			return retError;
		}

		// 초기화
		public void Clear()
		{
			buycnt = default(int);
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
				// The exception is logged and json stays null, so Load(JObject) below warns and
				// returns false with buycnt unchanged.
				Debug.LogWarning(ex.ToString());
			}

			return Load(json);
		}

		// JObject로부터 로딩
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("ReqBuyGTicket.Load : Cannot load JObject(null)!");
				return false;
			}

			// Names other than buycnt are skipped; if buycnt is missing, the field keeps whatever
			// it held before this call.
			for (JToken token = json.First; token != null; token = token.Next)
			{
				if (token is JProperty)
				{
					var jp = token as JProperty;
					string name = jp.Name;
					JToken jv = jp.Value;
					switch (name)
					{
						case "buycnt":
						{
							buycnt = JsonClassUtil.ToInteger(jv);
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
			// Compact output, for example a buycnt of 3 gives {"buycnt":3}.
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
				json.Add("buycnt", buycnt);
			}
			catch
			{
				// An exception while building yields null, and Store then returns a null string.
				return null;
			}

			return json;
		}

		// 객체 복사
		public bool CopyFrom(System.Object value)
		{
			// Null or a different type returns false and nothing is copied.
			if(value is ReqBuyGTicket)
			{
				return CopyFrom((ReqBuyGTicket)value);
			}
			return false;
		}

		// 객체 복사
		public bool CopyFrom(ReqBuyGTicket value)
		{
			if (value == null)
			{
				return false;
			}

			buycnt = value.buycnt;

			return true;
		}
	}
}
