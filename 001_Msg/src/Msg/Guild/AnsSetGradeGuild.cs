/*
 * Holds a reply to a grade change: a code, a message and a news-notify flag kept as text. It is
 * converted to and from JSON with Newtonsoft. Text passes through Load(string) into a JObject, and
 * Load(JObject) sets each field from its key. ToJObject and Store produce the reverse. All three
 * fields are value types or strings, so CopyFrom is a plain field-by-field copy.
 */
namespace Msg.Guild
{
	using System;
	using System.Collections.Generic;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using UnityEngine;

	[Serializable]
	public class  AnsSetGradeGuild : NullCheck, IJsonClass
	{
		// Constant
		public const string ClassName = "AnsSetGradeGuild";
		
		public int msgCode;
		public string msgStr;
		/// <summary>
		/// Stored as text read through JsonClassUtil.ToString. Any meaning the value has is left to
		/// the code that reads it.
		/// </summary>
		public string is_news_notify;
		
		static Dictionary<string, int> parser = null;
		
		
		#region static Methods

		public AnsSetGradeGuild()
		{
			// Clear sets msgCode to 0 and both strings to null.
			this.Clear();
		}

		public AnsSetGradeGuild(int msgCode, string msgStr, string is_news_notify)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.is_news_notify = is_news_notify;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}
		public static int Get_msgCode(AnsSetGradeGuild value)
		{
			return (null != value) ? value.msgCode : default(int);
		}
		public static string Get_msgStr(AnsSetGradeGuild value)
		{
			return (null != value) ? value.msgStr : default(string);
		}
		public static string Get_is_news_notify(AnsSetGradeGuild value)
		{
			// Returns null for a null instance instead of throwing.
			return (null != value) ? value.is_news_notify : default(string);
		}
		
		public static AnsSetGradeGuild Parse(string jsonText) 
		{
			// Null, empty or the literal "null" returns null without creating an object. Other
			// text always returns a new instance.
			if(string.IsNullOrEmpty(jsonText) || "null" == jsonText)
				return null;
			
			var newItem = new AnsSetGradeGuild();
			newItem.Load(jsonText);
			return newItem;
		}
		
		public static AnsSetGradeGuild Parse(JObject json)
		{
			if(null == json)
				return null;
			
			var newItem = new AnsSetGradeGuild();
			newItem.Load(json);
			return newItem;
		}

		#endregion

		#region Methods

		public void Clear()
		{
			this.msgCode = default(int);
			this.msgStr = default(string);
			this.is_news_notify = default(string);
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
				// Malformed text leaves json null. This error code and formatted message remain,
				// and the Load(null) below returns false.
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
				Debug.LogWarning("AnsSetGradeGuild.Load : Cannot load JObject(null)!");
				return false;
			}

			// Only JProperty children are read. Keys other than the three known names are ignored,
			// and fields without a key keep their previous values.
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
						case "is_news_notify":
							this.is_news_notify = JsonClassUtil.ToString(jsonVal);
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
				json.Add("is_news_notify", this.is_news_notify);
			}
			catch 
			{
				// Any exception during building is swallowed, and null is returned.
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
			// A non-matching type or null returns false and copies nothing.
			if(value is Msg.Guild.AnsSetGradeGuild)
				return CopyFrom((Msg.Guild.AnsSetGradeGuild)value);
			return false;
		}
		
		public bool CopyFrom(Msg.Guild.AnsSetGradeGuild value)
		{
			if(null == value)
				return false;
			
			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;
			this.is_news_notify = value.is_news_notify;

			return true;
		}
	
		#endregion
	}
}
