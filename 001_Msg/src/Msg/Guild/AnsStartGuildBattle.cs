/*
 * Holds the reply that starts a guild battle: status fields, several integer counters and two
 * nested values, one enemy character and one character map. Parse and Load(string) turn text into
 * a JObject, and Load(JObject) assigns each key. Scalars are converted through JsonClassUtil, the
 * enemy character is built by Character.Parse, and the map is loaded in place from an object or an
 * array. ToJObject writes the nested values through their own ToJObject and ToJArray, and Store
 * turns the result into text. CopyFrom copies scalars by value and either copies nested values in
 * place or shares their references.
 */
namespace Msg.Guild
{
	using System;
	using System.Collections.Generic;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using UnityEngine;

	[Serializable]
	public class  AnsStartGuildBattle : NullCheck, IJsonClass
	{
		// Constant
		public const string ClassName = "AnsStartGuildBattle";
		
		public int msgCode;
		public string msgStr;
		/// <summary>
		/// These integers are set only from the JSON keys of the same name, through
		/// JsonClassUtil.ToInteger.
		/// </summary>
		public int ugbsn;
		public int guardian_hp;
		public int d_gticket;
		public int c_gticket;
		public int d_gticket_extra;
		public int c_gticket_extra;
		/// <summary>
		/// Replaced as a whole on each Load by a new Character.Parse result, unlike chDataMap,
		/// which is reused and loaded in place.
		/// </summary>
		public global::Data.Character enemy_chData;
		/// <summary>
		/// Kept as text exactly as read through JsonClassUtil.ToString.
		/// </summary>
		public string gbattle_usn_str;
		public int total_battle_cnt;
		public global::Data.CharacterMap chDataMap;
		
		static Dictionary<string, int> parser = null;
		
		
		#region static Methods

		public AnsStartGuildBattle()
		{
			// Clear sets every int field to 0 and the strings and both nested values to null.
			this.Clear();
		}

		public AnsStartGuildBattle(int msgCode, string msgStr, int ugbsn, int guardian_hp, int d_gticket, int c_gticket, int d_gticket_extra, int c_gticket_extra, global::Data.Character enemy_chData, string gbattle_usn_str, int total_battle_cnt, global::Data.CharacterMap chDataMap)
		{
			// The nested character and map are stored as the references passed in, so the caller
			// still shares them.
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.ugbsn = ugbsn;
			this.guardian_hp = guardian_hp;
			this.d_gticket = d_gticket;
			this.c_gticket = c_gticket;
			this.d_gticket_extra = d_gticket_extra;
			this.c_gticket_extra = c_gticket_extra;
			this.enemy_chData = enemy_chData;
			this.gbattle_usn_str = gbattle_usn_str;
			this.total_battle_cnt = total_battle_cnt;
			this.chDataMap = chDataMap;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}
		public static int Get_msgCode(AnsStartGuildBattle value)
		{
			return (null != value) ? value.msgCode : default(int);
		}
		public static string Get_msgStr(AnsStartGuildBattle value)
		{
			return (null != value) ? value.msgStr : default(string);
		}
		public static int Get_ugbsn(AnsStartGuildBattle value)
		{
			return (null != value) ? value.ugbsn : default(int);
		}
		public static int Get_guardian_hp(AnsStartGuildBattle value)
		{
			return (null != value) ? value.guardian_hp : default(int);
		}
		public static int Get_d_gticket(AnsStartGuildBattle value)
		{
			return (null != value) ? value.d_gticket : default(int);
		}
		public static int Get_c_gticket(AnsStartGuildBattle value)
		{
			return (null != value) ? value.c_gticket : default(int);
		}
		public static int Get_d_gticket_extra(AnsStartGuildBattle value)
		{
			return (null != value) ? value.d_gticket_extra : default(int);
		}
		public static int Get_c_gticket_extra(AnsStartGuildBattle value)
		{
			return (null != value) ? value.c_gticket_extra : default(int);
		}
		public static global::Data.Character Get_enemy_chData(AnsStartGuildBattle value)
		{
			// A null instance yields null for the nested character. The other getters also fall
			// back to their type's default.
			return (null != value) ? value.enemy_chData : default(global::Data.Character);
		}
		public static string Get_gbattle_usn_str(AnsStartGuildBattle value)
		{
			return (null != value) ? value.gbattle_usn_str : default(string);
		}
		public static int Get_total_battle_cnt(AnsStartGuildBattle value)
		{
			return (null != value) ? value.total_battle_cnt : default(int);
		}
		public static global::Data.CharacterMap Get_chDataMap(AnsStartGuildBattle value)
		{
			return (null != value) ? value.chDataMap : default(global::Data.CharacterMap);
		}
		
		public static AnsStartGuildBattle Parse(string jsonText) 
		{
			// Null, empty or the literal "null" returns null. Other text always returns a new
			// instance, which holds the error code when parsing fails.
			if(string.IsNullOrEmpty(jsonText) || "null" == jsonText)
				return null;
			
			var newItem = new AnsStartGuildBattle();
			newItem.Load(jsonText);
			return newItem;
		}
		
		public static AnsStartGuildBattle Parse(JObject json)
		{
			if(null == json)
				return null;
			
			var newItem = new AnsStartGuildBattle();
			newItem.Load(json);
			return newItem;
		}

