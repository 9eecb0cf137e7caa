/*
 * Keeps InfoCreditCard records keyed by sn and moves the whole set to and from JSON. Load takes
 * text holding an array of card objects or an object whose property values are card objects, and
 * it parses each one with InfoCreditCard.Parse. Store always writes the array form through
 * ToJArray. CopyFrom merges another map card by card.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info
{
public class InfoCreditCardMap : SafeDictionary<int, InfoCreditCard>, IJsonClassMap, IJsonClassMap<InfoCreditCard>
{
	public InfoCreditCardMap() : base() {

    }


	public bool Load(string jsonText)
	{
		if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
			return false;

		try {
			// A parse error is swallowed and gives false, as does a token that is neither an array
			// nor an object, such as a bare number.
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
				InfoCreditCard work = InfoCreditCard.Parse(val as JObject);
				// Parse gives null for elements that aren't objects, and the truth test on work
				// comes from the base class. Cards stored before an exception remain even though
				// false is returned.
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
				// The property name is ignored and each card is filed under its own sn. A card
				// object with no sn property therefore lands on key 0.
				InfoCreditCard work = InfoCreditCard.Parse(val as JObject);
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
	
	public bool CopyFrom(InfoCreditCardMap map)
	{
		if(map == null)
			return false;

		foreach(InfoCreditCard value in map.Values) {
			if(value == null) {
				continue;
			}

			// An existing card is updated in place. A new sn gets the source map's instance, so
			// both maps then hold the same object.
			InfoCreditCard item = this[value.sn];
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
		foreach(InfoCreditCard value in this.ToValueArray()) {
			// Each card goes in as its nested object (ToJObject).
			json.Add(value.ToJObject());
		}
		
		return json;
	}
	
	public override string ToString()
	{
		// With two cards this returns InfoCreditCard[2].
		return string.Format("InfoCreditCard[{0}]", this.Count);
	}

	InfoCreditCard[] IJsonClassMap<InfoCreditCard>.ToValueArray() {
		return this.ToValueArray();
	}

}
}
