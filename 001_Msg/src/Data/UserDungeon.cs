/*
 * Holds one dungeon entry for a user, keyed by idsn, and converts it to and from JSON. Parse
 * creates a cleared instance and calls Load, which assigns each recognised key. ToJObject and
 * Store write the four fields back under the same keys. GetPK1 returns idsn, the same value
 * UserDungeonMap uses as its dictionary key, and CopyFrom overwrites all four fields from another
 * instance.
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
	public class UserDungeon : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "UserDungeon";


		///<summary>일련번호 (idsn)</summary>
		public int idsn;//idsn
		///<summary>최근입장 던전입장번호 (last_room_no)</summary>
		public int last_room_no;//last_room_no
		///<summary>
		///<para>해당 던전입장번호 개방여부 (is_open)</para>
		///<para>(Y:개방/N:미개방)</para>
		///</summary>
		public string is_open;//is_open
		///<summary>마지막으로 클리어한 방번호 (cleared_room_no)</summary>
		public int cleared_room_no;//cleared_room_no


		private static Dictionary<string, int> __ModelPropertyMap;

		public UserDungeon()
		{
			Clear();
		}

		public UserDungeon
		(
			int idsn,
			int last_room_no,
			string is_open,
			int cleared_room_no
		)
		{
			this.idsn = idsn;
			this.last_room_no = last_room_no;
			this.is_open = is_open;
			this.cleared_room_no = cleared_room_no;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		public static int Get_idsn(UserDungeon value)
		{
			return value != null ? value.idsn : 0;
		}

		public static int Get_last_room_no(UserDungeon value)
		{
			return value != null ? value.last_room_no : 0;
		}

		public static string Get_is_open(UserDungeon value)
		{
			// is_open stays a string, which its summary gives as Y or N. A null instance gives
			// null.
			return value != null ? value.is_open : null;
		}

		public static int Get_cleared_room_no(UserDungeon value)
		{
			return value != null ? value.cleared_room_no : 0;
		}

		public static UserDungeon Parse(string jsonText)
		{
			// Empty or literal null text returns null. Otherwise an instance comes back even if
			// Load fails, and it then keeps its Clear values.
			if (string.IsNullOrEmpty(jsonText) || "null" == jsonText) return null;

			UserDungeon value = new UserDungeon();
			value.Load(jsonText);
			return value;
		}

		public static UserDungeon Parse(JObject json)
		{
			if (json == null) return null;

			UserDungeon value = new UserDungeon();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			idsn = 0;
			last_room_no = 0;
			// is_open resets to null, not to N.
			is_open = null;
			cleared_room_no = 0;
		}
		public int GetPK1()
		{
			return idsn;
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
				// Parse errors are logged, not thrown, which leaves json null so the call below
				// returns false.
				Debug.LogWarning(exception.ToString());
			}

			return Load(json);
		}

		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("UserDungeon.Load : Cannot load JObject(null)!");
				return false;
			}

			// Keys missing from the object leave their fields as they were, since Load does not
			// reset them first.
			foreach (JToken token in json.Children())
			{
				JProperty property = token as JProperty;
				if (property == null) continue;
				string key = property.Name;
				JToken value = property.Value;

				switch (key)
				{
				case "idsn": idsn = JsonClassUtil.ToInteger(value); break;
				case "last_room_no": last_room_no = JsonClassUtil.ToInteger(value); break;
				case "is_open": is_open = JsonClassUtil.ToString(value); break;
				case "cleared_room_no": cleared_room_no = JsonClassUtil.ToInteger(value); break;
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
				json.Add("idsn", idsn);
				json.Add("last_room_no", last_room_no);
				// is_open goes out as its stored string, unlike UserConfig's flags, which are
				// converted from booleans to Y or N.
				json.Add("is_open", is_open);
				json.Add("cleared_room_no", cleared_room_no);
			}
			catch
			{
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is UserDungeon)
			{
				return CopyFrom((UserDungeon)value);
			}
			return false;
		}

		public bool CopyFrom(UserDungeon value)
		{
			if (value == null) return false;

			// idsn is copied too, so copying from an entry with a different idsn changes this
			// entry's key value.
			this.idsn = value.idsn;
			this.last_room_no = value.last_room_no;
			this.is_open = value.is_open;
			this.cleared_room_no = value.cleared_room_no;
			return true;
		}
	}
}
