/*
 * Holds one item record with iisn, cnt, due_time, update_time and the string is_gift, and moves it
 * between JSON text, JObjects and other Item instances. Load(string) parses the text and delegates
 * to Load(JObject), which sets only fields whose names appear. ToJObject and Store write every
 * field back under its own name, and GetPK1 exposes iisn as the key.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using System.Collections.Generic;
using Data;


namespace Data
{
	[System.Serializable]
	public class Item : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "Item";
		public Int32 iisn;
		public Int32 cnt;
		public Int32 due_time;
		public Int32 update_time;
		public String is_gift;

		private static Dictionary<string, Int32> dt;

		public Item()
		{
			Clear();
		}

		public Item(
			  Int32 iisn
			, Int32 cnt
			, Int32 due_time
			, Int32 update_time
			, String is_gift
		)
		{
			this.iisn = iisn;
			this.cnt = cnt;
			this.due_time = due_time;
			this.update_time = update_time;
			this.is_gift = is_gift;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		public static Int32 Get_iisn(Item value)
		{
			return value != null ? value.iisn : default;
		}

		public static Int32 Get_cnt(Item value)
		{
			return value != null ? value.cnt : default;
		}

		public static Int32 Get_due_time(Item value)
		{
			return value != null ? value.due_time : default;
		}

		public static Int32 Get_update_time(Item value)
		{
			return value != null ? value.update_time : default;
		}

		public static String Get_is_gift(Item value)
		{
			return value != null ? value.is_gift : default;
		}

		/// <summary>
		/// Any text other than null, empty or "null" yields an Item, with all defaults if the JSON
		/// was bad, since Load's result is ignored.
		/// </summary>
		public static Item Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			else
			{
				var value = new Item();
				value.Load(jsonText);
				return value;
			}
		}

		public static Item Parse(JObject json)
		{
			if(json == null)
				return null;
			else
			{
				var value = new Item();
				value.Load(json);
				return value;
			}
		}

		public void Clear()
		{
			iisn = default;
			cnt = default;
			due_time = default;
			update_time = default;
			is_gift = default;
		}

		public int GetPK1()
		{
			return iisn;
		}

		/// <summary>
		/// Returns false for null, empty or "null" text, and also after a logged parse failure,
		/// through Load(null).
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;

			try { json = JObject.Parse(jsonText); }
			catch (Exception e) { Debug.LogWarning(e.ToString()); }

			return Load(json);
		}

		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("Item.Load : Cannot load JObject(null)!");
				return false;
			}

			// Absent names keep their current values and unknown ones are ignored; true is
			// returned either way.
			for (JToken jt = json.First; jt != null; jt = jt.Next)
			{
				if (jt is JProperty)
				{
					JProperty jp = jt as JProperty;
					var key = jp.Name;
					var jToken = jp.Value;
					switch (key)
					{
						case nameof(iisn): iisn = jToken.ToInteger(); break;
						case nameof(cnt): cnt = jToken.ToInteger(); break;
						// due_time is read with ToInteger while update_time goes through
						// ToTimestamp; ToJObject writes both back as plain Int32 values.
						case nameof(due_time): due_time = jToken.ToInteger(); break;
						case nameof(update_time): update_time = jToken.ToTimestamp(); break;
						// is_gift stays a string; nothing here turns it into a bool.
						case nameof(is_gift): is_gift = JsonClassUtil.ToString(jToken); break;
						default: break;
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
			string retStr = null;
			JObject json = ToJObject();

			if (json != null)
				retStr = json.ToString(formatting);

			return retStr;
		}

		/// <summary>
		/// An exception while building returns null rather than a partial object, and Store then
		/// returns a null string.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add(nameof(iisn), iisn);
				json.Add(nameof(cnt), cnt);
				json.Add(nameof(due_time), due_time);
				json.Add(nameof(update_time), update_time);
				json.Add(nameof(is_gift), is_gift);
			}
			catch { return null; }
    
			return json;
		}

		/// <summary>
		/// Anything that is not an Item, null included, returns false and copies nothing.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is Item)
				return CopyFrom((Item)value);
			else
				return false;
		}

		public bool CopyFrom(Item value)
		{
			if (value == null)
				return false;

			iisn = value.iisn;
			cnt = value.cnt;
			due_time = value.due_time;
			update_time = value.update_time;
			is_gift = value.is_gift;

			return true;
		}
	}
}
