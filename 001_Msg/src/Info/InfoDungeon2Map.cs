/*
 * Collects InfoDungeon2 records in a dictionary keyed by each record's idsn. The dictionary is
 * filled from JSON that is either an array of record objects or an object whose property values
 * are records. Load adds to the existing entries rather than replacing them, CopyFrom merges
 * another map in place, and Store always writes the array form.
 */
using System;

using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info {
	public class InfoDungeon2Map : SafeDictionary<Int32, InfoDungeon2>, IJsonClassMap, IJsonClassMap<InfoDungeon2> {
		public InfoDungeon2Map() : base() { }

		public bool Load(string jsonText) { 
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null"){ return false; } 
			try { 
				JToken json = JToken.Parse(jsonText); 
				// Any other top-level token, such as a bare number, and any parse error end in
				// false.
				if (json is JArray) { 
					return this.Load(json as JArray);
				} else if (json is JObject) { 
					return this.Load(json as JObject);
				}
			} catch { } 
			return false; 
		}
		public bool Load(JArray jArray) {
			try {
				// A non-object element becomes null through the as cast, so Parse returns null for
				// it, and only records that pass the NullCheck conversion are stored. A repeated
				// idsn overwrites the earlier record, and a record without idsn lands under key 0.
				// An exception returns false but keeps the entries already added.
				foreach (JToken json in jArray) {
					InfoDungeon2 value = InfoDungeon2.Parse(json as JObject);
					if ((NullCheck)value) {
						this[value.idsn] = value;
					}
				}
			} catch {
				return false;
			}
			return true;
		}
		public bool Load(JObject jObject) { 
			try { 
				// Property names are ignored; each record is stored under its own idsn.
				foreach (JProperty prop in jObject.Values<JProperty>()) {
					JToken json = prop.Value; 
					InfoDungeon2 value = InfoDungeon2.Parse(json as JObject);
					if ((NullCheck)value) {
						this[value.idsn] = value;
					}
				}
			} catch { 
				return false;
			} 
			return true; 
		}
		public bool CopyFrom(InfoDungeon2Map map) {
			if (map == null) { return false; }
			foreach (InfoDungeon2 value in map.Values) {
				if (value == null) { continue; }
				// When the lookup yields null, the other map's instance is inserted itself, so
				// both maps share it; otherwise the existing record is overwritten field by field,
				// and any reference to it sees the new values.
				InfoDungeon2 item = this[value.idsn];
				if (item == null) {
					this[value.idsn] = value;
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
			foreach (InfoDungeon2 value in this.ToValueArray()) {
				// Each element is added as the record's nested object (ToJObject),
				// so the stored array holds objects that Load can read back.
				json.Add(value.ToJObject());
			}
			return json;
		}

		/// <summary>
		/// Reports only the count; for example, three entries give "InfoDungeon2[3]".
		/// </summary>
		public override string ToString() { return string.Format("InfoDungeon2[{0}]", this.Count); }

		InfoDungeon2[] IJsonClassMap<InfoDungeon2>.ToValueArray() { return this.ToValueArray(); }
	}
}
