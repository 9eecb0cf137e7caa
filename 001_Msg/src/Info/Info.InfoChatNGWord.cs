/*
 * Holds one record with a single string, word, which is also its key (GetPK1), and converts it to
 * and from JSON with Newtonsoft.Json. Parse builds a cleared instance and fills it through Load.
 * The text overload of Load parses the text and hands the JObject to the other overload, which
 * reads properties by name. ToJObject writes the same property name, so Store output loads back
 * through Load. CopyFrom overwrites the field from another instance, and InfoChatNGWordMap uses it
 * when merging.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info
{
[System.Serializable]
public class InfoChatNGWord : NullCheck, IJsonClass, IJsonClassMapValue
{
	//INFORMATION : ChatNGWord

	public const string ClassName = "InfoChatNGWord";

	/// <summary>
	/// This is both the record's content and its key: GetPK1 returns it, and InfoChatNGWordMap
	/// files records under it.
	/// </summary>
	public string word;

	public InfoChatNGWord()
	{
		// Starts from word null; Parse depends on this before Load fills in whatever the JSON
		// provides.
		this.Clear();
	}

	public InfoChatNGWord(string word)
	{
		this.word = word;
	}

	public string GetClassName()
	{
		return ClassName;
	}

	/// <summary>
	/// Returns null when given null, so a missed lookup can be read without a check.
	/// </summary>
	public static string Get_word(InfoChatNGWord value) { return (value != null) ? value.word : default(string); }
	/// <summary>
	/// Builds a label from the class, the field and the key; for word "abc" it returns
	/// InfoChatNGWord.word.word=abc.
	/// </summary>
	public string GetSource_word() {
		string source = this.GetClassName() + ".word";
		source += ".word=" + this.GetPK1().ToString();
		return source;
	}
	
	//========== Parse functions ==========
	public static InfoChatNGWord Parse(string jsonText)
	{
		// Empty text or the literal null yields null instead of a record.
		if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
		{
			return null;
		}
		
		InfoChatNGWord info = new InfoChatNGWord();
		// Load's result is ignored, so text that fails to parse still yields a record with word
		// null.
		info.Load(jsonText);
		
		return info;
	}
	public static InfoChatNGWord Parse(JObject json)
	{
		if(json == null)
		{
			return null;
		}
		
		InfoChatNGWord info = new InfoChatNGWord();		
		info.Load(json);
		
		return info;
	}

	public void Clear()
	{
		this.word = null;
	}

	//========== Java Script Object Notation ==========
	public string GetPK1() {
		return word;
	}


	public bool Load(string jsonText)
	{
		if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
		{
			return false;
		}
		
		JObject json = null;
		try
		{
			json = JObject.Parse(jsonText);
		}
		catch(Exception e)
		{
			// The error is only logged; json stays null, so the JObject overload logs a second
			// warning and returns false.
			UnityEngine.Debug.LogWarning(e.ToString());
		}
		
		return this.Load(json);
	}
	public bool Load(JObject json)
	{
		if(json == null)
		{
			UnityEngine.Debug.LogWarning("InfoChatNGWord.Load : Cannot load JObject(null)!");
			return false;
		}
		
		// Properties are read in order. Unknown names are skipped and a missing word keeps its
		// current value, so an object with no known property still returns true.
		for(JToken cur = json.First; cur != null; cur = cur.Next)
		{
			JProperty prop = cur as JProperty;
			if(prop == null)
			{
				continue;
			}
			string name = prop.Name;
			JToken val = prop.Value;

			switch (name)
			{
			case "word":
				this.word =	JsonClassUtil.ToString(val);
				break;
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
		JObject json = this.ToJObject();
		if(json != null)
		{
			jsonText = json.ToString(formatting);
		}
		return jsonText;
	}

	public JObject ToJObject() {

		JObject json = null;
		try {
			json = new JObject();
			json.Add("word", word);
		}
		catch {
			// Any exception while building returns null, and Store then returns null text.
			return null;
		}
		
		return json;
	}
	
	//============================================================
	
	public bool CopyFrom(object value)
	{
		// Anything that isn't an InfoChatNGWord, null included, returns false and changes nothing.
		if(value is InfoChatNGWord) {
			return this.CopyFrom((InfoChatNGWord)value);
		}
		return false;
	}
	
	public bool CopyFrom(InfoChatNGWord value)
	{
		if(value == null)
			return false;
		
		this.word = value.word;

		return true;
	}

}
}
