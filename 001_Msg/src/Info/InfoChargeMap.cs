/*
 * Keeps InfoCharge records in a dictionary keyed by each record's icsn and reads or writes the set
 * as JSON through that type's Parse, CopyFrom and ToJObject. Load(string) picks the array or
 * object form by the parsed token's type and returns false for anything else, including
 * unparseable text.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;



namespace Info
{
	public class InfoChargeMap : SafeDictionary<int, InfoCharge>, IJsonClassMap, IJsonClassMap<InfoCharge>
	{
		public InfoChargeMap()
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

		public bool Load(JArray jArray)
		{
			try
			{
				foreach (JToken item in jArray)
				{
					InfoCharge value = InfoCharge.Parse(item as JObject);
					if (value)
					this[value.icsn] = value;
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// The outer property names are not used as keys; each value is parsed and stored under its
		/// own icsn. On an exception the method returns false and keeps whatever it already added.
		/// </summary>
		public bool Load(JObject jObject)
		{
			try
			{
				foreach (JProperty item in jObject.Values<JProperty>())
				{
					JToken jToken = item.Value;
					InfoCharge value = InfoCharge.Parse(jToken as JObject);
					if (value)
						this[value.icsn] = value;
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// A key new to this map receives the same record instance as map. Later edits to that
		/// record through either map therefore show in both.
		/// </summary>
		public bool CopyFrom(InfoChargeMap map)
		{
			if (map == null)
				return false;

			foreach (InfoCharge value in map.Values)
			{
				if (value == null)
				continue;

				InfoCharge item = this[value.icsn];
				if (item == null)
					this[value.icsn] = value;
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

			foreach (InfoCharge value in ToValueArray())
			{
				// Each element is added as the record's nested object (ToJObject).
				jArray.Add(value.ToJObject());
			}

			return jArray;
		}


		public override string ToString()
		{
			return string.Format("InfoCharge[{0}]", Count);
		}

		InfoCharge[] IJsonClassMap<InfoCharge>.ToValueArray() { return ToValueArray();}
	}
}
