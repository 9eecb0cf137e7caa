/*
 * Holds one integer request field, iccsn, and converts it to and from JSON text, a JObject or
 * another instance. Text is parsed into a JObject and then read property by property. Output goes
 * through ToJObject and Store. Loading overwrites only the fields found in the input, so a reused
 * instance keeps its old value when the key is absent.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

namespace Msg.Card
{
	/// <summary>컬렉션 원소 넣기</summary>
	[System.Serializable]
	public class ReqCardCollection : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqCardCollection";

		public int iccsn;

		public ReqCardCollection()
		{
			Clear();
		}

		public ReqCardCollection(int iccsn)
		{
			this.iccsn = iccsn;
		}

		#region interface IJsonClass

		// Read only interface
		public string GetClassName() { return ClassName; }

		/// <summary> get iccsn </summary>
		public static int Get_iccsn(ReqCardCollection value) { return value != null ? value.iccsn : 0; }

		#endregion interface IJsonClass



		#region Parse, Load, Store

		public static ReqCardCollection Parse(string jsonText)
		{
			// Empty text and the literal null give a null result. Malformed JSON still returns a
			// new instance whose iccsn stays 0, because the result of Load is not checked.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			ReqCardCollection value = new ReqCardCollection();
			value.Load(jsonText);
			return value;
		}

		public static ReqCardCollection Parse(JObject json)
		{
			if (json == null)
				return null;

			ReqCardCollection value = new ReqCardCollection();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			iccsn = 0;
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;

			try
			{
				// A parse error is only logged: json stays null, and the null-JObject branch below
				// logs a second warning and returns false.
				json = JObject.Parse(jsonText);
			}
			catch (System.Exception e)
			{
				Debug.LogWarning(e.ToString());
			}

			return Load(json);
		}

		// 현재(Load의 의미는 Left arrow 의 의미로써) 자신에 ReqCardCollection 를
		// 오른쪽 source JObject 로 부터 덮어쓰는 형태이다.
		/// <summary>카드_컬렉션_원소_넣기 요청</summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("ReqCardCollection.Load : Cannot load JObject(null)!");
				return false;
			}

			for (JToken baseJToken = (json).First; baseJToken != null; baseJToken = baseJToken.Next)
			{
				if (baseJToken is JProperty)
				{
					JProperty prop = baseJToken as JProperty;
					string itemName = prop.Name;
					JToken itemValue = prop.Value;

					// Unrecognised property names fall through the switch and are ignored, and a
					// missing iccsn key leaves the current value unchanged instead of resetting it
					// to 0.
					switch (itemName)
					{
						case "iccsn": iccsn = JsonClassUtil.ToInteger(itemValue); break;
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

				json.Add("iccsn", iccsn);
			}
			catch
			{
				// If building the object throws, null is returned, and Store then returns null as
				// well.
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
            // A null argument or an object of any other type fails the is test, so this returns
            // false without changing iccsn.
            if (value is ReqCardCollection)
				return CopyFrom((ReqCardCollection)value);
            return false;
		}

		/// <summary> CopyFrom : 내용물을 복제</summary>
        /// <param name="value">DO NOT use null value</param>
		public bool CopyFrom(ReqCardCollection value)
		{
            if (value == null)
                return false;

            this.iccsn = value.iccsn;

			return true;
		}

		#endregion method Parse, Load, Store

	} // !ReqCardCollection

} // !namespace Msg.Card
