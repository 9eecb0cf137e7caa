/*
 * Holds a reply of a result code, a message and four integer fields, and converts it to and from
 * JSON. Parse creates a zeroed instance and passes its input to Load, which sets each field whose
 * property name matches. ToJObject writes the same six names in declaration order, so Store output
 * uses the keys Load reads. Text that won't parse yields an instance holding msgCode -7296 and a
 * common error message rather than null.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.ItemShop
{
	[System.Serializable]
	public class AnsGoldCharge : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsGoldCharge";
		
		public int msgCode;
		public string msgStr;
		public int d_gold;
		public int c_gold;
		public int d_cash;
		public int c_cash;
		
	#region Structors
		
		public AnsGoldCharge() 
		{ 
			Clear(); 
		}
		
		public AnsGoldCharge(int msgCode, string msgStr, int d_gold, int c_gold, int d_cash, int c_cash) 
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.d_gold = d_gold;
			this.c_gold = c_gold;
			this.d_cash = d_cash;
			this.c_cash = c_cash;
		}
		
	#endregion
		
	#region IJsonClass
		
		public string GetClassName() { return ClassName; }
		
		/// <summary>
		/// Each static getter tolerates a null reply and then returns 0 or null.
		/// </summary>
		public static int Get_msgCode(AnsGoldCharge value) { return (value == null) ? 0 : value.msgCode; }
		public static string Get_msgStr(AnsGoldCharge value) { return (value == null) ? null : value.msgStr; }
		public static int Get_d_gold(AnsGoldCharge value) { return (value == null) ? 0 : value.d_gold; }
		public static int Get_c_gold(AnsGoldCharge value) { return (value == null) ? 0 : value.c_gold; }
		public static int Get_d_cash(AnsGoldCharge value) { return (value == null) ? 0 : value.d_cash; }
		public static int Get_c_cash(AnsGoldCharge value) { return (value == null) ? 0 : value.c_cash; }
		
		public static AnsGoldCharge Parse(string jsonText)
		{
			// Empty input or the literal "null" returns null without constructing anything.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			AnsGoldCharge value = new AnsGoldCharge();
			value.Load(jsonText);
			return value;
		}
		
		public static AnsGoldCharge Parse(JObject json) 
		{
			if (json == null) return null;
			AnsGoldCharge value = new AnsGoldCharge();
			value.Load(json); 
			return value;
		}
		
		public void Clear()
		{

			// The parameterless constructor relies on this reset, so every field starts at 0 or
			// null.
			msgCode = 0;
			msgStr = null;
			d_gold = 0;
			c_gold = 0;
			d_cash = 0;
			c_cash = 0;
		}
		
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
				
			JObject obj = null;
			try { obj = JObject.Parse(jsonText); } 
			catch (System.Exception e) 
			{
				// Execution continues into Load(null), which warns and returns false, leaving this
				// code and message in place.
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
				Debug.LogWarning("AnsGoldCharge.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Only names listed below are applied; others are skipped, and fields not present keep
			// whatever value they already had, because Clear isn't called first.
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
			    		case "d_gold": d_gold = JsonClassUtil.ToInteger(token1); break;
			    		case "c_gold": c_gold = JsonClassUtil.ToInteger(token1); break;
			    		case "d_cash": d_cash = JsonClassUtil.ToInteger(token1); break;
			    		case "c_cash": c_cash = JsonClassUtil.ToInteger(token1); break;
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
			JObject jobj = null;
			try
			{
				jobj = new JObject();
				jobj.Add("msgCode", msgCode);
				jobj.Add("msgStr", msgStr);
				jobj.Add("d_gold", d_gold);
				jobj.Add("c_gold", c_gold);
				jobj.Add("d_cash", d_cash);
				jobj.Add("c_cash", c_cash);
			}
			catch { return null; }
			return jobj; 
		} 

		public bool CopyFrom(object value)
		{
			// A null or differently typed argument returns false and changes nothing.
			if (value is AnsGoldCharge) return CopyFrom((AnsGoldCharge)value);
			return false;
		}

		public bool CopyFrom(AnsGoldCharge value)
		{
			if (value == null) return false;

			// Every field is an int or a string, so plain assignment is enough, and later changes
			// to one instance's fields never reach the other.
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			d_gold = value.d_gold;
			c_gold = value.c_gold;
			d_cash = value.d_cash;
			c_cash = value.c_cash;
			return true;
		}
	#endregion
	}
}
