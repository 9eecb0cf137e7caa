using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Linq;

namespace Msg.User {
	/// <summary>
	/// Reply to agreeing to terms; it carries a result code and message text.
	/// </summary>
	[Serializable]
	public class AnsAgreeTerm : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsAgreeTerm";
		
		/// <summary>
		/// message code
		/// </summary>
		public int msgCode;
		
		/// <summary>
		/// message
		/// </summary>
		public string msgStr;
		
		// ----------------------------------------------------------------------
		
		private static Dictionary<string, int> dicFieldKeys;
		
		// ----------------------------------------------------------------------
		
		#region constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public AnsAgreeTerm()
		{
			// Clear sets msgCode to 0 and msgStr to null, so a new reply starts with no code.
			Clear();
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public AnsAgreeTerm(int msgCode,string msgStr)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
		}
		#endregion // constructor
		
		#region IJsonClass
		/// <summary>
		/// 클래스명 리턴
		/// </summary>
		public string GetClassName()
		{
			return ClassName;
		}
		#endregion // IJsonClass 
		
		#region Static
		/// <summary>
		/// 메시지 번호 얻기
		/// </summary>
		public static int Get_msgCode(AnsAgreeTerm value)
		{
			return (value != null ? value.msgCode : default(int));
		}
		
		/// <summary>
		/// 메시지 얻기
		/// </summary>
		public static string Get_msgStr(AnsAgreeTerm value)
		{
			// Returns null both for a null reply and for a reply with no message.
			return (value != null ? value.msgStr : default(string));
		}
		
		/// <summary>
		/// Parse<br />
		/// {AnsAgreeTerm Document} -> {object AnsAgreeTerm}
		/// </summary>
		public static AnsAgreeTerm Parse(string jsonText)
		{
			// Empty input or the text "null" gives null; any other text gives a reply object even
			// if it cannot be parsed.
			if(!string.IsNullOrEmpty(jsonText) && jsonText != "null")
			{
				AnsAgreeTerm newAnsAgreeTerm = new AnsAgreeTerm();
				// The Load result is ignored; on bad JSON the reply still carries the error code
				// set inside Load.
				newAnsAgreeTerm.Load(jsonText);
				return newAnsAgreeTerm;
			}
			
			return null;
		}
		
		/// <summary>
		/// Parse<br />
		/// {JObject Document} -> {object AnsAgreeTerm}
		/// </summary>
		public static AnsAgreeTerm Parse(JObject json)
		{
			if(json != null)
			{
				AnsAgreeTerm newAnsAgreeTerm = new AnsAgreeTerm();
				newAnsAgreeTerm.Load(json);
				return newAnsAgreeTerm;
			}
			
			return null;
		}
		#endregion // Static
		
		#region Method
		/// <summary>
		/// 초기화<br />
		/// {object AnsAgreeTerm} -> {}
		/// </summary>
		public void Clear()
		{
			msgCode = default(int);
			msgStr = default(string);
		}
		
		/// <summary>
		/// Load<br />
		/// {AnsAgreeTerm Document} -> {object AnsAgreeTerm}
		/// </summary>
		public bool Load(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			
			JObject json = null;
			
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch(Exception e)
			{
				// Bad JSON is reported as code -7296 with a localized common error text, so
				// callers see a failed reply instead of code 0.
				msgCode = -7296;
				// The code is passed as the single format argument of the COMMON_ERROR_MSG script.
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", new object[]{msgCode});
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			
			// After a parse failure json is null, so this call logs a warning and returns false
			// while keeping the error code above.
			return Load(json);
		}
		
		/// <summary>
		/// Load<br />
		/// {JObject Document} -> {object AnsAgreeTerm}
		/// </summary>
		public bool Load(JObject json)
		{
			if(json == null)
			{
				UnityEngine.Debug.LogWarning("AnsAgreeTerm.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Properties that are absent keep their current values; repeated names take the last
			// value.
			for(JToken jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				if(jToken is JProperty)
				{
					JProperty jProperty = jToken as JProperty;
					
					string name = jProperty.Name;
					JToken value = jProperty.Value;
					
					switch(name)
					{
						case "msgCode" : msgCode = JsonClassUtil.ToInteger(value); break;
						// A JSON null or missing msgStr leaves the value as JsonClassUtil.ToString
						// returns it, or unchanged if the key is absent.
						case "msgStr" : msgStr = JsonClassUtil.ToString(value); break;
					}
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Store<br />
		/// {object AnsAgreeTerm} -> {AnsAgreeTerm Document}
		/// </summary>
		public string Store()
		{
			return Store(Formatting.None);
		}
		
		/// <summary>
		/// Store<br />
		/// {object AnsAgreeTerm} -> {AnsAgreeTerm Document}
		/// </summary>
		public string Store(Formatting formatting)
		{
			string strPacket = null;
			
			JObject json = ToJObject();
			
			if(json != null)
			{
				strPacket = json.ToString(formatting);
			}
			
			return strPacket;
		}
		
		/// <summary>
		/// ToJObject<br />
		/// {object AnsAgreeTerm} -> {JObject Document}
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			
			try
			{
				json = new JObject();
									
				json.Add("msgCode", msgCode);
				// msgStr may be null here; it is written as a JSON null.
				json.Add("msgStr", msgStr);
			}
			catch
			{
				// Any failure while building gives null, and Store then returns null.
				return null;
			}
			
			return json;
		}
		
		// IMPLEMENT IJsonClass
		/// <summary>
		/// Copy Data from Target<br />
		/// {target AnsAgreeTerm} -> {AnsAgreeTerm}
		/// </summary>
		public bool CopyFrom(object value)
		{
			if(value is AnsAgreeTerm) return CopyFrom((AnsAgreeTerm)value);
			return false;
		}
		
		/// <summary>
		/// Copy Data from Target<br />
		/// {target AnsAgreeTerm} -> {AnsAgreeTerm}
		/// </summary>
		public bool CopyFrom(AnsAgreeTerm value)
		{
			if(value == null) return false;

			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;

			return true;
		}
		#endregion // Method
	}
}
