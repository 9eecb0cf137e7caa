/*
 * Keeps Mail2 records in a dictionary keyed by msn and converts the whole collection to and from
 * JSON. Load takes an array of mail objects, or an object whose property values are mail objects.
 * It adds each parsed record without clearing the map, so a repeated msn overwrites the earlier
 * entry. CopyFrom merges another map, updating matching records in place and taking over new ones
 * by reference.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Data
{
	public class Mail2Map: SafeDictionary<int, Mail2>, IJsonClassMap, IJsonClassMap<Mail2>
	{
		public Mail2Map()
		{
		}

		////////////////////////////////////////////////////////////////
		// IJsonClassMap
		//
		public bool Load(string jsonText)
		{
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
				// If an element throws partway through, false is returned, but the records already
				// added stay in the map.
				foreach(var jtok in jArray)
				{
					var value	= Mail2.Parse(jtok as JObject);
					if(value)
						this[value.msn]	= value;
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
				// Property names are ignored; each record is filed under its own msn.
				foreach(var jpro in jObject.Values<JProperty>())
				{
					var jtok	= jpro.Value;
					var value	= Mail2.Parse(jtok as JObject);
					if(value)
						this[value.msn]	= value;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		public bool CopyFrom(Mail2Map map)
		{
			if(map==null)
				return false;

			foreach(var value in map.Values)
			{
				if(value==null)
					continue;

				var neo	= this[value.msn];
				if(neo==null)
					this[value.msn]	= value;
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
		/// Elements are the objects of Mail2.ToJObject.
		/// </summary>
		public JArray ToJArray()
		{
			var jArray			= new JArray();
			foreach(var value in ToValueArray())
				jArray.Add(value.ToJObject());

			return jArray;
		}

		/// <summary>
		/// A map holding three mails prints as Mail2[3].
		/// </summary>
		public override string ToString()
		{
			return string.Format("Mail2[{0}]", this.Count);
		}

		Mail2[] IJsonClassMap<Mail2>.ToValueArray()
		{
			return ToValueArray();
		}
	}
}
