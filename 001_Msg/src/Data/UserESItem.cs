/*
 * Holds one purchased item record, keyed by iesisn, with a purchase time and a count, and converts
 * it to and from JSON. Parse makes a cleared instance and hands it to Load, which assigns only the
 * keys present. ToJObject and Store write the three integers back under the same names. GetPK1
 * returns iesisn, the key UserESItemMap stores the record under.
 */
namespace Data
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using Newtonsoft.Json.Converters;


	[System.SerializableAttribute]
	public class UserESItem : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "UserESItem";


		/// <summary>기간제 아이템 서버고유번호 (iesisn)</summary>
		public int iesisn;//iesisn
		/// <summary>구매일 (update_time)</summary>
		public int update_time;//update_time
		/// <summary>구매 수량 (buycnt)</summary>
		public int buycnt;//buycnt


		private static Dictionary<string, int> __ModelPropertyMap;

		public UserESItem()
		{
			Clear();
		}

		public UserESItem
		(
			int iesisn,
			int update_time,
			int buycnt
		)
		{
			this.iesisn = iesisn;
			this.update_time = update_time;
			this.buycnt = buycnt;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		public static int Get_iesisn(UserESItem value)
		{
			return value != null ? value.iesisn : 0;
		}

		public static int Get_update_time(UserESItem value)
		{
			return value != null ? value.update_time : 0;
		}

		public static int Get_buycnt(UserESItem value)
		{
			return value != null ? value.buycnt : 0;
		}

		public static UserESItem Parse(string jsonText)
		{
			// Empty or literal null text gives null. Any other text yields an instance, which
			// stays at zeros if Load fails.
			if (string.IsNullOrEmpty(jsonText) || "null" == jsonText) return null;

			UserESItem value = new UserESItem();
			value.Load(jsonText);
			return value;
		}

		public static UserESItem Parse(JObject json)
		{
			if (json == null) return null;

			UserESItem value = new UserESItem();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			iesisn = 0;
			update_time = 0;
			buycnt = 0;
		}
		public int GetPK1()
		{
			return iesisn;
		}


		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || "null" == jsonText) return false;

			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception exception)
			{
				// Parse errors are logged, not thrown. json stays null, so the call below logs
				// again and returns false.
				Debug.LogWarning(exception.ToString());
			}

			return Load(json);
		}

		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("UserESItem.Load : Cannot load JObject(null)!");
				return false;
			}

			// Load does not call Clear, so fields without a matching key keep their values.
			foreach (JToken token in json.Children())
			{
				JProperty property = token as JProperty;
				if (property == null) continue;
				string key = property.Name;
				JToken value = property.Value;

				switch (key)
				{
				case "iesisn": iesisn = JsonClassUtil.ToInteger(value); break;
				// update_time is read through JsonClassUtil.ToTimestamp rather than ToInteger,
				// while ToJObject writes the stored int back unchanged.
				case "update_time": update_time = JsonClassUtil.ToTimestamp(value); break;
				case "buycnt": buycnt = JsonClassUtil.ToInteger(value); break;
				}
			}
			return true;
		}

		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string text = null;
			var json = ToJObject();
			if (json != null)
			{
				text = json.ToString(formatting);
			}
			return text;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("iesisn", iesisn);
				json.Add("update_time", update_time);
				json.Add("buycnt", buycnt);
			}
			catch
			{
				// A failure while building returns null, which makes Store return null.
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is UserESItem)
			{
				return CopyFrom((UserESItem)value);
			}
			return false;
		}

		public bool CopyFrom(UserESItem value)
		{
			if (value == null) return false;

			// iesisn is copied too, so the target takes on the source's key.
			this.iesisn = value.iesisn;
			this.update_time = value.update_time;
			this.buycnt = value.buycnt;
			return true;
		}
	}
}
