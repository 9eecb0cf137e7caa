/*
 * Holds TradeGoods records keyed by their sn and moves them to and from JSON. Load(string) parses
 * the text once and picks the array or object overload by the kind of token it gets. Each element
 * becomes a TradeGoods through TradeGoods.Parse and is stored under its sn, so a later entry with
 * the same sn replaces an earlier one. CopyFrom merges another map into this one, and Store writes
 * the values back out as a JSON array.
 */
using UnityEngine;

using Newtonsoft.Json.Utilities;
using Newtonsoft.Json.Linq;
using Json = Newtonsoft.Json.JsonConvert;
using Formatting = Newtonsoft.Json.Formatting;


namespace Data {
	public class TradeGoodsMap : SafeDictionary<int, TradeGoods>, IJsonClassMap, IJsonClassMap<TradeGoods>
	{
		public TradeGoodsMap ()
			: base()
		{
		}

		public bool Load(string jsonText) {
			if (string.IsNullOrEmpty (jsonText) || jsonText == "null")
				return false;
			
			try {
				JToken jToken = JToken.Parse (jsonText);
				if (jToken is JArray)
					return Load ((jToken as JArray));
				if (jToken is JObject)
					return Load ((jToken as JObject));
			} catch {
			}
			// Reached when parsing throws or when the top-level token is neither an array nor an
			// object, such as a bare number.
			return false;
		}

		public bool Load(JArray jArray) {
			try {
				foreach (JToken jToken in jArray) {
					var value = TradeGoods.Parse(jToken as JObject);
					if(value)
						this[value.sn] = value;
				}
			} catch {
				// Entries stored before the exception stay in the map even though false is
				// returned.
				return false;
			}
			return true;
		}

		public bool Load(JObject jObject) {
			try {
				// Property names are ignored: each property's value is parsed and keyed by the sn
				// found inside it.
				foreach(JProperty jProperty in jObject.Values<JProperty> ()) {
					JToken jToken = jProperty.Value;
					var value = TradeGoods.Parse(jToken as JObject);
					if(value)
						this[value.sn] = value;
				}
			} catch {
				return false;
			}
			return true;
		}

		public bool CopyFrom(TradeGoodsMap map) {
			if (map == null)
				return false;
			foreach (var value in map.Values) {
				if (null == value)
					continue;

				// If the lookup gives null, the source instance itself is stored and both maps
				// then share it. Otherwise its fields are copied into the existing record.
				var data = this[value.sn];
				if (null == data)
					this[value.sn] = value;
				else
					data.CopyFrom(value);
			}
			return true;
		}

		public string Store() {
			return Store (Formatting.None);
		}

		public string Store(Formatting formatting) {
			string jsonText = null;
			var jArray = ToJArray ();
			if (jArray != null)
				jsonText = jArray.ToString (formatting);
			return jsonText;
		}

		public JArray ToJArray() {
			var jArray = new JArray ();
			var array = ToValueArray ();
			foreach (var value in array)
				jArray.Add (value.Store ());
			return jArray;
		}

		public override string ToString()
		{
			// Shows the type name and entry count, for example TradeGoods[3].
			return string.Format ("{0}[{1}]", "TradeGoods", Count);
		}

		TradeGoods[] IJsonClassMap<TradeGoods>.ToValueArray()
		{
			return ToValueArray ();
		}
	}
}
