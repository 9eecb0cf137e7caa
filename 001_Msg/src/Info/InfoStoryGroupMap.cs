/*
 * Keeps InfoStoryGroup records in a dictionary keyed by issn, then phase, then viewtype, and
 * converts the set to and from JSON. Load(string) parses the text and passes an array or an object
 * to the matching overload, which parses each element and files it under its own three fields.
 * CopyFrom merges another map, and Store puts each record's Store() result into one JSON array.
 */
using System.Security.Cryptography;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	public class InfoStoryGroupMap : MultiKeyDictionary<int, int, int, InfoStoryGroup>, IJsonClassMap, IJsonClassMap<InfoStoryGroup>
	{
		public InfoStoryGroupMap()
		{
		}

		public bool Load(string jsonText)
		{
			// Returns false for null, empty or literal "null" text, for unparseable text, and for
			// JSON that is neither an array nor an object.
			if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
				return false;
			try {
				JToken json = JToken.Parse(jsonText);
				if (json is JArray) return Load(json as JArray);
				if (json is JObject) return Load(json as JObject);
			} catch {
			}
			return false;
		}

		public bool Load(JArray jArray)
		{
			try {
				foreach (JToken token in jArray) {
					InfoStoryGroup info = InfoStoryGroup.Parse(token as JObject);
					if ((bool)info) this[info.issn][info.phase][info.viewtype] = info;
				}
			} catch {
				// An exception partway through still leaves the records stored before it in place.
				return false;
			}
			return true;
		}

		public bool Load(JObject jObject)
		{
			try {
				foreach(JProperty jProperty in jObject.Values<JProperty>()) {
					JToken jToken = jProperty.Value;
					InfoStoryGroup info = InfoStoryGroup.Parse(jToken as JObject);
					if ((bool)info) this[info.issn][info.phase][info.viewtype] = info;
				}
			} catch {
				return false;
			}
			return true;
		}

		public bool CopyFrom(InfoStoryGroupMap map)
		{
			if ((object) map == null) return false;
			foreach (InfoStoryGroup value in map.CastValues()) {
				if (value == null) continue;
				InfoStoryGroup other = this[value.issn][value.phase][value.viewtype];
				// A new key stores the source's own instance, so both maps then hold the same
				// object; an existing record is updated in place.
				if (other == null) this[value.issn][value.phase][value.viewtype] = value;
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
			foreach (InfoStoryGroup value in ToValueArray()) json.Add(value.Store());
			return json;
		}

		public override string ToString()
		{
			return string.Format ("InfoStoryGroup[{0}]", Count);
		}

		InfoStoryGroup[] IJsonClassMap<InfoStoryGroup>.ToValueArray()
		{
			return ToValueArray();
		}
	}
}
