/*
 * Keeps InfoShop listings in a dictionary keyed by each listing's issn, loaded from a JSON array
 * or object and written out as an array. Loads only add or replace entries, and CopyFrom merges
 * another map by updating cached listings in place.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	public class InfoShopMap : SafeDictionary<int, InfoShop>
		, IJsonClassMap
		, IJsonClassMap<InfoShop>
	{
		public InfoShopMap()
		{}

		#region JSON IO Members

		/// <summary>
		/// Chooses the loader by top-level token type; a scalar token or unparseable text returns
		/// false with nothing added.
		/// </summary>
		public bool Load(string jsonText)
		{
			////jsonText가 객체인 경우만 고려함
			if ((string.IsNullOrEmpty(jsonText) == true) || (jsonText == "null")) return false;
			try
			{
				JToken token = JToken.Parse(jsonText);
				if (token is JArray) return Load(token as JArray);
				else if (token is JObject) return Load(token as JObject);
			}
			catch {}
			return false;
		}

		/// <summary>
		/// Non-object elements become null through the cast and Parse and are skipped. For
		/// duplicate issn values the last one wins, and a listing with no issn goes under key 0. If
		/// an exception stops the loop, earlier entries stay even though false is returned.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				foreach (JToken jToken in jArray)
				{
					InfoShop value = InfoShop.Parse(jToken as JObject);
					if (value) this[value.issn] = value;
				}
			}
			catch { return false; }
			return true;
		}

		/// <summary>
		/// Only the value objects matter: property names are dropped and each listing is keyed by
		/// its own issn.
		/// </summary>
		public bool Load(JObject jObject)
		{
			try
			{
				foreach (JToken jToken in jObject.Values<JProperty>())
				{
					JToken value = ((JProperty)jToken).Value;
					InfoShop info = InfoShop.Parse(value as JObject);
					if (info) this[info.issn] = info;
				}
			}
			catch { return false; }
			return true;
		}

		public bool CopyFrom(InfoShopMap map)
		{
			if (map == null) return false;

			foreach (InfoShop info in map.Values)
			{
				if (info == null) continue;
				
				// A null lookup stores the source listing itself, shared with the other map. A hit
				// copies its fields into the cached object so existing references stay valid.
				InfoShop cacheInfo = this[info.issn];
				if (cacheInfo == null)
				{ this[info.issn] = info; }
				else
				{ cacheInfo.CopyFrom(info); }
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
			JArray jArray = ToJArray();
			if (jArray != null) json = jArray.ToString(formatting, new JsonConverter[0]);
			return json;
		}

		/// <summary>
		/// Elements are each value's ToJObject(), so Load(JArray)
		/// reads them back as records.
		/// </summary>
		public JArray ToJArray()
		{
			JArray jArray = new JArray();
			foreach (InfoShop value in this.ToValueArray()) { jArray.Add(value.ToJObject()); }
			return jArray;
		}


		#endregion //JSON IO Members

		/// <summary>
		/// Reports the element count, e.g. "InfoShop[4]" for four listings.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}[{1}]", "InfoShop", this.Count);
		}

		InfoShop[] IJsonClassMap<InfoShop>.ToValueArray()
		{
			return this.ToValueArray();
		}

	}
}
