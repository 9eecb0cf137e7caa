/*
 * Carries a lock request made of an integer ucsn and a string is_lock, and moves it between JSON
 * text, a JObject and another instance. Text goes through JObject.Parse into Load(JObject), which
 * assigns only the two recognised properties it finds. Output is built in ToJObject and formatted
 * by Store. Load overwrites rather than clears, so call Clear first when reusing an instance for a
 * new message.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

namespace Msg.Card
{
	/// <summary>카드 잠금/잠금해제</summary>
	[System.Serializable]
	public class ReqCardLock : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqCardLock";

		public int ucsn; // 대상 ucsn
		/// <summary>
		/// Kept as a string rather than a bool; Clear resets it to null while ucsn resets to 0.
		/// </summary>
		public string is_lock; // 잠금여부

		public ReqCardLock()
		{
			Clear();
		}

		public ReqCardLock(int ucsn, string is_lock)
		{
			this.ucsn = ucsn;
			this.is_lock = is_lock;
		}

		#region interface IJsonClass

		// Read only interface
		public string GetClassName() { return ClassName; }

		/// <summary> get ucsn </summary>
		public static int Get_ucsn(ReqCardLock value) { return value != null ? value.ucsn : 0; }

		/// <summary> get is_lock </summary>
		public static string Get_is_lock(ReqCardLock value) { return value != null ? value.is_lock : null; }

		#endregion interface IJsonClass



		#region Parse, Load, Store

		public static ReqCardLock Parse(string jsonText)
		{
			// Returns null only for empty text or the literal null. Unparsable JSON still yields
			// an instance holding ucsn 0 and a null is_lock.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			ReqCardLock value = new ReqCardLock();
			value.Load(jsonText);
			return value;
		}

		public static ReqCardLock Parse(JObject json)
		{
			if (json == null)
				return null;

			ReqCardLock value = new ReqCardLock();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			ucsn = 0;
			is_lock = null;
		}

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
				// The exception is only logged, leaving json null so that Load(JObject) reports
				// the failure by returning false.
				Debug.LogWarning(e.ToString());
			}

			return Load(json);
		}

		// 현재(Load의 의미는 Left arrow 의 의미로써) 자신에 ReqCardLock 를
		// 오른쪽 source JObject 로 부터 덮어쓰는 형태이다.
		/// <summary>카드_잠금_잠금해제 요청</summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("ReqCardLock.Load : Cannot load JObject(null)!");
				return false;
			}

			for (JToken baseJToken = (json).First; baseJToken != null; baseJToken = baseJToken.Next)
			{
				if (baseJToken is JProperty)
				{
					JProperty prop = baseJToken as JProperty;
					string itemName = prop.Name;
					JToken itemValue = prop.Value;

					// Any property other than these two is skipped, and a key absent from the
					// input keeps whatever value the field already held.
					switch (itemName)
					{
						case "ucsn": ucsn = JsonClassUtil.ToInteger(itemValue); break; // 대상 ucsn
						case "is_lock": is_lock = JsonClassUtil.ToString(itemValue); break; // 잠금여부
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

		public JObject ToJObject()
		{
			JObject json = null;

			try
			{
				json = new JObject();

				json.Add("ucsn", ucsn); // 대상 ucsn
				json.Add("is_lock", is_lock); // 잠금여부
			}
			catch
			{
				// Any exception while building yields null, and Store then returns null instead of
				// text.
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
            if (value is ReqCardLock)
				return CopyFrom((ReqCardLock)value);
            return false;
		}

		/// <summary> CopyFrom : 내용물을 복제</summary>
        /// <param name="value">DO NOT use null value</param>
		public bool CopyFrom(ReqCardLock value)
		{
            if (value == null)
                return false;

            this.ucsn = value.ucsn;
            this.is_lock = value.is_lock;

			return true;
		}

		#endregion method Parse, Load, Store

	} // !ReqCardLock

} // !namespace Msg.Card
