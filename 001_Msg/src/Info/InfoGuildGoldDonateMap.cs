/*
 * Keeps InfoGuildGoldDonate records in a SafeDictionary keyed by rank_min and converts the
 * collection to and from JSON. Load(string) parses the text and passes an array or an object to
 * the matching overload. Those overloads build records with InfoGuildGoldDonate.Parse and store
 * them by rank_min. Store writes a JSON array of record objects, and CopyFrom merges another map
 * in.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	public class InfoGuildGoldDonateMap : SafeDictionary<int, InfoGuildGoldDonate>, IJsonClassMap, IJsonClassMap<InfoGuildGoldDonate>
	{
		///////////////////////////////////////////////////////////////////////
		public InfoGuildGoldDonateMap()
		{
		}
		
		///////////////////////////////////////////////////////////////////////
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}
			try
			{
				JToken json = JToken.Parse(jsonText);
				// Arrays and objects are the only accepted shapes. Anything else, or a swallowed
				// exception, returns false.
				if (json is JArray)
				{
					return Load(json as JArray);
				}
				else if (json is JObject)
				{
					return Load(json as JObject);
				}
			}
			catch
			{
			}
			return false;
		}
		
		///////////////////////////////////////////////////////////////////////
		public bool Load(JArray jArray)
		{
			try
			{
				foreach (JToken jToken in jArray)
				{
					// An element that is not an object yields null from the as cast, and Parse
					// returns null for it.
					InfoGuildGoldDonate infoGuildGoldDonate = InfoGuildGoldDonate.Parse(jToken as JObject);
					if ((bool)infoGuildGoldDonate == true)
					{
						// The key is rank_min. For example, elements {"rank_min":1,"rank_max":3}
						// and {"rank_min":1,"rank_max":5} leave one entry under 1, holding the
						// second. The map is not emptied first.
						this[infoGuildGoldDonate.rank_min] = infoGuildGoldDonate;
					}
				}
			}
			catch
			{
				// An exception returns false but keeps the entries already stored.
				return false;
			}
			return true;
		}

		///////////////////////////////////////////////////////////////////////
		public bool Load(JObject jObject)
		{
			try
			{
				foreach (JProperty jProperty in jObject.Properties())
				{
					JToken jToken = jProperty.Value;
					// Each key comes from the value's rank_min; the property name plays no part.
					InfoGuildGoldDonate infoGuildGoldDonate = InfoGuildGoldDonate.Parse(jToken as JObject);
					if ((bool)infoGuildGoldDonate == true)
					{
						this[infoGuildGoldDonate.rank_min] = infoGuildGoldDonate;
					}
				}
			}
			catch
			{
				return false;
			}
			return true;
		}
		
		///////////////////////////////////////////////////////////////////////
		// map의 모든 내용을 현재 instance에 복사합니다. 
		public bool CopyFrom(InfoGuildGoldDonateMap map)
		{
			if (map == null) return false;
			foreach (InfoGuildGoldDonate value in map.Values)
			{
				if (value == null) continue;
				// When nothing is stored for this rank_min, the incoming instance is inserted and
				// shared between both maps. Otherwise its fields are copied into the record
				// already held here.
				InfoGuildGoldDonate prevValue = this[value.rank_min];
				if (prevValue == null)
				{
					this[value.rank_min] = value;
				}
				else
				{
					prevValue.CopyFrom(value);
				}
			}
			return true;
		}

		///////////////////////////////////////////////////////////////////////
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		///////////////////////////////////////////////////////////////////////
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;
			
			JArray jArray = ToJArray();
			if (jArray != null)
			{
				jsonText = jArray.ToString(formatting);
			}
			return jsonText;
		}

		///////////////////////////////////////////////////////////////////////
		public JArray ToJArray()
		{
			JArray jArray = new JArray();
			
			foreach (InfoGuildGoldDonate infoGuildGoldDonate in this.ToValueArray())
			{
				// Elements are stored as nested objects, the form Load reads back.
				jArray.Add(infoGuildGoldDonate.ToJObject());
			}
			return jArray;
		}

		///////////////////////////////////////////////////////////////////////
		public override string ToString()
		{
			// Shows only the count; five entries give "InfoGuildGoldDonate[5]".
			return string.Format("InfoGuildGoldDonate[{0}]", this.Count);
		}

		///////////////////////////////////////////////////////////////////////
		InfoGuildGoldDonate[] IJsonClassMap<InfoGuildGoldDonate>.ToValueArray()
		{
			// The explicit interface method forwards to the ToValueArray inherited from
			// SafeDictionary.
			return this.ToValueArray();
		}
	}
}
