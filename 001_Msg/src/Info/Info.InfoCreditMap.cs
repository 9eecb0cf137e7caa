/*
 * Keeps InfoCredit records keyed by sn and moves the whole set to and from JSON. Load accepts text
 * holding an array of record objects or an object whose property values are record objects, and it
 * parses each one with InfoCredit.Parse. Store always writes the array form through ToJArray.
 * CopyFrom merges another map record by record.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info
{
public class InfoCreditMap : SafeDictionary<int, InfoCredit>, IJsonClassMap, IJsonClassMap<InfoCredit>
{
	public InfoCreditMap() : base() {

    }


	public bool Load(string jsonText)
	{
		if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
			return false;

		try {
			// Parse errors are swallowed and give false, as does any token other than an array or
			// an object.
			JToken jToken = JToken.Parse(jsonText);
			if (jToken is JArray) {
				return this.Load(jToken as JArray);
			}
			if (jToken is JObject) {
				return this.Load(jToken as JObject);
			}
		}
		catch {}

		return false;
	}

	public bool Load(JArray jArray)
	{
		try {
			foreach(JToken val in jArray) {
				InfoCredit work = InfoCredit.Parse(val as JObject);
				// Non-object elements give null from Parse, and the truth test comes from the base
				// class. Records stored before an exception stay in the map.
				if(work) {
					this[work.sn] = work;
				}
			}
		}
		catch {
			return false;
		}
		
		return true;
	}
	
	public bool Load(JObject jObject)
	{
		try {
			foreach(JProperty prop in jObject.Values<JProperty>()) {
				JToken val = prop.Value;
				// The property name isn't the key; each record goes under its own sn, so one
				// without sn is stored at 0.
				InfoCredit work = InfoCredit.Parse(val as JObject);
				if(work) {
					this[work.sn] = work;
				}
			}
		}
		catch {
			return false;
		}
		
		return true;
	}
	
	public bool CopyFrom(InfoCreditMap map)
	{
		if(map == null)
			return false;

		foreach(InfoCredit value in map.Values) {
			if(value == null) {
				continue;
			}

			// An existing record is overwritten in place through CopyFrom. A new sn gets the
			// source's instance, which both maps then share.
			InfoCredit item = this[value.sn];
			if (item == null) {
				this[value.sn] = value;
			}
			else {
				item.CopyFrom(value);
			}
		}
		
		return true;
	}

	public string Store()
	{
		return this.Store(Newtonsoft.Json.Formatting.None);
	}
	public string Store(Newtonsoft.Json.Formatting formatting)
	{
		string jsonText = null;
		JArray json = this.ToJArray();
		if(json != null)
		{
			jsonText = json.ToString(formatting);
		}
		return jsonText;
	}

	public JArray ToJArray()
	{
		JArray json = new JArray();		
		foreach(InfoCredit value in this.ToValueArray()) {
			// Adds each record as a nested JSON object, so the output is an array of objects.
			json.Add(value.ToJObject());
		}
		
		return json;
	}
	
	public override string ToString()
	{
		// With four entries this returns InfoCredit[4].
		return string.Format("InfoCredit[{0}]", this.Count);
	}

	InfoCredit[] IJsonClassMap<InfoCredit>.ToValueArray() {
		return this.ToValueArray();
	}

}
}
