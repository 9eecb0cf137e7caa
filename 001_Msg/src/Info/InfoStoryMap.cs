/*
 * Keeps InfoStory records in a dictionary keyed by imdsn, loading them from a JSON array of record
 * objects or from an object whose property values are record objects, merging another map through
 * CopyFrom, and writing the whole set back out as a JSON array.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	public class InfoStoryMap : global::SafeDictionary<int, global::Info.InfoStory>, global::IJsonClassMap, global::IJsonClassMap<global::Info.InfoStory>
	{
		// Methods

		public InfoStoryMap() : base()
		{
		}

		public bool Load(string jsonText)
		{
			// Returns false on empty text, on a swallowed parse error, or on JSON that is neither
			// an array nor an object.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			try
			{
				var jToken = JToken.Parse(jsonText);
				if (jToken is JArray)
				{
					return Load(jToken as JArray);
				}
				else if (jToken is JObject)
				{
					return Load(jToken as JObject);
				}
			}
			catch { }
			return false;
		}

		public bool Load(JArray jArray)
		{
			try
			{
				foreach (var jToken in jArray)
				{
					var value = InfoStory.Parse(jToken as JObject);
					// Non-object elements are skipped; a later record with the same imdsn replaces
					// the earlier one.
					if (value) this[value.imdsn] = value;
				}
			}
			catch { return false; }
			return true;
		}

		public bool Load(JObject jObject)
		{
			try
			{
				foreach (var property in jObject.Values<JProperty>())
				{
					var jValue = property.Value;
					var value = InfoStory.Parse(jValue as JObject);
					if (value) this[value.imdsn] = value;
				}
			}
			catch { return false; }
			return true;
		}

		public bool CopyFrom(InfoStoryMap map)
		{
			if (map == null) return false;
			foreach (var value in map.Values)
			{
				if (value == null) continue;
				// A null lookup counts as absent and the source instance is stored and shared;
				// otherwise its fields are copied into the existing record.
				var thisValue = this[value.imdsn];
				if (thisValue == null)
				{
					this[value.imdsn] = value;
					continue;
				}
				thisValue.CopyFrom(value);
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
			var jArray = ToJArray();
			if (jArray != null) jsonText = jArray.ToString(formatting);
			return jsonText;
		}

		public JArray ToJArray()
		{
			var jArray = new JArray();
			// Each element is the record's Store output, a JSON string token holding its compact
			// text, so the array holds quoted strings rather than nested objects.
			foreach (var value in ToValueArray()) jArray.Add(value.Store());
			return jArray;
		}

		public override string ToString()
		{
			return string.Format("InfoStory[{0}]", this.Count);
		}



		// for Implements

		global::Info.InfoStory[] global::IJsonClassMap<global::Info.InfoStory>.ToValueArray()
		{
			return base.ToValueArray();
		}
	}
}
