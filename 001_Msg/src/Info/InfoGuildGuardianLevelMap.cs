/*
 * Indexes InfoGuildGuardianLevel rows by their level field. Rows load from JSON given either as an
 * array of row objects or as an object whose property values are rows. Loads never clear the map,
 * so they merge with what is already there, and Store writes every row back as a JSON array of
 * objects.
 */
namespace Info
{
	using System.Collections.Generic;

	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	/// <summary>
	/// InfoGuildGuardianLevel 메타 테이블.
	/// </summary>
	public class InfoGuildGuardianLevelMap : SafeDictionary<int, InfoGuildGuardianLevel>, IJsonClassMap, IJsonClassMap<InfoGuildGuardianLevel>
	{
		public InfoGuildGuardianLevelMap()
		{

		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			try
			{
				// Invalid text and top-level scalars both end in false, with the exception
				// discarded.
				JToken json_tok = JToken.Parse(jsonText);
				if (json_tok is JArray) return Load(json_tok as JArray);
				if (json_tok is JObject) return Load(json_tok as JObject);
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
				// Two rows with the same level leave only the later one; an element that is not an
				// object reaches Parse as null, which returns null.
				foreach (JToken item in jArray)
				{
					InfoGuildGuardianLevel value = InfoGuildGuardianLevel.Parse(item as JObject);
					if ((bool)value )
						this[value.level] = value;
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
				IEnumerable<JProperty> props = jObject.Values<JProperty>();
				foreach (JProperty prop in props)
				{
					JToken valTok = prop.Value;
					InfoGuildGuardianLevel value = InfoGuildGuardianLevel.Parse(valTok as JObject);
					if ((bool)value )
						this[value.level] = value;
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		public bool CopyFrom(InfoGuildGuardianLevelMap map)
		{
			if (map == null)
				return false;

			// Existing rows are updated in place; new levels take the source map's object itself
			// rather than a copy.
			foreach(var value in map.Values)
			{
				if (value == null) continue;
				InfoGuildGuardianLevel obj = this[value.level];
				if (obj == null)
				{
					this[value.level] = value;
					continue;
				}
				obj.CopyFrom(value);
			}

			return true;
		}

		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string jsonText = null;
			JArray json = ToJArray();
			if (json != null) jsonText = json.ToString(formatting);
			return jsonText;
		}

		public JArray ToJArray()
		{
			JArray jArr = new JArray();
			foreach (var cell in ToValueArray())
				jArr.Add(cell.ToJObject());
			return jArr;
		}

		/// <summary>
		/// For three rows this returns "InfoGuildGuardianLevel[3]".
		/// </summary>
		public override string ToString()
		{
			return string.Format("InfoGuildGuardianLevel[{0}]", Count);
		}

		InfoGuildGuardianLevel[] IJsonClassMap<InfoGuildGuardianLevel>.ToValueArray()
		{
			return ToValueArray();
		}
	}
}
