/*
 * Keeps UserESItem entries in a SafeDictionary keyed by iesisn and loads, merges and stores them
 * as JSON. Load takes either an array of item objects or an object whose property values are
 * items, and it parses each through UserESItem.Parse. Store writes the array that ToJArray builds.
 * Loading never empties the map first, so items are added or replaced by iesisn.
 */
namespace Data
{
	using UnityEngine;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using Newtonsoft.Json.Converters;


	public class UserESItemMap :
		SafeDictionary<int, UserESItem>,
		IJsonClassMap,
		IJsonClassMap<UserESItem>
	{
		public UserESItemMap() { }


		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || "null" == jsonText) return false;

			try
			{
				JToken __token = JToken.Parse(jsonText);
				// A JSON scalar matches neither branch and returns false, as does text that fails
				// to parse.
				if (__token is JArray) return Load(__token as JArray);
				if (__token is JObject) return Load(__token as JObject);
			}
			catch { }

			return false;
		}

		public bool Load(JArray jArray)
		{
			// An exception ends the loop and returns false, and items stored before it remain.
			try
			{
				foreach (JToken value in jArray)
				{
					UserESItem item = UserESItem.Parse(value as JObject);
					// A non-object element reaches Parse as null, and any item that the bool
					// conversion rejects is skipped. A repeated iesisn keeps the later item.
					if (!(bool)item) continue;
					this[item.iesisn] = item;
				}
			}
			catch { return false; }
			return true;
		}

		public bool Load(JObject jObject)
		{
			try
			{
				// Property names are ignored; each item's own iesisn chooses its slot.
				foreach (JProperty pair in jObject.Values<JProperty>())
				{
					JToken value = pair.Value;
					UserESItem item = UserESItem.Parse(value as JObject);
					if (!(bool)item) continue;
					this[item.iesisn] = item;
				}
			}
			catch { return false; }
			return true;
		}

		public bool CopyFrom(UserESItemMap map)
		{
			if (map == null) return false;

			foreach (UserESItem value in map.Values)
			{
				if (value == null) continue;

				UserESItem data = this[value.iesisn];
				if (data == null)
				{
					// Unknown keys take the source's instance itself, so both maps share it, while
					// known keys are updated in place.
					this[value.iesisn] = value;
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
		/// Entries go in as each item's ToJObject(), so Load can read this
		/// output back into entries.
		/// </summary>
		public JArray ToJArray()
		{
			JArray json = new JArray();
			foreach (UserESItem item in ToValueArray())
			{
				json.Add(item.ToJObject());
			}
			return json;
		}

		public override string ToString()
		{
			// For example, two entries give "UserESItem[2]".
			return string.Format("UserESItem[{0}]", Count);
		}

		UserESItem[] IJsonClassMap<UserESItem>.ToValueArray()
		{
			return ToValueArray();
		}
	}
}
