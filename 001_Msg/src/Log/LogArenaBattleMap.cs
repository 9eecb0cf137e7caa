/*
 * Keeps LogArenaBattle records in a dictionary keyed by each record's ahsn and converts the
 * collection to and from JSON. Load accepts either an array of record objects or an object whose
 * property values are records, adding to what is already held. Store writes the records back as an
 * array, and CopyFrom merges another map in place.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Log
{
	/// <summary>
	/// LogArenaBattle의 Collection Class
	/// </summary>
	public class LogArenaBattleMap : SafeDictionary<int, LogArenaBattle>, IJsonClassMap, IJsonClassMap<LogArenaBattle>
	{
		#region Constructor
		public LogArenaBattleMap()
			: base()
		{
		}
		#endregion
		
		/// <summary>
		/// Dispatches on the top-level token: arrays and objects go to the matching overload. Parse
		/// errors and any other token, such as a bare number, return false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			try
			{
				JToken token = JToken.Parse(jsonText);

				if (token is JArray)
					return this.Load(token as JArray);
				else if (token is JObject)
					return this.Load(token as JObject);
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
				foreach (JToken token in jArray)
				{
					LogArenaBattle value = LogArenaBattle.Parse(token as JObject);
					if (value)
					{
						// The map is not emptied first, and a later record with the same ahsn
						// replaces an earlier one, so loading adds to or overwrites existing
						// entries.
						this[value.ahsn] = value;
					}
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
				foreach (JProperty prop in jObject.Values<JProperty>())
				{
					JToken token = prop.Value;
					// The outer property name is not used as the key; the record's own ahsn
					// decides where it lands.
					LogArenaBattle value = LogArenaBattle.Parse(token as JObject);
					if (value)
					{
						this[value.ahsn] = value;
					}
				}
			}
			catch
			{
				// Entries already added in this call stay in the map when an exception ends the
				// loop.
				return false;
			}

			return true;
		}

		public bool CopyFrom(LogArenaBattleMap map)
		{
			if (null == map)
				return false;

			foreach (LogArenaBattle value in map.Values)
			{
				if (null == value)
					continue;

				// A key already present is updated in place, so references to that record held
				// elsewhere see the new values. A new key stores the source map's record object
				// itself, so both maps then share it.
				LogArenaBattle instant = this[value.ahsn];
				if (null == instant)
				{
					this[value.ahsn] = value;
				}
				else
				{
					instant.CopyFrom(value);
				}
			}
			
			return true;
		}

		public string Store()
		{
			return this.Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string jsonString = null;

			JArray json = this.ToJArray();
			if (null != json)
			{
				jsonString = json.ToString(formatting);
			}

			return jsonString;
		}

		/// <summary>
		/// Each element is the record's ToJObject() added as a nested object, so Load(JArray)
		/// reads it back.
		/// </summary>
		public JArray ToJArray()
		{
			JArray jArray = new JArray();
			
			foreach (LogArenaBattle value in this.ToValueArray())
			{
				jArray.Add(value.ToJObject());
			}
			
			return jArray;
		}
		
		public override string ToString()
		{
			// Reports only the entry count; three entries give LogArenaBattle[3].
			return string.Format("LogArenaBattle[{0}]", this.Count);
		}
		
		LogArenaBattle[] IJsonClassMap<LogArenaBattle>.ToValueArray()
		{
			return this.ToValueArray();
		}
	}
}
