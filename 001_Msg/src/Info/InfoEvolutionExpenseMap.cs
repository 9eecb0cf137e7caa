/*
 * Collects InfoEvolutionExpense records in a dictionary keyed by sn. It loads from a JSON array,
 * or from an object whose property values are records, and writes the contents back as an array of
 * objects. Load and CopyFrom merge into the existing entries and never remove any.
 */
using UnityEngine;
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	public class InfoEvolutionExpenseMap : SafeDictionary<int, InfoEvolutionExpense>, IJsonClassMap, IJsonClassMap<InfoEvolutionExpense> {
		public InfoEvolutionExpenseMap() { }
		
        /// <summary>
        /// Returns false for empty text, "null", text that fails to parse, or a top-level token
        /// that is neither an array nor an object.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;
            try
            {
                var jToken = JToken.Parse(jsonText);
                if (jToken is JArray)
					return Load(jToken as JArray);
				else if (jToken is JObject)
					return Load(jToken as JObject);
            }
            catch {}
            return false;
        }
		
		/// <summary>
		/// Non-object elements are skipped, and a later element with the same sn replaces an
		/// earlier one. An exception partway through returns false but keeps the records added
		/// before it.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				foreach (var i in jArray)
				{
					var value = InfoEvolutionExpense.Parse(i as JObject);
					if (value)
						this[value.sn] = value;
				}
			}
			catch { return false; }
			return true;
		}

		/// <summary>
		/// Keys come from each record's sn, not from the property names.
		/// </summary>
		public bool Load(JObject jObject)
		{
			try
			{
				foreach (var prop in jObject.Values<JProperty>()) {
					var i = prop.Value;
					var value = InfoEvolutionExpense.Parse(i as JObject);
					if (value)
						this[value.sn] = value;
				}
			}
			catch { return false; }
			return true;
		}

		/// <summary>
		/// Null source entries are skipped. A missing key receives the source's own instance, and
		/// an existing record is updated in place.
		/// </summary>
		public bool CopyFrom(InfoEvolutionExpenseMap map) {
			if (map == null)
				return false;
			foreach(var i in map.Values) {
				if(i == null)
					continue;
				var v = this[i.sn];
				if(v == null)
					this[i.sn] = i;
				else
					v.CopyFrom(i);
			}
			return true;
		}
		
		public string Store() {
			return Store(Newtonsoft.Json.Formatting.None);
		}
		/// <summary>
		/// Starts from an empty string, so the result is empty rather than null when ToJArray gives
		/// nothing.
		/// </summary>
		public string Store(Newtonsoft.Json.Formatting formatting) {
			var jsonText = string.Empty;
			var json = ToJArray();
			if (json != null)
				jsonText = json.ToString(formatting);
			return jsonText;
		}

		public JArray ToJArray()
		{
			var list = new JArray();
			// The array holds each record as a JSON object.
			foreach(var i in ToValueArray())
				list.Add(i.ToJObject());

            return list;
		}

#region --implement region : overriden by superior class(if exists)--
        /// <summary>
        /// For example, 12 records give "InfoEvolutionExpense[12]".
        /// </summary>
        public override string ToString() {
        	return string.Format("InfoEvolutionExpense[{0}]", this.Count);
        }

        InfoEvolutionExpense[] IJsonClassMap<InfoEvolutionExpense>.ToValueArray() { return ToValueArray(); }
#endregion
        
	}
}
