/*
 * Keeps InfoPopupShopPackage records in a dictionary keyed by ipspsn and loads or saves them as
 * JSON. Load(string) reads a top-level array element by element or an object property by property,
 * and gives false for any other token or a parse error. Loading adds or replaces entries and never
 * removes any.
 */
namespace Info
{
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	public class InfoPopupShopPackageMap : SafeDictionary<int, InfoPopupShopPackage>, IJsonClassMap, IJsonClassMap<InfoPopupShopPackage>
	{
		public InfoPopupShopPackageMap() {}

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
					var value = InfoPopupShopPackage.Parse(element as JObject);
					if ((bool) value)
					{
						// A later element with the same ipspsn replaces the earlier one.
						this[value.ipspsn] = value;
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
				// Property names are ignored; the key comes from each record's own ipspsn.
				foreach (var property in jObject.Values<JProperty>())
				{
					var element = property.Value;
					var value = InfoPopupShopPackage.Parse(element as JObject);
					if ((bool) value)
					{
						this[value.ipspsn] = value;
					}
				}
			}
			catch {
				return false;
			}

			return true;
		}

		public bool CopyFrom(InfoPopupShopPackageMap map)
		{
			if (map == null) return false;

			foreach (var value in map.Values)
			{
				if (value == null) continue;

				// When this lookup gives null, the source record itself is inserted and shared
				// with the other map; otherwise the existing object is updated in place.
				var target = this[value.ipspsn];
				if (target == null)
				{
					this[value.ipspsn] = value;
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
				// Elements are each record's nested object, as Load(JArray) reads them.
				jArray.Add(value.ToJObject());
			}

			return jArray;
		}

		public override string ToString()
		{
			// Reports only the count, e.g. InfoPopupShopPackage[5] for five entries.
			return string.Format("InfoPopupShopPackage[{0}]", Count);
		}
		#endregion // STORE, LOAD

		/// <summary>
		/// Explicit interface member that forwards to the inherited ToValueArray.
		/// </summary>
		InfoPopupShopPackage[] IJsonClassMap<InfoPopupShopPackage>.ToValueArray() { return ToValueArray(); }
	}
}
