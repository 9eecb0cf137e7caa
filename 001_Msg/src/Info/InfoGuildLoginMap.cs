/*
 * Indexes InfoGuildLogin rows by cnt. Rows are read from a JSON array of row objects or from an
 * object whose values are rows, and they are added to the current contents rather than replacing
 * them. Store turns the rows into a JSON array through ToJArray.
 */
namespace Info
{
	using System.Collections.Generic;

	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	/// <summary>
	/// InfoGuildLogin 메타 테이블.
	/// </summary>
	public class InfoGuildLoginMap : SafeDictionary<int, InfoGuildLogin>, IJsonClassMap, IJsonClassMap<InfoGuildLogin>
	{
		public InfoGuildLoginMap()
		{

		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			try
			{
				// Parse failures are swallowed; anything that is neither an array nor an object
				// returns false.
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
				// Rows with equal cnt collide and the later one wins; rows without a cnt property
				// all share key 0.
				foreach (JToken item in jArray)
				{
					InfoGuildLogin value = InfoGuildLogin.Parse(item as JObject);
					if ((bool)value )
						this[value.cnt] = value;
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
					InfoGuildLogin value = InfoGuildLogin.Parse(valTok as JObject);
					if ((bool)value )
						this[value.cnt] = value;
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		public bool CopyFrom(InfoGuildLoginMap map)
		{
			if (map == null)
				return false;

			foreach(var value in map.Values)
			{
				if (value == null) continue;
				// A cnt not yet present stores the source's own object, shared between both maps;
				// a present one is overwritten through CopyFrom.
				InfoGuildLogin obj = this[value.cnt];
				if (obj == null)
				{
					this[value.cnt] = value;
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
			// Each element is the text from the row's Store, added as a JSON string.
			foreach (var cell in ToValueArray())
				jArr.Add(cell.Store());
			return jArr;
		}

		public override string ToString()
		{
			return string.Format("InfoGuildLogin[{0}]", Count);
		}

		InfoGuildLogin[] IJsonClassMap<InfoGuildLogin>.ToValueArray()
		{
			return ToValueArray();
		}
	}
}
