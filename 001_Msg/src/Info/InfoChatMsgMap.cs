/*
 * Keeps InfoChatMsg records in a dictionary keyed by msgtype and moves the set to and from JSON.
 * Load accepts an array or an object of records, and Store always writes an array.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;



namespace Info
{
	public class InfoChatMsgMap : SafeDictionary<int, InfoChatMsg>, IJsonClassMap, IJsonClassMap<InfoChatMsg>
	{
		public InfoChatMsgMap()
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
		/// Two elements with the same msgtype are both assigned to the same key, in array order. An
		/// exception returns false while earlier additions remain.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				foreach (JToken item in jArray)
				{
					InfoChatMsg value = InfoChatMsg.Parse(item as JObject);
					if (value)
					this[value.msgtype] = value;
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
					InfoChatMsg value = InfoChatMsg.Parse(jToken as JObject);
					if (value)
						this[value.msgtype] = value;
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Merges by msgtype. A message whose lookup finds a record is overwritten field by field;
		/// otherwise the source's instance itself is stored.
		/// </summary>
		public bool CopyFrom(InfoChatMsgMap map)
		{
			if (map == null)
				return false;

			foreach (InfoChatMsg value in map.Values)
			{
				if (value == null)
				continue;

				InfoChatMsg item = this[value.msgtype];
				if (item == null)
					this[value.msgtype] = value;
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

		/// <summary>
		/// A map loaded from object form is written back as an array. For example,
		/// {"x":{"msgtype":1,"msg":"hi"}} stores as [{"msgtype":1,"msg":"hi"}].
		/// </summary>
		public JArray ToJArray()
		{
			JArray jArray = new JArray();

			foreach (InfoChatMsg value in ToValueArray())
			{
				// Each element is the record's nested object (ToJObject).
				jArray.Add(value.ToJObject());
			}

			return jArray;
		}


		public override string ToString()
		{
			return string.Format("InfoChatMsg[{0}]", Count);
		}

		InfoChatMsg[] IJsonClassMap<InfoChatMsg>.ToValueArray() { return ToValueArray();}
	}
}
