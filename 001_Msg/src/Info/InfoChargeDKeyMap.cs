/*
 * Keeps InfoChargeDKey records in a dictionary keyed by each record's icdsn and moves the whole
 * set to and from JSON. Load accepts either a JSON array of record objects or an object whose
 * property values are records. Store always writes an array, which Load reads back.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;



namespace Info
{
	public class InfoChargeDKeyMap : SafeDictionary<int, InfoChargeDKey>, IJsonClassMap, IJsonClassMap<InfoChargeDKey>
	{
		public InfoChargeDKeyMap()
		{
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}
			
			try
			{
				JToken json = JToken.Parse(jsonText);
				if (json is JArray)
					return Load(json as JArray);
				if (json is JObject)
					return Load(json as JObject);
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// A null array or any exception yields false, but records stored before the failure stay
		/// in the map. An element that is not an object becomes null through the as cast, and Parse
		/// returns null for it.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				foreach (JToken item in jArray)
				{
					InfoChargeDKey value = InfoChargeDKey.Parse(item as JObject);
					if (value)
					this[value.icdsn] = value;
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
				foreach (JProperty item in jObject.Values<JProperty>())
				{
					JToken jToken = item.Value;
					InfoChargeDKey value = InfoChargeDKey.Parse(jToken as JObject);
					if (value)
						this[value.icdsn] = value;
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Merges in place. An existing record with the same icdsn has its fields overwritten, and
		/// a key the lookup returns null for gets the source's own instance, not a copy. Keys
		/// absent from map are left alone.
		/// </summary>
		public bool CopyFrom(InfoChargeDKeyMap map)
		{
			if (map == null)
				return false;

			foreach (InfoChargeDKey value in map.Values)
			{
				if (value == null)
				continue;

				InfoChargeDKey item = this[value.icdsn];
				if (item == null)
					this[value.icdsn] = value;
				else
					item.CopyFrom(value);
			}

			return true;
		}


		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string storeString = null;
			JArray jArray = ToJArray();
			if (jArray != null)
			{
				storeString = jArray.ToString(formatting);
			}
			return storeString;
		}

		public JArray ToJArray()
		{
			JArray jArray = new JArray();

			foreach (InfoChargeDKey value in ToValueArray())
			{
				// Each element goes in as the record's nested object (ToJObject).
				jArray.Add(value.ToJObject());
			}

			return jArray;
		}


		public override string ToString()
		{
			return string.Format("InfoChargeDKey[{0}]", Count);
		}

		InfoChargeDKey[] IJsonClassMap<InfoChargeDKey>.ToValueArray() { return ToValueArray();}
	}
}
