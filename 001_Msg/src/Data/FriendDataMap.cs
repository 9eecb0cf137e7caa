/*
 * Holds FriendData records keyed by f_usn. Load accepts an array or an object of friend objects,
 * CopyFrom folds another map's friends in, and Store emits them as a compact or indented JSON
 * array.
 */
namespace Data
{
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	public class FriendDataMap : SafeDictionary<int, FriendData>, IJsonClassMap, IJsonClassMap<FriendData>
	{
		public FriendDataMap()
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
			return false;
		}

		public bool Load(JArray jArray)
		{
			try
			{
				foreach (var token in jArray)
				{
					FriendData element = FriendData.Parse(token as JObject);
					if (element) this[element.f_usn] = element;
				}
			}
			catch
			{
				// A null array also ends here, because the loop throws before any entry is read.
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
					FriendData element = FriendData.Parse(value as JObject);
					if (element) this[element.f_usn] = element;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		public bool CopyFrom(FriendDataMap map)
		{
			if (map == null) return false;
			foreach (var other in map.Values)
			{
				if (other == null) continue;
				FriendData element = this[other.f_usn];
				// New friends are stored by assigning the source element itself. Known friends
				// receive every field through FriendData.CopyFrom, and friends absent from the
				// source are kept.
				if (element == null) this[other.f_usn] = other;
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
			// The output is always an array, even after loading the object form, so property names
			// do not survive a store and reload.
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
			// Shows only the count, for example "FriendData[3]" for three entries.
			return string.Format("FriendData[{0}]", this.Count);
		}

		FriendData[] IJsonClassMap<FriendData>.ToValueArray()
		{
			return this.ToValueArray();
		}

	} //* class
} //* namespace
