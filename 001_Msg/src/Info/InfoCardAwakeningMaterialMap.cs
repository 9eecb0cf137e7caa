/*
 * Stores InfoCardAwakeningMaterial rows in a dictionary nested three levels deep, indexed first by
 * icasn, then step, then icamsn, and reads or writes the whole set as JSON. Loading accepts an
 * array of row objects or an object whose property values are row objects. Each one is parsed
 * through InfoCardAwakeningMaterial.Parse and filed under its own three key fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Info
{
	public class InfoCardAwakeningMaterialMap : MultiKeyDictionary<int,int,int,InfoCardAwakeningMaterial>, IJsonClassMap, IJsonClassMap<InfoCardAwakeningMaterial>
	{
		public InfoCardAwakeningMaterialMap()
		{
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			// Returns false without touching the map when the text does not parse, or parses to
			// something other than an array or object.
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
				// Non-object elements become null through the as cast, Parse returns null for
				// them, and the row is skipped. A row whose three keys match an earlier one
				// replaces it. An exception partway through returns false but keeps the rows
				// stored so far.
				foreach (JToken obj in jArray) {
					InfoCardAwakeningMaterial value = InfoCardAwakeningMaterial.Parse(obj as JObject);
					if (value)
						this[value.icasn][value.step][value.icamsn] = value;
				}
			} catch {
				return false;
			}
			
			return true;
		}

		public bool Load(JObject jObject)
		{
			try {
				// Only the property values are read; their names play no part in the keys.
				foreach(JProperty prop in jObject.Values<JProperty>()) {
					JToken val = prop.Value;
					InfoCardAwakeningMaterial value = InfoCardAwakeningMaterial.Parse(val as JObject);
					if (value)
						this[value.icasn][value.step][value.icamsn] = value;
				}
			} catch {
				return false;
			}
			
			return true;
		}
		
		public bool CopyFrom(InfoCardAwakeningMaterialMap map)
		{
			if (map == null)
				return false;

			foreach (InfoCardAwakeningMaterial value in map.CastValues()) {
				if (value == null)
					continue;
				
				// Rows already present are updated in place with CopyFrom, so existing references
				// see the change. Absent rows are inserted as the same instance the source map
				// holds.
				InfoCardAwakeningMaterial myValue = this[value.icasn][value.step][value.icamsn];
				if (myValue == null) {
					this[value.icasn][value.step][value.icamsn] = value;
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

			// Each row goes in as a nested JSON object, not as a serialised string.
			foreach (InfoCardAwakeningMaterial value in ToValueArray())
				j_array.Add(value.ToJObject());

			return j_array;
		}

		public override string ToString()
		{
			return string.Format("InfoCardAwakeningMaterial[{0}]", base.Count);
		}
		
		#region IEnumerable Wrapper functions
		InfoCardAwakeningMaterial[] IJsonClassMap<InfoCardAwakeningMaterial>.ToValueArray()
		{
			return this.ToValueArray();
		}

		#endregion IEnumerable Wrapper functions
	}
}
