/*
 * Indexes InfoGuildGuardian rows by their icsn field. The map fills from a JSON array of row
 * objects or from an object whose property values are rows, and it merges into existing entries
 * instead of clearing them first. CopyFrom merges another map the same way, and Store serialises
 * the rows through ToJArray.
 */
namespace Info
{
	using System.Collections.Generic;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	/// <summary>
	/// InfoGuildGuardian 메타 테이블.
	/// </summary>
	public class InfoGuildGuardianMap : SafeDictionary<int, InfoGuildGuardian>, IJsonClassMap, IJsonClassMap<InfoGuildGuardian>
	{
		public InfoGuildGuardianMap()
		{

		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			try
			{
				// Only an array or an object is accepted; other tokens and parse errors return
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
				foreach (JToken item in jArray)
				{
					InfoGuildGuardian value = InfoGuildGuardian.Parse(item as JObject);
					if ((bool)value)
						this[value.icsn] = value;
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
				// Property names play no part; each row's icsn decides where it goes, so two
				// properties holding the same icsn keep only the later row.
				IEnumerable<JProperty> props = jObject.Values<JProperty>();
				foreach (JProperty prop in props)
				{
					JToken valTok = prop.Value;
					InfoGuildGuardian value = InfoGuildGuardian.Parse(valTok as JObject);
					if ((bool)value)
						this[value.icsn] = value;
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		public bool CopyFrom(InfoGuildGuardianMap map)
		{
			if (map == null)
				return false;

			foreach(var value in map.Values)
			{
				if (value == null) continue;
				InfoGuildGuardian obj = this[value.icsn];
				if (obj == null)
				{
					this[value.icsn] = value;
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
			// Each row is added as the string its own Store returns, so the array's elements are
			// JSON strings holding the row text.
			foreach (var cell in ToValueArray())
				jArr.Add(cell.Store());
			return jArr;
		}

		public override string ToString()
		{
			return string.Format("InfoGuildGuardian[{0}]", Count);
		}

		InfoGuildGuardian[] IJsonClassMap<InfoGuildGuardian>.ToValueArray()
		{
			return ToValueArray();
		}
	}
}
