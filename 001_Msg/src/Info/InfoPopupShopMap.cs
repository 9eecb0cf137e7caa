/*
 * Keeps InfoPopupShop records in a dictionary keyed by ipssn, loading them from a JSON array or
 * object and saving them as a JSON array. Loading adds or replaces entries with the same key and
 * never removes any, and each record is built through InfoPopupShop.Parse.
 */
namespace Info
{
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	public class InfoPopupShopMap : SafeDictionary<int, InfoPopupShop>, IJsonClassMap, IJsonClassMap<InfoPopupShop>
	{
		public InfoPopupShopMap() {}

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
					// A non-object element becomes null through the as cast and is passed to Parse
					// as null; the bool check then decides whether anything is stored.
					var value = InfoPopupShop.Parse(element as JObject);
					if ((bool) value)
					{
						// A later element with the same ipssn replaces the earlier one.
						this[value.ipssn] = value;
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
				// Property names are ignored; the key comes from each record's own ipssn.
				foreach (var property in jObject.Values<JProperty>())
				{
					var element = property.Value;
					var value = InfoPopupShop.Parse(element as JObject);
					if ((bool) value)
					{
						this[value.ipssn] = value;
					}
				}
			}
			catch {
				return false;
			}

			return true;
		}

		public bool CopyFrom(InfoPopupShopMap map)
		{
			if (map == null) return false;

			foreach (var value in map.Values)
			{
				if (value == null) continue;

				// When this lookup gives null, the source record itself is inserted and shared
				// with the other map; otherwise the existing object is updated through its
				// CopyFrom.
				var target = this[value.ipssn];
				if (target == null)
				{
					this[value.ipssn] = value;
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
			// Reports only the count, e.g. InfoPopupShop[2] for two entries.
			return string.Format("InfoPopupShop[{0}]", Count);
		}
		#endregion // STORE, LOAD

		/// <summary>
		/// Explicit interface member that forwards to the inherited ToValueArray.
		/// </summary>
		InfoPopupShop[] IJsonClassMap<InfoPopupShop>.ToValueArray() { return ToValueArray(); }
	}
}
