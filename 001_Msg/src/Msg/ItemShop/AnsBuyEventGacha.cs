/*
 * Carries an event gacha buy message as public fields: a message code and text, two integer counts
 * and three nested data maps. These are converted to and from JSON through Newtonsoft's JObject.
 * Text or a JObject enters through Parse or Load, and Load matches each top-level property name to
 * a field and delegates the maps to their own Load overloads. ToJObject builds an object with the
 * same seven keys that Load reads, Store renders it as text, and CopyFrom assigns another
 * message's fields onto this instance. The static Get_ readers accept a null message and then
 * return 0 or null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Data;

namespace Msg.ItemShop
{
/// <summary>
/// AnsBuyEventGacha
/// </summary>
[Serializable]
public class AnsBuyEventGacha : NullCheck, IJsonClass
{
	/// <summary>
	/// Hides the inherited ClassName, so GetClassName reports this constant.
	/// </summary>
	public new const string ClassName = "AnsBuyEventGacha";
	
	#region Json 변수이름들 (event gacha buy message)
	
	/// <summary>
	/// Zero after Clear. It is set from JSON, or to an error code when Load(string) cannot parse
	/// its text.
	/// </summary>
	public int msgCode;
	public string msgStr;
	public int d_cnt;
	public int c_cnt;
	/// <summary>
	/// Null until a Load sees the matching key, at which point an empty map is created and then
	/// filled.
	/// </summary>
	public Data.CardMap cDataMap;
	public Data.Mail2Map mDataMap;
	public Data.AchieveDataMap aDataMap;
	
	#endregion // Json 변수이름들 (event messages)
	
	#region 생성자들 (constructors)
	
	static Dictionary<string, int> __ClassInfo__ = null;	// only for this class
	
	// default constructor
	public AnsBuyEventGacha()
	{
		// Clear gives each field its default, so this constructor and Parse start from the same
		// state.
		Clear();
	}
	
	// full member fields constructor
	public AnsBuyEventGacha(int msgCode, string msgStr, int d_cnt, int c_cnt, Data.CardMap cDataMap, Data.Mail2Map mDataMap, Data.AchieveDataMap aDataMap)
	{
		this.msgCode = msgCode;
		this.msgStr = msgStr;
		this.d_cnt = d_cnt;
		this.c_cnt = c_cnt;
		this.cDataMap = cDataMap;
		this.mDataMap = mDataMap;
		this.aDataMap = aDataMap;
		
	}
	
	public string GetClassName()
	{
		return ClassName;
	}
	
	/// <summary>
	/// These readers spare the caller a null check: a null message gives 0 for numbers and null for
	/// references.
	/// </summary>
	public static int Get_msgCode(AnsBuyEventGacha value)
	{
		if (value != null)
		{
			return value.msgCode;
		}
		return 0;
	}
	
	public static string Get_msgStr(AnsBuyEventGacha value)
	{
		if (value != null)
		{
			return value.msgStr;
		}
		return null;
	}
	
	public static int Get_d_cnt(AnsBuyEventGacha value)
	{
		if (value != null)
		{
			return value.d_cnt;
		}
		return 0;
	}
	
	public static int Get_c_cnt(AnsBuyEventGacha value)
	{
		if (value != null)
		{
			return value.c_cnt;
		}
		return 0;
	}
	
	public static Data.CardMap Get_cDataMap(AnsBuyEventGacha value)
	{
		if (value != null)
		{
			return value.cDataMap;
		}
		return null;
	}
	
	public static Data.Mail2Map Get_mDataMap(AnsBuyEventGacha value)
	{
		if (value != null)
		{
			return value.mDataMap;
		}
		return null;
	}
	
	public static Data.AchieveDataMap Get_aDataMap(AnsBuyEventGacha value)
	{
		if (value != null)
		{
			return value.aDataMap;
		}
		return null;
	}
	
	#endregion // 생성자들 (constructors)
	
	#region Json 관련 함수들 (Json functions)
	
	/// <summary>
	/// Json 포맷의 문자열로부터 이 객체를 초기화한다 (Initialize this object from Json-text)
	/// </summary>
	public static AnsBuyEventGacha Parse(string jsonText)
	{
		// Null, empty or the text "null" returns null rather than an empty message.
		if (string.IsNullOrEmpty(jsonText) == true || jsonText == "null")
		{
			return null;
		}
		
		//--------------------------------------------------
		// AnsBuyEventGacha Object를 생성한다.
		//--------------------------------------------------
		AnsBuyEventGacha newVal = new AnsBuyEventGacha();
		
		// Load's false result is not checked, so malformed text still yields an object whose
		// msgCode and msgStr describe the parse error.
		newVal.Load(jsonText);
		
		return newVal;
	}
	
	/// <summary>
	/// Json 포맷의 문자열로부터 이 객체를 초기화한다 (Initialize this object from Json-text)
	/// </summary>
	public static AnsBuyEventGacha Parse(JObject json)
	{
		// A null JObject returns null, and any other object is loaded into a fresh, cleared
		// instance.
		if (json == null)
		{
			return null;
		}
		
		//--------------------------------------------------
		// AnsBuyEventGacha Object를 생성한다.
		//--------------------------------------------------
		AnsBuyEventGacha newVal = new AnsBuyEventGacha();
		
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
		cDataMap = null;
		mDataMap = null;
		aDataMap = null;
	}
	
	/// <summary>
	/// Json-text로부터 AnsBuyEventGacha Object를 로드한다
	/// </summary>
	public bool Load(string jsonText)
	{
		// A rejected string returns false without touching the fields, unlike a parse failure,
		// which writes the error code.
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
			// JObject.Parse throws on malformed text or when the text is not a JSON object, for
			// example a top-level array.
			json = JObject.Parse(jsonText);
		}
		catch (System.Exception e)
		{
			// The exception is logged, not rethrown. Because json stays null, the Load call below
			// logs a second warning and returns false.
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
			UnityEngine.Debug.LogWarning("AnsBuyEventGacha.Load : Cannot load JObject(null)!");
			return false;
		}
		
		// Walks only top-level properties, in document order. A key absent from the JSON keeps the
		// field's prior value, since nothing here clears the object first. For example, loading
		// {"c_cnt":2} into a message with d_cnt 5 leaves d_cnt at 5 and sets c_cnt to 2.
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
					case "cDataMap":
						// An existing map is reused and loaded in place. For a value that is
						// neither an object nor an array, such as JSON null, no Load is called on
						// the map.
						if (cDataMap == null)
						{
							cDataMap = new Data.CardMap();
						}
						if (pValue is JObject)
						{
							cDataMap.Load(pValue as JObject);
						}
						else if (pValue is JArray)
						{
							cDataMap.Load(pValue as JArray);
						}
						break;
					case "mDataMap":
						if (mDataMap == null)
						{
							mDataMap = new Data.Mail2Map();
						}
						if (pValue is JObject)
						{
							mDataMap.Load(pValue as JObject);
						}
						else if (pValue is JArray)
						{
							mDataMap.Load(pValue as JArray);
						}
						break;
					case "aDataMap":
						if (aDataMap == null)
						{
							aDataMap = new Data.AchieveDataMap();
						}
						if (pValue is JObject)
						{
							aDataMap.Load(pValue as JObject);
						}
						else if (pValue is JArray)
						{
							aDataMap.Load(pValue as JArray);
						}
						break;
				}
			}
		}
		
		// Returns true for any non-null JObject, even one with no recognised keys.
		return true;
	}
	
	/// <summary>
	/// 이 객체를 json문자열로 변환한다
	/// </summary>
	public string Store()
	{
		// Formatting.None produces compact single-line text.
		return Store(Newtonsoft.Json.Formatting.None);
	}
	/// <summary>
	/// 이 객체를 json문자열로 변환한다
	/// </summary>
	public string Store(Newtonsoft.Json.Formatting formatting)
	{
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
		
		// If any Add or a map's Store throws, the catch discards the partial object and returns
		// null, which Store passes on as null text.
		try
		{
			json = new JObject();
			
			json.Add("msgCode", msgCode);
			json.Add("msgStr", msgStr);
			json.Add("d_cnt", d_cnt);
			json.Add("c_cnt", c_cnt);
			json.Add("cDataMap", cDataMap.Store());
			json.Add("mDataMap", mDataMap.Store());
			json.Add("aDataMap", aDataMap.Store());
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
		// Anything that is not an AnsBuyEventGacha, including null, returns false without touching
		// this message.
		if (value is AnsBuyEventGacha)
		{
			return CopyFrom((AnsBuyEventGacha)value);
		}
		return false;
	}
	/// <summary>
	/// 복사 대입
	/// </summary>
	public bool CopyFrom(AnsBuyEventGacha value)
	{
		if (value == null)
		{
			return false;
		}
		
		msgCode = value.msgCode;
		msgStr = value.msgStr;
		d_cnt = value.d_cnt;
		c_cnt = value.c_cnt;
		// This branch needs the current map to be non-null and an IJsonClass, and then the source
		// is copied into the existing instance. Otherwise the reference is taken, so both messages
		// share the same map.
		if (cDataMap is IJsonClass)
		{
			//can cast
			if (cDataMap == null)
			{
				cDataMap = new Data.CardMap();
			}
			((IJsonClass)cDataMap).CopyFrom(value.cDataMap);
		}
		else
		{
			//cannot cast
			cDataMap = value.cDataMap;
		}
		if (mDataMap is IJsonClass)
		{
			//can cast
			if (mDataMap == null)
			{
				mDataMap = new Data.Mail2Map();
			}
			((IJsonClass)mDataMap).CopyFrom(value.mDataMap);
		}
		else
		{
			//cannot cast
			mDataMap = value.mDataMap;
		}
		if (aDataMap is IJsonClass)
		{
			//can cast
			if (aDataMap == null)
			{
				aDataMap = new Data.AchieveDataMap();
			}
			((IJsonClass)aDataMap).CopyFrom(value.aDataMap);
		}
		else
		{
			//cannot cast
			aDataMap = value.aDataMap;
		}
		
		// Reached for every non-null source.
		return true;
	}
	
	#endregion // Json 관련 함수들 (Json functions)
	
}

}
