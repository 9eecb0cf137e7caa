/*
 * Holds a buy item message as public fields: a message code and text, four integer fields, one
 * Item and three achievement values, carried to and from JSON with Newtonsoft. Parse creates a
 * cleared instance and calls Load, which parses text if needed and then sets each field whose name
 * appears as a top-level property. Unlike the map fields of the event messages, iData is not
 * loaded in place; each load that has the key replaces it with whatever Data.Item.Parse returns.
 * ToJObject writes the same ten keys, Store renders them as text, and CopyFrom assigns another
 * message's fields onto this one.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Data;

namespace Msg.ItemShop
{
/// <summary>
/// AnsBuyItem
/// </summary>
[Serializable]
public class AnsBuyItem : NullCheck, IJsonClass
{
	/// <summary>
	/// Hides the inherited ClassName, and GetClassName returns this value.
	/// </summary>
	public new const string ClassName = "AnsBuyItem";
	
	#region Json 변수이름들 (buy item message)
	
	/// <summary>
	/// Comes from the JSON, or from the error path in Load(string) when the text cannot be parsed.
	/// </summary>
	public int msgCode;
	public string msgStr;
	public int d_gold;
	public int c_gold;
	public int d_cash;
	public int c_cash;
	/// <summary>
	/// Null after Clear. Any load whose JSON contains the "iData" key overwrites it.
	/// </summary>
	public Data.Item iData;
	public string AchievementID;
	public int AchievementType;
	public int AchievementVal;
	
	#endregion // Json 변수이름들 (event messages)
	
	#region 생성자들 (constructors)
	
	static Dictionary<string, int> __ClassInfo__ = null;	// only for this class
	
	// default constructor
	public AnsBuyItem()
	{
		// Every field starts at 0 or null.
		Clear();
	}
	
	// full member fields constructor
	public AnsBuyItem(int msgCode, string msgStr, int d_gold, int c_gold, int d_cash, int c_cash, Data.Item iData, string AchievementID, int AchievementType, int AchievementVal)
	{
		this.msgCode = msgCode;
		this.msgStr = msgStr;
		this.d_gold = d_gold;
		this.c_gold = c_gold;
		this.d_cash = d_cash;
		this.c_cash = c_cash;
		this.iData = iData;
		this.AchievementID = AchievementID;
		this.AchievementType = AchievementType;
		this.AchievementVal = AchievementVal;
		
	}
	
	public string GetClassName()
	{
		return ClassName;
	}
	
	/// <summary>
	/// Returns 0 for a null message. Each Get_ reader below follows the same pattern, with null for
	/// reference fields.
	/// </summary>
	public static int Get_msgCode(AnsBuyItem value)
	{
		if (value != null)
		{
			return value.msgCode;
		}
		return 0;
	}
	
	public static string Get_msgStr(AnsBuyItem value)
	{
		if (value != null)
		{
			return value.msgStr;
		}
		return null;
	}
	
	public static int Get_d_gold(AnsBuyItem value)
	{
		if (value != null)
		{
			return value.d_gold;
		}
		return 0;
	}
	
	public static int Get_c_gold(AnsBuyItem value)
	{
		if (value != null)
		{
			return value.c_gold;
		}
		return 0;
	}
	
	public static int Get_d_cash(AnsBuyItem value)
	{
		if (value != null)
		{
			return value.d_cash;
		}
		return 0;
	}
	
	public static int Get_c_cash(AnsBuyItem value)
	{
		if (value != null)
		{
			return value.c_cash;
		}
		return 0;
	}
	
	public static Data.Item Get_iData(AnsBuyItem value)
	{
		if (value != null)
		{
			return value.iData;
		}
		return null;
	}
	
	public static string Get_AchievementID(AnsBuyItem value)
	{
		if (value != null)
		{
			return value.AchievementID;
		}
		return null;
	}
	
	public static int Get_AchievementType(AnsBuyItem value)
	{
		if (value != null)
		{
			return value.AchievementType;
		}
		return 0;
	}
	
	public static int Get_AchievementVal(AnsBuyItem value)
	{
		if (value != null)
		{
			return value.AchievementVal;
		}
		return 0;
	}
	
	#endregion // 생성자들 (constructors)
	
	#region Json 관련 함수들 (Json functions)
	
	/// <summary>
	/// Json 포맷의 문자열로부터 이 객체를 초기화한다 (Initialize this object from Json-text)
	/// </summary>
	public static AnsBuyItem Parse(string jsonText)
	{
		// The literal text "null" is treated like empty input and produces no object.
		if (string.IsNullOrEmpty(jsonText) == true || jsonText == "null")
		{
			return null;
		}
		
		//--------------------------------------------------
		// AnsBuyItem Object를 생성한다.
		//--------------------------------------------------
		AnsBuyItem newVal = new AnsBuyItem();
		
		// A false result from Load is ignored, so unparsable text still returns an instance
		// carrying the error code and message.
		newVal.Load(jsonText);
		
		return newVal;
	}
	
	/// <summary>
	/// Json 포맷의 문자열로부터 이 객체를 초기화한다 (Initialize this object from Json-text)
	/// </summary>
	public static AnsBuyItem Parse(JObject json)
	{
		// A null JObject gives null. Otherwise the object is loaded into a fresh, cleared
		// instance.
		if (json == null)
		{
			return null;
		}
		
		//--------------------------------------------------
		// AnsBuyItem Object를 생성한다.
		//--------------------------------------------------
		AnsBuyItem newVal = new AnsBuyItem();
		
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
		d_gold = 0;
		c_gold = 0;
		d_cash = 0;
		c_cash = 0;
		iData = null;
		AchievementID = null;
		AchievementType = 0;
		AchievementVal = 0;
	}
	
	/// <summary>
	/// Json-text로부터 AnsBuyItem Object를 로드한다
	/// </summary>
	public bool Load(string jsonText)
	{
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
			// Throws on malformed text or on valid JSON that is not an object, such as an array.
			json = JObject.Parse(jsonText);
		}
		catch (System.Exception e)
		{
			// No exception escapes. The warning is logged and json stays null, which makes the
			// following Load log a second warning and return false.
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
		if (json == null)
		{
			UnityEngine.Debug.LogWarning("AnsBuyItem.Load : Cannot load JObject(null)!");
			return false;
		}
		
		// Only top-level properties are examined. Keys not named in the switch are ignored, and
		// keys not present leave their fields as they were.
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
					case "d_gold":
						d_gold = JsonClassUtil.ToInteger(pValue);
						break;
					case "c_gold":
						c_gold = JsonClassUtil.ToInteger(pValue);
						break;
					case "d_cash":
						d_cash = JsonClassUtil.ToInteger(pValue);
						break;
					case "c_cash":
						c_cash = JsonClassUtil.ToInteger(pValue);
						break;
					case "iData":
						// A value that is not a JSON object reaches Data.Item.Parse as null
						// through the as cast. The field is overwritten with that call's result
						// rather than merged into the old Item.
						iData = Data.Item.Parse(pValue as JObject);
						break;
					case "AchievementID":
						AchievementID = JsonClassUtil.ToString(pValue);
						break;
					case "AchievementType":
						AchievementType = JsonClassUtil.ToInteger(pValue);
						break;
					case "AchievementVal":
						AchievementVal = JsonClassUtil.ToInteger(pValue);
						break;
				}
			}
		}
		
		// Returns true for any non-null JObject, even one matching no key.
		return true;
	}
	
	/// <summary>
	/// 이 객체를 json문자열로 변환한다
	/// </summary>
	public string Store()
	{
		// Compact text with no indentation.
		return Store(Newtonsoft.Json.Formatting.None);
	}
	/// <summary>
	/// 이 객체를 json문자열로 변환한다
	/// </summary>
	public string Store(Newtonsoft.Json.Formatting formatting)
	{
		string jsonText = null;
		
		JObject obj = ToJObject();
		// A null JObject from a failed build becomes a null string.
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
		
		// With iData null, the item is stored as a JSON null and the other fields are kept.
		try
		{
			json = new JObject();
			
			json.Add("msgCode", msgCode);
			json.Add("msgStr", msgStr);
			json.Add("d_gold", d_gold);
			json.Add("c_gold", c_gold);
			json.Add("d_cash", d_cash);
			json.Add("c_cash", c_cash);
			json.Add("iData", iData == null ? null : iData.ToJObject());
			json.Add("AchievementID", AchievementID);
			json.Add("AchievementType", AchievementType);
			json.Add("AchievementVal", AchievementVal);
		}
		catch
		{
			// Any exception while adding discards the partial object.
			return null;
		}
		
		return json;
	}
	
	/// <summary>
	/// 복사 대입
	/// </summary>
	public bool CopyFrom(object value)
	{
		// A null or differently typed value returns false.
		if (value is AnsBuyItem)
		{
			return CopyFrom((AnsBuyItem)value);
		}
		return false;
	}
	/// <summary>
	/// 복사 대입
	/// </summary>
	public bool CopyFrom(AnsBuyItem value)
	{
		if (value == null)
		{
			return false;
		}
		
		// Value fields and the msgStr reference are assigned directly.
		msgCode = value.msgCode;
		msgStr = value.msgStr;
		d_gold = value.d_gold;
		c_gold = value.c_gold;
		d_cash = value.d_cash;
		c_cash = value.c_cash;
		// Copying into the existing Item happens only when iData is non-null and an IJsonClass.
		// Otherwise iData takes the source's reference, so both messages then point at the same
		// Item or both hold null.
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
		// The achievement fields are copied after the item, straight from the source.
		AchievementID = value.AchievementID;
		AchievementType = value.AchievementType;
		AchievementVal = value.AchievementVal;
		
		// Every non-null source leads here.
		return true;
	}
	
	#endregion // Json 관련 함수들 (Json functions)
	
}

}
