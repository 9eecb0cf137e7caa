/*
 * Holds iDungeonSeasonResult records keyed by iidsn, loaded from a JSON array or from an object's
 * property values and written back as an array. Loading adds or replaces entries without clearing
 * the map first.
 */
namespace Data.Dungeon
{
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	public class iDungeonSeasonResultMap : SafeDictionary<int, iDungeonSeasonResult>, IJsonClassMap, IJsonClassMap<iDungeonSeasonResult>
	{
		public iDungeonSeasonResultMap()
			: base()
		{
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			try
			{
				var jToken = JToken.Parse(jsonText);
				if (jToken is JArray)
					return Load(jToken as JArray);
				else if (jToken is JObject)
					return Load(jToken as JObject);
			}
			catch { }
			// Valid JSON that is neither an array nor an object, such as a bare number, falls
			// through to false, as does text that fails to parse.
			return false;
		}

		public bool Load(JArray jArray)
		{
			try
			{
				foreach (var token in jArray)
				{
					// A token that is not an object becomes null, and Parse returns null for it. A
					// record without "iidsn" keeps 0 from Clear, so all such records land on key 0
					// and the last one wins.
					iDungeonSeasonResult element = iDungeonSeasonResult.Parse(token as JObject);
					if (element) this[element.iidsn] = element;
				}
			}
			catch
			{
				// Entries stored before the failure stay in the map, so false can mean a partial
				// load.
				return false;
			}
			return true;
		}

		public bool Load(JObject jObject)
		{
			try
			{
				// Property names are ignored and only each value is parsed, so {"a":{"iidsn":5}}
				// is stored under 5.
				foreach (var prop in jObject.Values<JProperty>())
				{
					var value = prop.Value;
					iDungeonSeasonResult element = iDungeonSeasonResult.Parse(value as JObject);
					if (element) this[element.iidsn] = element;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		public bool CopyFrom(iDungeonSeasonResultMap map)
		{
			if (map == null) return false;
			foreach (var other in map.Values)
			{
				if (other == null) continue;
				iDungeonSeasonResult element = this[other.iidsn];
				if (element == null) this[other.iidsn] = other;
				else element.CopyFrom(other);
			}
			return true;
		}

		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string resultString = null;
			JArray jArray = this.ToJArray();
			if (jArray != null) resultString = jArray.ToString(formatting);
			return resultString;
		}

		public JArray ToJArray()
		{
			JArray jArray = new JArray();
			foreach (var element in this.ToValueArray())
				jArray.Add(element.ToJObject());
			return jArray;
		}
		public override string ToString()
		{
			return string.Format("iDungeonSeasonResult[{0}]", this.Count);
		}

		iDungeonSeasonResult[] IJsonClassMap<iDungeonSeasonResult>.ToValueArray()
		{
			return this.ToValueArray();
		}

	} //* class
} //* namespace
