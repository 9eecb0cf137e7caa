/*
 * Keeps InfoCardAwakening rows in a dictionary keyed by icasn and loads or saves the whole set as
 * JSON. Input may be an array of row objects or an object whose property values are row objects.
 * Either way, each row is parsed by InfoCardAwakening.Parse and stored under its own icasn.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Info
{
	public class InfoCardAwakeningMap : SafeDictionary<int,InfoCardAwakening>, IJsonClassMap, IJsonClassMap<InfoCardAwakening>
	{
		public InfoCardAwakeningMap()
		{
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			// Any token other than an array or object, or any parse exception, makes the method
			// return false without changing the map.
			try { 
				JToken token = JToken.Parse(jsonText);
				if (token is JArray)
					return Load(token as JArray);
				if (token is JObject)
					return Load(token as JObject);
			} catch {
			}

			return false;
		}
		
		public bool Load(JArray jArray)
		{
			try {
				// Elements that are not JSON objects parse to null and are skipped, and a later
				// row with the same icasn replaces an earlier one. If an exception stops the loop,
				// rows already stored stay in the map.
				foreach (JToken obj in jArray) {
					InfoCardAwakening value = InfoCardAwakening.Parse(obj as JObject);
					if (value)
						this[value.icasn] = value;
				}
			} catch {
				return false;
			}
			
			return true;
		}

		public bool Load(JObject jObject)
		{
			try {
				// The property names themselves are not used as keys; each row is filed under its
				// own icasn.
				foreach(JProperty prop in jObject.Values<JProperty>()) {
					JToken val = prop.Value;
					InfoCardAwakening value = InfoCardAwakening.Parse(val as JObject);
					if (value)
						this[value.icasn] = value;
				}
			} catch {
				return false;
			}
			
			return true;
		}
		
		public bool CopyFrom(InfoCardAwakeningMap map)
		{
			if (map == null)
				return false;

			foreach (InfoCardAwakening value in map.Values) {
				if (value == null)
					continue;
				
				// An existing entry is updated in place, so references to it see the new values. A
				// missing entry receives the source's instance, which both maps then share.
				InfoCardAwakening myValue = this[value.icasn];
				if (myValue == null) {
					this[value.icasn] = value;
				} else {
					myValue.CopyFrom(value);
				}
			}
			return true;
		}

		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string json = null;

			JArray j_array = ToJArray();
			if (j_array != null)
				json = j_array.ToString(formatting);

			return json;
		}
		
		public JArray ToJArray()
		{
			JArray j_array = new JArray();

			// Each row goes in as its nested object (ToJObject).
			foreach (InfoCardAwakening value in ToValueArray())
				j_array.Add(value.ToJObject());

			return j_array;
		}

		public override string ToString()
		{
			// For example, a map with 12 entries prints as InfoCardAwakening[12].
			return string.Format("InfoCardAwakening[{0}]", base.Count);
		}
		
		#region IEnumerable Wrapper functions
		InfoCardAwakening[] IJsonClassMap<InfoCardAwakening>.ToValueArray()
		{
			return this.ToValueArray();
		}

		#endregion IEnumerable Wrapper functions
	}
}
