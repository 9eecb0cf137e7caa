/*
 * Keeps InfoChatChannel entries in a dictionary keyed by iccsn and reads or writes the set as
 * JSON. Load(string) dispatches on whether the text parses to an array or an object, and swallows
 * parse errors by returning false. Store writes an array built from each entry's ToJObject output.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;



namespace Info
{
	public class InfoChatChannelMap : SafeDictionary<int, InfoChatChannel>, IJsonClassMap, IJsonClassMap<InfoChatChannel>
	{
		public InfoChatChannelMap()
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
					InfoChatChannel value = InfoChatChannel.Parse(item as JObject);
					if (value)
					this[value.iccsn] = value;
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Property names of the outer object are ignored, and each entry is filed under its own
		/// iccsn, so {"a":{"iccsn":3}} lands at key 3. An exception returns false but leaves
		/// earlier additions in place.
		/// </summary>
		public bool Load(JObject jObject)
		{
			try
			{
				foreach (JProperty item in jObject.Values<JProperty>())
				{
					JToken jToken = item.Value;
					InfoChatChannel value = InfoChatChannel.Parse(jToken as JObject);
					if (value)
						this[value.iccsn] = value;
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Updates an entry with a matching iccsn field by field; a key that looks up as null takes
		/// the source instance itself.
		/// </summary>
		public bool CopyFrom(InfoChatChannelMap map)
		{
			if (map == null)
				return false;

			foreach (InfoChatChannel value in map.Values)
			{
				if (value == null)
				continue;

				InfoChatChannel item = this[value.iccsn];
				if (item == null)
					this[value.iccsn] = value;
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

			foreach (InfoChatChannel value in ToValueArray())
			{
				// Each element is the record's ToJObject(), a nested object.
				jArray.Add(value.ToJObject());
			}

			return jArray;
		}


		/// <summary>
		/// Reports only the count, for example InfoChatChannel[2] for two entries, not their
		/// contents.
		/// </summary>
		public override string ToString()
		{
			return string.Format("InfoChatChannel[{0}]", Count);
		}

		InfoChatChannel[] IJsonClassMap<InfoChatChannel>.ToValueArray() { return ToValueArray();}
	}
}
