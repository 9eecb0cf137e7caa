/*
 * Keeps InfoStrengthenExpense records in a dictionary keyed by rarity and converts them to and
 * from JSON. Load(string) passes a parsed array or object to the matching overload, which parses
 * each element and stores it under its rarity. A later record with the same rarity is assigned
 * over the earlier one. CopyFrom merges another map, and Store writes a JSON array of the records'
 * objects.
 */
using System.Security.Cryptography;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	public class InfoStrengthenExpenseMap : SafeDictionary<int, InfoStrengthenExpense>, IJsonClassMap, IJsonClassMap<InfoStrengthenExpense>
	{
		public InfoStrengthenExpenseMap()
		{
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
				return false;
			try {
				JToken json = JToken.Parse(jsonText);
				if (json is JArray) return Load(json as JArray);
				if (json is JObject) return Load(json as JObject);
			} catch {
			}
			// Reached for unparseable text and for JSON that is neither an array nor an object.
			return false;
		}

		public bool Load(JArray jArray)
		{
			try {
				foreach (JToken token in jArray) {
					InfoStrengthenExpense info = InfoStrengthenExpense.Parse(token as JObject);
					if ((bool)info) this[info.rarity] = info;
				}
			} catch {
				// Records stored before the exception remain.
				return false;
			}
			return true;
		}

		public bool Load(JObject jObject)
		{
			try {
				foreach(JProperty jProperty in jObject.Values<JProperty>()) {
					JToken jToken = jProperty.Value;
					InfoStrengthenExpense info = InfoStrengthenExpense.Parse(jToken as JObject);
					// Property names are ignored; the key comes from each record's own rarity
					// field.
					if ((bool)info) this[info.rarity] = info;
				}
			} catch {
				return false;
			}
			return true;
		}

		public bool CopyFrom(InfoStrengthenExpenseMap map)
		{
			if ((object) map == null) return false;
			foreach (InfoStrengthenExpense value in map.Values) {
				if (value == null) continue;
				InfoStrengthenExpense other = this[value.rarity];
				// A missing rarity takes the source instance itself; an existing record is updated
				// in place.
				if (other == null) this[value.rarity] = value;
				else other.CopyFrom(value);
			}
			return true;
		}

		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string jsonText = null;

			JArray json = ToJArray();
			if ((object) json != null) jsonText = json.ToString(formatting);

			return jsonText;
		}

		public JArray ToJArray()
		{
			JArray json = new JArray();
			// Each element is a record's JSON object (ToJObject).
			foreach (InfoStrengthenExpense value in ToValueArray()) json.Add(value.ToJObject());
			return json;
		}

		public override string ToString()
		{
			return string.Format ("InfoStrengthenExpense[{0}]", Count);
		}

		InfoStrengthenExpense[] IJsonClassMap<InfoStrengthenExpense>.ToValueArray()
		{
			return ToValueArray();
		}
	}
}
