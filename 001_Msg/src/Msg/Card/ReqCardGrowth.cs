using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

namespace Msg.Card
{
	/// <summary>카드 성장 요청</summary>
	[System.Serializable]
	public class ReqCardGrowth : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqCardGrowth";

		public int b_ucsn; // 기본 카드 ucsn
		public int m_ucsn1; // 재료 카드 ucsn1
		public int m_ucsn2; // 재료 카드 ucsn2
		public int m_ucsn3; // 재료 카드 ucsn3
		public int m_ucsn4; // 재료 카드 ucsn4
		public int m_ucsn5; // 재료 카드 ucsn5
		public int m_ucsn6; // 재료 카드 ucsn6
		public int m_ucsn7; // 재료 카드 ucsn7
		public int m_ucsn8; // 재료 카드 ucsn8
		public int m_ucsn9; // 재료 카드 ucsn9
		public int m_ucsn10; // 재료 카드 ucsn10

		public ReqCardGrowth()
		{
			// Sets the base id and all ten material slots to 0. A slot that is never assigned
			// therefore goes out as 0.
			Clear();
		}

		/// <summary>
		/// All ten material ids are required here. For example, growing with two materials means
		/// passing 0 for m_ucsn3 through m_ucsn10.
		/// </summary>
		public ReqCardGrowth(int b_ucsn, int m_ucsn1, int m_ucsn2, int m_ucsn3, int m_ucsn4, int m_ucsn5, int m_ucsn6, int m_ucsn7, int m_ucsn8, int m_ucsn9, int m_ucsn10)
		{
			this.b_ucsn = b_ucsn;
			this.m_ucsn1 = m_ucsn1;
			this.m_ucsn2 = m_ucsn2;
			this.m_ucsn3 = m_ucsn3;
			this.m_ucsn4 = m_ucsn4;
			this.m_ucsn5 = m_ucsn5;
			this.m_ucsn6 = m_ucsn6;
			this.m_ucsn7 = m_ucsn7;
			this.m_ucsn8 = m_ucsn8;
			this.m_ucsn9 = m_ucsn9;
			this.m_ucsn10 = m_ucsn10;
		}

		#region interface IJsonClass

		// Read only interface
		public string GetClassName() { return ClassName; }

		/// <summary> get b_ucsn </summary>
		public static int Get_b_ucsn(ReqCardGrowth value) { return value != null ? value.b_ucsn : 0; }

		/// <summary> get m_ucsn1 </summary>
		public static int Get_m_ucsn1(ReqCardGrowth value) { return value != null ? value.m_ucsn1 : 0; }

		/// <summary> get m_ucsn2 </summary>
		public static int Get_m_ucsn2(ReqCardGrowth value) { return value != null ? value.m_ucsn2 : 0; }

		/// <summary> get m_ucsn3 </summary>
		public static int Get_m_ucsn3(ReqCardGrowth value) { return value != null ? value.m_ucsn3 : 0; }

		/// <summary> get m_ucsn4 </summary>
		public static int Get_m_ucsn4(ReqCardGrowth value) { return value != null ? value.m_ucsn4 : 0; }

		/// <summary> get m_ucsn5 </summary>
		public static int Get_m_ucsn5(ReqCardGrowth value) { return value != null ? value.m_ucsn5 : 0; }

		/// <summary> get m_ucsn6 </summary>
		public static int Get_m_ucsn6(ReqCardGrowth value) { return value != null ? value.m_ucsn6 : 0; }

		/// <summary> get m_ucsn7 </summary>
		public static int Get_m_ucsn7(ReqCardGrowth value) { return value != null ? value.m_ucsn7 : 0; }

		/// <summary> get m_ucsn8 </summary>
		public static int Get_m_ucsn8(ReqCardGrowth value) { return value != null ? value.m_ucsn8 : 0; }

		/// <summary> get m_ucsn9 </summary>
		public static int Get_m_ucsn9(ReqCardGrowth value) { return value != null ? value.m_ucsn9 : 0; }

		/// <summary> get m_ucsn10 </summary>
		public static int Get_m_ucsn10(ReqCardGrowth value) { return value != null ? value.m_ucsn10 : 0; }

		#endregion interface IJsonClass



		#region Parse, Load, Store

