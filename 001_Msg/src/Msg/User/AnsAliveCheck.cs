using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Linq;

namespace Msg.User {
	/// <summary>
	/// Reply to a connection check; it carries a result code and message text.
	/// </summary>
	[Serializable]
	public class AnsAliveCheck : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsAliveCheck";
		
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
		public AnsAliveCheck()
		{
			// Clear sets msgCode to 0 and msgStr to null before any data is loaded.
			Clear();
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public AnsAliveCheck(int msgCode,string msgStr)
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
		public static int Get_msgCode(AnsAliveCheck value)
		{
			return (value != null ? value.msgCode : default(int));
		}
		
		/// <summary>
		/// 메시지 얻기
		/// </summary>
		public static string Get_msgStr(AnsAliveCheck value)
		{
			// Returns null both for a null reply and for a reply with no message.
			return (value != null ? value.msgStr : default(string));
		}
		
		/// <summary>
		/// Parse<br />
		/// {AnsAliveCheck Document} -> {object AnsAliveCheck}
		/// </summary>
		public static AnsAliveCheck Parse(string jsonText)
		{
			// Empty input or the text "null" gives null; any other text gives a reply object, even
			// on a parse error.
			if(!string.IsNullOrEmpty(jsonText) && jsonText != "null")
			{
				AnsAliveCheck newAnsAliveCheck = new AnsAliveCheck();
				// The Load result is ignored; bad JSON still yields a reply carrying the -7296
				// error code.
				newAnsAliveCheck.Load(jsonText);
				return newAnsAliveCheck;
			}
			
			return null;
		}
		
		/// <summary>
		/// Parse<br />
		/// {JObject Document} -> {object AnsAliveCheck}
		/// </summary>
		public static AnsAliveCheck Parse(JObject json)
		{
			if(json != null)
			{
				AnsAliveCheck newAnsAliveCheck = new AnsAliveCheck();
				newAnsAliveCheck.Load(json);
				return newAnsAliveCheck;
			}
			
			return null;
		}
		#endregion // Static
		
		#region Method
		/// <summary>
		/// 초기화<br />
		/// {object AnsAliveCheck} -> {}
		/// </summary>
		public void Clear()
		{
			msgCode = default(int);
			msgStr = default(string);
		}
		
		/// <summary>
		/// Load<br />
		/// {AnsAliveCheck Document} -> {object AnsAliveCheck}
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
				// On bad JSON the reply takes code -7296 and the localized common error text, so
				// it does not look like a success with code 0.
				msgCode = -7296;
				// The COMMON_ERROR_MSG script is formatted with the code as its only argument.
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", new object[]{msgCode});
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			
			// json is null after a parse failure, so this logs a second warning and returns false
			// while keeping the error fields.
			return Load(json);
		}
		
		/// <summary>
		/// Load<br />
		/// {JObject Document} -> {object AnsAliveCheck}
		/// </summary>
		public bool Load(JObject json)
		{
			if(json == null)
			{
				UnityEngine.Debug.LogWarning("AnsAliveCheck.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Unknown properties are skipped; if a name repeats, the later value overwrites the
			// earlier one.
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
			
			// Returns true even if no known key was found; the fields then keep their earlier
			// values.
			return true;
		}
		
		/// <summary>
		/// Store<br />
		/// {object AnsAliveCheck} -> {AnsAliveCheck Document}
		/// </summary>
		public string Store()
		{
			return Store(Formatting.None);
		}
		
		/// <summary>
		/// Store<br />
		/// {object AnsAliveCheck} -> {AnsAliveCheck Document}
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
		/// {object AnsAliveCheck} -> {JObject Document}
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			
			try
			{
				json = new JObject();
									
				json.Add("msgCode", msgCode);
				// A null msgStr is written as a JSON null value.
				json.Add("msgStr", msgStr);
			}
			catch
			{
				// Any failure while building gives null, so Store returns null.
				return null;
			}
			
			return json;
		}
		
		// IMPLEMENT IJsonClass
		/// <summary>
		/// Copy Data from Target<br />
		/// {target AnsAliveCheck} -> {AnsAliveCheck}
		/// </summary>
		public bool CopyFrom(object value)
		{
			if(value is AnsAliveCheck) return CopyFrom((AnsAliveCheck)value);
			return false;
		}
		
		/// <summary>
		/// Copy Data from Target<br />
		/// {target AnsAliveCheck} -> {AnsAliveCheck}
		/// </summary>
		public bool CopyFrom(AnsAliveCheck value)
		{
			if(value == null) return false;

			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;

			return true;
		}
		#endregion // Method
	}
}
