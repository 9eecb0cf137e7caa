/*
 * Keeps InfoTip records in a dictionary keyed by sn and converts them to and from JSON.
 * Load(string) passes a parsed array or object to the matching overload, which parses each element
 * and assigns it under its sn over any earlier tip with that sn. CopyFrom merges another map, and
 * Store writes a JSON array of each tip's object.
 */
using System.Security.Cryptography;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	public class InfoTipMap : SafeDictionary<int, InfoTip>, IJsonClassMap, IJsonClassMap<InfoTip>
	{
		public InfoTipMap()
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
					InfoTip info = InfoTip.Parse(token as JObject);
					if ((bool)info) this[info.sn] = info;
				}
			} catch {
				// Tips stored before the exception remain in the map.
				return false;
			}
			return true;
		}

		public bool Load(JObject jObject)
		{
			try {
				foreach(JProperty jProperty in jObject.Values<JProperty>()) {
					JToken jToken = jProperty.Value;
					InfoTip info = InfoTip.Parse(jToken as JObject);
					if ((bool)info) this[info.sn] = info;
				}
			} catch {
				return false;
			}
			return true;
		}

		public bool CopyFrom(InfoTipMap map)
		{
			if ((object) map == null) return false;
			foreach (InfoTip value in map.Values) {
				if (value == null) continue;
				InfoTip other = this[value.sn];
				// A missing sn takes the source instance itself, so both maps then hold the same
				// object; an existing tip is updated in place.
				if (other == null) this[value.sn] = value;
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
			// Elements are each tip's JSON as nested objects.
			foreach (InfoTip value in ToValueArray()) json.Add(value.ToJObject());
			return json;
		}

		public override string ToString()
		{
			return string.Format ("InfoTip[{0}]", Count);
		}

		InfoTip[] IJsonClassMap<InfoTip>.ToValueArray()
		{
			return ToValueArray();
		}
	}
}
