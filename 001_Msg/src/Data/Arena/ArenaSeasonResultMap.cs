/*
 * Holds ArenaSeasonResult entries keyed by season, the same value their GetPK1 returns. Load reads
 * a JSON array, or an object whose property values are results, and Store writes the entries back
 * as an array of objects. Load and CopyFrom both merge into the existing entries. For a season
 * already present, Load replaces the entry, while CopyFrom updates it field by field.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data.Arena
{
	// ArenaSeasonResultMap
	public class ArenaSeasonResultMap : SafeDictionary<int, ArenaSeasonResult>, IJsonClassMap, IJsonClassMap<ArenaSeasonResult>
	{
		// Load
		public bool Load(string jsonText)
		{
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
				// Non-object elements parse to null and are skipped; for
				// [{"season":3,"join_cnt":1},{"season":3,"join_cnt":2}] one entry remains under 3
				// with join_cnt 2.
				foreach(var json in jArray)
				{
					var value = ArenaSeasonResult.Parse(json as JObject);
					if(value)
						this[value.season] = value;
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
				foreach(JProperty prop in jObject.Values<JProperty>())
				{
					var entry = prop.Value;
					var value = ArenaSeasonResult.Parse(entry as JObject);
					if(value)
						this[value.season] = value;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}
		
		// CopyFrom
		public bool CopyFrom(ArenaSeasonResultMap map)
		{
			if(map == null)
				return false;
			foreach(var value in map.Values)
			{
				if(value == null)
					continue;
				// Example: the source holds seasons 3 and 4 and this map only 3; season 3's
				// existing object gets the copied fields, and season 4's source object is stored
				// as is, shared by both maps.
				ArenaSeasonResult data = this[value.season];
				if(data == null)
				{
					this[value.season] = value;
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
				jArray.Add(value.ToJObject());
			return jArray;
		}
		// ToString
		public override string ToString()
		{
			return string.Format("ArenaSeasonResult[{0}]", Count);
		}
		// IJsonClassMap
		ArenaSeasonResult[] IJsonClassMap<ArenaSeasonResult>.ToValueArray()
		{
			return this.ToValueArray();
		}
	}
}
