/*
 * Holds one reply made of a result code, a message text and a guild battle history map, and
 * converts it to and from JSON with Newtonsoft's JObject. Text enters through Parse or
 * Load(string), which hands a parsed object to Load(JObject). That method fills only the members
 * it recognises. Store and ToJObject build JSON from the current fields, and CopyFrom moves state
 * from another instance. The static Get_ readers return 0 or null for a null reply.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Msg.Guild
{
	[Serializable]
	public class AnsGuildBattleHistory : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsGuildBattleHistory";
		//-----------------------------------------------------------
		public int  			msgCode;
		public string  			msgStr;
		public Data.GuildBattleHistoryMap  		gbhDataMap;
		//-----------------------------------------------------------
		private static Dictionary<string, int> m_moIndexer;

		public AnsGuildBattleHistory() {Clear();}
		public AnsGuildBattleHistory(int msgCode, string msgStr, Data.GuildBattleHistoryMap gbhDataMap)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.gbhDataMap = gbhDataMap;
		}

		public string GetClassName() { return ClassName; }

		/// <summary>
		/// The Get_ readers are null-safe, so callers can read a member straight from a reply that
		/// may be null.
		/// </summary>
		public static int Get_msgCode(AnsGuildBattleHistory value) { return value != null ? value.msgCode : 0; }
		public static string Get_msgStr(AnsGuildBattleHistory value) { return value != null ? value.msgStr : null; }
		public static Data.GuildBattleHistoryMap Get_gbhDataMap(AnsGuildBattleHistory value) { return value != null ? value.gbhDataMap : null; }

		public static AnsGuildBattleHistory Parse(string jsonText)
		{
			// Empty text and the literal text null give a null reply, not an empty one. Any other
			// text gives a reply even when Load fails, so callers read msgCode to tell.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			AnsGuildBattleHistory kObject = new AnsGuildBattleHistory();
			kObject.Load(jsonText);
			return kObject;
		}

		public static AnsGuildBattleHistory Parse(JObject json)
		{
			if(json == null)
				return null;
			AnsGuildBattleHistory kObject = new AnsGuildBattleHistory();
			kObject.Load(json);
			return kObject;
		}

		public void Clear()
		{
			msgCode = 0;
			msgStr = null;
			gbhDataMap = null;
		}

		public bool Load(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				// Malformed text leaves json null, and the error code and its formatted message
				// are stored on the reply. Load(JObject) then logs a warning and returns false,
				// and the error fields stay set.
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			return Load(json);
		}
		
		public bool Load(JObject json)
		{
			if(json == null)
			{
				Debug.LogWarning("AnsGuildBattleHistory.Load : Cannot load JObject(null)!");
				return false;
			}
			// Properties are visited in document order. Unknown names fall through the switch, and
			// members missing from the JSON keep their earlier values.
			for(JToken child = json.First; child != null; child = child.Next)
			{
				if(child is JProperty == false)
					continue;
				JProperty prop = child as JProperty;
				string memberName = prop.Name;
				JToken propValue = prop.Value;
				switch(memberName)
				{
				case "msgCode":
					msgCode = JsonClassUtil.ToInteger(propValue);
					break;
				case "msgStr":
					msgStr = JsonClassUtil.ToString(propValue);
					break;
				case "gbhDataMap":
					// An existing map is loaded in place. A missing map is created first, so a
					// value that is neither an object nor an array still leaves an empty map.
					if(gbhDataMap == null)
						gbhDataMap = new Data.GuildBattleHistoryMap();
					if(propValue is JObject)
						gbhDataMap.Load(propValue as JObject);
					else if(propValue is JArray)
						gbhDataMap.Load(propValue as JArray);
					break;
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
			JObject json = ToJObject();
			if(json != null)
				jsonText = json.ToString(formatting);
			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("msgCode", msgCode);
				json.Add("msgStr", msgStr);
				// The map is written through its own Store call. Anything thrown here is caught
				// below, and ToJObject returns null.
				json.Add("gbhDataMap", gbhDataMap.Store());
			}
			catch
			{
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if(value is AnsGuildBattleHistory)
				return CopyFrom((AnsGuildBattleHistory)value);
			else
				return false;
		}

		public bool CopyFrom(AnsGuildBattleHistory value)
		{
			if(value == null)
				return false;
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			// If the current map is an IJsonClass, the source is copied into it in place.
			// Otherwise, including when it is null, this reply takes over the source's instance
			// and both share it.
			if(gbhDataMap is IJsonClass)
			{
				if(gbhDataMap == null)
					gbhDataMap = new Data.GuildBattleHistoryMap();
				(gbhDataMap as IJsonClass).CopyFrom(value.gbhDataMap);
			}
			else
			{
				gbhDataMap = value.gbhDataMap;
			}
			return true;
		}
	}
}
