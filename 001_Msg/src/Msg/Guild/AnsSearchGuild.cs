/*
 * Holds a search reply: a code, a message, a map of guild data and a last-page marker kept as
 * text. Parse and Load(string) turn text into a JObject, and Load(JObject) fills the fields by
 * key. The nested map is read by its own Load from either a JSON object or a JSON array. ToJObject
 * writes the map back through its ToJArray, and Store renders the result as text. CopyFrom either
 * copies into an existing map or takes the source's map reference.
 */
namespace Msg.Guild
{
	using System;
	using System.Collections.Generic;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using UnityEngine;

	[Serializable]
	public class  AnsSearchGuild : NullCheck, IJsonClass
	{
		// Constant
		public const string ClassName = "AnsSearchGuild";
		
		public int msgCode;
		public string msgStr;
		public global::Data.GuildMap gDataMap;
		/// <summary>
		/// Kept as a string exactly as read through JsonClassUtil.ToString, with no conversion to
		/// bool.
		/// </summary>
		public string is_lastpage;
		
		static Dictionary<string, int> parser = null;
		
		
		#region static Methods

		public AnsSearchGuild()
		{
			this.Clear();
		}

		public AnsSearchGuild(int msgCode, string msgStr, global::Data.GuildMap gDataMap, string is_lastpage)
		{
			// The constructor stores the map it is given as a reference, so the caller and this
			// object share one map.
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.gDataMap = gDataMap;
			this.is_lastpage = is_lastpage;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}
		public static int Get_msgCode(AnsSearchGuild value)
		{
			return (null != value) ? value.msgCode : default(int);
		}
		public static string Get_msgStr(AnsSearchGuild value)
		{
			return (null != value) ? value.msgStr : default(string);
		}
		public static global::Data.GuildMap Get_gDataMap(AnsSearchGuild value)
		{
			// A null instance yields null here, and the other getters likewise return their type's
			// default.
			return (null != value) ? value.gDataMap : default(global::Data.GuildMap);
		}
		public static string Get_is_lastpage(AnsSearchGuild value)
		{
			return (null != value) ? value.is_lastpage : default(string);
		}
		
		public static AnsSearchGuild Parse(string jsonText) 
		{
			if(string.IsNullOrEmpty(jsonText) || "null" == jsonText)
				return null;
			
			var newItem = new AnsSearchGuild();
			// The new object is returned even if Load fails, and then it holds the -7296 error
			// code.
			newItem.Load(jsonText);
			return newItem;
		}
		
		public static AnsSearchGuild Parse(JObject json)
		{
			if(null == json)
				return null;
			
			var newItem = new AnsSearchGuild();
			newItem.Load(json);
			return newItem;
		}

		#endregion

		#region Methods

		public void Clear()
		{
			this.msgCode = default(int);
			this.msgStr = default(string);
			this.gDataMap = default(global::Data.GuildMap);
			this.is_lastpage = default(string);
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
				// After a parse failure json is null, so the Load(null) call below logs a warning
				// and returns false while keeping this error code and message.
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
				Debug.LogWarning("AnsSearchGuild.Load : Cannot load JObject(null)!");
				return false;
			}

			// Keys are matched exactly and in the order they appear. Unknown keys are skipped, and
			// missing keys leave the fields as they were.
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
						case "gDataMap":
							// The map is created only when it is missing and is then loaded in
							// place. A reused instance therefore hands the new data to its
							// existing map. A value that is neither an object nor an array leaves
							// the map present but not loaded from this value.
							if(null == this.gDataMap)
								this.gDataMap = new global::Data.GuildMap();
							if(jsonVal is JObject)
								this.gDataMap.Load(jsonVal as JObject);
							else if(jsonVal is JArray)
								this.gDataMap.Load(jsonVal as JArray);
							break;
						case "is_lastpage":
							this.is_lastpage = JsonClassUtil.ToString(jsonVal);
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
				// Stores the map as its own JSON token under this key, when the map is present.
				if(null != this.gDataMap)
					json.Add("gDataMap", this.gDataMap.ToJArray());
				json.Add("is_lastpage", this.is_lastpage);
			}
			catch 
			{
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
			if(value is Msg.Guild.AnsSearchGuild)
				return CopyFrom((Msg.Guild.AnsSearchGuild)value);
			return false;
		}
		
		public bool CopyFrom(Msg.Guild.AnsSearchGuild value)
		{
			if(null == value)
				return false;
			
			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;
			// When the current map is non-null and implements IJsonClass, the source's map is
			// copied into it. Otherwise, including when the current map is null, this field takes
			// the source's map reference, so both objects share it.
			if(this.gDataMap is IJsonClass)
			{
				if(null == this.gDataMap)    this.gDataMap = new global::Data.GuildMap();
				(this.gDataMap as IJsonClass).CopyFrom(value.gDataMap);
			}
			else
			{
				this.gDataMap = value.gDataMap;
			}
			this.is_lastpage = value.is_lastpage;

			return true;
		}
	
		#endregion
	}
}
