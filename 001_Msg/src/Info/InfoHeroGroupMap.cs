/*
 * Collects InfoHeroGroup records keyed by ihgsn and moves the set to and from JSON. Loading adds
 * to existing entries without clearing them and accepts an array or an object of records. Store
 * always writes an array.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace Info {
	public class InfoHeroGroupMap : SafeDictionary<Int32, InfoHeroGroup>, IJsonClassMap, IJsonClassMap<InfoHeroGroup> {
		public InfoHeroGroupMap() {
		}
		
		/// <summary>
		/// Returns false for anything but an array or object, and for text that fails to parse; the
		/// exception is swallowed.
		/// </summary>
		public Boolean Load(String jsonText) {
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}
			
			try {
				JToken json = JToken.Parse(jsonText);
				if (json is JArray) {
					return Load(json as JArray);
				}
				else if (json is JObject) {
					return Load(json as JObject);
				}
			}
			catch {
			}
			return false;
		}
		
		/// <summary>
		/// Non-object elements become null and are skipped, and duplicate ihgsn values keep the
		/// last record. An exception returns false but keeps entries already added.
		/// </summary>
		public Boolean Load(JArray jArray) {
			try {
				foreach (JToken jToken in jArray) {
					var value = InfoHeroGroup.Parse(jToken as JObject);
					if (value) {
						this[value.ihgsn] = value;
					}
				}
			}
			catch {
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// The property name is ignored; the record's own ihgsn is the key.
		/// </summary>
		public Boolean Load(JObject jObject) {
			try {
				foreach (JProperty jProperty in jObject.Values<JProperty>()) {
					var jToken = jProperty.Value;
					var value = InfoHeroGroup.Parse(jToken as JObject);
					if (value) {
						this[value.ihgsn] = value;
					}
				}
			}
			catch {
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// New keys get the source instance itself, so both maps share it; existing entries are
		/// updated in place by InfoHeroGroup.CopyFrom.
		/// </summary>
		public Boolean CopyFrom(InfoHeroGroupMap map) {
			if (map == null) {
				return false;
			}
			foreach (var value in map.Values) {
				if (value == null) {
					continue;
				}
				var curValue = this[value.ihgsn];
				if (curValue == null) {
					this[value.ihgsn] = value;
				}
				else {
					curValue.CopyFrom(value);
				}
			}
			return true;
		}
		
		public String Store() {
			return Store(Formatting.None);
		}
		
		public String Store(Formatting formatting) {
			String result = null;
			var json = ToJArray();
			if (json != null) {
				result = json.ToString(formatting);
			}
			return result;
		}
		
		public JArray ToJArray() {
			JArray json = new JArray();
			foreach (var value in ToValueArray()) {
				// Each record is added as a JSON object element, which Load's object-only parsing
				// reads back.
				json.Add(value.ToJObject());
			}
			return json;
		}
		
		public override String ToString() {
			return String.Format("InfoHeroGroup[{0}]", this.Count);
		}
		
		InfoHeroGroup[] IJsonClassMap<InfoHeroGroup>.ToValueArray() {
			return ToValueArray();
		}
	}
}
