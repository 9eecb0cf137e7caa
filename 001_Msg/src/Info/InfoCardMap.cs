/*
 * Keeps InfoCard rows in a dictionary keyed by icsn and loads or saves the set as JSON, relying on
 * InfoCard's own Parse, CopyFrom and Store.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Info
{
	public class InfoCardMap : SafeDictionary<int, InfoCard>, IJsonClassMap, IJsonClassMap<InfoCard>
	{
		public InfoCardMap()
		{
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			// A parse exception, or a top-level token that is neither an array nor an object,
			// returns false.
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
				// Elements that are not objects are skipped after Parse returns null, and a
				// repeated icsn keeps the last row. An exception returns false with the earlier
				// rows left in place.
				foreach (JToken obj in jArray) {
					InfoCard value = InfoCard.Parse(obj as JObject);
					if (value)
						this[value.icsn] = value;
				}
			} catch {
				return false;
			}
			
			return true;
		}

		public bool Load(JObject jObject)
		{
			try {
				// Property names are ignored; each card is filed under its own icsn.
				foreach(JProperty prop in jObject.Values<JProperty>()) {
					JToken val = prop.Value;
					InfoCard value = InfoCard.Parse(val as JObject);
					if (value)
						this[value.icsn] = value;
				}
			} catch {
				return false;
			}
			
			return true;
		}
		
		public bool CopyFrom(InfoCardMap map)
		{
			if (map == null)
				return false;

			foreach (InfoCard value in map.Values) {
				if (value == null)
					continue;
				
				// Existing cards are updated in place. New ones are added as the source map's
				// instance, which the two maps then share.
				InfoCard myValue = this[value.icsn];
				if (myValue == null) {
					this[value.icsn] = value;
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

			// Each card enters the array as the value InfoCard.Store returns for it.
			foreach (InfoCard value in ToValueArray())
				j_array.Add(value.Store());

			return j_array;
		}

		public override string ToString()
		{
			return string.Format("InfoCard[{0}]", base.Count);
		}
		
		#region IEnumerable Wrapper functions
		InfoCard[] IJsonClassMap<InfoCard>.ToValueArray()
		{
			return this.ToValueArray();
		}

		#endregion IEnumerable Wrapper functions
	}
}
