/*
 * Keeps InfoItemPackage records indexed by iipsn. Load reads a JSON array, or an object whose
 * property values are records, and merges them into the current entries, replacing any entry with
 * the same iipsn. Store writes all records as a JSON array.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info {
	public class InfoItemPackageMap : SafeDictionary<int, InfoItemPackage>, IJsonClassMap, IJsonClassMap<InfoItemPackage> {

		public InfoItemPackageMap() {

		}

		/// <summary>
		/// Returns false for text that does not parse, or whose top level is neither an array nor
		/// an object.
		/// </summary>
		public bool Load(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}
			try {
				JToken json = JToken.Parse(jsonText);
				if (json is JArray) {
					return Load(json as JArray);
				} else if (json is JObject) {
					return Load(json as JObject);
				}
			} catch {
				
			}
			return false;
		}

		/// <summary>
		/// Non-object elements are skipped. The first exception returns false, and the entries
		/// added before it stay.
		/// </summary>
		public bool Load(JArray jArray) {
			try {
				foreach (JToken jToken in jArray) {
					
					InfoItemPackage value = InfoItemPackage.Parse(jToken as JObject);
					if (value) {
						this[value.iipsn] = value;
					}
				}
			} catch {
				return false;
			}
			return true;
		}

		public bool Load(JObject jObject) {
			try {
				// Keys come from each record's iipsn, not from the property name.
				foreach (JProperty property in jObject.Values<JProperty>()) {
					JToken jToken = property.Value;
					InfoItemPackage value = InfoItemPackage.Parse(jToken as JObject);
					if (value) {
						this[value.iipsn] = value;
					}
				}
			} catch {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Adds unknown keys by reference to the source instance, and overwrites the fields of
		/// known ones. Returns false only for a null map.
		/// </summary>
		public bool CopyFrom(InfoItemPackageMap map) {
			if (map == null) return false;
			foreach (InfoItemPackage fromValue in map.Values) {
				if (fromValue == null) continue;
				InfoItemPackage toValue = this[fromValue.iipsn];
				if (toValue == null) {
					this[fromValue.iipsn] = fromValue;
				} else {
					toValue.CopyFrom(fromValue);
				}
			}
			return true;
		}

		public string Store() {
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting) {
			string jsonText = null;
			JArray json = ToJArray();
			if (json != null) {
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}

		public JArray ToJArray() {
			JArray json = new JArray();
			foreach (InfoItemPackage value in ToValueArray()) {
				json.Add(value.ToJObject());
			}
			return json;
		}

		/// <summary>
		/// Shows Count in brackets, for example InfoItemPackage[3].
		/// </summary>
		public override string ToString() {
			return string.Format("InfoItemPackage[{0}]", this.Count);
		}

		InfoItemPackage[] IJsonClassMap<InfoItemPackage>.ToValueArray() {
			return ToValueArray();
		}

	}

}
