/*
 * Holds one record with an int sn used as its key, a title string, a titlesort number and a member
 * string, and converts it to and from JSON with Newtonsoft.Json. Parse builds a cleared instance
 * and fills it through Load. The text overload parses the text and passes the JObject to the other
 * overload, which switches on each property name. ToJObject writes the same four names, so Store
 * output loads back through Load. InfoCreditMap files records under sn and merges them through
 * CopyFrom.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info
{
[System.Serializable]
public class InfoCredit : NullCheck, IJsonClass, IJsonClassMapValue
{
	//INFORMATION : Credit

	public const string ClassName = "InfoCredit";

	/// <summary>
	/// This is the record's key: GetPK1 returns it, InfoCreditMap indexes by it, and it is 0 after
	/// Clear.
	/// </summary>
	public int sn;
	public string title;
	public int titlesort;
	public string member;

	public InfoCredit()
	{
		this.Clear();
	}

	public InfoCredit(int sn, string title, int titlesort, string member)
	{
		this.sn = sn;
		this.title = title;
		this.titlesort = titlesort;
		this.member = member;
	}

	public string GetClassName()
	{
		return ClassName;
	}

	/// <summary>
	/// Static getters like this one return the field, or 0 or null when given null, so callers need
	/// no null check.
	/// </summary>
	public static int Get_sn(InfoCredit value) { return (value != null) ? value.sn : default(int); }

	public static string Get_title(InfoCredit value) { return (value != null) ? value.title : default(string); }
	/// <summary>
	/// Only the string fields have a source label; for sn 5 this returns InfoCredit.title.sn=5.
	/// </summary>
	public string GetSource_title() {
		string source = this.GetClassName() + ".title";
		source += ".sn=" + this.GetPK1().ToString();
		return source;
	}

	public static int Get_titlesort(InfoCredit value) { return (value != null) ? value.titlesort : default(int); }

	public static string Get_member(InfoCredit value) { return (value != null) ? value.member : default(string); }
	public string GetSource_member() {
		string source = this.GetClassName() + ".member";
		source += ".sn=" + this.GetPK1().ToString();
		return source;
	}
	
	//========== Parse functions ==========
	public static InfoCredit Parse(string jsonText)
	{
		// Empty text or the literal null gives null. Any other text gives a record even when Load
		// fails, and that record keeps its cleared values.
		if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
		{
			return null;
		}
		
		InfoCredit info = new InfoCredit();
		info.Load(jsonText);
		
		return info;
	}
	public static InfoCredit Parse(JObject json)
	{
		if(json == null)
		{
			return null;
		}
		
		InfoCredit info = new InfoCredit();		
		info.Load(json);
		
		return info;
	}

	public void Clear()
	{
		this.sn = 0;
		this.title = null;
		this.titlesort = 0;
		this.member = null;
	}

	//========== Java Script Object Notation ==========
	public int GetPK1() {
		return sn;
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
			// The exception is only logged; json stays null, so the JObject overload warns again
			// and returns false.
			UnityEngine.Debug.LogWarning(e.ToString());
		}
		
		return this.Load(json);
	}
	public bool Load(JObject json)
	{
		if(json == null)
		{
			UnityEngine.Debug.LogWarning("InfoCredit.Load : Cannot load JObject(null)!");
			return false;
		}
		
		// Properties are applied in order. Names not listed are ignored and absent ones keep their
		// current values, so a partial object is accepted and true is returned.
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
			case "sn":
				this.sn =	JsonClassUtil.ToInteger(val);
				break;
			case "title":
				this.title =	JsonClassUtil.ToString(val);
				break;
			case "titlesort":
				this.titlesort =	JsonClassUtil.ToInteger(val);
				break;
			case "member":
				this.member =	JsonClassUtil.ToString(val);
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
			// These names match the Load cases one for one, which lets Store output read back into
			// an equal record.
			json.Add("sn", sn);
			json.Add("title", title);
			json.Add("titlesort", titlesort);
			json.Add("member", member);
		}
		catch {
			// Any exception while building gives null, and Store passes that on as null text.
			return null;
		}
		
		return json;
	}
	
	//============================================================
	
	public bool CopyFrom(object value)
	{
		if(value is InfoCredit) {
			return this.CopyFrom((InfoCredit)value);
		}
		return false;
	}
	
	public bool CopyFrom(InfoCredit value)
	{
		if(value == null)
			return false;
		
		// sn is copied as well, so after the copy this record carries the source's key.
		this.sn = value.sn;

		this.title = value.title;
		this.titlesort = value.titlesort;
		this.member = value.member;

		return true;
	}

}
}
