/*
 * Keeps InfoItem records indexed by iisn and loads or saves them as a whole. Load accepts either a
 * JSON array of records or an object whose property values are records. Both forms merge into the
 * existing entries, replacing any entry with the same iisn. Store always writes a JSON array.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info {
	public class InfoItemMap : SafeDictionary<int, InfoItem>, IJsonClassMap, IJsonClassMap<InfoItem> {

		public InfoItemMap() {

		}

		/// <summary>
		/// Returns false when the text does not parse, or when its top level is anything other than
		/// an array or an object.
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
		/// Elements that are not objects give null from Parse and are skipped. An exception returns
		/// false but keeps the entries already added.
		/// </summary>
		public bool Load(JArray jArray) {
			try {
				foreach (JToken jToken in jArray) {
					
					InfoItem value = InfoItem.Parse(jToken as JObject);
					if (value) {
						this[value.iisn] = value;
					}
				}
			} catch {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Property names are ignored; each entry's key comes from the record's own iisn.
		/// </summary>
		public bool Load(JObject jObject) {
			try {
				foreach (JProperty property in jObject.Values<JProperty>()) {
					JToken jToken = property.Value;
					InfoItem value = InfoItem.Parse(jToken as JObject);
					if (value) {
						this[value.iisn] = value;
					}
				}
			} catch {
				return false;
			}
			return true;
		}

		/// <summary>
		/// New keys take the source's instance itself, so both maps share it; existing keys have
		/// their fields overwritten instead. Keys absent from the source stay as they are.
		/// </summary>
		public bool CopyFrom(InfoItemMap map) {
			if (map == null) return false;
			foreach (InfoItem fromValue in map.Values) {
				if (fromValue == null) continue;
				InfoItem toValue = this[fromValue.iisn];
				if (toValue == null) {
					this[fromValue.iisn] = fromValue;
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
			foreach (InfoItem value in ToValueArray()) {
				json.Add(value.ToJObject());
			}
			return json;
		}

		public override string ToString() {
			return string.Format("InfoItem[{0}]", this.Count);
		}

		InfoItem[] IJsonClassMap<InfoItem>.ToValueArray() {
			return ToValueArray();
		}

	}

}
