using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Linq;

namespace Msg.User {
	/// <summary>
	/// Reply to a language change; it carries a result code and message text.
	/// </summary>
	[Serializable]
	public class AnsChangeLanguage : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsChangeLanguage";
		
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
		public AnsChangeLanguage()
		{
			// Clear sets msgCode to 0 and msgStr to null, so an unloaded reply has no code.
			Clear();
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public AnsChangeLanguage(int msgCode,string msgStr)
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
		public static int Get_msgCode(AnsChangeLanguage value)
		{
			return (value != null ? value.msgCode : default(int));
		}
		
		/// <summary>
		/// 메시지 얻기
		/// </summary>
		public static string Get_msgStr(AnsChangeLanguage value)
		{
			// Returns null both for a null reply and for a reply with no message.
			return (value != null ? value.msgStr : default(string));
		}
		
		/// <summary>
		/// Parse<br />
		/// {AnsChangeLanguage Document} -> {object AnsChangeLanguage}
		/// </summary>
		public static AnsChangeLanguage Parse(string jsonText)
		{
			// Empty input or the text "null" gives null; any other text gives a reply object, even
			// when parsing fails.
			if(!string.IsNullOrEmpty(jsonText) && jsonText != "null")
			{
				AnsChangeLanguage newAnsChangeLanguage = new AnsChangeLanguage();
				// The Load result is ignored; on bad JSON the reply holds the -7296 error code
				// instead of being null.
				newAnsChangeLanguage.Load(jsonText);
				return newAnsChangeLanguage;
			}
			
			return null;
		}
		
		/// <summary>
		/// Parse<br />
		/// {JObject Document} -> {object AnsChangeLanguage}
		/// </summary>
		public static AnsChangeLanguage Parse(JObject json)
		{
			if(json != null)
			{
				AnsChangeLanguage newAnsChangeLanguage = new AnsChangeLanguage();
				newAnsChangeLanguage.Load(json);
				return newAnsChangeLanguage;
			}
			
			return null;
		}
		#endregion // Static
		
		#region Method
		/// <summary>
		/// 초기화<br />
		/// {object AnsChangeLanguage} -> {}
		/// </summary>
		public void Clear()
		{
			msgCode = default(int);
			msgStr = default(string);
		}
		
		/// <summary>
		/// Load<br />
		/// {AnsChangeLanguage Document} -> {object AnsChangeLanguage}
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
				// Unreadable JSON is turned into code -7296 with the localized common error text,
				// so a reply never reads as a silent success.
				msgCode = -7296;
				// The code is the only argument used to format the COMMON_ERROR_MSG script.
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", new object[]{msgCode});
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			
			// With json null after a failure, this logs again and returns false; the error code
			// set above stays in place.
			return Load(json);
		}
		
		/// <summary>
		/// Load<br />
		/// {JObject Document} -> {object AnsChangeLanguage}
		/// </summary>
		public bool Load(JObject json)
		{
			if(json == null)
			{
				UnityEngine.Debug.LogWarning("AnsChangeLanguage.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Keys missing from the document keep their values; repeated keys are applied in
			// order, so the last one wins.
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
						case "msgStr" : msgStr = JsonClassUtil.ToString(value); break;
					}
				}
			}
			
			// Returns true whenever json is non-null, even if it holds none of the expected keys.
			return true;
		}
		
		/// <summary>
		/// Store<br />
		/// {object AnsChangeLanguage} -> {AnsChangeLanguage Document}
		/// </summary>
		public string Store()
		{
			return Store(Formatting.None);
		}
		
		/// <summary>
		/// Store<br />
		/// {object AnsChangeLanguage} -> {AnsChangeLanguage Document}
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
		/// {object AnsChangeLanguage} -> {JObject Document}
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			
			try
			{
				json = new JObject();
									
				json.Add("msgCode", msgCode);
				// A null msgStr is written as a JSON null.
				json.Add("msgStr", msgStr);
			}
			catch
			{
				// Any failure while building returns null, and Store passes that on as a null
				// string.
				return null;
			}
			
			return json;
		}
		
		// IMPLEMENT IJsonClass
		/// <summary>
		/// Copy Data from Target<br />
		/// {target AnsChangeLanguage} -> {AnsChangeLanguage}
		/// </summary>
		public bool CopyFrom(object value)
		{
			if(value is AnsChangeLanguage) return CopyFrom((AnsChangeLanguage)value);
			return false;
		}
		
		/// <summary>
		/// Copy Data from Target<br />
		/// {target AnsChangeLanguage} -> {AnsChangeLanguage}
		/// </summary>
		public bool CopyFrom(AnsChangeLanguage value)
		{
			if(value == null) return false;

			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;

			return true;
		}
		#endregion // Method
	}
}
