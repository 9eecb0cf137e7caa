/*
 * Collects InfoWeekBuffDetail records keyed by iwbdsn. It loads them from JSON text that holds
 * either an array of record objects or an object whose property values are record objects, and
 * stores them back as a JSON array that Load(JArray) accepts. Text loading inspects the parsed
 * token type and delegates to the matching loader, and both loaders parse each element with
 * InfoWeekBuffDetail.Parse. CopyFrom merges another map in, updating matching records in place.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	public class InfoWeekBuffDetailMap : SafeDictionary<int, InfoWeekBuffDetail>, IJsonClassMap, IJsonClassMap<InfoWeekBuffDetail>
	{
		public InfoWeekBuffDetailMap() {}

		//--------------------------------------------------
		// Load/Store
		//--------------------------------------------------
		public bool Load(string jsonText)
		{
			// preconditions
			if (string.IsNullOrEmpty(jsonText) == true || jsonText == "null")
			{
				return false;
			}

			// Parse errors and top-level tokens other than an array or an object both lead to
			// false.
			try
			{
				JToken jToken = JToken.Parse(jsonText);

				if (jToken is JArray)
					return Load(jToken as JArray);
				if (jToken is JObject)
					return Load(jToken as JObject);
			}
			catch {}

			return false;
		}

		public bool Load(JArray jArray)
		{
			try
			{
				foreach (var jToken in jArray)
				{
					InfoWeekBuffDetail value = InfoWeekBuffDetail.Parse(jToken as JObject);

					// Records whose bool conversion is false are skipped, and a duplicate iwbdsn
					// overwrites the earlier record.
					if ((bool)value)
						this[value.iwbdsn] = value;
				}
			}
			catch {
				// A failure partway through leaves the records already added in place.
				return false;
			}

			return true;
		}

		public bool Load(JObject jObject)
		{
			try
			{
				// The property name is ignored; the key comes from each record's iwbdsn.
				foreach (var jProperty in jObject.Values<JProperty>())
				{
					var jToken = jProperty.Value;

					InfoWeekBuffDetail value = InfoWeekBuffDetail.Parse(jToken as JObject);

					if ((bool)value)
						this[value.iwbdsn] = value;
				}
			}
			catch {
				return false;
			}

			return true;
		}

		public bool CopyFrom(InfoWeekBuffDetailMap map)
		{
			// preconditions
			if (map == null)
			{
				return false;
			}

			foreach (InfoWeekBuffDetail itemObject in map.Values)
			{
				if (itemObject == null)
					continue;

				// A found record is updated in place. An unknown iwbdsn inserts the source's
				// object itself, so both maps then share it.
				InfoWeekBuffDetail item = this[itemObject.iwbdsn];

				if (item == null)
				{
					item = itemObject;

					this[item.iwbdsn] = item;
				}
				else
				{
					item.CopyFrom(itemObject);
				}
			}

			return true;
		}

		//--------------------------------------------------
		// Store/Load
		//--------------------------------------------------
		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string text = null;

			JArray jArray = ToJArray();

			if (jArray != null)
				text = jArray.ToString(formatting);

			return text;
		}

		public JArray ToJArray()
		{
			JArray jArray = new JArray();

			foreach (InfoWeekBuffDetail itemObject in ToValueArray())
			{
				// Each element is the record's ToJObject() object, nested in the array.
				jArray.Add(itemObject.ToJObject());
			}

			return jArray;
		}

		//--------------------------------------------------
		// SafeDictionary<int, InfoWeekBuffDetail>
		//--------------------------------------------------
		public override string ToString()
		{
			// For example, five records print as InfoWeekBuffDetail[5].
			return string.Format("InfoWeekBuffDetail[{0}]", Count);
		}

		//--------------------------------------------------
		// IJsonClassMap<InfoWeekBuffDetail>
		//--------------------------------------------------
		InfoWeekBuffDetail[] IJsonClassMap<InfoWeekBuffDetail>.ToValueArray()
		{
			return ToValueArray();
		}
	}
}
