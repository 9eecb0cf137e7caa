/*
 * Keeps InfoEventShop records in a dictionary keyed by their iessn field. It loads them from a
 * JSON array, or from an object whose values are records, and stores them back as an array. Load
 * and CopyFrom only add or update entries, so keys that are missing from new data stay after a
 * reload.
 */
using UnityEngine;
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	public class InfoEventShopMap : SafeDictionary<int, InfoEventShop>, IJsonClassMap, IJsonClassMap<InfoEventShop> {
		public InfoEventShopMap() { }
		
        /// <summary>
        /// Returns false without touching the map for text that fails to parse or for a top-level
        /// token that is neither an array nor an object.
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
		/// Non-object elements are skipped because the as-cast yields null and Parse returns null
		/// for it. When two elements share an iessn, the last one wins.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				foreach (var i in jArray)
				{
					var value = InfoEventShop.Parse(i as JObject);
					if (value)
						this[value.iessn] = value;
				}
			}
			catch { return false; }
			return true;
		}

		/// <summary>
		/// Each record is stored under its own iessn, so the names of the enclosing properties have
		/// no effect on the keys.
		/// </summary>
		public bool Load(JObject jObject)
		{
			try
			{
				foreach (var prop in jObject.Values<JProperty>()) {
					var i = prop.Value;
					var value = InfoEventShop.Parse(i as JObject);
					if (value)
						this[value.iessn] = value;
				}
			}
			catch { return false; }
			return true;
		}

		/// <summary>
		/// When this map has nothing under a key, the source's instance is inserted as is and is
		/// then shared between the two maps; otherwise the existing record copies the source's
		/// fields.
		/// </summary>
		public bool CopyFrom(InfoEventShopMap map) {
			if (map == null)
				return false;
			foreach(var i in map.Values) {
				if(i == null)
					continue;
				var v = this[i.iessn];
				if(v == null)
					this[i.iessn] = i;
				else
					v.CopyFrom(i);
			}
			return true;
		}
		
		public string Store() {
			return Store(Newtonsoft.Json.Formatting.None);
		}
		/// <summary>
		/// Formatting.Indented gives readable multi-line output; the parameterless Store passes
		/// Formatting.None for compact text.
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
			// Each element is the record's nested object, so the array holds objects.
			foreach(var i in ToValueArray())
				list.Add(i.ToJObject());

            return list;
		}

#region --implement region : overriden by superior class(if exists)--
        public override string ToString() {
        	return string.Format("InfoEventShop[{0}]", this.Count);
        }

        /// <summary>
        /// Meets the generic interface by forwarding to the inherited ToValueArray.
        /// </summary>
        InfoEventShop[] IJsonClassMap<InfoEventShop>.ToValueArray() { return ToValueArray(); }
#endregion
        
	}
}
