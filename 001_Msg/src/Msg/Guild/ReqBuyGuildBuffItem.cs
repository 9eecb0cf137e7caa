/*
 * Carries a single integer, igssn, and converts it between JSON text, a Newtonsoft JObject and
 * this object's field. Text goes through Parse or Load(string) into JObject.Parse and on to
 * Load(JObject), which copies the igssn property when present. ToJObject and Store emit the field
 * under the same name, and CopyFrom takes it from another instance.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Guild
{
	[Serializable]
	public class ReqBuyGuildBuffItem : NullCheck, IJsonClass
	{
		//------------------------------------------------------------------------------------------
		// 멤버 변수
		public int igssn;

		// 상수
		public const string ClassName = "ReqBuyGuildBuffItem";

		//------------------------------------------------------------------------------------------
		// 생성 & 파괴
		public ReqBuyGuildBuffItem()
		{
			Clear();
		}

		/// <summary>
		/// Assigns the only field directly; Clear is not needed.
		/// </summary>
		public ReqBuyGuildBuffItem(int igssn)
		{
			this.igssn = igssn;
		}

		// 멤버 참조
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Returns 0 for a null instance rather than throwing.
		/// </summary>
		public static int Get_igssn(ReqBuyGuildBuffItem value)
		{
			return (value != null) ? value.igssn : 0;
		}

		// 파싱
		public static ReqBuyGuildBuffItem Parse(string jsonText)
		{
			// Null comes back only for empty text or the literal "null"; other text gives an
			// instance even if Load fails, leaving igssn at 0.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}
			ReqBuyGuildBuffItem retError = new ReqBuyGuildBuffItem();
			retError.Load(jsonText);
			return retError;
		}

		public static ReqBuyGuildBuffItem Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}
			ReqBuyGuildBuffItem retError = new ReqBuyGuildBuffItem();
			retError.Load(json);
			return retError;
		}

		// 초기화
		public void Clear()
		{
			igssn = default(int);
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
				// A parse failure is only logged; json stays null, so the next call warns again
				// and returns false, keeping igssn unchanged.
				Debug.LogWarning(ex.ToString());
			}

			return Load(json);
		}

		// JObject로부터 로딩
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("ReqBuyGuildBuffItem.Load : Cannot load JObject(null)!");
				return false;
			}

			// Unknown names are ignored, and an absent igssn keeps its previous value; a present
			// one is converted by JsonClassUtil.ToInteger.
			for (JToken token = json.First; token != null; token = token.Next)
			{
				if (token is JProperty)
				{
					var jp = token as JProperty;
					string name = jp.Name;
					JToken jv = jp.Value;
					switch (name)
					{
						case "igssn":
						{
							igssn = JsonClassUtil.ToInteger(jv);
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
			// Compact form, for example {"igssn":10} for an igssn of 10.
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
				json.Add("igssn", igssn);
			}
			catch
			{
				// Any exception while building returns null, which Store passes on as a null
				// string.
				return null;
			}

			return json;
		}

		// 객체 복사
		public bool CopyFrom(System.Object value)
		{
			// Null or another type returns false and leaves igssn as is.
			if(value is ReqBuyGuildBuffItem)
			{
				return CopyFrom((ReqBuyGuildBuffItem)value);
			}
			return false;
		}

		// 객체 복사
		public bool CopyFrom(ReqBuyGuildBuffItem value)
		{
			if (value == null)
			{
				return false;
			}

			igssn = value.igssn;

			return true;
		}
	}
}
