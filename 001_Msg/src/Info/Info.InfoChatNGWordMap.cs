/*
 * Keeps InfoChatNGWord records keyed by their word and moves the whole set to and from JSON. Load
 * accepts text holding either an array of record objects or an object whose property values are
 * record objects, and it parses each one with InfoChatNGWord.Parse. Store always writes the array
 * form through ToJArray. CopyFrom merges another map into this one, record by record.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info
{
public class InfoChatNGWordMap : SafeDictionary<string, InfoChatNGWord>, IJsonClassMap, IJsonClassMap<InfoChatNGWord>
{
	public InfoChatNGWordMap() : base() {

    }


	public bool Load(string jsonText)
	{
		// Text that is empty, is the literal null, fails to parse or parses to something other
		// than an array or object returns false. Parse errors are swallowed rather than thrown.
		if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
			return false;

		try {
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
				InfoChatNGWord work = InfoChatNGWord.Parse(val as JObject);
				// Parse returns null for elements that aren't objects. The truth test on work
				// comes from the base class. If a later element throws, the records stored before
				// it stay in the map.
				if(work) {
					this[work.word] = work;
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
			// Property names aren't used as keys; each record is filed under its own word.
			foreach(JProperty prop in jObject.Values<JProperty>()) {
				JToken val = prop.Value;
				InfoChatNGWord work = InfoChatNGWord.Parse(val as JObject);
				if(work) {
					this[work.word] = work;
				}
			}
		}
		catch {
			return false;
		}
		
		return true;
	}
	
	public bool CopyFrom(InfoChatNGWordMap map)
	{
		if(map == null)
			return false;

		foreach(InfoChatNGWord value in map.Values) {
			if(value == null) {
				continue;
			}

			// An existing record is updated in place through CopyFrom. A new key gets the source
			// map's own instance, so both maps then share that object.
			InfoChatNGWord item = this[value.word];
			if (item == null) {
				this[value.word] = value;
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
		foreach(InfoChatNGWord value in this.ToValueArray()) {
			// Each element is the record's ToJObject(), a nested object, so Load on this
			// output gets a JObject per element.
			json.Add(value.ToJObject());
		}
		
		return json;
	}
	
	public override string ToString()
	{
		// With three entries this returns InfoChatNGWord[3].
		return string.Format("InfoChatNGWord[{0}]", this.Count);
	}

	InfoChatNGWord[] IJsonClassMap<InfoChatNGWord>.ToValueArray() {
		return this.ToValueArray();
	}

}
}
