/*
 * Keeps InfoGuildEmblemSymColor records in a SafeDictionary keyed by igescsn and converts the
 * whole collection to and from JSON. Load(string) parses the text and passes it to the array or
 * object overload. Each overload builds records with InfoGuildEmblemSymColor.Parse and stores them
 * under their own igescsn. Store and ToJArray write the values back as a JSON array of objects,
 * and CopyFrom merges another map into this one.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	public class InfoGuildEmblemSymColorMap : SafeDictionary<int, InfoGuildEmblemSymColor>, IJsonClassMap, IJsonClassMap<InfoGuildEmblemSymColor>
	{
		///////////////////////////////////////////////////////////////////////
		public InfoGuildEmblemSymColorMap()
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
				// Only an array or an object is accepted. Any other JSON value, or a parse
				// exception swallowed by the empty catch, ends in false.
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
					// An element that is not an object becomes null through the as cast, and Parse
					// then returns null for it.
					InfoGuildEmblemSymColor infoGuildEmblemSymColor = InfoGuildEmblemSymColor.Parse(jToken as JObject);
					if ((bool)infoGuildEmblemSymColor == true)
					{
						// The key is the record's own igescsn, so elements that share an igescsn
						// are assigned to one key, the later one last. Existing entries are not
						// removed first, so Load adds to the map.
						this[infoGuildEmblemSymColor.igescsn] = infoGuildEmblemSymColor;
					}
				}
			}
			catch
			{
				// An exception ends the loop with false, but any records stored before it stay in
				// the map.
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
					// The property names are ignored; each key comes from the igescsn field inside
					// the value.
					InfoGuildEmblemSymColor infoGuildEmblemSymColor = InfoGuildEmblemSymColor.Parse(jToken as JObject);
					if ((bool)infoGuildEmblemSymColor == true)
					{
						this[infoGuildEmblemSymColor.igescsn] = infoGuildEmblemSymColor;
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
		public bool CopyFrom(InfoGuildEmblemSymColorMap map)
		{
			if (map == null) return false;
			foreach (InfoGuildEmblemSymColor value in map.Values)
			{
				if (value == null) continue;
				// If the indexer yields null for this key, the incoming record itself is stored,
				// and both maps then share that instance. Otherwise its fields are copied into the
				// existing record, so outside references to that record stay current.
				InfoGuildEmblemSymColor prevValue = this[value.igescsn];
				if (prevValue == null)
				{
					this[value.igescsn] = value;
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
			
			foreach (InfoGuildEmblemSymColor infoGuildEmblemSymColor in this.ToValueArray())
			{
				// Each element is the record's ToJObject(), so the array holds nested
				// objects, not strings.
				jArray.Add(infoGuildEmblemSymColor.ToJObject());
			}
			return jArray;
		}

		///////////////////////////////////////////////////////////////////////
		public override string ToString()
		{
			// Reports only the entry count; three records give "InfoGuildEmblemSymColor[3]".
			return string.Format("InfoGuildEmblemSymColor[{0}]", this.Count);
		}

		///////////////////////////////////////////////////////////////////////
		InfoGuildEmblemSymColor[] IJsonClassMap<InfoGuildEmblemSymColor>.ToValueArray()
		{
			// The explicit interface method just forwards to the ToValueArray inherited from
			// SafeDictionary.
			return this.ToValueArray();
		}
	}
}
