/*
 * Keeps InfoEventShopItem records in a dictionary keyed by iesisn. It fills the dictionary from a
 * JSON array, or from an object whose values are records, and writes it back out as an array. Load
 * and CopyFrom only add or update entries and never remove any.
 */
using UnityEngine;
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	public class InfoEventShopItemMap : SafeDictionary<int, InfoEventShopItem>, IJsonClassMap, IJsonClassMap<InfoEventShopItem> {
		public InfoEventShopItemMap() { }
		
        /// <summary>
        /// Dispatches on the top-level token: an array or an object goes to the matching Load,
        /// while any other token or a parse error returns false.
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
		/// Elements that are not objects become null through the as-cast and are skipped, and when
		/// two records share an iesisn the later one is stored. If an exception stops the loop,
		/// records added before it stay and false is returned.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				foreach (var i in jArray)
				{
					var value = InfoEventShopItem.Parse(i as JObject);
					if (value)
						this[value.iesisn] = value;
				}
			}
			catch { return false; }
			return true;
		}

		/// <summary>
		/// Property names are not used as keys; each record is indexed by its own iesisn field.
		/// </summary>
		public bool Load(JObject jObject)
		{
			try
			{
				foreach (var prop in jObject.Values<JProperty>()) {
					var i = prop.Value;
					var value = InfoEventShopItem.Parse(i as JObject);
					if (value)
						this[value.iesisn] = value;
				}
			}
			catch { return false; }
			return true;
		}

		/// <summary>
		/// Null source entries are skipped. An empty slot receives the source's own object, so both
		/// maps then hold the same instance; an existing record has its fields overwritten through
		/// CopyFrom.
		/// </summary>
		public bool CopyFrom(InfoEventShopItemMap map) {
			if (map == null)
				return false;
			foreach(var i in map.Values) {
				if(i == null)
					continue;
				var v = this[i.iesisn];
				if(v == null)
					this[i.iesisn] = i;
				else
					v.CopyFrom(i);
			}
			return true;
		}
		
		public string Store() {
			return Store(Newtonsoft.Json.Formatting.None);
		}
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
			// Each array element is an item's nested object.
			foreach(var i in ToValueArray())
				list.Add(i.ToJObject());

            return list;
		}

#region --implement region : overriden by superior class(if exists)--
        /// <summary>
        /// A map with three records prints as "InfoEventShopItem[3]".
        /// </summary>
        public override string ToString() {
        	return string.Format("InfoEventShopItem[{0}]", this.Count);
        }

        InfoEventShopItem[] IJsonClassMap<InfoEventShopItem>.ToValueArray() { return ToValueArray(); }
#endregion
        
	}
}
