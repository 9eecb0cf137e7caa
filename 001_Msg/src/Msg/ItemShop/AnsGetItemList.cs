/*
 * Represents an item-list reply of a result code, an ItemMap and a message, convertible between
 * JSON text, a JObject and instances. Load walks the object's properties, reading scalars through
 * JsonClassUtil and handing the iDataMap value to the ItemMap's own Load. ToJObject rebuilds JSON
 * from the fields, with the map written by its Store. On unparseable text Parse still returns an
 * instance, carrying msgCode -7296 and a formatted error message.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Data;

namespace Msg.ItemShop
{
	[System.Serializable]
	public class AnsGetItemList : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsGetItemList";
		
		public int msgCode;
		public ItemMap iDataMap;
		public string msgStr;
		
	#region Structors
		
		public AnsGetItemList() 
		{ 
			Clear(); 
		}
		
		public AnsGetItemList(int msgCode, ItemMap iDataMap, string msgStr) 
		{
			this.msgCode = msgCode;
			this.iDataMap = iDataMap;
			this.msgStr = msgStr;
		}
		
	#endregion
		
	#region IJsonClass
		
		public string GetClassName() { return ClassName; }
		
		public static int Get_msgCode(AnsGetItemList value) { return (value == null) ? 0 : value.msgCode; }
		public static ItemMap Get_iDataMap(AnsGetItemList value) { return (value == null) ? null : value.iDataMap; }
		public static string Get_msgStr(AnsGetItemList value) { return (value == null) ? null : value.msgStr; }
		
		public static AnsGetItemList Parse(string jsonText)
		{
			// Null is returned only for empty text or "null"; everything else produces an
			// instance.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			AnsGetItemList value = new AnsGetItemList();
			value.Load(jsonText);
			return value;
		}
		
		public static AnsGetItemList Parse(JObject json) 
		{
			if (json == null) return null;
			AnsGetItemList value = new AnsGetItemList();
			value.Load(json); 
			return value;
		}
		
		public void Clear()
		{

			msgCode = 0;
			iDataMap = null;
			msgStr = null;
		}
		
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
				
			JObject obj = null;
			try { obj = JObject.Parse(jsonText); } 
			catch (System.Exception e) 
			{
				// Because Load(null) follows, this call returns false after a second warning, but
				// the error code and message stay set.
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
				Debug.LogWarning("AnsGetItemList.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Properties are matched by name, so their order in the JSON doesn't matter; unknown
			// names are ignored and absent ones leave the field as it was.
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
			    		// An ItemMap is made only if none is held, so a reused instance passes new
			    		// data to its existing map; a value that is neither object nor array
			    		// leaves an empty map behind.
			    		case "iDataMap": 
			    			if (iDataMap == null) iDataMap = new ItemMap(); 
			    			if (token1 is JObject) iDataMap.Load(token1 as JObject); 
			    			else if (token1 is JArray) iDataMap.Load(token1 as JArray); 
			    			break;
			    		case "msgStr": msgStr = JsonClassUtil.ToString(token1); break;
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
		/// If building throws, the result is null rather than a partial object. A null map is left
		/// out.
		/// </summary>
		public JObject ToJObject() 
		{
			JObject jobj = null;
			try
			{
				jobj = new JObject();
				jobj.Add("msgCode", msgCode);
				if (iDataMap != null) jobj.Add("iDataMap", iDataMap.Store());
				jobj.Add("msgStr", msgStr);
			}
			catch { return null; }
			return jobj; 
		} 

		public bool CopyFrom(object value)
		{
			if (value is AnsGetItemList) return CopyFrom((AnsGetItemList)value);
			return false;
		}

		public bool CopyFrom(AnsGetItemList value)
		{
			if (value == null) return false;

			msgCode = value.msgCode;
			// The existing map receives a copy only if it is non-null and implements IJsonClass;
			// otherwise the field is pointed at the source's map and the two replies share it.
			if (iDataMap is IJsonClass) { if (iDataMap == null) iDataMap = new ItemMap(); (iDataMap as IJsonClass).CopyFrom(value.iDataMap); }
			else iDataMap = value.iDataMap;
			msgStr = value.msgStr;
			return true;
		}
	#endregion
	}
}
