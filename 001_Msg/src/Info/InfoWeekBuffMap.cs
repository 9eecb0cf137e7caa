/*
 * Keeps InfoWeekBuff records keyed by weekday, so the map holds at most one record per weekday
 * value. It loads from JSON text containing either an array of records or an object of records,
 * parsing each one through InfoWeekBuff.Parse. It writes itself out as a JSON array through
 * ToJArray and merges in another map with CopyFrom.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	public class InfoWeekBuffMap : SafeDictionary<int, InfoWeekBuff>, IJsonClassMap, IJsonClassMap<InfoWeekBuff>
	{
		public InfoWeekBuffMap() {}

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

			// Unparsable text, or a top-level value that is neither an array nor an object,
			// returns false.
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
					InfoWeekBuff value = InfoWeekBuff.Parse(jToken as JObject);

					// When two records share a weekday, only the later one is kept, and records
					// whose bool conversion is false are dropped.
					if ((bool)value)
						this[value.weekday] = value;
				}
			}
			catch {
				// Records stored before the failure remain in the map.
				return false;
			}

			return true;
		}

		public bool Load(JObject jObject)
		{
			try
			{
				// Property names play no part in keying; only each record's weekday does.
				foreach (var jProperty in jObject.Values<JProperty>())
				{
					var jToken = jProperty.Value;

					InfoWeekBuff value = InfoWeekBuff.Parse(jToken as JObject);

					if ((bool)value)
						this[value.weekday] = value;
				}
			}
			catch {
				return false;
			}

			return true;
		}

		public bool CopyFrom(InfoWeekBuffMap map)
		{
			// preconditions
			if (map == null)
			{
				return false;
			}

			foreach (InfoWeekBuff itemObject in map.Values)
			{
				if (itemObject == null)
					continue;

				// A matching weekday is overwritten in place through InfoWeekBuff.CopyFrom. A new
				// weekday takes the source's object by reference, so both maps share it.
				InfoWeekBuff item = this[itemObject.weekday];

				if (item == null)
				{
					item = itemObject;

					this[item.weekday] = item;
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

			foreach (InfoWeekBuff itemObject in ToValueArray())
			{
				// Elements are each record's ToJObject(), nested JSON objects.
				jArray.Add(itemObject.ToJObject());
			}

			return jArray;
		}

		//--------------------------------------------------
		// SafeDictionary<int, InfoWeekBuff>
		//--------------------------------------------------
		public override string ToString()
		{
			// With 7 entries this prints InfoWeekBuff[7].
			return string.Format("InfoWeekBuff[{0}]", Count);
		}

		//--------------------------------------------------
		// IJsonClassMap<InfoWeekBuff>
		//--------------------------------------------------
		InfoWeekBuff[] IJsonClassMap<InfoWeekBuff>.ToValueArray()
		{
			return ToValueArray();
		}
	}
}
