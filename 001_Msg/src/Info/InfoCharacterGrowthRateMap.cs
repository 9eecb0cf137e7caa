using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	/// <summary>
	/// InfoCharacterGrowthRate map
	/// </summary>
	public class InfoCharacterGrowthRateMap : SafeDictionary<int, InfoCharacterGrowthRate>, IJsonClassMap, IJsonClassMap<InfoCharacterGrowthRate>
	{
		/// <summary>
		/// Keyed by sn, which is the same value GetPK1 returns.
		/// </summary>
		public InfoCharacterGrowthRateMap() : base() { }

		/// <summary>
		/// Load information from the given JSON text.
		/// </summary>
		/// <param name="jsonText"></param>
		/// <returns></returns>
		public bool Load(string jsonText)
		{
			// "null" and empty text both return false without touching the map.
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

			try {
				var root = JToken.Parse(jsonText);
				if(root is JArray) {
					return Load(root as JArray);
				}
				else if(root is JObject) {
					return Load(root as JObject);
				}
			}
			catch { }

			return false;
		}

		/// <summary>
		/// Load InfoCharacterGrowthRate objects from the given JArray.
		/// </summary>
		/// <param name="jArray"></param>
		/// <returns></returns>
		public bool Load(JArray jArray)
		{
			try {
				// A throw while parsing one record returns false, but the records added before it
				// stay in the map.
				foreach(JToken token in jArray) {
					JObject jObject = token as JObject;
					InfoCharacterGrowthRate map = InfoCharacterGrowthRate.Parse(jObject);
					if(map) {
						this[map.sn] = map;
					}
				}
			}
			catch {
				return false;
			}

			return true;
		}

		/// <summary>
		/// Load InfoCharacterGrowthRate objects from the given JObject.
		/// </summary>
		/// <param name="jObject"></param>
		/// <returns></returns>
		public bool Load(JObject jObject)
		{
			try {
				// Object form: the property names are ignored, and each record's own sn is used as
				// the key.
				foreach(JProperty property in jObject.Values<JProperty>()) {
					JToken token = property.Value;

					JObject jMap = token as JObject;
					InfoCharacterGrowthRate map = InfoCharacterGrowthRate.Parse(jMap);
					if(map) {
						this[map.sn] = map;
					}
				}
			}
			catch {
				return false;
			}

			return true;
		}

		/// <summary>
		/// Copy InfoCharacterGrowthRate objects from the given map.
		/// </summary>
		/// <param name="map"></param>
		/// <returns></returns>
		public bool CopyFrom(InfoCharacterGrowthRateMap map)
		{
			if(map == null) return false;

			foreach(InfoCharacterGrowthRate value in map.Values) {
				if(value == null) continue;

				// Merge rule: an existing sn is updated in place; a missing sn gets the source
				// instance shared, not copied.
				InfoCharacterGrowthRate current = this[value.sn];
				if(current == null) {
					this[value.sn] = value;
				}
				else {
					current.CopyFrom(value);
				}
			}

			return true;
		}

		/// <summary>
		/// Store.
		/// </summary>
		/// <returns></returns>
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		/// <summary>
		/// Store.
		/// </summary>
		/// <param name="formatting"></param>
		/// <returns></returns>
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string text = null;
			JArray jArray = ToJArray();
			if(jArray != null) text = jArray.ToString(formatting);
			return text;
		}

		/// <summary>
		/// To JArray.
		/// </summary>
		/// <returns></returns>
		public JArray ToJArray()
		{
			JArray jArray = new JArray();
			foreach(InfoCharacterGrowthRate info in ToValueArray()) {
				// Each record is added as a nested object, so the result is an array of objects,
				// which Load(JArray) reads back.
				jArray.Add(info.ToJObject());
			}
			return jArray;
		}

		/// <summary>
		/// ToString.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return string.Format("InfoCharacterGrowthRate[{0}]", Count);
		}

		/// <summary>
		/// IJsonClassMap<InfoCharacterGrowthRate>.
		/// </summary>
		/// <returns></returns>
		InfoCharacterGrowthRate[] IJsonClassMap<InfoCharacterGrowthRate>.ToValueArray()
		{
			return ToValueArray();
		}
	}
}
