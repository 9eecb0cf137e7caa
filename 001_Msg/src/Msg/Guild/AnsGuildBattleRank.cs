/*
 * Carries one reply made of a result code, a message text and a guild battle ranking map, and
 * turns it into JSON and back. Parse and Load(string) parse the text and delegate to
 * Load(JObject), which matches property names to fields. ToJObject and Store serialize the fields,
 * and CopyFrom takes over another reply's state. Each static Get_ reader tolerates a null reply.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Msg.Guild
{
	[Serializable]
	public class AnsGuildBattleRank : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsGuildBattleRank";
		//-----------------------------------------------------------
		public int  			msgCode;
		public string  			msgStr;
		public Data.GuildBattleRankMap  		gbrDataMap;
		//-----------------------------------------------------------
		private static Dictionary<string, int> m_moIndexer;

		/// <summary>
		/// The parameterless constructor goes through Clear. The full constructor only assigns its
		/// arguments.
		/// </summary>
		public AnsGuildBattleRank() {Clear();}
		public AnsGuildBattleRank(int msgCode, string msgStr, Data.GuildBattleRankMap gbrDataMap)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.gbrDataMap = gbrDataMap;
		}

		public string GetClassName() { return ClassName; }

		public static int Get_msgCode(AnsGuildBattleRank value) { return value != null ? value.msgCode : 0; }
		public static string Get_msgStr(AnsGuildBattleRank value) { return value != null ? value.msgStr : null; }
		public static Data.GuildBattleRankMap Get_gbrDataMap(AnsGuildBattleRank value) { return value != null ? value.gbrDataMap : null; }

		public static AnsGuildBattleRank Parse(string jsonText)
		{
			// Parse returns null only for empty or null input. Malformed text still yields an
			// object whose msgCode carries the parse error code.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			AnsGuildBattleRank kObject = new AnsGuildBattleRank();
			kObject.Load(jsonText);
			return kObject;
		}

		public static AnsGuildBattleRank Parse(JObject json)
		{
			if(json == null)
				return null;
			AnsGuildBattleRank kObject = new AnsGuildBattleRank();
			kObject.Load(json);
			return kObject;
		}

		public void Clear()
		{
			msgCode = 0;
			msgStr = null;
			gbrDataMap = null;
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
				// JObject.Parse threw, so json is still null. The reply is tagged with the error
				// code and message, and the Load(JObject) call below returns false without
				// touching them again.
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
				Debug.LogWarning("AnsGuildBattleRank.Load : Cannot load JObject(null)!");
				return false;
			}
			for(JToken child = json.First; child != null; child = child.Next)
			{
				// Only JProperty children are considered. Properties with names not listed below
				// are ignored.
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
				case "gbrDataMap":
					// The map is kept and reloaded when it already exists. It is created only on
					// first use. An object value goes to Load(JObject), an array value to
					// Load(JArray), and any other value is skipped.
					if(gbrDataMap == null)
						gbrDataMap = new Data.GuildBattleRankMap();
					if(propValue is JObject)
						gbrDataMap.Load(propValue as JObject);
					else if(propValue is JArray)
						gbrDataMap.Load(propValue as JArray);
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
				// Building the object inside the try means any exception, including one from the
				// map's Store, makes ToJObject return null. Store then returns null too.
				json.Add("gbrDataMap", gbrDataMap.Store());
			}
			catch
			{
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if(value is AnsGuildBattleRank)
				return CopyFrom((AnsGuildBattleRank)value);
			else
				return false;
		}

		public bool CopyFrom(AnsGuildBattleRank value)
		{
			if(value == null)
				return false;
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			// Only an existing IJsonClass map receives an in-place copy. In every other case the
			// field is pointed at the source's map, so later changes show in both replies.
			if(gbrDataMap is IJsonClass)
			{
				if(gbrDataMap == null)
					gbrDataMap = new Data.GuildBattleRankMap();
				(gbrDataMap as IJsonClass).CopyFrom(value.gbrDataMap);
			}
			else
			{
				gbrDataMap = value.gbrDataMap;
			}
			return true;
		}
	}
}
