/*
 * Models a guild home reply with a result code, message, join status, guild battle rank, the guild
 * itself and a map of guild battle results. Load(string) parses text and passes the object to
 * Load(JObject), which fills fields by property name. ToJObject and Store produce JSON from the
 * current state, and CopyFrom duplicates another reply into this one. Static Get_ readers give 0
 * or null when the reply itself is null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Msg.Guild
{
	[Serializable]
	public class AnsGuildHome : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsGuildHome";
		//-----------------------------------------------------------
		public int  			msgCode;
		public string  			msgStr;
		public int  			join_status;
		public int  			gbattle_rank;
		public Data.Guild  		gData;
		public Data.GuildBattleResultMap  		gbrDataMap;
		//-----------------------------------------------------------
		private static Dictionary<string, int> m_moIndexer;

		/// <summary>
		/// Clear is run only by the parameterless constructor. The full constructor assigns all six
		/// arguments directly.
		/// </summary>
		public AnsGuildHome() {Clear();}
		public AnsGuildHome(int msgCode, string msgStr, int join_status, int gbattle_rank, Data.Guild gData, Data.GuildBattleResultMap gbrDataMap)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.join_status = join_status;
			this.gbattle_rank = gbattle_rank;
			this.gData = gData;
			this.gbrDataMap = gbrDataMap;
		}

		public string GetClassName() { return ClassName; }

		public static int Get_msgCode(AnsGuildHome value) { return value != null ? value.msgCode : 0; }
		public static string Get_msgStr(AnsGuildHome value) { return value != null ? value.msgStr : null; }
		/// <summary>
		/// Both int readers fall back to 0 for a null reply, so a 0 join status or rank can also
		/// mean there was no reply.
		/// </summary>
		public static int Get_join_status(AnsGuildHome value) { return value != null ? value.join_status : 0; }
		public static int Get_gbattle_rank(AnsGuildHome value) { return value != null ? value.gbattle_rank : 0; }
		public static Data.Guild Get_gData(AnsGuildHome value) { return value != null ? value.gData : null; }
		public static Data.GuildBattleResultMap Get_gbrDataMap(AnsGuildHome value) { return value != null ? value.gbrDataMap : null; }

		public static AnsGuildHome Parse(string jsonText)
		{
			// A null reply comes only from empty or null input. For malformed text a reply is
			// still returned, with msgCode set to the parse error code.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			AnsGuildHome kObject = new AnsGuildHome();
			kObject.Load(jsonText);
			return kObject;
		}

		public static AnsGuildHome Parse(JObject json)
		{
			if(json == null)
				return null;
			AnsGuildHome kObject = new AnsGuildHome();
			kObject.Load(json);
			return kObject;
		}

		public void Clear()
		{
			msgCode = 0;
			msgStr = null;
			join_status = 0;
			gbattle_rank = 0;
			gData = null;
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
				// The error code and its formatted common message are recorded here. The
				// Load(JObject) call that follows receives null, logs a warning and returns false,
				// leaving both error fields in place.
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
				Debug.LogWarning("AnsGuildHome.Load : Cannot load JObject(null)!");
				return false;
			}
			// Property order in the JSON does not matter, because each name is matched on its own.
			// A name repeated later in the object overwrites the value from an earlier one.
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
				case "join_status":
					// JsonClassUtil.ToInteger converts the token for both int fields. The result
					// replaces any previous value.
					join_status = JsonClassUtil.ToInteger(propValue);
					break;
				case "gbattle_rank":
					gbattle_rank = JsonClassUtil.ToInteger(propValue);
					break;
				case "gData":
					// Non-object values become null through the as cast before reaching
					// Data.Guild.Parse. gData is replaced with the result rather than reloaded.
					gData = Data.Guild.Parse(propValue as JObject);
					break;
				case "gbrDataMap":
					// Unlike gData, the result map is kept across loads and created only when
					// missing. Object and array values are loaded into it, and anything else
					// leaves it as is.
					if(gbrDataMap == null)
						gbrDataMap = new Data.GuildBattleResultMap();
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

		/// <summary>
		/// Returns null when any step throws, for example a nested ToJObject or ToJArray call.
		/// Store then also returns null.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("msgCode", msgCode);
				json.Add("msgStr", msgStr);
				json.Add("join_status", join_status);
				json.Add("gbattle_rank", gbattle_rank);
				// Missing nested members become JSON null. The result map is written as an array
				// even when it was loaded from an object.
				json.Add("gData", gData != null ? gData.ToJObject() : null);
				json.Add("gbrDataMap", gbrDataMap != null ? gbrDataMap.ToJArray() : null);
			}
			catch
			{
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if(value is AnsGuildHome)
				return CopyFrom((AnsGuildHome)value);
			else
				return false;
		}

		public bool CopyFrom(AnsGuildHome value)
		{
			if(value == null)
				return false;
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			join_status = value.join_status;
			gbattle_rank = value.gbattle_rank;
			// An IJsonClass guild already held here receives an in-place copy. Otherwise,
			// including when gData is null, the source's instance is shared by both replies.
			if(gData is IJsonClass)
			{
				if(gData == null)
					gData = new Data.Guild();
				(gData as IJsonClass).CopyFrom(value.gData);
			}
			else
			{
				gData = value.gData;
			}
			// The result map follows the same rule. Only an existing IJsonClass instance is copied
			// into, and any other case shares the source's map.
			if(gbrDataMap is IJsonClass)
			{
				if(gbrDataMap == null)
					gbrDataMap = new Data.GuildBattleResultMap();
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
