/*
 * Keeps InfoDungeonRewardChest2 records in a dictionary keyed by idrcsn. They are loaded from a
 * JSON array of record objects or from an object whose property values are records, and always
 * written back as an array. Load and CopyFrom both add to what is already present, so calling
 * either one twice accumulates entries rather than resetting them.
 */
using System;

using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info {
	public class InfoDungeonRewardChest2Map : SafeDictionary<Int32, InfoDungeonRewardChest2>, IJsonClassMap, IJsonClassMap<InfoDungeonRewardChest2> {
		public InfoDungeonRewardChest2Map() : base() { }

		public bool Load(string jsonText) { 
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null"){ return false; } 
			try { 
				JToken json = JToken.Parse(jsonText); 
				if (json is JArray) { 
					return this.Load(json as JArray);
				} else if (json is JObject) { 
					return this.Load(json as JObject);
				}
			} catch { } 
			// Reached for a top-level token that is neither an array nor an object, and after any
			// parse exception.
			return false; 
		}
		public bool Load(JArray jArray) {
			try {
				// A non-object element gives null from Parse, and only records that pass the
				// NullCheck conversion are stored. A repeated idrcsn replaces the earlier record,
				// and entries added before an exception remain.
				foreach (JToken json in jArray) {
					InfoDungeonRewardChest2 value = InfoDungeonRewardChest2.Parse(json as JObject);
					if ((NullCheck)value) {
						this[value.idrcsn] = value;
					}
				}
			} catch {
				return false;
			}
			return true;
		}
		public bool Load(JObject jObject) { 
			try { 
				foreach (JProperty prop in jObject.Values<JProperty>()) {
					JToken json = prop.Value; 
					InfoDungeonRewardChest2 value = InfoDungeonRewardChest2.Parse(json as JObject);
					if ((NullCheck)value) {
						this[value.idrcsn] = value;
					}
				}
			} catch { 
				return false;
			} 
			return true; 
		}
		public bool CopyFrom(InfoDungeonRewardChest2Map map) {
			if (map == null) { return false; }
			foreach (InfoDungeonRewardChest2 value in map.Values) {
				if (value == null) { continue; }
				// When the lookup yields null, the other map's instance is inserted and shared by
				// both maps; otherwise the existing record is updated in place.
				InfoDungeonRewardChest2 item = this[value.idrcsn];
				if (item == null) {
					this[value.idrcsn] = value;
				} else {
					item.CopyFrom(value);
				}
			}
			return true;
		}

		public String Store() { return this.Store(Formatting.None); }
		public String Store(Formatting formatting) {
			string body = null;
			JArray json = this.ToJArray();
			if (json != null) {
				body = json.ToString(formatting);
			}
			return body;
		}

		public JArray ToJArray() {
			JArray json = new JArray();
			foreach (InfoDungeonRewardChest2 value in this.ToValueArray()) {
				// Adds each record as its ToJObject(), so the array holds nested objects and
				// not JSON strings.
				json.Add(value.ToJObject());
			}
			return json;
		}

		/// <summary>
		/// Reports only the count; for example, four entries give "InfoDungeonRewardChest2[4]".
		/// </summary>
		public override string ToString() { return string.Format("InfoDungeonRewardChest2[{0}]", this.Count); }

		InfoDungeonRewardChest2[] IJsonClassMap<InfoDungeonRewardChest2>.ToValueArray() { return this.ToValueArray(); }
	}
}
