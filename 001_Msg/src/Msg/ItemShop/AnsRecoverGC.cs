/*
 * Represents a reply with a result code, a message and three integer fields, and moves it between
 * JSON text, a JObject and other instances. Load reads each matching property through
 * JsonClassUtil, while ToJObject and Store emit the same five names. CopyFrom copies all five
 * fields from another reply. A parse failure is reported inside the instance, as msgCode -7296
 * with a formatted error message, rather than by Parse returning null.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.ItemShop
{
	[System.Serializable]
	public class AnsRecoverGC : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsRecoverGC";
		
		public int msgCode;
		public string msgStr;
		public int d_cash;
		public int c_cash;
		public int c_gc;
		
	#region Structors
		
		public AnsRecoverGC() 
		{ 
			Clear(); 
		}
		
		public AnsRecoverGC(int msgCode, string msgStr, int d_cash, int c_cash, int c_gc) 
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.d_cash = d_cash;
			this.c_cash = c_cash;
			this.c_gc = c_gc;
		}
		
	#endregion
		
	#region IJsonClass
		
		public string GetClassName() { return ClassName; }
		
		/// <summary>
		/// The getters return 0 or null for a null reply instead of throwing.
		/// </summary>
		public static int Get_msgCode(AnsRecoverGC value) { return (value == null) ? 0 : value.msgCode; }
		public static string Get_msgStr(AnsRecoverGC value) { return (value == null) ? null : value.msgStr; }
		public static int Get_d_cash(AnsRecoverGC value) { return (value == null) ? 0 : value.d_cash; }
		public static int Get_c_cash(AnsRecoverGC value) { return (value == null) ? 0 : value.c_cash; }
		public static int Get_c_gc(AnsRecoverGC value) { return (value == null) ? 0 : value.c_gc; }
		
		public static AnsRecoverGC Parse(string jsonText)
		{
			// Only empty text or "null" returns null here; any other string, valid or not, gives
			// an instance.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			AnsRecoverGC value = new AnsRecoverGC();
			value.Load(jsonText);
			return value;
		}
		
		public static AnsRecoverGC Parse(JObject json) 
		{
			if (json == null) return null;
			AnsRecoverGC value = new AnsRecoverGC();
			value.Load(json); 
			return value;
		}
		
		public void Clear()
		{

			msgCode = 0;
			msgStr = null;
			d_cash = 0;
			c_cash = 0;
			c_gc = 0;
		}
		
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
				
			JObject obj = null;
			try { obj = JObject.Parse(jsonText); } 
			catch (System.Exception e) 
			{
				// Since obj is still null, the following Load call logs a warning and returns
				// false, and these two fields report the failure.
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
				Debug.LogWarning("AnsRecoverGC.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// A property missing from the JSON leaves its field unchanged, since the fields aren't
			// cleared first; with {"c_gc":5} only c_gc changes.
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
			    		case "d_cash": d_cash = JsonClassUtil.ToInteger(token1); break;
			    		case "c_cash": c_cash = JsonClassUtil.ToInteger(token1); break;
			    		case "c_gc": c_gc = JsonClassUtil.ToInteger(token1); break;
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

		public JObject ToJObject() 
		{
			// Any exception while building returns null, and Store then returns null text too.
			JObject jobj = null;
			try
			{
				jobj = new JObject();
				jobj.Add("msgCode", msgCode);
				jobj.Add("msgStr", msgStr);
				jobj.Add("d_cash", d_cash);
				jobj.Add("c_cash", c_cash);
				jobj.Add("c_gc", c_gc);
			}
			catch { return null; }
			return jobj; 
		} 

		public bool CopyFrom(object value)
		{
			if (value is AnsRecoverGC) return CopyFrom((AnsRecoverGC)value);
			return false;
		}

		public bool CopyFrom(AnsRecoverGC value)
		{
			// A null source returns false and leaves every field as it was.
			if (value == null) return false;

			msgCode = value.msgCode;
			msgStr = value.msgStr;
			d_cash = value.d_cash;
			c_cash = value.c_cash;
			c_gc = value.c_gc;
			return true;
		}
	#endregion
	}
}
