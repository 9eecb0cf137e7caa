/*
 * Keeps InfoSkillPackage records in a dictionary keyed by each record's sn, filling it from JSON
 * given either as an array of record objects or as an object whose property values are record
 * objects, and writing it back out as an array. CopyFrom merges another map field by field into
 * records with the same key.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	public class InfoSkillPackageMap : global::SafeDictionary<int, global::Info.InfoSkillPackage>, global::IJsonClassMap, global::IJsonClassMap<global::Info.InfoSkillPackage>
	{
		// Methods

		public InfoSkillPackageMap() : base()
		{
		}

		public bool Load(string jsonText)
		{
			// Returns false for empty input, for text that fails to parse, whose exception is
			// swallowed, and for JSON that is neither an array nor an object, such as a bare
			// number.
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
					var value = InfoSkillPackage.Parse(jToken as JObject);
					// Elements that are not objects give a null record and are skipped; a later
					// element with the same sn replaces an earlier one, and an element with no sn
					// property lands under key 0.
					if (value) this[value.sn] = value;
				}
			}
			catch { return false; }
			return true;
		}

		public bool Load(JObject jObject)
		{
			try
			{
				// Property names are not used as keys; each record is filed under its own sn
				// field, and non-object values are skipped.
				foreach (var property in jObject.Values<JProperty>())
				{
					var jValue = property.Value;
					var value = InfoSkillPackage.Parse(jValue as JObject);
					if (value) this[value.sn] = value;
				}
			}
			catch { return false; }
			return true;
		}

		public bool CopyFrom(InfoSkillPackageMap map)
		{
			if (map == null) return false;
			foreach (var value in map.Values)
			{
				if (value == null) continue;
				// A null lookup is treated as absent and the source record itself is stored, so
				// both maps then share that instance; otherwise the existing record's fields are
				// overwritten in place.
				var thisValue = this[value.sn];
				if (thisValue == null)
				{
					this[value.sn] = value;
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

		/// <summary>
		/// Each element is the record's JSON, added as a nested object, not as a string token.
		/// </summary>
		public JArray ToJArray()
		{
			var jArray = new JArray();
			foreach (var value in ToValueArray()) jArray.Add(value.ToJObject());
			return jArray;
		}

		public override string ToString()
		{
			return string.Format("InfoSkillPackage[{0}]", this.Count);
		}



		// for Implements

		global::Info.InfoSkillPackage[] global::IJsonClassMap<global::Info.InfoSkillPackage>.ToValueArray()
		{
			return base.ToValueArray();
		}
	}
}
