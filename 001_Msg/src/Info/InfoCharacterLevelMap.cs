using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	/// <summary>
	/// InfoCharacterLevel map
	/// </summary>
	public class InfoCharacterLevelMap : SafeDictionary<int, InfoCharacterLevel>, IJsonClassMap, IJsonClassMap<InfoCharacterLevel>
	{
		/// <summary>
		/// Keyed by level rather than sn, because InfoCharacterLevel has no sn field.
		/// </summary>
		public InfoCharacterLevelMap() : base() { }

		/// <summary>
		/// Load information from the given JSON text.
		/// </summary>
		/// <param name="jsonText"></param>
		/// <returns></returns>
		public bool Load(string jsonText)
		{
			// Empty input, "null", a parse error, or a root that is not an array or object all
			// return false.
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
		/// Load InfoCharacterLevel objects from the given JArray.
		/// </summary>
		/// <param name="jArray"></param>
		/// <returns></returns>
		public bool Load(JArray jArray)
		{
			try {
				foreach(JToken token in jArray) {
					JObject jObject = token as JObject;
					InfoCharacterLevel map = InfoCharacterLevel.Parse(jObject);
					if(map) {
						// When the same level appears twice, the later record wins.
						this[map.level] = map;
					}
				}
			}
			catch {
				return false;
			}

			return true;
		}

		/// <summary>
		/// Load InfoCharacterLevel objects from the given JObject.
		/// </summary>
		/// <param name="jObject"></param>
		/// <returns></returns>
		public bool Load(JObject jObject)
		{
			try {
				// The outer property names are not used as keys; each record's level is used
				// instead.
				foreach(JProperty property in jObject.Values<JProperty>()) {
					JToken token = property.Value;

					JObject jMap = token as JObject;
					InfoCharacterLevel map = InfoCharacterLevel.Parse(jMap);
					if(map) {
						this[map.level] = map;
					}
				}
			}
			catch {
				return false;
			}

			return true;
		}

		/// <summary>
		/// Copy InfoCharacterLevel objects from the given map.
		/// </summary>
		/// <param name="map"></param>
		/// <returns></returns>
		public bool CopyFrom(InfoCharacterLevelMap map)
		{
			if(map == null) return false;

			foreach(InfoCharacterLevel value in map.Values) {
				if(value == null) continue;

				// Matching on level: an existing entry is updated in place, and a missing one gets
				// the source instance itself.
				InfoCharacterLevel current = this[value.level];
				if(current == null) {
					this[value.level] = value;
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
			foreach(InfoCharacterLevel info in ToValueArray()) {
				// Each element is the record JSON as a nested object.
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
			return string.Format("InfoCharacterLevel[{0}]", Count);
		}

		/// <summary>
		/// IJsonClassMap<InfoCharacterLevel>.
		/// </summary>
		/// <returns></returns>
		InfoCharacterLevel[] IJsonClassMap<InfoCharacterLevel>.ToValueArray()
		{
			return ToValueArray();
		}
	}
}
