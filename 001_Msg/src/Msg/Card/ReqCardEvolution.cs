using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

namespace Msg.Card
{
	/// <summary>카드 진화 요청</summary>
	[System.Serializable]
	public class ReqCardEvolution : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqCardEvolution";

		public int b_ucsn; // 기본 카드 ucsn
		public int m_ucsn; // 재료 카드 ucsn
		public int ucsn; // 합성결과 ucsn

		public ReqCardEvolution()
		{
			// Zeroes all three ids so a later partial Load leaves absent keys at 0 rather than at
			// leftover values.
			Clear();
		}

		public ReqCardEvolution(int b_ucsn, int m_ucsn, int ucsn)
		{
			this.b_ucsn = b_ucsn;
			this.m_ucsn = m_ucsn;
			this.ucsn = ucsn;
		}

		#region interface IJsonClass

		// Read only interface
		public string GetClassName() { return ClassName; }

		/// <summary> get b_ucsn </summary>
		public static int Get_b_ucsn(ReqCardEvolution value) { return value != null ? value.b_ucsn : 0; }

		/// <summary> get m_ucsn </summary>
		public static int Get_m_ucsn(ReqCardEvolution value) { return value != null ? value.m_ucsn : 0; }

		/// <summary> get ucsn </summary>
		public static int Get_ucsn(ReqCardEvolution value) { return value != null ? value.ucsn : 0; }

		#endregion interface IJsonClass



		#region Parse, Load, Store

		/// <summary>
		/// Only empty text or the literal "null" gives null. Unparsable text yields an instance
		/// with all three ids at 0, since the Load result is discarded.
		/// </summary>
		public static ReqCardEvolution Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			ReqCardEvolution value = new ReqCardEvolution();
			value.Load(jsonText);
			return value;
		}

		public static ReqCardEvolution Parse(JObject json)
		{
			if (json == null)
				return null;

			ReqCardEvolution value = new ReqCardEvolution();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			b_ucsn = 0;
			m_ucsn = 0;
			ucsn = 0;
		}

		/// <summary>
		/// On a parse failure json is null, so Load(JObject) warns and returns false without
		/// changing b_ucsn, m_ucsn or ucsn.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;

			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (System.Exception e)
			{
				Debug.LogWarning(e.ToString());
			}

			return Load(json);
		}

		// 현재(Load의 의미는 Left arrow 의 의미로써) 자신에 ReqCardEvolution 를
		// 오른쪽 source JObject 로 부터 덮어쓰는 형태이다.
		/// <summary>카드 진화 요청</summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("ReqCardEvolution.Load : Cannot load JObject(null)!");
				return false;
			}

			// Overwrites only the ids whose keys appear. A JSON holding just "ucsn" keeps the
			// current b_ucsn and m_ucsn, and the method returns true even when no key matched.
			for (JToken baseJToken = (json).First; baseJToken != null; baseJToken = baseJToken.Next)
			{
				if (baseJToken is JProperty)
				{
					JProperty prop = baseJToken as JProperty;
					string itemName = prop.Name;
					JToken itemValue = prop.Value;

					switch (itemName)
					{
						case "b_ucsn": b_ucsn = JsonClassUtil.ToInteger(itemValue); break; // 기본 카드 ucsn
						case "m_ucsn": m_ucsn = JsonClassUtil.ToInteger(itemValue); break; // 재료 카드 ucsn
						case "ucsn": ucsn = JsonClassUtil.ToInteger(itemValue); break; // 합성결과 ucsn
					}
				}
			}

			return true;
		}

		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			JObject json = this.ToJObject();
			string jsonText = null;

			if (json != null)
				jsonText = json.ToString(formatting);

			return jsonText;
		}

		/// <summary>
		/// All three keys are always written, including zeros. A null return means the build threw,
		/// and Store passes that null on.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;

			try
			{
				json = new JObject();

				json.Add("b_ucsn", b_ucsn); // 기본 카드 ucsn
				json.Add("m_ucsn", m_ucsn); // 재료 카드 ucsn
				json.Add("ucsn", ucsn); // 합성결과 ucsn
			}
			catch
			{
				return null;
			}

			return json;
		}

		/// <summary>
		/// Non-ReqCardEvolution values, null included, return false and leave this instance
		/// unchanged.
		/// </summary>
		public bool CopyFrom(object value)
		{
            if (value is ReqCardEvolution)
				return CopyFrom((ReqCardEvolution)value);
            return false;
		}

		/// <summary> CopyFrom : 내용물을 복제</summary>
        /// <param name="value">DO NOT use null value</param>
		public bool CopyFrom(ReqCardEvolution value)
		{
            if (value == null)
                return false;

            this.b_ucsn = value.b_ucsn;
            this.m_ucsn = value.m_ucsn;
            this.ucsn = value.ucsn;

			return true;
		}

		#endregion method Parse, Load, Store

	} // !ReqCardEvolution

} // !namespace Msg.Card
