/*
 * Collects InfoHeroCardSlot records keyed by ihssn and moves the whole set to and from JSON. Load
 * accepts either an array of records or an object whose property values are records, and never
 * clears existing entries, so repeated loads merge. Store always writes an array.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace Info {
	public class InfoHeroCardSlotMap : SafeDictionary<Int32, InfoHeroCardSlot>, IJsonClassMap, IJsonClassMap<InfoHeroCardSlot> {
		public InfoHeroCardSlotMap() {
		}
		
		/// <summary>
		/// Tokens other than an array or object, and text that fails to parse, return false; the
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
		/// Non-object elements become null through the as cast and are skipped, and a later record
		/// with an already seen ihssn replaces the earlier one. An exception, such as from a null
		/// jArray, returns false but keeps entries already added.
		/// </summary>
		public Boolean Load(JArray jArray) {
			try {
				foreach (JToken jToken in jArray) {
					var value = InfoHeroCardSlot.Parse(jToken as JObject);
					if (value) {
						this[value.ihssn] = value;
					}
				}
			}
			catch {
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Property names are not used as keys; each value's own ihssn decides where it goes.
		/// </summary>
		public Boolean Load(JObject jObject) {
			try {
				foreach (JProperty jProperty in jObject.Values<JProperty>()) {
					var jToken = jProperty.Value;
					var value = InfoHeroCardSlot.Parse(jToken as JObject);
					if (value) {
						this[value.ihssn] = value;
					}
				}
			}
			catch {
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Keys missing here receive the source's instance itself, so both maps share it. Existing
		/// entries are updated in place through the record's CopyFrom, so references to them stay
		/// valid.
		/// </summary>
		public Boolean CopyFrom(InfoHeroCardSlotMap map) {
			if (map == null) {
				return false;
			}
			foreach (var value in map.Values) {
				if (value == null) {
					continue;
				}
				var curValue = this[value.ihssn];
				if (curValue == null) {
					this[value.ihssn] = value;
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
				// Each element is added as the record's nested object (ToJObject), so the
				// Load overloads can read this output back.
				json.Add(value.ToJObject());
			}
			return json;
		}
		
		public override String ToString() {
			return String.Format("InfoHeroCardSlot[{0}]", this.Count);
		}
		
		InfoHeroCardSlot[] IJsonClassMap<InfoHeroCardSlot>.ToValueArray() {
			return ToValueArray();
		}
	}
}
