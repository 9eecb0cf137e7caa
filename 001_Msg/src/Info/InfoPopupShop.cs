//用这个工具自动生成的文件，尽量不要修改

using System;
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info {
/// <summary>
/// Record keyed by ipssn with seventeen fields, ten integers and seven strings, each read from and
/// written to a flat JSON object property of the same name.
/// </summary>
[Serializable]
public class InfoPopupShop : NullCheck, IJsonClass , IJsonClassMapValue
{
	public const string ClassName = "InfoPopupShop";
	public int ipssn;
	public string title;
	public string description1;
	public string description2;
	public int popuptype;
	public int insn;
	public string ccode;
	public int lv_min;
	public int lv_max;
	public int start_time;
	public int end_time;
	public int is_showtype;
	public int sort;
	public int buyable_cnt;
	public string time_text;
	public string is_ios;
	public string is_android;

	static Dictionary<string, int> columnNamesMap;

	public InfoPopupShop()
	{
		Clear();
	}

	/// <summary>
	/// Takes the seventeen values in field order and stores them as given, with no checks between
	/// related fields such as lv_min and lv_max or start_time and end_time.
	/// </summary>
	public InfoPopupShop(int ipssn, string title, string description1, string description2, int popuptype, int insn, string ccode, int lv_min, int lv_max, int start_time, int end_time, int is_showtype, int sort, int buyable_cnt, string time_text, string is_ios, string is_android)
	{
		this.ipssn = ipssn;
		this.title = title;
		this.description1 = description1;
		this.description2 = description2;
		this.popuptype = popuptype;
		this.insn = insn;
		this.ccode = ccode;
		this.lv_min = lv_min;
		this.lv_max = lv_max;
		this.start_time = start_time;
		this.end_time = end_time;
		this.is_showtype = is_showtype;
		this.sort = sort;
		this.buyable_cnt = buyable_cnt;
		this.time_text = time_text;
		this.is_ios = is_ios;
		this.is_android = is_android;
	}

	public string GetClassName()
	{
		return ClassName;
	}

	/// <summary>
	/// The static getters return 0 for a null record when the field is an integer and null when it
	/// is a string, so callers can read a possibly missing record directly.
	/// </summary>
	public static int Get_ipssn(InfoPopupShop value)
	{
		return value != null ? value.ipssn : 0;
	}
	public static string Get_title(InfoPopupShop value)
	{
		return value != null ? value.title : null;
	}

	/// <summary>
	/// Each GetSource_ method pairs a string field's name with the primary key; for ipssn 12 this
	/// one returns InfoPopupShop.title.ipssn=12. The result depends only on ipssn, never on the
	/// field's contents.
	/// </summary>
	public string GetSource_title()
	{
		string ret = GetClassName() + ".title";
		ret += ".ipssn=" + GetPK1().ToString();
		return ret;
	}
	public static string Get_description1(InfoPopupShop value)
	{
		return value != null ? value.description1 : null;
	}

	public string GetSource_description1()
	{
		string ret = GetClassName() + ".description1";
		ret += ".ipssn=" + GetPK1().ToString();
		return ret;
	}
	public static string Get_description2(InfoPopupShop value)
	{
		return value != null ? value.description2 : null;
	}

	public string GetSource_description2()
	{
		string ret = GetClassName() + ".description2";
		ret += ".ipssn=" + GetPK1().ToString();
		return ret;
	}
	public static int Get_popuptype(InfoPopupShop value)
	{
		return value != null ? value.popuptype : 0;
	}
	public static int Get_insn(InfoPopupShop value)
	{
		return value != null ? value.insn : 0;
	}
	public static string Get_ccode(InfoPopupShop value)
	{
		return value != null ? value.ccode : null;
	}

	public string GetSource_ccode()
	{
		string ret = GetClassName() + ".ccode";
		ret += ".ipssn=" + GetPK1().ToString();
		return ret;
	}
	public static int Get_lv_min(InfoPopupShop value)
	{
		return value != null ? value.lv_min : 0;
	}
	public static int Get_lv_max(InfoPopupShop value)
	{
		return value != null ? value.lv_max : 0;
	}
	public static int Get_start_time(InfoPopupShop value)
	{
		return value != null ? value.start_time : 0;
	}
	public static int Get_end_time(InfoPopupShop value)
	{
		return value != null ? value.end_time : 0;
	}
	public static int Get_is_showtype(InfoPopupShop value)
	{
		return value != null ? value.is_showtype : 0;
	}
	public static int Get_sort(InfoPopupShop value)
	{
		return value != null ? value.sort : 0;
	}
	public static int Get_buyable_cnt(InfoPopupShop value)
	{
		return value != null ? value.buyable_cnt : 0;
	}
	public static string Get_time_text(InfoPopupShop value)
	{
		return value != null ? value.time_text : null;
	}

	/// <summary>
	/// Same pattern for time_text; with ipssn 0, as after Clear, it gives
	/// InfoPopupShop.time_text.ipssn=0.
	/// </summary>
	public string GetSource_time_text()
	{
		string ret = GetClassName() + ".time_text";
		ret += ".ipssn=" + GetPK1().ToString();
		return ret;
	}
	public static string Get_is_ios(InfoPopupShop value)
	{
		return value != null ? value.is_ios : null;
	}

	public string GetSource_is_ios()
	{
		string ret = GetClassName() + ".is_ios";
		ret += ".ipssn=" + GetPK1().ToString();
		return ret;
	}
	public static string Get_is_android(InfoPopupShop value)
	{
		return value != null ? value.is_android : null;
	}

	public string GetSource_is_android()
	{
		string ret = GetClassName() + ".is_android";
		ret += ".ipssn=" + GetPK1().ToString();
		return ret;
	}
	
	/// <summary>
	/// Null, empty and the literal text null give null; any other text, even malformed JSON, gives
	/// a new record, which stays fully cleared when Load fails.
	/// </summary>
	public static InfoPopupShop Parse(string jsonText)
	{
		if(string.IsNullOrEmpty(jsonText) || jsonText=="null")
			return null;
		InfoPopupShop ret = new InfoPopupShop();
		ret.Load(jsonText);
		return ret;
	}	 	
	
	public static InfoPopupShop Parse(JObject json)
	{
		if(json == null)
			return null;
		InfoPopupShop ret = new InfoPopupShop();
		ret.Load(json);
		return ret;
	}
	/// <summary>
	/// Integers go to 0 and all seven strings to null, the state Parse starts from before JSON
	/// properties are applied.
	/// </summary>
	public void Clear()
	{
		ipssn = 0;
		title = null;
		description1 = null;
		description2 = null;
		popuptype = 0;
		insn = 0;
		ccode = null;
		lv_min = 0;
		lv_max = 0;
		start_time = 0;
		end_time = 0;
		is_showtype = 0;
		sort = 0;
		buyable_cnt = 0;
		time_text = null;
		is_ios = null;
		is_android = null;
	}
	
	public int GetPK1()
	{
		return ipssn;
	}
		
	/// <summary>
	/// A failure in JObject.Parse is logged as a warning and leaves json null, so the call below
	/// logs again and returns false; valid JSON that is not an object fails the same way.
	/// </summary>
	public bool Load(string jsonText)
	{
		if(string.IsNullOrEmpty(jsonText) || jsonText=="null")
			return false;
		JObject json = null;
		try
		{
			json = JObject.Parse(jsonText);
		}catch(Exception e){
			Debug.LogWarning(e.ToString());
		}
		return Load(json);
	}	
	
	public bool Load(JObject json)
	{
		if(json == null)
		{
			Debug.LogWarning("InfoPopupShop.Load : Cannot load JObject(null)!");
			return false;
		}

		// Properties not present in json leave their fields as they were and unknown names are
		// ignored, so loading into a used record merges. Example: a record with sort 4 loaded from
		// {"ipssn":2,"title":"a"} keeps sort 4.
		for (JToken t = json.First; t != null; t = t.Next)
		{
			if(t is JProperty)
			{
				JProperty p = t as JProperty;
				string name = p.Name;
				JToken value = p.Value;
				switch(name)
				{
				case "ipssn":
					ipssn = JsonClassUtil.ToInteger(value);
					break;
				case "title":
					title = JsonClassUtil.ToString(value);
					break;
				case "description1":
					description1 = JsonClassUtil.ToString(value);
					break;
				case "description2":
					description2 = JsonClassUtil.ToString(value);
					break;
				case "popuptype":
					popuptype = JsonClassUtil.ToInteger(value);
					break;
				case "insn":
					insn = JsonClassUtil.ToInteger(value);
					break;
				case "ccode":
					ccode = JsonClassUtil.ToString(value);
					break;
				case "lv_min":
					lv_min = JsonClassUtil.ToInteger(value);
					break;
				case "lv_max":
					lv_max = JsonClassUtil.ToInteger(value);
					break;
				// Only start_time and end_time are converted with ToTimestamp; the other integers
				// use ToInteger and the strings use JsonClassUtil.ToString.
				case "start_time":
					start_time = JsonClassUtil.ToTimestamp(value);
					break;
				case "end_time":
					end_time = JsonClassUtil.ToTimestamp(value);
					break;
				case "is_showtype":
					is_showtype = JsonClassUtil.ToInteger(value);
					break;
				case "sort":
					sort = JsonClassUtil.ToInteger(value);
					break;
				case "buyable_cnt":
					buyable_cnt = JsonClassUtil.ToInteger(value);
					break;
				case "time_text":
					time_text = JsonClassUtil.ToString(value);
					break;
				case "is_ios":
					is_ios = JsonClassUtil.ToString(value);
					break;
				case "is_android":
					is_android = JsonClassUtil.ToString(value);
					break;
				}
			}
		}
		return true;	
	}
	
	public string Store()
	{
		return Store(Formatting.None);
	}	
	
	public string Store(Formatting formatting)
	{
		string ret = null;
		JObject jObject = ToJObject();
		if(jObject != null)
			ret = jObject.ToString(formatting);		
		return ret;
	}	
	
	/// <summary>
	/// All seventeen properties are always written, null strings as JSON null and zero integers as
	/// 0; if construction throws, null is returned and Store passes that null on.
	/// </summary>
	public JObject ToJObject()
	{
		JObject ret = null;
		try
		{
			ret = new JObject(
					new JProperty("ipssn", ipssn),
					new JProperty("title", title),
					new JProperty("description1", description1),
					new JProperty("description2", description2),
					new JProperty("popuptype", popuptype),
					new JProperty("insn", insn),
					new JProperty("ccode", ccode),
					new JProperty("lv_min", lv_min),
					new JProperty("lv_max", lv_max),
					new JProperty("start_time", start_time),
					new JProperty("end_time", end_time),
					new JProperty("is_showtype", is_showtype),
					new JProperty("sort", sort),
					new JProperty("buyable_cnt", buyable_cnt),
					new JProperty("time_text", time_text),
					new JProperty("is_ios", is_ios),
					new JProperty("is_android", is_android)					
				);
		}catch{
			return null;
		}
		return ret;
	}	

	/// <summary>
	/// Returns false, changing nothing, for null or any object that is not an InfoPopupShop.
	/// </summary>
	public bool CopyFrom(object value)
	{
		if(value is InfoPopupShop)
			return CopyFrom((InfoPopupShop)value);
		return false;
	}

	/// <summary>
	/// Overwrites every field, including ipssn, so a record copied this way takes the source's key
	/// as well as its contents.
	/// </summary>
	public bool CopyFrom(InfoPopupShop value)
	{
		if(value == null)
			return false;
		this.ipssn = value.ipssn;
		this.title = value.title;
		this.description1 = value.description1;
		this.description2 = value.description2;
		this.popuptype = value.popuptype;
		this.insn = value.insn;
		this.ccode = value.ccode;
		this.lv_min = value.lv_min;
		this.lv_max = value.lv_max;
		this.start_time = value.start_time;
		this.end_time = value.end_time;
		this.is_showtype = value.is_showtype;
		this.sort = value.sort;
		this.buyable_cnt = value.buyable_cnt;
		this.time_text = value.time_text;
		this.is_ios = value.is_ios;
		this.is_android = value.is_android;
		return true;		
	}

}

} //namespace Info
//代码生成器代码
