using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Data;

namespace Msg.ItemShop
{
/// <summary>
/// AnsBuyEventItem
/// </summary>
[Serializable]
public class AnsBuyEventItem : NullCheck, IJsonClass
{
	/// <summary>
	/// Name returned by GetClassName; `new` hides a ClassName member inherited from NullCheck.
	/// </summary>
	public new const string ClassName = "AnsBuyEventItem";
	
	#region Json 변수이름들 (event Item buy message)
	
	public int msgCode;
	public string msgStr;
	public int d_cnt;
	public int c_cnt;
	public Data.Item iData;
	
	#endregion // Json 변수이름들 (event messages)
	
	#region 생성자들 (constructors)
	
	/// <summary>
	/// Not read or written anywhere in this class.
	/// </summary>
	static Dictionary<string, int> __ClassInfo__ = null;	// only for this class
	
	// default constructor
	public AnsBuyEventItem()
	{
		Clear();
	}
	
	// full member fields constructor
	public AnsBuyEventItem(int msgCode, string msgStr, int d_cnt, int c_cnt, Data.Item iData)
	{
		this.msgCode = msgCode;
		this.msgStr = msgStr;
		this.d_cnt = d_cnt;
		this.c_cnt = c_cnt;
		this.iData = iData;
		
	}
	
	public string GetClassName()
	{
		return ClassName;
	}
	
	/// <summary>
	/// The static getters let callers read a field from a possibly null message; a null message
	/// reads as 0 or null.
	/// </summary>
	public static int Get_msgCode(AnsBuyEventItem value)
	{
		if (value != null)
		{
			return value.msgCode;
		}
		return 0;
	}
	
	public static string Get_msgStr(AnsBuyEventItem value)
	{
		if (value != null)
		{
			return value.msgStr;
		}
		return null;
	}
	
	public static int Get_d_cnt(AnsBuyEventItem value)
	{
		if (value != null)
		{
			return value.d_cnt;
		}
		return 0;
	}
	
	public static int Get_c_cnt(AnsBuyEventItem value)
	{
		if (value != null)
		{
			return value.c_cnt;
		}
		return 0;
	}
	
	public static Data.Item Get_iData(AnsBuyEventItem value)
	{
		if (value != null)
		{
			return value.iData;
		}
		return null;
	}
	
	#endregion // 생성자들 (constructors)
	
	#region Json 관련 함수들 (Json functions)
	
	/// <summary>
	/// Json 포맷의 문자열로부터 이 객체를 초기화한다 (Initialize this object from Json-text)
	/// </summary>
	public static AnsBuyEventItem Parse(string jsonText)
	{
		// A literal "null" body is treated like an empty one, so no object is built.
		if (string.IsNullOrEmpty(jsonText) == true || jsonText == "null")
		{
			return null;
		}
		
		//--------------------------------------------------
		// AnsBuyEventItem Object를 생성한다.
		//--------------------------------------------------
		AnsBuyEventItem newVal = new AnsBuyEventItem();
		
		// The result of Load is ignored, so a body that fails to parse still yields an object,
		// with msgCode set to the parse-error code.
		newVal.Load(jsonText);
		
		return newVal;
	}
	
	/// <summary>
	/// Json 포맷의 문자열로부터 이 객체를 초기화한다 (Initialize this object from Json-text)
	/// </summary>
	public static AnsBuyEventItem Parse(JObject json)
	{
		if (json == null)
		{
			return null;
		}
		
		//--------------------------------------------------
		// AnsBuyEventItem Object를 생성한다.
		//--------------------------------------------------
		AnsBuyEventItem newVal = new AnsBuyEventItem();
		
		newVal.Load(json);
		return newVal;
	}
	
	/// <summary>
	/// Clear object
	/// </summary>
	public void Clear()
	{
		msgCode = 0;
		msgStr = null;
		d_cnt = 0;
		c_cnt = 0;
		iData = null;
	}
	
