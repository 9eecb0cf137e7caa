/*
 * Keeps InfoItemPackageDetail rows in a two-level index, first by iipsn and then by iisn, so each
 * pair holds at most one row. Load takes a JSON array or an object of rows and merges them in,
 * replacing any row with the same pair. Store writes all rows as one array.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info {
	public class InfoItemPackageDetailMap : MultiKeyDictionary<int, int, InfoItemPackageDetail>, IJsonClassMap, IJsonClassMap<InfoItemPackageDetail> {

		public InfoItemPackageDetailMap() {

		}

		/// <summary>
		/// Other top-level JSON values, or a parse error, return false.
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

		public bool Load(JArray jArray) {
			try {
				foreach (JToken jToken in jArray) {
					
					// Non-object elements give null from Parse and are skipped. An exception stops
					// the loop but keeps the rows already added.
					InfoItemPackageDetail value = InfoItemPackageDetail.Parse(jToken as JObject);
					if (value) {
						this[value.iipsn][value.iisn] = value;
					}
				}
			} catch {
				return false;
			}
			return true;
		}

		public bool Load(JObject jObject) {
			try {
				// Property names are not used; both key parts come from the row itself.
				foreach (JProperty property in jObject.Values<JProperty>()) {
					JToken jToken = property.Value;
					InfoItemPackageDetail value = InfoItemPackageDetail.Parse(jToken as JObject);
					if (value) {
						this[value.iipsn][value.iisn] = value;
					}
				}
			} catch {
				return false;
			}
			return true;
		}

		/// <summary>
		/// A new pair receives the source row instance itself, while an existing pair has its
		/// values overwritten. Pairs found only in this map remain.
		/// </summary>
		public bool CopyFrom(InfoItemPackageDetailMap map) {
			if (map == null) return false;
			foreach (InfoItemPackageDetail fromValue in map.CastValues()) {
				if (fromValue == null) continue;
				InfoItemPackageDetail toValue = this[fromValue.iipsn][fromValue.iisn];
				if (toValue == null) {
					this[fromValue.iipsn][fromValue.iisn] = fromValue;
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
			foreach (InfoItemPackageDetail value in ToValueArray()) {
				json.Add(value.ToJObject());
			}
			return json;
		}

		/// <summary>
		/// Shows the inherited Count in brackets.
		/// </summary>
		public override string ToString() {
			return string.Format("InfoItemPackageDetail[{0}]", this.Count);
		}

		InfoItemPackageDetail[] IJsonClassMap<InfoItemPackageDetail>.ToValueArray() {
			return ToValueArray();
		}

	}

}
