using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Linq;

namespace Msg.User {
	/// <summary>
	/// Reply to registering a push token; it carries a result code and message text.
	/// </summary>
	[Serializable]
	public class AnsPushToken : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsPushToken";
		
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
		public AnsPushToken()
		{
			// Clear sets msgCode to 0 and msgStr to null as the starting state.
			Clear();
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public AnsPushToken(int msgCode,string msgStr)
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
		public static int Get_msgCode(AnsPushToken value)
		{
			return (value != null ? value.msgCode : default(int));
		}
		
		/// <summary>
		/// 메시지 얻기
		/// </summary>
		public static string Get_msgStr(AnsPushToken value)
		{
			// Returns null both for a null reply and for a reply with no message.
			return (value != null ? value.msgStr : default(string));
		}
		
		/// <summary>
		/// Parse<br />
		/// {AnsPushToken Document} -> {object AnsPushToken}
		/// </summary>
		public static AnsPushToken Parse(string jsonText)
		{
			// Empty input or the text "null" gives null; any other text yields a reply object.
			if(!string.IsNullOrEmpty(jsonText) && jsonText != "null")
			{
				AnsPushToken newAnsPushToken = new AnsPushToken();
				// The Load result is ignored; on bad JSON the returned reply carries code -7296.
				newAnsPushToken.Load(jsonText);
				return newAnsPushToken;
			}
			
			return null;
		}
		
		/// <summary>
		/// Parse<br />
		/// {JObject Document} -> {object AnsPushToken}
		/// </summary>
		public static AnsPushToken Parse(JObject json)
		{
			if(json != null)
			{
				AnsPushToken newAnsPushToken = new AnsPushToken();
				newAnsPushToken.Load(json);
				return newAnsPushToken;
			}
			
			return null;
		}
		#endregion // Static
		
		#region Method
		/// <summary>
		/// 초기화<br />
		/// {object AnsPushToken} -> {}
		/// </summary>
		public void Clear()
		{
			msgCode = default(int);
			msgStr = default(string);
		}
		
		/// <summary>
		/// Load<br />
		/// {AnsPushToken Document} -> {object AnsPushToken}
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
				// A parse failure becomes code -7296 with the localized common error text instead
				// of leaving code 0.
				msgCode = -7296;
				// The code is the only format argument for the COMMON_ERROR_MSG script.
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", new object[]{msgCode});
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			
			// json is null after a failure, so this logs again and returns false while keeping the
			// error code.
			return Load(json);
		}
		
		/// <summary>
		/// Load<br />
		/// {JObject Document} -> {object AnsPushToken}
		/// </summary>
		public bool Load(JObject json)
		{
			if(json == null)
			{
				UnityEngine.Debug.LogWarning("AnsPushToken.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Missing keys keep their values; repeated keys overwrite, so the last one wins.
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
			
			// Returns true for any non-null object, whatever keys it holds.
			return true;
		}
		
		/// <summary>
		/// Store<br />
		/// {object AnsPushToken} -> {AnsPushToken Document}
		/// </summary>
		public string Store()
		{
			return Store(Formatting.None);
		}
		
		/// <summary>
		/// Store<br />
		/// {object AnsPushToken} -> {AnsPushToken Document}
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
		/// {object AnsPushToken} -> {JObject Document}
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
				// Any failure while building gives null, so Store returns null.
				return null;
			}
			
			return json;
		}
		
		// IMPLEMENT IJsonClass
		/// <summary>
		/// Copy Data from Target<br />
		/// {target AnsPushToken} -> {AnsPushToken}
		/// </summary>
		public bool CopyFrom(object value)
		{
			if(value is AnsPushToken) return CopyFrom((AnsPushToken)value);
			return false;
		}
		
		/// <summary>
		/// Copy Data from Target<br />
		/// {target AnsPushToken} -> {AnsPushToken}
		/// </summary>
		public bool CopyFrom(AnsPushToken value)
		{
			if(value == null) return false;

			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;

			return true;
		}
		#endregion // Method
	}
}
