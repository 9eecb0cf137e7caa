/*
 * Holds Item records keyed by their iisn field and converts them to and from JSON. Load accepts
 * either a JSON array of item objects or an object whose property values are item objects. It adds
 * each parsed item without clearing the map, so a later duplicate iisn replaces an earlier one.
 * Store writes the values as an array, the form Load reads back.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Data
{
	public class ItemMap: SafeDictionary<int, Item>, IJsonClassMap, IJsonClassMap<Item>
	{
		public ItemMap()
		{
		}

		////////////////////////////////////////////////////////////////
		// IJsonClassMap
		//
		public bool Load(string jsonText)
		{
			// Text that fails to parse, or a token that is neither an array nor an object (a bare
			// number, for example), returns false and adds nothing.
			if(string.IsNullOrEmpty(jsonText) || jsonText=="null")
				return false;
			try
			{
				var tok	= JToken.Parse(jsonText);
				if(tok is JArray)
					return Load(tok as JArray);
				if(tok is JObject)
					return Load(tok as JObject);
			}
			catch
			{
			}
			return false;
		}

		public bool Load(JArray jArray)
		{
			try
			{
				foreach(var jtok in jArray)
				{
					var value	= Item.Parse(jtok as JObject);
					if(value)
						this[value.iisn]	= value;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		public bool Load(JObject jObject)
		{
			try
			{
				foreach(var jpro in jObject.Values<JProperty>())
				{
					var jtok	= jpro.Value;
					var value	= Item.Parse(jtok as JObject);
					if(value)
						this[value.iisn]	= value;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		public bool CopyFrom(ItemMap map)
		{
			if(map==null)
				return false;

			foreach(var value in map.Values)
			{
				if(value==null)
					continue;

				// An existing key is updated in place through Item.CopyFrom. A new key stores the
				// other map's instance itself, so both maps then share that object.
				var neo	= this[value.iisn];
				if(neo==null)
					this[value.iisn]	= value;
				else
					neo.CopyFrom(value);
			}
			return true;
		}

		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string result		= null;

			var jArray			= ToJArray();
			if(jArray != null)
				result			= jArray.ToString(formatting);

			return result;
		}

		/// <summary>
		/// Each element is the object returned by Item.ToJObject, so the array holds nested objects.
		/// </summary>
		public JArray ToJArray()
		{
			var jArray			= new JArray();
			foreach(var value in ToValueArray())
				jArray.Add(value.ToJObject());

			return jArray;
		}

		public override string ToString()
		{
			return string.Format("Item[{0}]", this.Count);
		}

		Item[] IJsonClassMap<Item>.ToValueArray()
		{
			return ToValueArray();
		}
	}
}