		#endregion

		#region Methods

		public void Clear()
		{
			this.msgCode = default(int);
			this.msgStr = default(string);
			this.ugbsn = default(int);
			this.guardian_hp = default(int);
			this.d_gticket = default(int);
			this.c_gticket = default(int);
			this.d_gticket_extra = default(int);
			this.c_gticket_extra = default(int);
			this.enemy_chData = default(global::Data.Character);
			this.gbattle_usn_str = default(string);
			this.total_battle_cnt = default(int);
			this.chDataMap = default(global::Data.CharacterMap);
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
				// On a parse failure json is null, so this code and message stay, and the
				// Load(null) below logs a warning and returns false.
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
				Debug.LogWarning("AnsStartGuildBattle.Load : Cannot load JObject(null)!");
				return false;
			}

			// Properties are read in document order. Unknown keys are ignored, and keys the JSON
			// omits leave the current field values in place.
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
						case "ugbsn":
							this.ugbsn = JsonClassUtil.ToInteger(jsonVal);
							break;
						case "guardian_hp":
							this.guardian_hp = JsonClassUtil.ToInteger(jsonVal);
							break;
						case "d_gticket":
							this.d_gticket = JsonClassUtil.ToInteger(jsonVal);
							break;
						case "c_gticket":
							this.c_gticket = JsonClassUtil.ToInteger(jsonVal);
							break;
						case "d_gticket_extra":
							this.d_gticket_extra = JsonClassUtil.ToInteger(jsonVal);
							break;
						case "c_gticket_extra":
							this.c_gticket_extra = JsonClassUtil.ToInteger(jsonVal);
							break;
						case "enemy_chData":
							// The "as" cast passes null when the value is not a JSON object, and
							// the field then takes whatever Character.Parse returns for null.
							this.enemy_chData = global::Data.Character.Parse(jsonVal as JObject);
							break;
						case "gbattle_usn_str":
							this.gbattle_usn_str = JsonClassUtil.ToString(jsonVal);
							break;
						case "total_battle_cnt":
							this.total_battle_cnt = JsonClassUtil.ToInteger(jsonVal);
							break;
						case "chDataMap":
							// The map is created only when it is missing and is then loaded in
							// place. A value that is neither an object nor an array leaves the map
							// present but not loaded from this value.
							if(null == this.chDataMap)
								this.chDataMap = new global::Data.CharacterMap();
							if(jsonVal is JObject)
								this.chDataMap.Load(jsonVal as JObject);
							else if(jsonVal is JArray)
								this.chDataMap.Load(jsonVal as JArray);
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
				json.Add("ugbsn", this.ugbsn);
				json.Add("guardian_hp", this.guardian_hp);
				json.Add("d_gticket", this.d_gticket);
				json.Add("c_gticket", this.c_gticket);
				json.Add("d_gticket_extra", this.d_gticket_extra);
				json.Add("c_gticket_extra", this.c_gticket_extra);
				// Nested values are stored as JSON tokens (their ToJObject or ToJArray),
				// or as null when absent. An exception in this
				// block makes the whole method return null.
				json.Add("enemy_chData", (null != this.enemy_chData) ? this.enemy_chData.ToJObject() : null);
				json.Add("gbattle_usn_str", this.gbattle_usn_str);
				json.Add("total_battle_cnt", this.total_battle_cnt);
				// Unlike the search reply, which omits a missing map, this writes a null token
				// under the key.
				json.Add("chDataMap", (null != this.chDataMap) ? this.chDataMap.ToJArray() : null);
			}
			catch 
			{
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
			if(value is Msg.Guild.AnsStartGuildBattle)
				return CopyFrom((Msg.Guild.AnsStartGuildBattle)value);
			return false;
		}
		
		public bool CopyFrom(Msg.Guild.AnsStartGuildBattle value)
		{
			if(null == value)
				return false;
			
			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;
			this.ugbsn = value.ugbsn;
			this.guardian_hp = value.guardian_hp;
			this.d_gticket = value.d_gticket;
			this.c_gticket = value.c_gticket;
			this.d_gticket_extra = value.d_gticket_extra;
			this.c_gticket_extra = value.c_gticket_extra;
			// When the current character is non-null and implements IJsonClass, the source is
			// copied into it. Otherwise, including when it is null, this field takes the source's
			// reference.
			if(this.enemy_chData is IJsonClass)
			{
				if(null == this.enemy_chData)    this.enemy_chData = new global::Data.Character();
				(this.enemy_chData as IJsonClass).CopyFrom(value.enemy_chData);
			}
			else
			{
				this.enemy_chData = value.enemy_chData;
			}
			this.gbattle_usn_str = value.gbattle_usn_str;
			this.total_battle_cnt = value.total_battle_cnt;
			// The map follows the same rule. An existing IJsonClass map receives a copy, and
			// otherwise the source's map reference is shared.
			if(this.chDataMap is IJsonClass)
			{
				if(null == this.chDataMap)    this.chDataMap = new global::Data.CharacterMap();
				(this.chDataMap as IJsonClass).CopyFrom(value.chDataMap);
			}
			else
			{
				this.chDataMap = value.chDataMap;
			}

			return true;
		}
	
		#endregion
	}
}
