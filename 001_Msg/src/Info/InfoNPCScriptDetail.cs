//用这个工具自动生成的文件，尽量不要修改

using System;
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info {
/// <summary>
/// Record keyed by insdsn with four integers and one string, msg, using the same JSON load and
/// store scheme as InfoNPCScript; InfoNPCScriptDetailMap below stores these records by insdsn.
/// </summary>
[Serializable]
public class InfoNPCScriptDetail : NullCheck, IJsonClass , IJsonClassMapValue
{
	public const string ClassName = "InfoNPCScriptDetail";
	public int insdsn;
	public int insn;
	public int position;
	public int groupsn;
	public string msg;

	static Dictionary<string, int> columnNamesMap;

	public InfoNPCScriptDetail()
	{
		Clear();
	}

	public InfoNPCScriptDetail(int insdsn, int insn, int position, int groupsn, string msg)
	{
		this.insdsn = insdsn;
		this.insn = insn;
		this.position = position;
		this.groupsn = groupsn;
		this.msg = msg;
	}

	public string GetClassName()
	{
		return ClassName;
	}

	public static int Get_insdsn(InfoNPCScriptDetail value)
	{
		return value != null ? value.insdsn : 0;
	}
	public static int Get_insn(InfoNPCScriptDetail value)
	{
		return value != null ? value.insn : 0;
	}
	public static int Get_position(InfoNPCScriptDetail value)
	{
		return value != null ? value.position : 0;
	}
	public static int Get_groupsn(InfoNPCScriptDetail value)
	{
		return value != null ? value.groupsn : 0;
	}
	/// <summary>
	/// Returns null, not an empty string, for a null record.
	/// </summary>
	public static string Get_msg(InfoNPCScriptDetail value)
	{
		return value != null ? value.msg : null;
	}

	/// <summary>
	/// Builds an identifier from class name, field name and primary key; for insdsn 7 it gives
	/// InfoNPCScriptDetail.msg.insdsn=7, whatever msg holds.
	/// </summary>
	public string GetSource_msg()
	{
		string ret = GetClassName() + ".msg";
		ret += ".insdsn=" + GetPK1().ToString();
		return ret;
	}
	
	/// <summary>
	/// Returns a fresh record even when the text is not valid JSON; only null, empty and the text
	/// null give null.
	/// </summary>
	public static InfoNPCScriptDetail Parse(string jsonText)
	{
		if(string.IsNullOrEmpty(jsonText) || jsonText=="null")
			return null;
		InfoNPCScriptDetail ret = new InfoNPCScriptDetail();
		ret.Load(jsonText);
		return ret;
	}	 	
	
	public static InfoNPCScriptDetail Parse(JObject json)
	{
		if(json == null)
			return null;
		InfoNPCScriptDetail ret = new InfoNPCScriptDetail();
		ret.Load(json);
		return ret;
	}
	/// <summary>
	/// Strings reset to null rather than empty, so a record from the parameterless constructor has
	/// msg null until a msg property is loaded.
	/// </summary>
	public void Clear()
	{
		insdsn = 0;
		insn = 0;
		position = 0;
		groupsn = 0;
		msg = null;
	}
	
	public int GetPK1()
	{
		return insdsn;
	}
		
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
			Debug.LogWarning("InfoNPCScriptDetail.Load : Cannot load JObject(null)!");
			return false;
		}

		// Only JProperty children are examined; each known name overwrites its field and any other
		// name is skipped, so an object lacking msg leaves msg at its previous value.
		for (JToken t = json.First; t != null; t = t.Next)
		{
			if(t is JProperty)
			{
				JProperty p = t as JProperty;
				string name = p.Name;
				JToken value = p.Value;
				switch(name)
				{
				case "insdsn":
					insdsn = JsonClassUtil.ToInteger(value);
					break;
				case "insn":
					insn = JsonClassUtil.ToInteger(value);
					break;
				case "position":
					position = JsonClassUtil.ToInteger(value);
					break;
				case "groupsn":
					groupsn = JsonClassUtil.ToInteger(value);
					break;
				// msg goes through JsonClassUtil.ToString, while the four numeric fields use
				// ToInteger.
				case "msg":
					msg = JsonClassUtil.ToString(value);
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
	/// A null msg is written as a JSON null; if building the object throws, null is returned, which
	/// makes Store return null too.
	/// </summary>
	public JObject ToJObject()
	{
		JObject ret = null;
		try
		{
			ret = new JObject(
					new JProperty("insdsn", insdsn),
					new JProperty("insn", insn),
					new JProperty("position", position),
					new JProperty("groupsn", groupsn),
					new JProperty("msg", msg)					
				);
		}catch{
			return null;
		}
		return ret;
	}	

	public bool CopyFrom(object value)
	{
		if(value is InfoNPCScriptDetail)
			return CopyFrom((InfoNPCScriptDetail)value);
		return false;
	}

	/// <summary>
	/// Copies all five fields; msg is copied as a reference, which is enough because strings are
	/// immutable.
	/// </summary>
	public bool CopyFrom(InfoNPCScriptDetail value)
	{
		if(value == null)
			return false;
		this.insdsn = value.insdsn;
		this.insn = value.insn;
		this.position = value.position;
		this.groupsn = value.groupsn;
		this.msg = value.msg;
		return true;		
	}

}

/// <summary>
/// Same loading and merge rules as InfoNPCScriptMap, with insdsn as the key.
/// </summary>
public class InfoNPCScriptDetailMap : SafeDictionary<int, InfoNPCScriptDetail> , IJsonClassMap , IJsonClassMap<InfoNPCScriptDetail>
{
	public InfoNPCScriptDetailMap() : base()
	{
	}

	public bool Load(string jsonText)
	{
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
		try
		{
			var jToken = JToken.Parse(jsonText);
			if(jToken is JArray)
			{
				return Load(jToken as JArray);
			}
			else if(jToken is JObject)
			{
				return Load(jToken as JObject);
			}
		}
		catch
		{
			;
		}
		return false;
	}

	/// <summary>
	/// A null jArray throws inside the try and yields false; an empty array yields true and adds
	/// nothing.
	/// </summary>
	public bool Load(JArray jArray)
	{
		try
		{
			foreach(JToken jToken in jArray)
			{
				InfoNPCScriptDetail info = InfoNPCScriptDetail.Parse(jToken as JObject);
				if(info)
					this[info.insdsn] = info;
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
			foreach(JProperty property in jObject.Values<JProperty>())
			{
				var jToken = property.Value; 
				InfoNPCScriptDetail info = InfoNPCScriptDetail.Parse(jToken as JObject);
				// A property value that is not an object gives null from Parse, which this test
				// skips.
				if(info)
					this[info.insdsn] = info;
			}
		}
		catch
		{
			return false;
		}
		return true;
	}

	public bool CopyFrom(InfoNPCScriptDetailMap map)
	{
		if(map == null)
			return false;
		foreach(InfoNPCScriptDetail info in map.Values)
		{
			if(info == null)
				continue;
			// A null lookup result leads to storing the incoming instance itself rather than a
			// copy.
			InfoNPCScriptDetail copy = this[info.insdsn];
			if(copy == null)
			{
				this[info.insdsn] = info;
			}
			else
			{
				copy.CopyFrom(info);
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
		JArray jArray = ToJArray();
		if(jArray != null)
			ret = jArray.ToString(formatting);		
		return ret;
	}
		
	/// <summary>
	/// Calls ToJObject on each stored value directly, so every value in the map must be non-null
	/// here.
	/// </summary>
	public JArray ToJArray()
	{
		JArray ret = new JArray();
		foreach(InfoNPCScriptDetail info in this.ToValueArray())
		{
			ret.Add(info.ToJObject());
		}
		return ret;
	}
					
	/// <summary>
	/// Gives only the count, for example InfoNPCScriptDetail[3] for three entries.
	/// </summary>
	public override string  ToString()
	{
		return string.Format("InfoNPCScriptDetail[{0}]", this.Count);
	}

	InfoNPCScriptDetail[] IJsonClassMap<InfoNPCScriptDetail>.ToValueArray()
	{
		return this.ToValueArray();
	}
}

}//namespace Info
//代码生成器代码
