/*
 * Keeps UserDungeon entries in a SafeDictionary keyed by idsn and loads, merges and stores them as
 * JSON. Load accepts either an array of entry objects or an object whose property values are
 * entries, and it parses each one through UserDungeon.Parse. Store writes the JSON array that
 * ToJArray builds. None of the loads clear the map first, so they add entries or replace existing
 * ones.
 */
namespace Data
{
	using UnityEngine;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using Newtonsoft.Json.Converters;


	public class UserDungeonMap :
		SafeDictionary<int, UserDungeon>,
		IJsonClassMap,
		IJsonClassMap<UserDungeon>
	{
		public UserDungeonMap() { }


		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || "null" == jsonText) return false;

			try
			{
				JToken __token = JToken.Parse(jsonText);
				// A JSON scalar such as a number matches neither branch and falls through to
				// return false.
				if (__token is JArray) return Load(__token as JArray);
				if (__token is JObject) return Load(__token as JObject);
			}
			catch { }

			return false;
		}

		public bool Load(JArray jArray)
		{
			// An exception stops the loop and returns false, but any entries added before it stay
			// in the map.
			try
			{
				foreach (JToken value in jArray)
				{
					UserDungeon item = UserDungeon.Parse(value as JObject);
					// An element that is not an object reaches Parse as null, and any item that
					// the bool conversion rejects is skipped. A repeated idsn replaces the earlier
					// item.
					if (!(bool)item) continue;
					this[item.idsn] = item;
				}
			}
			catch { return false; }
			return true;
		}

		public bool Load(JObject jObject)
		{
			try
			{
				// Property names are not used; each entry's own idsn decides its slot.
				foreach (JProperty pair in jObject.Values<JProperty>())
				{
					JToken value = pair.Value;
					UserDungeon item = UserDungeon.Parse(value as JObject);
					if (!(bool)item) continue;
					this[item.idsn] = item;
				}
			}
			catch { return false; }
			return true;
		}

		public bool CopyFrom(UserDungeonMap map)
		{
			if (map == null) return false;

			foreach (UserDungeon value in map.Values)
			{
				if (value == null) continue;

				UserDungeon data = this[value.idsn];
				if (data == null)
				{
					// New entries are stored as the source map's own instances, shared by both
					// maps, while existing entries are updated in place through CopyFrom.
					this[value.idsn] = value;
				}
				else
				{
					data.CopyFrom(value);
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
			var json = ToJArray();
			if (json != null)
			{
				text = json.ToString(formatting);
			}
			return text;
		}

		/// <summary>
		/// Each entry is added as its ToJObject(), so the array holds
		/// nested objects, which Load reads back.
		/// </summary>
		public JArray ToJArray()
		{
			JArray json = new JArray();
			foreach (UserDungeon item in ToValueArray())
			{
				json.Add(item.ToJObject());
			}
			return json;
		}

		public override string ToString()
		{
			// For example, a map with three entries gives "UserDungeon[3]".
			return string.Format("UserDungeon[{0}]", Count);
		}

		UserDungeon[] IJsonClassMap<UserDungeon>.ToValueArray()
		{
			return ToValueArray();
		}
	}
}
