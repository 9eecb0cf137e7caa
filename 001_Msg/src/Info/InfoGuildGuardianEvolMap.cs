/*
 * Keeps InfoGuildGuardianEvol rows in a dictionary keyed by each row's iggesn field. Rows load
 * from JSON that is either an array of row objects or an object whose property values are row
 * objects, and Load(string) picks the overload by the parsed token type. Neither overload clears
 * the map first, so repeated loads add to and overwrite entries. Store writes the rows back as an
 * array of objects.
 */
namespace Info
{
	using System.Collections.Generic;

	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	/// <summary>
	/// InfoGuildGuardianEvol 메타 테이블.
	/// </summary>
	public class InfoGuildGuardianEvolMap : SafeDictionary<int, InfoGuildGuardianEvol>, IJsonClassMap, IJsonClassMap<InfoGuildGuardianEvol>
	{
		public InfoGuildGuardianEvolMap()
		{

		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			try
			{
				// Parse errors are swallowed and a top-level scalar falls through, so both yield
				// false.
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
				// Rows sharing an iggesn overwrite each other and the later one wins; a row with
				// no iggesn property lands under key 0.
				foreach (JToken item in jArray)
				{
					InfoGuildGuardianEvol value = InfoGuildGuardianEvol.Parse(item as JObject);
					if ((bool)value)
						this[value.iggesn] = value;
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
					InfoGuildGuardianEvol value = InfoGuildGuardianEvol.Parse(valTok as JObject);
					if ((bool)value)
						this[value.iggesn] = value;
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		public bool CopyFrom(InfoGuildGuardianEvolMap map)
		{
			if (map == null)
				return false;

			// New keys store the source's object itself, so both maps then share it; existing rows
			// are overwritten field by field.
			foreach(var value in map.Values)
			{
				if (value == null) continue;
				InfoGuildGuardianEvol obj = this[value.iggesn];
				if (obj == null)
				{
					this[value.iggesn] = value;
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

		public override string ToString()
		{
			return string.Format("InfoGuildGuardianEvol[{0}]", Count);
		}

		InfoGuildGuardianEvol[] IJsonClassMap<InfoGuildGuardianEvol>.ToValueArray()
		{
			return ToValueArray();
		}
	}
}
