/*
 * Keeps InfoPopupShopCharge records in a dictionary keyed by ipscsn and loads or saves them as
 * JSON. Load(string) chooses by the top-level token: an array is read element by element, an
 * object property by property, and any other token or a parse error gives false. Loading adds or
 * replaces entries and never removes any.
 */
namespace Info
{
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	public class InfoPopupShopChargeMap : SafeDictionary<int, InfoPopupShopCharge>, IJsonClassMap, IJsonClassMap<InfoPopupShopCharge>
	{
		public InfoPopupShopChargeMap() {}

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
					// for it, so the bool check below skips it.
					var value = InfoPopupShopCharge.Parse(element as JObject);
					if ((bool) value)
					{
						// A later element with the same ipscsn replaces the earlier one.
						this[value.ipscsn] = value;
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
				// Property names are ignored; the key comes from each record's own ipscsn.
				foreach (var property in jObject.Values<JProperty>())
				{
					var element = property.Value;
					var value = InfoPopupShopCharge.Parse(element as JObject);
					if ((bool) value)
					{
						this[value.ipscsn] = value;
					}
				}
			}
			catch {
				return false;
			}

			return true;
		}

		public bool CopyFrom(InfoPopupShopChargeMap map)
		{
			if (map == null) return false;

			foreach (var value in map.Values)
			{
				if (value == null) continue;

				// When this lookup gives null, the source record itself is inserted and so is
				// shared with the other map; otherwise the existing object is updated in place.
				var target = this[value.ipscsn];
				if (target == null)
				{
					this[value.ipscsn] = value;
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
				// Each array element is the record's JSON object, so this output loads back into a map.
				jArray.Add(value.ToJObject());
			}

			return jArray;
		}

		public override string ToString()
		{
			// Reports only the count, e.g. InfoPopupShopCharge[3] for three entries.
			return string.Format("InfoPopupShopCharge[{0}]", Count);
		}
		#endregion // STORE, LOAD

		/// <summary>
		/// Explicit interface member that forwards to the inherited ToValueArray.
		/// </summary>
		InfoPopupShopCharge[] IJsonClassMap<InfoPopupShopCharge>.ToValueArray() { return ToValueArray(); }
	}
}
