/*
 * Holds a reply with a result code, a message and a charge code, and converts it between JSON
 * text, a JObject and other instances. Parse makes a cleared instance and passes its input to
 * Load, which sets only the fields whose property names match. ToJObject and Store write the same
 * three names back out. Unparseable text does not give a null result: the instance comes back
 * holding msgCode -7296 and a formatted common error message.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.ItemShop
{
	[System.Serializable]
	public class AnsCheckCashCharge : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsCheckCashCharge";
		
		public int msgCode;
		public string msgStr;
		public string charge_code;
		
	#region Structors
		
		public AnsCheckCashCharge() 
		{ 
			Clear(); 
		}
		
		public AnsCheckCashCharge(int msgCode, string msgStr, string charge_code) 
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.charge_code = charge_code;
		}
		
	#endregion
		
	#region IJsonClass
		
		public string GetClassName() { return ClassName; }
		
		/// <summary>
		/// These static getters read a field from a reply that may be null, yielding 0 or null
		/// rather than throwing.
		/// </summary>
		public static int Get_msgCode(AnsCheckCashCharge value) { return (value == null) ? 0 : value.msgCode; }
		public static string Get_msgStr(AnsCheckCashCharge value) { return (value == null) ? null : value.msgStr; }
		public static string Get_charge_code(AnsCheckCashCharge value) { return (value == null) ? null : value.charge_code; }
		
		public static AnsCheckCashCharge Parse(string jsonText)
		{
			// Only empty text or the literal "null" returns null; any other text yields an
			// instance, even when it fails to parse.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			AnsCheckCashCharge value = new AnsCheckCashCharge();
			value.Load(jsonText);
			return value;
		}
		
		public static AnsCheckCashCharge Parse(JObject json) 
		{
			if (json == null) return null;
			AnsCheckCashCharge value = new AnsCheckCashCharge();
			value.Load(json); 
			return value;
		}
		
		public void Clear()
		{

			msgCode = 0;
			msgStr = null;
			charge_code = null;
		}
		
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
				
			JObject obj = null;
			try { obj = JObject.Parse(jsonText); } 
			catch (System.Exception e) 
			{
				// Control then falls through to Load(null), which logs a second warning and
				// returns false, while the error code and message set here stay in the fields.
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
				Debug.LogWarning("AnsCheckCashCharge.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Unknown names are skipped, and fields missing from the JSON keep their old values
			// since Load never calls Clear: loading {"msgCode":1} into an instance whose
			// charge_code is "A" leaves "A".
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
			    		case "charge_code": charge_code = JsonClassUtil.ToString(token1); break;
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
				jobj.Add("charge_code", charge_code);
			}
			catch { return null; }
			return jobj; 
		} 

		public bool CopyFrom(object value)
		{
			if (value is AnsCheckCashCharge) return CopyFrom((AnsCheckCashCharge)value);
			return false;
		}

		public bool CopyFrom(AnsCheckCashCharge value)
		{
			if (value == null) return false;

			msgCode = value.msgCode;
			msgStr = value.msgStr;
			charge_code = value.charge_code;
			return true;
		}
	#endregion
	}
}
