/*
 * Keeps InfoPopupShopItem records in a dictionary keyed by ipsisn and loads or saves them as JSON.
 * Load(string) reads a top-level array element by element or an object property by property, and
 * gives false for any other token or a parse error. Loading adds or replaces entries and never
 * removes any.
 */
namespace Info
{
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	public class InfoPopupShopItemMap : SafeDictionary<int, InfoPopupShopItem>, IJsonClassMap, IJsonClassMap<InfoPopupShopItem>
	{
		public InfoPopupShopItemMap() {}

		#region STORE, LOAD
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}

			try
			{
				var json = JToken.Parse(jsonText);

				if (json is JArray)
				{
					return Load(json as JArray);
				}
				else if (json is JObject)
				{
					return Load(json as JObject);
				}
			}
			catch {}

			// Reached for a bare value token or for any exception, malformed text included.
			return false;
		}

		public bool Load(JArray jArray)
		{
			try
			{
				foreach (var element in jArray)
				{
					// A non-object element becomes null through the as cast and Parse returns null
					// for it, so the bool check skips it.
					var value = InfoPopupShopItem.Parse(element as JObject);
					if ((bool) value)
					{
						// A later element with the same ipsisn replaces the earlier one.
						this[value.ipsisn] = value;
					}
				}
			}
			catch {
				// Entries stored before the exception stay in the map.
				return false;
			}

			return true;
		}

		public bool Load(JObject jObject)
		{
			try
			{
				// Property names are ignored; the key comes from each record's own ipsisn.
				foreach (var property in jObject.Values<JProperty>())
				{
					var element = property.Value;
					var value = InfoPopupShopItem.Parse(element as JObject);
					if ((bool) value)
					{
						this[value.ipsisn] = value;
					}
				}
			}
			catch {
				return false;
			}

			return true;
		}

		public bool CopyFrom(InfoPopupShopItemMap map)
		{
			if (map == null) return false;

			foreach (var value in map.Values)
			{
				if (value == null) continue;

				// When this lookup gives null, the source record itself is inserted and shared
				// with the other map; otherwise the existing object is updated in place.
				var target = this[value.ipsisn];
				if (target == null)
				{
					this[value.ipsisn] = value;
					continue;
				}

				target.CopyFrom(value);
			}

			return true;
		}

		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string source = null;

			var json = ToJArray();
			if (json != null)
			{
				source = json.ToString(formatting);
			}

			return source;
		}

		public JArray ToJArray()
		{
			var jArray = new JArray();

			foreach (var value in ToValueArray())
			{
				// Each element is the string Store() returns, so the array holds JSON text values
				// rather than nested objects.
				jArray.Add(value.Store());
			}

			return jArray;
		}

		public override string ToString()
		{
			// Reports only the count, e.g. InfoPopupShopItem[4] for four entries.
			return string.Format("InfoPopupShopItem[{0}]", Count);
		}
		#endregion // STORE, LOAD

		/// <summary>
		/// Explicit interface member that forwards to the inherited ToValueArray.
		/// </summary>
		InfoPopupShopItem[] IJsonClassMap<InfoPopupShopItem>.ToValueArray() { return ToValueArray(); }
	}
}
