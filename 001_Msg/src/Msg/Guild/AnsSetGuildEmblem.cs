/*
 * Holds a reply to an emblem change: a code, a message, two guild gold integers and a news-notify
 * flag kept as text. Parse and Load(string) turn text into a JObject. Load(JObject) then assigns
 * each known key, converting numbers through JsonClassUtil.ToInteger and text through
 * JsonClassUtil.ToString. ToJObject writes the same five keys back, and Store turns the result
 * into text. CopyFrom copies every field by value.
 */
namespace Msg.Guild
{
	using System;
	using System.Collections.Generic;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using UnityEngine;

	[Serializable]
	public class  AnsSetGuildEmblem : NullCheck, IJsonClass
	{
		// Constant
		public const string ClassName = "AnsSetGuildEmblem";
		
		public int msgCode;
		public string msgStr;
		/// <summary>
		/// Both gold values are plain ints and are set only from the keys of the same name during
		/// Load.
		/// </summary>
		public int d_guildgold;
		public int c_guildgold;
		public string is_news_notify;
		
		static Dictionary<string, int> parser = null;
		
		
		#region static Methods

		public AnsSetGuildEmblem()
		{
			// A default instance starts with both gold values at 0 and both strings null.
			this.Clear();
		}

		public AnsSetGuildEmblem(int msgCode, string msgStr, int d_guildgold, int c_guildgold, string is_news_notify)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.d_guildgold = d_guildgold;
			this.c_guildgold = c_guildgold;
			this.is_news_notify = is_news_notify;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}
		public static int Get_msgCode(AnsSetGuildEmblem value)
		{
			return (null != value) ? value.msgCode : default(int);
		}
		public static string Get_msgStr(AnsSetGuildEmblem value)
		{
			return (null != value) ? value.msgStr : default(string);
		}
		public static int Get_d_guildgold(AnsSetGuildEmblem value)
		{
			// A null instance yields 0 rather than an exception.
			return (null != value) ? value.d_guildgold : default(int);
		}
		public static int Get_c_guildgold(AnsSetGuildEmblem value)
		{
			return (null != value) ? value.c_guildgold : default(int);
		}
		public static string Get_is_news_notify(AnsSetGuildEmblem value)
		{
			return (null != value) ? value.is_news_notify : default(string);
		}
		
		public static AnsSetGuildEmblem Parse(string jsonText) 
		{
			// Null, empty or the literal "null" gives null. Other text always gives an instance,
			// which holds the -7296 code when the text does not parse.
			if(string.IsNullOrEmpty(jsonText) || "null" == jsonText)
				return null;
			
			var newItem = new AnsSetGuildEmblem();
			newItem.Load(jsonText);
			return newItem;
		}
		
		public static AnsSetGuildEmblem Parse(JObject json)
		{
			if(null == json)
				return null;
			
			var newItem = new AnsSetGuildEmblem();
			newItem.Load(json);
			return newItem;
		}

		#endregion

		#region Methods

		public void Clear()
		{
			this.msgCode = default(int);
			this.msgStr = default(string);
			this.d_guildgold = default(int);
			this.c_guildgold = default(int);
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
				// When JObject.Parse throws, json stays null. The error code and message are set
				// here, and Load(null) then logs a warning and returns false.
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
				Debug.LogWarning("AnsSetGuildEmblem.Load : Cannot load JObject(null)!");
				return false;
			}

			// Walks the top-level properties once. A key that is missing from the JSON leaves its
			// field unchanged, because the fields are not cleared before loading.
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
						case "d_guildgold":
							// The value is converted by JsonClassUtil.ToInteger, so a value given
							// in another JSON form relies on that helper.
							this.d_guildgold = JsonClassUtil.ToInteger(jsonVal);
							break;
						case "c_guildgold":
							this.c_guildgold = JsonClassUtil.ToInteger(jsonVal);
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
			// Formatting.None produces compact text without indentation.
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
				json.Add("d_guildgold", this.d_guildgold);
				json.Add("c_guildgold", this.c_guildgold);
				json.Add("is_news_notify", this.is_news_notify);
			}
			catch 
			{
				// An exception while adding any property discards the partial object and returns
				// null.
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
			// Only an AnsSetGuildEmblem is accepted. Anything else returns false.
			if(value is Msg.Guild.AnsSetGuildEmblem)
				return CopyFrom((Msg.Guild.AnsSetGuildEmblem)value);
			return false;
		}
		
		public bool CopyFrom(Msg.Guild.AnsSetGuildEmblem value)
		{
			if(null == value)
				return false;
			
			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;
			this.d_guildgold = value.d_guildgold;
			this.c_guildgold = value.c_guildgold;
			this.is_news_notify = value.is_news_notify;

			return true;
		}
	
		#endregion
	}
}