	/// <summary>
	/// Json-text로부터 AnsBuyEventItem Object를 로드한다
	/// </summary>
	public bool Load(string jsonText)
	{
		// Returns false without touching any field, unlike the parse-failure path below.
		if (string.IsNullOrEmpty(jsonText) == true || jsonText == "null")
		{
			return false;
		}
		JObject json = null;
		
		//--------------------------------------------------
		// Json Parse (Json 파싱)
		//--------------------------------------------------
		try
		{
			json = JObject.Parse(jsonText);
		}
		catch (System.Exception e)
		{
			// On a parse failure the error code and message are stored here. json stays null, so
			// the Load call below logs a warning and returns false.
			msgCode = -7296;	//  알 수 없는 에러!
			msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
			UnityEngine.Debug.LogWarning(e.ToString());
		}
		
		return Load(json);
	}
	
	/// <summary>
	/// JObject로부터 이 Class를 초기화한다 (Load this class from JObject)
	/// </summary>
	public bool Load(JObject json)
	{
		// Fields are not cleared first: keys missing from the JSON keep their current values.
		if (json == null)
		{
			UnityEngine.Debug.LogWarning("AnsBuyEventItem.Load : Cannot load JObject(null)!");
			return false;
		}
		
		for (JToken item = json.First; item != null; item = item.Next)
		{
			if (item is JProperty)
			{
				JProperty p = item as JProperty;
				string pName = p.Name;
				JToken pValue = p.Value;
				
				switch (pName)
				{
					case "msgCode":
						msgCode = JsonClassUtil.ToInteger(pValue);
						break;
					case "msgStr":
						msgStr = JsonClassUtil.ToString(pValue);
						break;
					case "d_cnt":
						d_cnt = JsonClassUtil.ToInteger(pValue);
						break;
					case "c_cnt":
						c_cnt = JsonClassUtil.ToInteger(pValue);
						break;
					case "iData":
						// Unlike the map fields, the item is replaced rather than merged. A
						// non-object value reaches Parse as null.
						iData = Data.Item.Parse(pValue as JObject);
						break;
				}
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// 이 객체를 json문자열로 변환한다
	/// </summary>
	public string Store()
	{
		return Store(Newtonsoft.Json.Formatting.None);
	}
	/// <summary>
	/// 이 객체를 json문자열로 변환한다
	/// </summary>
	public string Store(Newtonsoft.Json.Formatting formatting)
	{
		// Stays null when ToJObject fails, so callers must handle a null string.
		string jsonText = null;
		
		JObject obj = ToJObject();
		if (obj != null)
		{
			jsonText = obj.ToString(formatting);
		}
		
		return jsonText;
	}
	
	/// <summary>
	/// 이 객체를 Json Object로 변환한다
	/// </summary>
	public JObject ToJObject()
	{
		JObject json = null;
		
		// A null iData is stored as a JSON null; any other failure stores the whole message as null.
		try
		{
			json = new JObject();
			
			json.Add("msgCode", msgCode);
			json.Add("msgStr", msgStr);
			json.Add("d_cnt", d_cnt);
			json.Add("c_cnt", c_cnt);
			json.Add("iData", iData != null ? iData.ToJObject() : null);
		}
		catch
		{
			return null;
		}
		
		return json;
	}
	
	/// <summary>
	/// 복사 대입
	/// </summary>
	public bool CopyFrom(object value)
	{
		// A value of any other type is rejected with false and nothing is changed.
		if (value is AnsBuyEventItem)
		{
			return CopyFrom((AnsBuyEventItem)value);
		}
		return false;
	}
	/// <summary>
	/// 복사 대입
	/// </summary>
	public bool CopyFrom(AnsBuyEventItem value)
	{
		if (value == null)
		{
			return false;
		}
		
		msgCode = value.msgCode;
		msgStr = value.msgStr;
		d_cnt = value.d_cnt;
		c_cnt = value.c_cnt;
		// When iData is null the type test fails, so the source's item is taken by reference and
		// shared between both messages.
		if (iData is IJsonClass)
		{
			//can cast
			if (iData == null)
			{
				iData = new Data.Item();
			}
			((IJsonClass)iData).CopyFrom(value.iData);
		}
		else
		{
			//cannot cast
			iData = value.iData;
		}
		
		return true;
	}
	
	#endregion // Json 관련 함수들 (Json functions)
	
}

}
