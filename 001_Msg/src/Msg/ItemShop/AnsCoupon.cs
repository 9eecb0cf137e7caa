/*
 * Carries a coupon reply, made of a result code, a message, a title and a Mail2Map, and converts
 * it to and from JSON. Parse builds a cleared instance and gives its input to Load, which matches
 * property names and passes the nested map value to the Mail2Map's own Load. ToJObject writes the
 * map back through its Store. Text that fails to parse still produces an instance, marked with
 * msgCode -7296 and a common error message.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Data;

namespace Msg.ItemShop
{
	[System.Serializable]
	public class AnsCoupon : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsCoupon";
		
		public int msgCode;
		public string msgStr;
		public string title;
		public Mail2Map mDataMap;
		
	#region Structors
		
		public AnsCoupon() 
		{ 
			Clear(); 
		}
		
		public AnsCoupon(int msgCode, string msgStr, string title, Mail2Map mDataMap) 
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.title = title;
			this.mDataMap = mDataMap;
		}
		
	#endregion
		
	#region IJsonClass
		
		public string GetClassName() { return ClassName; }
		
		public static int Get_msgCode(AnsCoupon value) { return (value == null) ? 0 : value.msgCode; }
		public static string Get_msgStr(AnsCoupon value) { return (value == null) ? null : value.msgStr; }
		public static string Get_title(AnsCoupon value) { return (value == null) ? null : value.title; }
		public static Mail2Map Get_mDataMap(AnsCoupon value) { return (value == null) ? null : value.mDataMap; }
		
		public static AnsCoupon Parse(string jsonText)
		{
			// Empty text or the word "null" gives null; all other input gives an instance.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			AnsCoupon value = new AnsCoupon();
			value.Load(jsonText);
			return value;
		}
		
		public static AnsCoupon Parse(JObject json) 
		{
			if (json == null) return null;
			AnsCoupon value = new AnsCoupon();
			value.Load(json); 
			return value;
		}
		
		public void Clear()
		{

			msgCode = 0;
			msgStr = null;
			title = null;
			mDataMap = null;
		}
		
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
				
			JObject obj = null;
			try { obj = JObject.Parse(jsonText); } 
			catch (System.Exception e) 
			{
				// The next step is Load(null), which logs again and returns false; the code and
				// message set here remain for callers to read.
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
				Debug.LogWarning(e.ToString());
			}
			return Load(obj as JObject);
		}
		
		public bool Load(JObject json)
		{
			if (json == null) 
			{
				Debug.LogWarning("AnsCoupon.Load : Cannot load JObject(null)!");
				return false;
			}
			
			foreach (JToken jt1 in json.Children())
			{
			    if (jt1 is JProperty)
			    {
			        JProperty prop = jt1 as JProperty;
			    	string propName = prop.Name;
			    	JToken token1 = prop.Value;
			    	switch (propName)
					{

			    		case "msgCode": msgCode = JsonClassUtil.ToInteger(token1); break;
			    		case "msgStr": msgStr = JsonClassUtil.ToString(token1); break;
			    		case "title": title = JsonClassUtil.ToString(token1); break;
			    		// A map is created the first time the property is seen and reused
			    		// afterwards, so a second Load hands its payload to the existing map. A
			    		// value that is neither an object nor an array, such as JSON null, still
			    		// leaves an empty new map in the field.
			    		case "mDataMap": 
			    			if (mDataMap == null) mDataMap = new Mail2Map(); 
			    			if (token1 is JObject) mDataMap.Load(token1 as JObject); 
			    			else if (token1 is JArray) mDataMap.Load(token1 as JArray); 
			    			break;
			    	}
			    }
			}
			return true;
		}

		public string Store() { return Store(Formatting.None); }
		public string Store(Formatting formatting)
		{
			string text = null;
			JObject jobj = ToJObject();
			if (jobj != null) text = jobj.ToString(formatting);
			return text;
		}

		/// <summary>
		/// An exception from any step is caught, and the whole result becomes null. A null map is
		/// left out.
		/// </summary>
		public JObject ToJObject() 
		{
			JObject jobj = null;
			try
			{
				jobj = new JObject();
				jobj.Add("msgCode", msgCode);
				jobj.Add("msgStr", msgStr);
				jobj.Add("title", title);
				if (mDataMap != null) jobj.Add("mDataMap", mDataMap.Store());
			}
			catch { return null; }
			return jobj; 
		} 

		public bool CopyFrom(object value)
		{
			if (value is AnsCoupon) return CopyFrom((AnsCoupon)value);
			return false;
		}

		public bool CopyFrom(AnsCoupon value)
		{
			if (value == null) return false;

			msgCode = value.msgCode;
			msgStr = value.msgStr;
			title = value.title;
			// When the current map exists and implements IJsonClass, the other reply's map is
			// copied into it and each reply keeps its own map. Otherwise, including when the
			// current map is null, the field takes the other map's reference and both replies
			// share it.
			if (mDataMap is IJsonClass) { if (mDataMap == null) mDataMap = new Mail2Map(); (mDataMap as IJsonClass).CopyFrom(value.mDataMap); }
			else mDataMap = value.mDataMap;
			return true;
		}
	#endregion
	}
}
