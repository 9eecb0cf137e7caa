/*
 * Represents a guild data reply. Besides the result code and message, it bundles the guild, its
 * user map, battle data, a step number, battle and season rewards, a mail map, an enemy guild and
 * a plain string. The same JSON round trip applies: Parse or Load(string) feed Load(JObject),
 * which dispatches on property name. Nested objects are rebuilt with each type's Parse, and maps
 * are loaded in place. ToJObject writes each member out again, nested ones through their ToJObject
 * or ToJArray. CopyFrom copies member by member and either copies nested values in place or shares
 * their instances.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Msg.Guild
{
	[Serializable]
	public class AnsGuildData : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsGuildData";
		//-----------------------------------------------------------
		public int  			msgCode;
		public string  			msgStr;
		public Data.Guild  		gData;
		public Data.GuildUserMap  		guDataMap;
		public string  			is_glogin;
		public Data.GuildBattle  		gbData;
		public int  			igbsn_step;
		public Data.GuildBattleReward  		gbrData;
		public Data.GuildBattleSeasonReward  		gbsrData;
		public Data.Mail2Map  		umDataMap;
		public Data.Guild  		enemy_gData;
		public string  			gbattle_usn_str;
		//-----------------------------------------------------------
		private static Dictionary<string, int> m_moIndexer;

		/// <summary>
		/// The default constructor resets every field via Clear, so ints start at 0 and references
		/// at null. The full constructor stores its twelve arguments as given.
		/// </summary>
		public AnsGuildData() {Clear();}
		public AnsGuildData(int msgCode, string msgStr, Data.Guild gData, Data.GuildUserMap guDataMap, string is_glogin, Data.GuildBattle gbData, int igbsn_step, Data.GuildBattleReward gbrData, Data.GuildBattleSeasonReward gbsrData, Data.Mail2Map umDataMap, Data.Guild enemy_gData, string gbattle_usn_str)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.gData = gData;
			this.guDataMap = guDataMap;
			this.is_glogin = is_glogin;
			this.gbData = gbData;
			this.igbsn_step = igbsn_step;
			this.gbrData = gbrData;
			this.gbsrData = gbsrData;
			this.umDataMap = umDataMap;
			this.enemy_gData = enemy_gData;
			this.gbattle_usn_str = gbattle_usn_str;
		}

		public string GetClassName() { return ClassName; }

		/// <summary>
		/// Each static reader returns the field or, for a null reply, 0 for the two int members and
		/// null for the rest.
		/// </summary>
		public static int Get_msgCode(AnsGuildData value) { return value != null ? value.msgCode : 0; }
		public static string Get_msgStr(AnsGuildData value) { return value != null ? value.msgStr : null; }
		public static Data.Guild Get_gData(AnsGuildData value) { return value != null ? value.gData : null; }
		public static Data.GuildUserMap Get_guDataMap(AnsGuildData value) { return value != null ? value.guDataMap : null; }
		public static string Get_is_glogin(AnsGuildData value) { return value != null ? value.is_glogin : null; }
		public static Data.GuildBattle Get_gbData(AnsGuildData value) { return value != null ? value.gbData : null; }
		public static int Get_igbsn_step(AnsGuildData value) { return value != null ? value.igbsn_step : 0; }
		public static Data.GuildBattleReward Get_gbrData(AnsGuildData value) { return value != null ? value.gbrData : null; }
		public static Data.GuildBattleSeasonReward Get_gbsrData(AnsGuildData value) { return value != null ? value.gbsrData : null; }
		public static Data.Mail2Map Get_umDataMap(AnsGuildData value) { return value != null ? value.umDataMap : null; }
		public static Data.Guild Get_enemy_gData(AnsGuildData value) { return value != null ? value.enemy_gData : null; }
		public static string Get_gbattle_usn_str(AnsGuildData value) { return value != null ? value.gbattle_usn_str : null; }

		public static AnsGuildData Parse(string jsonText)
		{
			// Only empty input or the literal null text yields a null reply. Parse ignores Load's
			// result, so a failed parse still returns a reply carrying the error code.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			AnsGuildData kObject = new AnsGuildData();
			kObject.Load(jsonText);
			return kObject;
		}

		public static AnsGuildData Parse(JObject json)
		{
			if(json == null)
				return null;
			AnsGuildData kObject = new AnsGuildData();
			kObject.Load(json);
			return kObject;
		}

		public void Clear()
		{
			msgCode = 0;
			msgStr = null;
			gData = null;
			guDataMap = null;
			is_glogin = null;
			gbData = null;
			igbsn_step = 0;
			gbrData = null;
			gbsrData = null;
			umDataMap = null;
			enemy_gData = null;
			gbattle_usn_str = null;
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
				// When parsing fails, the fixed error code and the formatted common error message
				// are written before Load(null) logs a warning and returns false. The error fields
				// therefore survive the failure.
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
				Debug.LogWarning("AnsGuildData.Load : Cannot load JObject(null)!");
				return false;
			}
			// Walks the top-level properties in order and ignores any non-property token or
			// unknown name. Members not present in the JSON keep their current values, so a
			// partial reply updates only what it names.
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
				case "gData":
					// The as cast hands Parse null when the value is not a JSON object. Unlike the
					// maps, gData is replaced outright by whatever Parse returns rather than
					// loaded in place.
					gData = Data.Guild.Parse(propValue as JObject);
					break;
				case "guDataMap":
					// The user map is reused when present and created when missing. It accepts
					// either an object or an array. A value of any other kind leaves a fresh empty
					// map.
					if(guDataMap == null)
						guDataMap = new Data.GuildUserMap();
					if(propValue is JObject)
						guDataMap.Load(propValue as JObject);
					else if(propValue is JArray)
						guDataMap.Load(propValue as JArray);
					break;
				case "is_glogin":
					is_glogin = JsonClassUtil.ToString(propValue);
					break;
				case "gbData":
					// The battle, reward and season reward members are rebuilt through their own
					// Parse each time the property appears. The same applies to enemy_gData, which
					// reuses the Data.Guild type.
					gbData = Data.GuildBattle.Parse(propValue as JObject);
					break;
				case "igbsn_step":
					igbsn_step = JsonClassUtil.ToInteger(propValue);
					break;
				case "gbrData":
					gbrData = Data.GuildBattleReward.Parse(propValue as JObject);
					break;
				case "gbsrData":
					gbsrData = Data.GuildBattleSeasonReward.Parse(propValue as JObject);
					break;
				case "umDataMap":
					// The mail map follows the same reuse-or-create rule as guDataMap, and
					// non-object, non-array values load nothing.
					if(umDataMap == null)
						umDataMap = new Data.Mail2Map();
					if(propValue is JObject)
						umDataMap.Load(propValue as JObject);
					else if(propValue is JArray)
						umDataMap.Load(propValue as JArray);
					break;
				case "enemy_gData":
					enemy_gData = Data.Guild.Parse(propValue as JObject);
					break;
				case "gbattle_usn_str":
					gbattle_usn_str = JsonClassUtil.ToString(propValue);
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
		/// Each nested ToJObject or ToJArray call runs inside the try. If any of them throws, the
		/// whole result is null, so one failing member drops every field.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("msgCode", msgCode);
				json.Add("msgStr", msgStr);
				// Null members are written as explicit JSON nulls rather than left out. Maps are
				// written as arrays through ToJArray, although Load accepts both objects and
				// arrays.
				json.Add("gData", gData != null ? gData.ToJObject() : null);
				json.Add("guDataMap", guDataMap != null ? guDataMap.ToJArray() : null);
				json.Add("is_glogin", is_glogin);
				json.Add("gbData", gbData != null ? gbData.ToJObject() : null);
				json.Add("igbsn_step", igbsn_step);
				json.Add("gbrData", gbrData != null ? gbrData.ToJObject() : null);
				json.Add("gbsrData", gbsrData != null ? gbsrData.ToJObject() : null);
				json.Add("umDataMap", umDataMap != null ? umDataMap.ToJArray() : null);
				json.Add("enemy_gData", enemy_gData != null ? enemy_gData.ToJObject() : null);
				json.Add("gbattle_usn_str", gbattle_usn_str);
			}
			catch
			{
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if(value is AnsGuildData)
				return CopyFrom((AnsGuildData)value);
			else
				return false;
		}

		public bool CopyFrom(AnsGuildData value)
		{
			if(value == null)
				return false;
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			// Every reference member follows one rule. If the current value is an IJsonClass, the
			// source value is copied into it. If not, including when the field is null, the field
			// takes the source's reference and the two replies share that instance.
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
			if(guDataMap is IJsonClass)
			{
				if(guDataMap == null)
					guDataMap = new Data.GuildUserMap();
				(guDataMap as IJsonClass).CopyFrom(value.guDataMap);
			}
			else
			{
				guDataMap = value.guDataMap;
			}
			// The string and int members are plain assignments. Strings are immutable, so sharing
			// them between the two replies is harmless.
			is_glogin = value.is_glogin;
			if(gbData is IJsonClass)
			{
				if(gbData == null)
					gbData = new Data.GuildBattle();
				(gbData as IJsonClass).CopyFrom(value.gbData);
			}
			else
			{
				gbData = value.gbData;
			}
			igbsn_step = value.igbsn_step;
			if(gbrData is IJsonClass)
			{
				if(gbrData == null)
					gbrData = new Data.GuildBattleReward();
				(gbrData as IJsonClass).CopyFrom(value.gbrData);
			}
			else
			{
				gbrData = value.gbrData;
			}
			if(gbsrData is IJsonClass)
			{
				if(gbsrData == null)
					gbsrData = new Data.GuildBattleSeasonReward();
				(gbsrData as IJsonClass).CopyFrom(value.gbsrData);
			}
			else
			{
				gbsrData = value.gbsrData;
			}
			if(umDataMap is IJsonClass)
			{
				if(umDataMap == null)
					umDataMap = new Data.Mail2Map();
				(umDataMap as IJsonClass).CopyFrom(value.umDataMap);
			}
			else
			{
				umDataMap = value.umDataMap;
			}
			if(enemy_gData is IJsonClass)
			{
				if(enemy_gData == null)
					enemy_gData = new Data.Guild();
				(enemy_gData as IJsonClass).CopyFrom(value.enemy_gData);
			}
			else
			{
				enemy_gData = value.enemy_gData;
			}
			// CopyFrom returns true once all members are handled. It returns false only for a null
			// source.
			gbattle_usn_str = value.gbattle_usn_str;
			return true;
		}
	}
}
