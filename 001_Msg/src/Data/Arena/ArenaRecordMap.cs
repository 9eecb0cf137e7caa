/*
 * Holds ArenaRecord entries keyed by arsn and moves them between JSON text and the dictionary.
 * Load accepts either an array of records or an object whose property values are records. Each
 * parsed record goes under its own arsn, so loading adds to and overwrites existing entries
 * without clearing the rest. CopyFrom merges another map, and Store writes all values out as a
 * JSON array.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data.Arena
{
	// ArenaRecordMap
	public class ArenaRecordMap : SafeDictionary<int, ArenaRecord>, IJsonClassMap, IJsonClassMap<ArenaRecord>
	{
		public bool Load(string jsonText)
		{
			// Returns false for empty text or the literal "null"; a token that is neither array
			// nor object, such as a bare number, also ends at false.
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			try
			{
				var json = JToken.Parse(jsonText);
				if(json is JArray)
					return Load(json as JArray);
				else if(json is JObject)
					return Load(json as JObject);
			}
			catch
			{
			}
			return false;
		}
		public bool Load(JArray jArray)
		{
			try
			{
				// Elements that are not objects parse to null and fail the bool test; a later
				// record with the same arsn replaces an earlier one.
				foreach(var json in jArray)
				{
					var value = ArenaRecord.Parse(json as JObject);
					if(value)
						this[value.arsn] = value;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}
		public bool Load(JObject jObject)
		{
			try
			{
				// The outer property names are ignored; each record is keyed by its own arsn
				// field.
				foreach(JProperty prop in jObject.Values<JProperty>())
				{
					var entry = prop.Value;
					var value = ArenaRecord.Parse(entry as JObject);
					if(value)
						this[value.arsn] = value;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}
		
		// CopyFrom
		public bool CopyFrom(ArenaRecordMap map)
		{
			if(map == null)
				return false;
			foreach(var value in map.Values)
			{
				if(value == null)
					continue;
				// A null from the indexer counts as a missing key; the source instance itself is
				// then stored, so both maps share that object.
				ArenaRecord data = this[value.arsn];
				if(data == null)
				{
					this[value.arsn] = value;
					continue;
				}
				data.CopyFrom(value);
			}
			return true;
		}
		// Store
		public string Store() {
			return this.Store(Formatting.None);
		}
		public string Store(Formatting formatting) {
			string jsonText = null;
			JArray jArray = ToJArray();
			if(jArray != null)
				jsonText = jArray.ToString(formatting);
			return jsonText;
		}
		public JArray ToJArray()
		{
			JArray jArray = new JArray();
			foreach(var value in this.ToValueArray())
				jArray.Add(value.Store());
			return jArray;
		}
		// ToString
		public override string ToString()
		{
			return string.Format("ArenaRecord[{0}]", Count);
		}
		// IJsonClassMap
		ArenaRecord[] IJsonClassMap<ArenaRecord>.ToValueArray()
		{
			return this.ToValueArray();
		}
	}
}
