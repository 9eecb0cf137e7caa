//用这个工具自动生成的文件，尽量不要修改

using System;
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info {
/// <summary>
/// Record of seven integer fields keyed by inssn, read from and written to a flat JSON object whose
/// property names match the field names; InfoNPCScriptMap below holds these records by that key.
/// </summary>
[Serializable]
public class InfoNPCScript : NullCheck, IJsonClass , IJsonClassMapValue
{
	public const string ClassName = "InfoNPCScript";
	public int inssn;
	public int imsn;
	public int groupsn;
	public int state;
	public int ratio;
	public int start_time;
	public int end_time;

	static Dictionary<string, int> columnNamesMap;

	public InfoNPCScript()
	{
		Clear();
	}

	public InfoNPCScript(int inssn, int imsn, int groupsn, int state, int ratio, int start_time, int end_time)
	{
		this.inssn = inssn;
		this.imsn = imsn;
		this.groupsn = groupsn;
		this.state = state;
		this.ratio = ratio;
		this.start_time = start_time;
		this.end_time = end_time;
	}

	public string GetClassName()
	{
		return ClassName;
	}

	/// <summary>
	/// Each static getter returns 0 when given null, so a lookup result can be read without a null
	/// check first.
	/// </summary>
	public static int Get_inssn(InfoNPCScript value)
	{
		return value != null ? value.inssn : 0;
	}
	public static int Get_imsn(InfoNPCScript value)
	{
		return value != null ? value.imsn : 0;
	}
	public static int Get_groupsn(InfoNPCScript value)
	{
		return value != null ? value.groupsn : 0;
	}
	public static int Get_state(InfoNPCScript value)
	{
		return value != null ? value.state : 0;
	}
	public static int Get_ratio(InfoNPCScript value)
	{
		return value != null ? value.ratio : 0;
	}
	public static int Get_start_time(InfoNPCScript value)
	{
		return value != null ? value.start_time : 0;
	}
	public static int Get_end_time(InfoNPCScript value)
	{
		return value != null ? value.end_time : 0;
	}
	
	/// <summary>
	/// Returns null only for null, empty or the literal text null; malformed JSON still yields a
	/// new record with every field 0, because the result of Load is ignored here.
	/// </summary>
	public static InfoNPCScript Parse(string jsonText)
	{
		if(string.IsNullOrEmpty(jsonText) || jsonText=="null")
			return null;
		InfoNPCScript ret = new InfoNPCScript();
		ret.Load(jsonText);
		return ret;
	}	 	
	
	public static InfoNPCScript Parse(JObject json)
	{
		if(json == null)
			return null;
		InfoNPCScript ret = new InfoNPCScript();
		ret.Load(json);
		return ret;
	}
	public void Clear()
	{
		inssn = 0;
		imsn = 0;
		groupsn = 0;
		state = 0;
		ratio = 0;
		start_time = 0;
		end_time = 0;
	}
	
	public int GetPK1()
	{
		return inssn;
	}
		
	/// <summary>
	/// A parse failure is logged and leaves json null, so Load(JObject) then logs a second warning
	/// and returns false; text holding a JSON array also fails here, since JObject.Parse accepts
	/// only objects.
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
			Debug.LogWarning("InfoNPCScript.Load : Cannot load JObject(null)!");
			return false;
		}

		// Fields are not cleared first: properties absent from json keep their current values and
		// unknown names are ignored. Example: a record with ratio 5 loaded from {"inssn":3} ends
		// with inssn 3 and ratio 5.
		for (JToken t = json.First; t != null; t = t.Next)
		{
			if(t is JProperty)
			{
				JProperty p = t as JProperty;
				string name = p.Name;
				JToken value = p.Value;
				switch(name)
				{
				case "inssn":
					inssn = JsonClassUtil.ToInteger(value);
					break;
				case "imsn":
					imsn = JsonClassUtil.ToInteger(value);
					break;
				case "groupsn":
					groupsn = JsonClassUtil.ToInteger(value);
					break;
				case "state":
					state = JsonClassUtil.ToInteger(value);
					break;
				case "ratio":
					ratio = JsonClassUtil.ToInteger(value);
					break;
				case "start_time":
					start_time = JsonClassUtil.ToTimestamp(value);
					break;
				case "end_time":
					end_time = JsonClassUtil.ToTimestamp(value);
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
	/// Always writes all seven properties, zeros included, under the same names Load reads; if
	/// building the object throws, null is returned and Store returns null as well.
	/// </summary>
	public JObject ToJObject()
	{
		JObject ret = null;
		try
		{
			ret = new JObject(
					new JProperty("inssn", inssn),
					new JProperty("imsn", imsn),
					new JProperty("groupsn", groupsn),
					new JProperty("state", state),
					new JProperty("ratio", ratio),
					new JProperty("start_time", start_time),
					new JProperty("end_time", end_time)					
				);
		}catch{
			return null;
		}
		return ret;
	}	

	public bool CopyFrom(object value)
	{
		if(value is InfoNPCScript)
			return CopyFrom((InfoNPCScript)value);
		return false;
	}

	public bool CopyFrom(InfoNPCScript value)
	{
		if(value == null)
			return false;
		this.inssn = value.inssn;
		this.imsn = value.imsn;
		this.groupsn = value.groupsn;
		this.state = value.state;
		this.ratio = value.ratio;
		this.start_time = value.start_time;
		this.end_time = value.end_time;
		return true;		
	}

}

/// <summary>
/// Map of InfoNPCScript records keyed by inssn, loaded from a JSON array or object and stored as a
/// JSON array.
/// </summary>
public class InfoNPCScriptMap : SafeDictionary<int, InfoNPCScript> , IJsonClassMap , IJsonClassMap<InfoNPCScript>
{
	public InfoNPCScriptMap() : base()
	{
	}

	/// <summary>
	/// A parse exception, or a top-level token that is neither array nor object, returns false and
	/// leaves the map untouched.
	/// </summary>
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
	/// Adds to the existing contents: a later element with the same inssn replaces an earlier one,
	/// and elements that are not objects give null from Parse and are skipped. If an exception ends
	/// the loop, entries already added stay and false is returned.
	/// </summary>
	public bool Load(JArray jArray)
	{
		try
		{
			foreach(JToken jToken in jArray)
			{
				InfoNPCScript info = InfoNPCScript.Parse(jToken as JObject);
				if(info)
					this[info.inssn] = info;
			}
		}
		catch
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Property names are not used as keys; each value is stored under its own inssn.
	/// </summary>
	public bool Load(JObject jObject)
	{
		try
		{
			foreach(JProperty property in jObject.Values<JProperty>())
			{
				var jToken = property.Value; 
				InfoNPCScript info = InfoNPCScript.Parse(jToken as JObject);
				if(info)
					this[info.inssn] = info;
			}
		}
		catch
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// When this map has no entry for a key, the source instance itself is stored, so both maps
	/// share that object; otherwise its fields are copied into the existing instance, and holders
	/// of that reference see the new values.
	/// </summary>
	public bool CopyFrom(InfoNPCScriptMap map)
	{
		if(map == null)
			return false;
		foreach(InfoNPCScript info in map.Values)
		{
			if(info == null)
				continue;
			InfoNPCScript copy = this[info.inssn];
			if(copy == null)
			{
				this[info.inssn] = info;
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
		
	public JArray ToJArray()
	{
		JArray ret = new JArray();
		foreach(InfoNPCScript info in this.ToValueArray())
		{
			ret.Add(info.ToJObject());
		}
		return ret;
	}
					
	public override string  ToString()
	{
		return string.Format("InfoNPCScript[{0}]", this.Count);
	}

	InfoNPCScript[] IJsonClassMap<InfoNPCScript>.ToValueArray()
	{
		return this.ToValueArray();
	}
}

}//namespace Info
//代码生成器代码
