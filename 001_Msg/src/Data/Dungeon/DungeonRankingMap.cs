/*
 * Keeps DungeonRanking records in a dictionary keyed by each record's usn. Load(string) accepts a
 * JSON array of objects or an object whose property values are objects, and hands either to its
 * matching overload. CopyFrom merges another map in, and Store writes everything back out through
 * ToJArray as one JSON array.
 */
namespace Data.Dungeon
{
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	public class DungeonRankingMap : SafeDictionary<int, DungeonRanking>, IJsonClassMap, IJsonClassMap<DungeonRanking>
	{
		public DungeonRankingMap()
			: base()
		{
		}

		public bool Load(string jsonText)
		{
			// A missing text, or the literal "null", loads nothing and returns false, leaving the
			// map as it was.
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
			return false;
		}

		public bool Load(JArray jArray)
		{
			try
			{
				foreach (var token in jArray)
				{
					DungeonRanking element = DungeonRanking.Parse(token as JObject);
					// The key is read from the parsed record, so a later record with the same usn
					// replaces an earlier one.
					if (element) this[element.usn] = element;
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
				foreach (var prop in jObject.Values<JProperty>())
				{
					var value = prop.Value;
					DungeonRanking element = DungeonRanking.Parse(value as JObject);
					if (element) this[element.usn] = element;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		public bool CopyFrom(DungeonRankingMap map)
		{
			if (map == null) return false;
			foreach (var other in map.Values)
			{
				if (other == null) continue;
				// A null from the indexer is treated as no entry for this usn, and the source
				// record is then stored. Otherwise the source record's values are merged into the
				// existing record.
				DungeonRanking element = this[other.usn];
				if (element == null) this[other.usn] = other;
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
			return string.Format("DungeonRanking[{0}]", this.Count);
		}

		DungeonRanking[] IJsonClassMap<DungeonRanking>.ToValueArray()
		{
			return this.ToValueArray();
		}

	} //* class
} //* namespace
