/*
 * Keeps InfoStoryScript records in a dictionary keyed by isgsn, then sort, and converts them to
 * and from JSON. Load(string) sends an array or an object to the matching overload, which parses
 * each element and files it under its own two fields. A later record with the same pair is
 * assigned over an earlier one. CopyFrom merges another map, and Store writes a JSON array of the
 * records' objects.
 */
using System.Security.Cryptography;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	public class InfoStoryScriptMap : MultiKeyDictionary<int, int, InfoStoryScript>, IJsonClassMap, IJsonClassMap<InfoStoryScript>
	{
		public InfoStoryScriptMap()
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
					InfoStoryScript info = InfoStoryScript.Parse(token as JObject);
					if ((bool)info) this[info.isgsn][info.sort] = info;
				}
			} catch {
				// Records stored before the exception stay in the map.
				return false;
			}
			return true;
		}

		public bool Load(JObject jObject)
		{
			try {
				foreach(JProperty jProperty in jObject.Values<JProperty>()) {
					JToken jToken = jProperty.Value;
					InfoStoryScript info = InfoStoryScript.Parse(jToken as JObject);
					if ((bool)info) this[info.isgsn][info.sort] = info;
				}
			} catch {
				return false;
			}
			return true;
		}

		public bool CopyFrom(InfoStoryScriptMap map)
		{
			if ((object) map == null) return false;
			foreach (InfoStoryScript value in map.CastValues()) {
				if (value == null) continue;
				InfoStoryScript other = this[value.isgsn][value.sort];
				// An absent pair takes the source instance itself; a present one gets its fields
				// copied in place.
				if (other == null) this[value.isgsn][value.sort] = value;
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
			// Elements are each record's JSON as nested objects.
			foreach (InfoStoryScript value in ToValueArray()) json.Add(value.ToJObject());
			return json;
		}

		public override string ToString()
		{
			return string.Format ("InfoStoryScript[{0}]", Count);
		}

		InfoStoryScript[] IJsonClassMap<InfoStoryScript>.ToValueArray()
		{
			return ToValueArray();
		}
	}
}
