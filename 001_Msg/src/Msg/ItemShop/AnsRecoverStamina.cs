/*
 * Holds a reply with a result code, a message and four integer fields, and converts it between
 * JSON text, a JObject and other instances. Parse creates a cleared instance and passes its input
 * to Load, which assigns each field whose property name matches. ToJObject and Store write the six
 * fields under the same names, so a stored string uses the keys Load reads. Text that can't be
 * parsed comes back as an instance with msgCode -7296 and a common error message, not as null.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.ItemShop
{
	[System.Serializable]
	public class AnsRecoverStamina : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsRecoverStamina";
		
		public int msgCode;
		public string msgStr;
		public int d_cash;
		public int c_cash;
		public int c_stamina;
		public int d_cnt;
		
	#region Structors
		
		public AnsRecoverStamina() 
		{ 
			Clear(); 
		}
		
		public AnsRecoverStamina(int msgCode, string msgStr, int d_cash, int c_cash, int c_stamina, int d_cnt) 
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.d_cash = d_cash;
			this.c_cash = c_cash;
			this.c_stamina = c_stamina;
			this.d_cnt = d_cnt;
		}
		
	#endregion
		
	#region IJsonClass
		
		public string GetClassName() { return ClassName; }
		
		/// <summary>
		/// Reading through these getters avoids a null check: a null reply gives 0 or null.
		/// </summary>
		public static int Get_msgCode(AnsRecoverStamina value) { return (value == null) ? 0 : value.msgCode; }
		public static string Get_msgStr(AnsRecoverStamina value) { return (value == null) ? null : value.msgStr; }
		public static int Get_d_cash(AnsRecoverStamina value) { return (value == null) ? 0 : value.d_cash; }
		public static int Get_c_cash(AnsRecoverStamina value) { return (value == null) ? 0 : value.c_cash; }
		public static int Get_c_stamina(AnsRecoverStamina value) { return (value == null) ? 0 : value.c_stamina; }
		public static int Get_d_cnt(AnsRecoverStamina value) { return (value == null) ? 0 : value.d_cnt; }
		
		public static AnsRecoverStamina Parse(string jsonText)
		{
			// Empty text and "null" both give null; any other text yields an instance.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			AnsRecoverStamina value = new AnsRecoverStamina();
			value.Load(jsonText);
			return value;
		}
		
		public static AnsRecoverStamina Parse(JObject json) 
		{
			if (json == null) return null;
			AnsRecoverStamina value = new AnsRecoverStamina();
			value.Load(json); 
			return value;
		}
		
		public void Clear()
		{

			msgCode = 0;
			msgStr = null;
			d_cash = 0;
			c_cash = 0;
			c_stamina = 0;
			d_cnt = 0;
		}
		
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
				
			JObject obj = null;
			try { obj = JObject.Parse(jsonText); } 
			catch (System.Exception e) 
			{
				// Load(null) runs afterwards, warning and returning false, so the failure shows
				// only through the return value and these fields.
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
				Debug.LogWarning("AnsRecoverStamina.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Unrecognised names are ignored and missing ones leave their fields untouched,
			// because nothing is cleared before the loop; {"d_cnt":2} changes d_cnt alone.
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
			    		case "c_stamina": c_stamina = JsonClassUtil.ToInteger(token1); break;
			    		case "d_cnt": d_cnt = JsonClassUtil.ToInteger(token1); break;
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
			// If any Add throws, null is returned instead of a partly built object, and Store
			// turns that into null text.
			JObject jobj = null;
			try
			{
				jobj = new JObject();
				jobj.Add("msgCode", msgCode);
				jobj.Add("msgStr", msgStr);
				jobj.Add("d_cash", d_cash);
				jobj.Add("c_cash", c_cash);
				jobj.Add("c_stamina", c_stamina);
				jobj.Add("d_cnt", d_cnt);
			}
			catch { return null; }
			return jobj; 
		} 

		public bool CopyFrom(object value)
		{
			// Arguments that are null or of another type make this return false without touching
			// any field.
			if (value is AnsRecoverStamina) return CopyFrom((AnsRecoverStamina)value);
			return false;
		}

		public bool CopyFrom(AnsRecoverStamina value)
		{
			if (value == null) return false;

			// Six assignments copy everything; none of the fields is a mutable object, so the
			// replies stay independent afterwards.
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			d_cash = value.d_cash;
			c_cash = value.c_cash;
			c_stamina = value.c_stamina;
			d_cnt = value.d_cnt;
			return true;
		}
	#endregion
	}
}
