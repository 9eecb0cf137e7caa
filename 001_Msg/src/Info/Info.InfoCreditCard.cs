/*
 * Holds one card record of fourteen fields and converts it to and from JSON with Newtonsoft.Json.
 * An int sn is the key, nine fields are ints such as hp, atk, lv and rank, and five are strings:
 * filename, name, desc, is_prism and skillname. Parse builds a cleared instance and fills it
 * through Load. The text overload parses the text and passes the JObject to the other overload,
 * which switches on each property name. ToJObject writes the same fourteen names, so Store output
 * loads back through Load. InfoCreditCardMap files cards under sn and merges them through
 * CopyFrom.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info
{
[System.Serializable]
public class InfoCreditCard : NullCheck, IJsonClass, IJsonClassMapValue
{
	//INFORMATION : CreditCard

	public const string ClassName = "InfoCreditCard";

	/// <summary>
	/// This is the card's key: GetPK1 returns it, InfoCreditCardMap indexes by it, and every
	/// GetSource label ends with it.
	/// </summary>
	public int sn;
	public string filename;
	public string name;
	public string desc;
	public int rarity;
	public int attr;
	public int cardtype;
	public int hp;
	public int atk;
	public int lv;
	public int rank;
	/// <summary>
	/// It is held as a string, not a bool. Load reads it through JsonClassUtil.ToString, and
	/// ToJObject writes it back as a string.
	/// </summary>
	public string is_prism;
	public int skilltype;
	public string skillname;

	public InfoCreditCard()
	{
		// Clear sets every int to 0 and every string to null before Load fills in what the JSON
		// provides.
		this.Clear();
	}

	public InfoCreditCard(int sn, string filename, string name, string desc, int rarity, int attr, int cardtype, int hp, int atk, int lv, int rank, string is_prism, int skilltype, string skillname)
	{
		// Assigns all fourteen fields directly and doesn't call Clear.
		this.sn = sn;
		this.filename = filename;
		this.name = name;
		this.desc = desc;
		this.rarity = rarity;
		this.attr = attr;
		this.cardtype = cardtype;
		this.hp = hp;
		this.atk = atk;
		this.lv = lv;
		this.rank = rank;
		this.is_prism = is_prism;
		this.skilltype = skilltype;
		this.skillname = skillname;
	}

	public string GetClassName()
	{
		return ClassName;
	}

	/// <summary>
	/// The static getters return the field, or 0 or null for a null card, so a lookup that misses
	/// can be read without a check.
	/// </summary>
	public static int Get_sn(InfoCreditCard value) { return (value != null) ? value.sn : default(int); }

	public static string Get_filename(InfoCreditCard value) { return (value != null) ? value.filename : default(string); }
	/// <summary>
	/// Only the five string fields have a source label; for sn 12 this returns
	/// InfoCreditCard.filename.sn=12.
	/// </summary>
	public string GetSource_filename() {
		string source = this.GetClassName() + ".filename";
		source += ".sn=" + this.GetPK1().ToString();
		return source;
	}

	public static string Get_name(InfoCreditCard value) { return (value != null) ? value.name : default(string); }
	public string GetSource_name() {
		string source = this.GetClassName() + ".name";
		source += ".sn=" + this.GetPK1().ToString();
		return source;
	}

	public static string Get_desc(InfoCreditCard value) { return (value != null) ? value.desc : default(string); }
	public string GetSource_desc() {
		string source = this.GetClassName() + ".desc";
		source += ".sn=" + this.GetPK1().ToString();
		return source;
	}

	public static int Get_rarity(InfoCreditCard value) { return (value != null) ? value.rarity : default(int); }

	public static int Get_attr(InfoCreditCard value) { return (value != null) ? value.attr : default(int); }

	public static int Get_cardtype(InfoCreditCard value) { return (value != null) ? value.cardtype : default(int); }

	public static int Get_hp(InfoCreditCard value) { return (value != null) ? value.hp : default(int); }

	public static int Get_atk(InfoCreditCard value) { return (value != null) ? value.atk : default(int); }

	public static int Get_lv(InfoCreditCard value) { return (value != null) ? value.lv : default(int); }

	public static int Get_rank(InfoCreditCard value) { return (value != null) ? value.rank : default(int); }

	public static string Get_is_prism(InfoCreditCard value) { return (value != null) ? value.is_prism : default(string); }
	public string GetSource_is_prism() {
		string source = this.GetClassName() + ".is_prism";
		source += ".sn=" + this.GetPK1().ToString();
		return source;
	}

	public static int Get_skilltype(InfoCreditCard value) { return (value != null) ? value.skilltype : default(int); }

	public static string Get_skillname(InfoCreditCard value) { return (value != null) ? value.skillname : default(string); }
	public string GetSource_skillname() {
		string source = this.GetClassName() + ".skillname";
		source += ".sn=" + this.GetPK1().ToString();
		return source;
	}
	
	//========== Parse functions ==========
	public static InfoCreditCard Parse(string jsonText)
	{
		// Empty text or the literal null yields null. Any other text always yields a card, which
		// stays cleared if Load fails.
		if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
		{
			return null;
		}
		
		InfoCreditCard info = new InfoCreditCard();
		info.Load(jsonText);
		
		return info;
	}
	public static InfoCreditCard Parse(JObject json)
	{
		if(json == null)
		{
			return null;
		}
		
		InfoCreditCard info = new InfoCreditCard();		
		info.Load(json);
		
		return info;
	}

	/// <summary>
	/// The same fourteen fields appear here, in Load, in ToJObject and in CopyFrom. A field left
	/// out of one of them isn't reset, read, written or copied on that path.
	/// </summary>
	public void Clear()
	{
		this.sn = 0;
		this.filename = null;
		this.name = null;
		this.desc = null;
		this.rarity = 0;
		this.attr = 0;
		this.cardtype = 0;
		this.hp = 0;
		this.atk = 0;
		this.lv = 0;
		this.rank = 0;
		this.is_prism = null;
		this.skilltype = 0;
		this.skillname = null;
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
			UnityEngine.Debug.LogWarning("InfoCreditCard.Load : Cannot load JObject(null)!");
			return false;
		}
		
		// Each property is matched by exact name. Unknown names are skipped and absent ones keep
		// their current values, so a partial object still returns true.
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
			// Int fields go through JsonClassUtil.ToInteger and string fields through
			// JsonClassUtil.ToString.
			case "sn":
				this.sn =	JsonClassUtil.ToInteger(val);
				break;
			case "filename":
				this.filename =	JsonClassUtil.ToString(val);
				break;
			case "name":
				this.name =	JsonClassUtil.ToString(val);
				break;
			case "desc":
				this.desc =	JsonClassUtil.ToString(val);
				break;
			case "rarity":
				this.rarity =	JsonClassUtil.ToInteger(val);
				break;
			case "attr":
				this.attr =	JsonClassUtil.ToInteger(val);
				break;
			case "cardtype":
				this.cardtype =	JsonClassUtil.ToInteger(val);
				break;
			case "hp":
				this.hp =	JsonClassUtil.ToInteger(val);
				break;
			case "atk":
				this.atk =	JsonClassUtil.ToInteger(val);
				break;
			case "lv":
				this.lv =	JsonClassUtil.ToInteger(val);
				break;
			case "rank":
				this.rank =	JsonClassUtil.ToInteger(val);
				break;
			case "is_prism":
				this.is_prism =	JsonClassUtil.ToString(val);
				break;
			case "skilltype":
				this.skilltype =	JsonClassUtil.ToInteger(val);
				break;
			case "skillname":
				this.skillname =	JsonClassUtil.ToString(val);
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
			// These names match the Load cases one for one, which lets Store output load back into
			// an equal card.
			json.Add("sn", sn);
			json.Add("filename", filename);
			json.Add("name", name);
			json.Add("desc", desc);
			json.Add("rarity", rarity);
			json.Add("attr", attr);
			json.Add("cardtype", cardtype);
			json.Add("hp", hp);
			json.Add("atk", atk);
			json.Add("lv", lv);
			json.Add("rank", rank);
			json.Add("is_prism", is_prism);
			json.Add("skilltype", skilltype);
			json.Add("skillname", skillname);
		}
		catch {
			// Any exception while adding properties gives null, and Store passes that on as null
			// text.
			return null;
		}
		
		return json;
	}
	
	//============================================================
	
	public bool CopyFrom(object value)
	{
		// A value that isn't a card, null included, returns false and leaves this card unchanged.
		if(value is InfoCreditCard) {
			return this.CopyFrom((InfoCreditCard)value);
		}
		return false;
	}
	
	public bool CopyFrom(InfoCreditCard value)
	{
		if(value == null)
			return false;
		
		// sn is copied too, so after the copy this card carries the source's key.
		this.sn = value.sn;

		this.filename = value.filename;
		this.name = value.name;
		this.desc = value.desc;
		this.rarity = value.rarity;
		this.attr = value.attr;
		this.cardtype = value.cardtype;
		this.hp = value.hp;
		this.atk = value.atk;
		this.lv = value.lv;
		this.rank = value.rank;
		this.is_prism = value.is_prism;
		this.skilltype = value.skilltype;
		this.skillname = value.skillname;

		return true;
	}

}
}