		/// <summary>
		/// Empty text or "null" gives null. Any other text, even malformed, returns an instance,
		/// with all eleven ids at 0 if parsing failed, because the Load result is not checked.
		/// </summary>
		public static ReqCardGrowth Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			ReqCardGrowth value = new ReqCardGrowth();
			value.Load(jsonText);
			return value;
		}

		public static ReqCardGrowth Parse(JObject json)
		{
			if (json == null)
				return null;

			ReqCardGrowth value = new ReqCardGrowth();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			b_ucsn = 0;
			m_ucsn1 = 0;
			m_ucsn2 = 0;
			m_ucsn3 = 0;
			m_ucsn4 = 0;
			m_ucsn5 = 0;
			m_ucsn6 = 0;
			m_ucsn7 = 0;
			m_ucsn8 = 0;
			m_ucsn9 = 0;
			m_ucsn10 = 0;
		}

		/// <summary>
		/// When JObject.Parse throws, the exception is logged and the null JObject makes
		/// Load(JObject) warn again and return false, keeping the current ids.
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

		// 현재(Load의 의미는 Left arrow 의 의미로써) 자신에 ReqCardGrowth 를
		// 오른쪽 source JObject 로 부터 덮어쓰는 형태이다.
		/// <summary>카드 성장 요청</summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("ReqCardGrowth.Load : Cannot load JObject(null)!");
				return false;
			}

			// Each recognised key overwrites one slot. Slots missing from the JSON keep their
			// earlier values, so call Clear first when reusing an instance, or stale material ids
			// from a previous request remain. The method returns true even when nothing matched.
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
						case "m_ucsn1": m_ucsn1 = JsonClassUtil.ToInteger(itemValue); break; // 재료 카드 ucsn1
						case "m_ucsn2": m_ucsn2 = JsonClassUtil.ToInteger(itemValue); break; // 재료 카드 ucsn2
						case "m_ucsn3": m_ucsn3 = JsonClassUtil.ToInteger(itemValue); break; // 재료 카드 ucsn3
						case "m_ucsn4": m_ucsn4 = JsonClassUtil.ToInteger(itemValue); break; // 재료 카드 ucsn4
						case "m_ucsn5": m_ucsn5 = JsonClassUtil.ToInteger(itemValue); break; // 재료 카드 ucsn5
						case "m_ucsn6": m_ucsn6 = JsonClassUtil.ToInteger(itemValue); break; // 재료 카드 ucsn6
						case "m_ucsn7": m_ucsn7 = JsonClassUtil.ToInteger(itemValue); break; // 재료 카드 ucsn7
						case "m_ucsn8": m_ucsn8 = JsonClassUtil.ToInteger(itemValue); break; // 재료 카드 ucsn8
						case "m_ucsn9": m_ucsn9 = JsonClassUtil.ToInteger(itemValue); break; // 재료 카드 ucsn9
						case "m_ucsn10": m_ucsn10 = JsonClassUtil.ToInteger(itemValue); break; // 재료 카드 ucsn10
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
		/// Every slot is emitted, unused ones as 0, so the output always has eleven keys. If an Add
		/// throws, null is returned and Store also yields null.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;

			try
			{
				json = new JObject();

				json.Add("b_ucsn", b_ucsn); // 기본 카드 ucsn
				json.Add("m_ucsn1", m_ucsn1); // 재료 카드 ucsn1
				json.Add("m_ucsn2", m_ucsn2); // 재료 카드 ucsn2
				json.Add("m_ucsn3", m_ucsn3); // 재료 카드 ucsn3
				json.Add("m_ucsn4", m_ucsn4); // 재료 카드 ucsn4
				json.Add("m_ucsn5", m_ucsn5); // 재료 카드 ucsn5
				json.Add("m_ucsn6", m_ucsn6); // 재료 카드 ucsn6
				json.Add("m_ucsn7", m_ucsn7); // 재료 카드 ucsn7
				json.Add("m_ucsn8", m_ucsn8); // 재료 카드 ucsn8
				json.Add("m_ucsn9", m_ucsn9); // 재료 카드 ucsn9
				json.Add("m_ucsn10", m_ucsn10); // 재료 카드 ucsn10
			}
			catch
			{
				return null;
			}

			return json;
		}

		/// <summary>
		/// Only a ReqCardGrowth is copied. For null or another type this returns false and leaves
		/// all eleven ids as they were.
		/// </summary>
		public bool CopyFrom(object value)
		{
            if (value is ReqCardGrowth)
				return CopyFrom((ReqCardGrowth)value);
            return false;
		}

		/// <summary> CopyFrom : 내용물을 복제</summary>
        /// <param name="value">DO NOT use null value</param>
		public bool CopyFrom(ReqCardGrowth value)
		{
            if (value == null)
                return false;

            this.b_ucsn = value.b_ucsn;
            this.m_ucsn1 = value.m_ucsn1;
            this.m_ucsn2 = value.m_ucsn2;
            this.m_ucsn3 = value.m_ucsn3;
            this.m_ucsn4 = value.m_ucsn4;
            this.m_ucsn5 = value.m_ucsn5;
            this.m_ucsn6 = value.m_ucsn6;
            this.m_ucsn7 = value.m_ucsn7;
            this.m_ucsn8 = value.m_ucsn8;
            this.m_ucsn9 = value.m_ucsn9;
            this.m_ucsn10 = value.m_ucsn10;

			return true;
		}

		#endregion method Parse, Load, Store

	} // !ReqCardGrowth

} // !namespace Msg.Card
