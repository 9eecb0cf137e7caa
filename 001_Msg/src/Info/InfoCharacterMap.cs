using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	/// <summary>
	/// InfoCharacter map
	/// </summary>
	public class InfoCharacterMap : SafeDictionary<int, InfoCharacter>, IJsonClassMap, IJsonClassMap<InfoCharacter>
	{
		/// <summary>
		/// Keyed by each record's sn; a later record with the same sn replaces the earlier one.
		/// </summary>
		public InfoCharacterMap() : base() { }

		/// <summary>
		/// Load information from the given JSON text.
		/// </summary>
		/// <param name="jsonText"></param>
		/// <returns></returns>
		public bool Load(string jsonText)
		{
			// The literal text "null" is treated like empty input, so nothing is loaded and false
			// is returned.
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

			// Any parse failure, or a root that is neither array nor object, such as a bare
			// number, ends up returning false.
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
		/// Load InfoCharacter objects from the given JArray.
		/// </summary>
		/// <param name="jArray"></param>
		/// <returns></returns>
		public bool Load(JArray jArray)
		{
			try {
				// Items that are not objects come through as null, Parse returns null for them,
				// and the "if(map)" check skips them.
				foreach(JToken token in jArray) {
					JObject jObject = token as JObject;
					InfoCharacter map = InfoCharacter.Parse(jObject);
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
		/// Load InfoCharacter objects from the given JObject.
		/// </summary>
		/// <param name="jObject"></param>
		/// <returns></returns>
		public bool Load(JObject jObject)
		{
			try {
				// Only the values of the top-level properties are read; the property names are
				// ignored and each record's own sn becomes the key.
				foreach(JProperty property in jObject.Values<JProperty>()) {
					JToken token = property.Value;

					JObject jMap = token as JObject;
					InfoCharacter map = InfoCharacter.Parse(jMap);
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
		/// Copy InfoCharacter objects from the given map.
		/// </summary>
		/// <param name="map"></param>
		/// <returns></returns>
		public bool CopyFrom(InfoCharacterMap map)
		{
			if(map == null) return false;

			// Existing entries are updated in place, so outside references to them see the new
			// values; new sns take the source instance itself, which is not cloned.
			foreach(InfoCharacter value in map.Values) {
				if(value == null) continue;

				InfoCharacter current = this[value.sn];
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
			foreach(InfoCharacter info in ToValueArray()) {
				// Each element is the record's ToJObject(), a nested JSON object, so the
				// output is an array of objects.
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
			return string.Format("InfoCharacter[{0}]", Count);
		}

		/// <summary>
		/// IJsonClassMap<InfoCharacter>.
		/// </summary>
		/// <returns></returns>
		InfoCharacter[] IJsonClassMap<InfoCharacter>.ToValueArray()
		{
			return ToValueArray();
		}
	}
}
