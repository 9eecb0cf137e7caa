using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Linq;

namespace Msg.User {
	/// <summary>
	/// Reply to a push-notification settings change; it carries a result code and message text.
	/// </summary>
	[Serializable]
	public class AnsPushConfig : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsPushConfig";
		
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
		public AnsPushConfig()
		{
			// Clear sets msgCode to 0 and msgStr to null until data is loaded.
			Clear();
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public AnsPushConfig(int msgCode,string msgStr)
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
		public static int Get_msgCode(AnsPushConfig value)
		{
			return (value != null ? value.msgCode : default(int));
		}
		
		/// <summary>
		/// 메시지 얻기
		/// </summary>
		public static string Get_msgStr(AnsPushConfig value)
		{
			// Returns null both for a null reply and for a reply with no message.
			return (value != null ? value.msgStr : default(string));
		}
		
		/// <summary>
		/// Parse<br />
		/// {AnsPushConfig Document} -> {object AnsPushConfig}
		/// </summary>
		public static AnsPushConfig Parse(string jsonText)
		{
			// Empty input or the text "null" gives null; other text always gives a reply object.
			if(!string.IsNullOrEmpty(jsonText) && jsonText != "null")
			{
				AnsPushConfig newAnsPushConfig = new AnsPushConfig();
				// The Load result is ignored; a parse failure shows up as code -7296 in the
				// returned reply.
				newAnsPushConfig.Load(jsonText);
				return newAnsPushConfig;
			}
			
			return null;
		}
		
		/// <summary>
		/// Parse<br />
		/// {JObject Document} -> {object AnsPushConfig}
		/// </summary>
		public static AnsPushConfig Parse(JObject json)
		{
			if(json != null)
			{
				AnsPushConfig newAnsPushConfig = new AnsPushConfig();
				newAnsPushConfig.Load(json);
				return newAnsPushConfig;
			}
			
			return null;
		}
		#endregion // Static
		
		#region Method
		/// <summary>
		/// 초기화<br />
		/// {object AnsPushConfig} -> {}
		/// </summary>
		public void Clear()
		{
			msgCode = default(int);
			msgStr = default(string);
		}
		
		/// <summary>
		/// Load<br />
		/// {AnsPushConfig Document} -> {object AnsPushConfig}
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
				// Bad JSON sets code -7296 and the localized common error text, so callers
				// checking msgCode see a failure.
				msgCode = -7296;
				// The COMMON_ERROR_MSG script is formatted with the code as its single argument.
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", new object[]{msgCode});
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			
			// After a parse failure json is null, so this logs a warning and returns false; the
			// error fields remain.
			return Load(json);
		}
		
		/// <summary>
		/// Load<br />
		/// {JObject Document} -> {object AnsPushConfig}
		/// </summary>
		public bool Load(JObject json)
		{
			if(json == null)
			{
				UnityEngine.Debug.LogWarning("AnsPushConfig.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Unknown keys are skipped; if a key repeats, the last occurrence is kept.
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
			
			// Returns true for any non-null object, even one without msgCode or msgStr.
			return true;
		}
		
		/// <summary>
		/// Store<br />
		/// {object AnsPushConfig} -> {AnsPushConfig Document}
		/// </summary>
		public string Store()
		{
			return Store(Formatting.None);
		}
		
		/// <summary>
		/// Store<br />
		/// {object AnsPushConfig} -> {AnsPushConfig Document}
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
		/// {object AnsPushConfig} -> {JObject Document}
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			
			try
			{
				json = new JObject();
									
				json.Add("msgCode", msgCode);
				json.Add("msgStr", msgStr);
			}
			catch
			{
				// Any failure while building gives null, which Store returns as a null string.
				return null;
			}
			
			return json;
		}
		
		// IMPLEMENT IJsonClass
		/// <summary>
		/// Copy Data from Target<br />
		/// {target AnsPushConfig} -> {AnsPushConfig}
		/// </summary>
		public bool CopyFrom(object value)
		{
			if(value is AnsPushConfig) return CopyFrom((AnsPushConfig)value);
			return false;
		}
		
		/// <summary>
		/// Copy Data from Target<br />
		/// {target AnsPushConfig} -> {AnsPushConfig}
		/// </summary>
		public bool CopyFrom(AnsPushConfig value)
		{
			if(value == null) return false;

			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;

			return true;
		}
		#endregion // Method
	}
}
