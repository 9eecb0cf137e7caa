/*
 * Keeps InfoServerZone records in a dictionary keyed by each record's iszsn, filled from a JSON
 * array or object and written back out as an array. Loading adds or replaces entries and never
 * removes existing ones, and CopyFrom merges another map by refreshing cached records in place.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	public class InfoServerZoneMap : SafeDictionary<int, InfoServerZone>
		, IJsonClassMap
		, IJsonClassMap<InfoServerZone>
	{
		public InfoServerZoneMap()
		{}

		#region JSON IO Members

		/// <summary>
		/// Dispatches on the top-level token: an array goes to Load(JArray) and an object to
		/// Load(JObject); any other token type, or text that does not parse, returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			////jsonText가 객체인 경우만 고려함
			if ((string.IsNullOrEmpty(jsonText) == true) || (jsonText == "null")) return false;
			try
			{
				JToken token = JToken.Parse(jsonText);
				if (token is JArray) return Load(token as JArray);
				else if (token is JObject) return Load(token as JObject);
			}
			catch {}
			return false;
		}

		/// <summary>
		/// Non-object elements turn into null through the cast and Parse and are skipped. A later
		/// record with the same iszsn replaces an earlier one, and a record without iszsn lands
		/// under key 0. If an exception stops the loop, entries added before it remain even though
		/// false is returned.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				foreach (JToken jToken in jArray)
				{
					InfoServerZone value = InfoServerZone.Parse(jToken as JObject);
					if (value) this[value.iszsn] = value;
				}
			}
			catch { return false; }
			return true;
		}

		/// <summary>
		/// Property names are dropped and each value object is keyed by its own iszsn, so
		/// {"a":{"iszsn":5}} stores the record under 5.
		/// </summary>
		public bool Load(JObject jObject)
		{
			try
			{
				foreach (JToken jToken in jObject.Values<JProperty>())
				{
					JToken value = ((JProperty)jToken).Value;
					InfoServerZone info = InfoServerZone.Parse(value as JObject);
					if (info) this[info.iszsn] = info;
				}
			}
			catch { return false; }
			return true;
		}

		public bool CopyFrom(InfoServerZoneMap map)
		{
			if (map == null) return false;

			foreach (InfoServerZone info in map.Values)
			{
				if (info == null) continue;
				
				// A null lookup means there is no cached record, so the source instance itself is
				// stored and both maps then share it. Otherwise the cached object is updated in
				// place so anything holding it sees the new values.
				InfoServerZone cacheInfo = this[info.iszsn];
				if (cacheInfo == null)
				{ this[info.iszsn] = info; }
				else
				{ cacheInfo.CopyFrom(info); }
			}

			return true;
		}

		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string json = null;
			JArray jArray = ToJArray();
			if (jArray != null) json = jArray.ToString(formatting, new JsonConverter[0]);
			return json;
		}

		public JArray ToJArray()
		{
			JArray jArray = new JArray();
			// Each element is added as the record's nested object (ToJObject), so
			// Load(JArray) reads it back as a JObject.
			foreach (InfoServerZone value in this.ToValueArray()) { jArray.Add(value.ToJObject()); }
			return jArray;
		}


		#endregion //JSON IO Members

		/// <summary>
		/// Reports the element count, e.g. "InfoServerZone[3]" for three entries.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}[{1}]", "InfoServerZone", this.Count);
		}

		/// <summary>
		/// Explicit interface member that forwards to the class's own ToValueArray.
		/// </summary>
		InfoServerZone[] IJsonClassMap<InfoServerZone>.ToValueArray()
		{
			return this.ToValueArray();
		}

	}
}
