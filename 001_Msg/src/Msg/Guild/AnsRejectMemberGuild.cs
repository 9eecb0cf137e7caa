/*
 * Holds a reply that carries only a numeric code and a message string, and converts it to and from
 * JSON with Newtonsoft. Text goes through Parse or Load(string), which turns it into a JObject and
 * passes it to Load(JObject) to fill the fields by key. ToJObject builds the reverse object, and
 * Store renders that object as text.
 */
namespace Msg.Guild
{
	using System;
	using System.Collections.Generic;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using UnityEngine;

	[Serializable]
	public class  AnsRejectMemberGuild : NullCheck, IJsonClass
	{
		// Constant
		public const string ClassName = "AnsRejectMemberGuild";
		
		public int msgCode;
		public string msgStr;
		
		static Dictionary<string, int> parser = null;
		
		
		#region static Methods

		public AnsRejectMemberGuild()
		{
			// Starting from Clear gives a new instance msgCode 0 and msgStr null until something
			// is loaded.
			this.Clear();
		}

		public AnsRejectMemberGuild(int msgCode, string msgStr)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}
		public static int Get_msgCode(AnsRejectMemberGuild value)
		{
			// A null instance yields the type default, so Get_msgCode(null) returns 0 instead of
			// throwing.
			return (null != value) ? value.msgCode : default(int);
		}
		public static string Get_msgStr(AnsRejectMemberGuild value)
		{
			return (null != value) ? value.msgStr : default(string);
		}
		
		public static AnsRejectMemberGuild Parse(string jsonText) 
		{
			// Null, empty or the literal text "null" gives null. Any other text gives an object,
			// even when the text is not valid JSON, and in that case the object carries the error
			// code set by Load.
			if(string.IsNullOrEmpty(jsonText) || "null" == jsonText)
				return null;
			
			var newItem = new AnsRejectMemberGuild();
			newItem.Load(jsonText);
			return newItem;
		}
		
		public static AnsRejectMemberGuild Parse(JObject json)
		{
			if(null == json)
				return null;
			
			var newItem = new AnsRejectMemberGuild();
			newItem.Load(json);
			return newItem;
		}

		#endregion

		#region Methods

		public void Clear()
		{
			this.msgCode = default(int);
			this.msgStr = default(string);
		}
		
		public bool Load(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || "null" == jsonText)
				return false;
			
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch(Exception e) 
			{
				// On malformed text json stays null, so this sets the error code and message, and
				// the Load(null) call below logs a warning and returns false. For example, "{bad"
				// leaves msgCode at -7296.
				this.msgCode = -7296;
				this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", this.msgCode);
				Debug.LogWarning(e.ToString());
			}

			return Load(json);
		}

		public bool Load(JObject json)
		{
			if(null == json)
			{
				Debug.LogWarning("AnsRejectMemberGuild.Load : Cannot load JObject(null)!");
				return false;
			}

			// Unknown keys are ignored, and absent keys keep whatever the fields already held,
			// because nothing is cleared first.
			for(var iter = 	json.First; null != iter; iter = iter.Next)
			{
				if(iter is JProperty)
				{
					var item = iter as JProperty;
					var fieldName = item.Name;
					var jsonVal = item.Value;
					
					switch(fieldName)
					{
						case "msgCode":
							this.msgCode = JsonClassUtil.ToInteger(jsonVal);
							break;
						case "msgStr":
							this.msgStr = JsonClassUtil.ToString(jsonVal);
							break;
					}
				}
			}

			return true;
		}
		
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;
			var json = this.ToJObject();
			if(null != json)
				jsonText = json.ToString(formatting, new JsonConverter[]{});
			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("msgCode", this.msgCode);
				json.Add("msgStr", this.msgStr);
			}
			catch 
			{
				// Any exception while building makes the result null, and Store passes that on as
				// null text.
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
			// Any other type, or null, returns false and leaves this instance unchanged.
			if(value is Msg.Guild.AnsRejectMemberGuild)
				return CopyFrom((Msg.Guild.AnsRejectMemberGuild)value);
			return false;
		}
		
		public bool CopyFrom(Msg.Guild.AnsRejectMemberGuild value)
		{
			if(null == value)
				return false;
			
			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;

			return true;
		}
	
		#endregion
	}
}
