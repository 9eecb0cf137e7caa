/*
 * Keeps InfoGuildEmblemSym records in a SafeDictionary keyed by igessn and moves the whole set to
 * and from JSON. Text goes through Load(string), which passes an array or an object to the
 * matching overload. Those overloads build records with InfoGuildEmblemSym.Parse and store them
 * under their own igessn. Store writes an array of record objects, and CopyFrom merges another
 * map, reusing existing records where they are present.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	public class InfoGuildEmblemSymMap : SafeDictionary<int, InfoGuildEmblemSym>, IJsonClassMap, IJsonClassMap<InfoGuildEmblemSym>
	{
		///////////////////////////////////////////////////////////////////////
		public InfoGuildEmblemSymMap()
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
				// Any JSON value other than an array or an object, and any exception from parsing
				// or loading, makes this return false.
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
					// A non-object element turns into null through the as cast, and Parse then
					// returns null for it.
					InfoGuildEmblemSym infoGuildEmblemSym = InfoGuildEmblemSym.Parse(jToken as JObject);
					if ((bool)infoGuildEmblemSym == true)
					{
						// Entries are assigned by igessn without clearing the map first. For
						// example, two elements with igessn 4 leave one entry, holding the element
						// read last.
						this[infoGuildEmblemSym.igessn] = infoGuildEmblemSym;
					}
				}
			}
			catch
			{
				// A failure partway through returns false but leaves the records already assigned
				// in place.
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
					// Only the property values are used; the key for each comes from its igessn
					// field, not from the property name.
					InfoGuildEmblemSym infoGuildEmblemSym = InfoGuildEmblemSym.Parse(jToken as JObject);
					if ((bool)infoGuildEmblemSym == true)
					{
						this[infoGuildEmblemSym.igessn] = infoGuildEmblemSym;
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
		public bool CopyFrom(InfoGuildEmblemSymMap map)
		{
			if (map == null) return false;
			foreach (InfoGuildEmblemSym value in map.Values)
			{
				if (value == null) continue;
				// When nothing is stored under this igessn, the source map's instance is inserted
				// as is and shared. Otherwise the existing record keeps its identity and only its
				// fields are overwritten.
				InfoGuildEmblemSym prevValue = this[value.igessn];
				if (prevValue == null)
				{
					this[value.igessn] = value;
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
			
			foreach (InfoGuildEmblemSym infoGuildEmblemSym in this.ToValueArray())
			{
				// Each element is added as the record's ToJObject(), so the array holds nested
				// objects.
				jArray.Add(infoGuildEmblemSym.ToJObject());
			}
			return jArray;
		}

		///////////////////////////////////////////////////////////////////////
		public override string ToString()
		{
			// The text shows only the count; an empty map gives "InfoGuildEmblemSym[0]".
			return string.Format("InfoGuildEmblemSym[{0}]", this.Count);
		}

		///////////////////////////////////////////////////////////////////////
		InfoGuildEmblemSym[] IJsonClassMap<InfoGuildEmblemSym>.ToValueArray()
		{
			// The explicit interface method forwards to the ToValueArray inherited from
			// SafeDictionary.
			return this.ToValueArray();
		}
	}
}
