using UnityEngine;
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace Info
{
	/// <summary>
	/// Holds a collection of Objects in a Key-Value Dictionary.
	/// This holds your game data in a Dictionary format where you can get a InfoTreasurePkgCard by a primary key value.
	/// </summary>
	public class InfoTreasurePkgCardMap : SafeDictionary<int, InfoTreasurePkgCard>, IJsonClassMap, IJsonClassMap<InfoTreasurePkgCard>
	{
		public InfoTreasurePkgCardMap()
		{
		}

		/// <summary>
		/// reads data from JSON text.
		/// </summary>
		public bool Load(string jsonText)
		{
			// Accepts either a JSON array of records or an object whose property values are
			// records; any other token, or a parse error, returns false.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
		
			try
			{
				JToken jt = JToken.Parse(jsonText);

				if (jt is JArray)
					return Load(jt as JArray);
				else if (jt is JObject)
					return Load(jt as JObject);
			}
			catch
			{
			}
			
			return false;
		}

		/// <summary>
		/// reads data from JSON Array.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				foreach(JToken jt in jArray)
				{
					InfoTreasurePkgCard info = InfoTreasurePkgCard.Parse(jt as JObject);
					// Entries that are not objects parse to null and are skipped. A later record
					// with the same itpcsn replaces an earlier one.
					if (info) this[info.itpcsn] = info;
				}
			}
			catch
			{
				// A failure part way keeps the records already added before it.
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// reads data from JSON Object.
		/// </summary>
		public bool Load(JObject jObject)
		{
			try
			{
				// The property names are not used as keys; each record is stored under its own
				// itpcsn.
				foreach(JProperty jp in jObject.Values<JProperty>())
				{
					JToken jt = jp.Value;
					InfoTreasurePkgCard info = InfoTreasurePkgCard.Parse(jt as JObject);
					if (info) this[info.itpcsn] = info;
				}
			}
			catch
			{
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Copies data from another Object.
		/// This copies entire items, if the target object contains an item that has the same primary key value, then it overwrites it.
		/// </summary>
		public bool CopyFrom(InfoTreasurePkgCardMap map)
		{
			if (map == null) return false;

			foreach(InfoTreasurePkgCard info in map.Values)
			{
				if (info == null) continue;
				// Records from the other map with a key not yet present are shared by reference,
				// not cloned; existing records are updated in place.
				InfoTreasurePkgCard info2 = this[info.itpcsn];
				if (info2 == null) this[info.itpcsn] = info;
				else info2.CopyFrom(info);
			}
			
			return true;
		}

		/// <summary>
		/// Returns a JSON string that contains data.
		/// </summary>
		public string Store()
		{
			return Store(Formatting.None);
		}
		
		/// <summary>
		/// Returns JSON text in specified format.
		/// </summary>
		public string Store(Formatting formatting)
		{
			string ret = null;
			JArray jArray = ToJArray();
			if (jArray != null) ret = jArray.ToString(formatting);
			return ret;
		}
		
		/// <summary>
		/// Returns a JSON array Object that contains data.
		/// </summary>
		public JArray ToJArray()
		{
			JArray json = new JArray();
			foreach (InfoTreasurePkgCard info in ToValueArray())
				json.Add(info.Store());

			return json;
		}
		
		/// <summary>
		/// retrieves number of objects in it.
		/// </summary>
		public override string ToString()
		{
			return string.Format("InfoTreasurePkgCard[{0}]", Count);
		}

		/// <summary>
		/// Returns a values Array.
		/// Note that this also exists in parent class as like 'Values' property. But this function is declared to support interface usage.
		/// </summary>
		InfoTreasurePkgCard[] IJsonClassMap<InfoTreasurePkgCard>.ToValueArray()
		{
			return ToValueArray();
		}
	}
}
