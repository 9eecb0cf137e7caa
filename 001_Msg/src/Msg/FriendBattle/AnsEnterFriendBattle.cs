/*
 * Holds the answer to entering a friend battle: a result code and its text, plus the opponent's
 * party, character, card-slot and card maps, guild buff, nickname and usn. Text goes through Parse
 * or Load(string) into a JObject, and Load(JObject) walks its properties into the fields.
 * ToJObject and Store turn the fields back into JSON, and CopyFrom fills one instance from
 * another. Nothing resets the fields between loads, so a reused instance keeps its values for any
 * property the new JSON omits.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

namespace Msg.FriendBattle
{
    /// <summary>
    /// Msg/FriendBattle/AnsEnterFriendBattle.cs
    /// </summary>
	[Serializable]
	public class AnsEnterFriendBattle : NullCheck, IJsonClass
	{
		/// <summary>
		/// Name of the class.
		/// </summary>
		public const string ClassName = "AnsEnterFriendBattle";

		/// <summary>
		/// Zero after Clear; Load(string) sets it to -7296 when the text is not valid JSON.
		/// </summary>
		public int msgCode;
		public string msgStr;
		public Data.Arena.ArenaParty enemy_apData;
		public Data.CharacterMap enemyCharacterMap;
		public Data.CharCardSlotMap enemyCharCardSlotMap;
		public Data.CardMap enemyCardMap;
		public int enemyGuildBuff;
		public string enemy_nick;
		public int enemy_usn;

		/// <summary>
		/// Initializes a new instance of the <see cref="AnsEnterFriendBattle"/> class.
		/// </summary>
		public AnsEnterFriendBattle()
		{
			// Starts every field at its default, so a parsed instance has 0 or null for any
			// property the JSON lacks.
			Clear();
		}

		/// <param name="msgCode">Message code.</param>
		/// <param name="msgStr">Message string.</param>
		public AnsEnterFriendBattle(int msgCode, string msgStr, Data.Arena.ArenaParty enemy_apData, Data.CharacterMap enemyCharacterMap, Data.CharCardSlotMap enemyCharCardSlotMap, Data.CardMap enemyCardMap, int enemyGuildBuff, string enemy_nick, int enemy_usn)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.enemy_apData = enemy_apData;
			this.enemyCharacterMap = enemyCharacterMap;
			this.enemyCharCardSlotMap = enemyCharCardSlotMap;
			this.enemyCardMap = enemyCardMap;
			this.enemyGuildBuff = enemyGuildBuff;
			this.enemy_nick = enemy_nick;
			this.enemy_usn = enemy_usn;
		}

		/// <summary>
		/// Gets the name of the class.
		/// </summary>
		/// <returns>The class name.</returns>
		public string GetClassName() { return ClassName; }

		/// <summary>
		/// Each static getter returns the field, or 0 or null when the instance itself is null, so
		/// callers can read a missing answer without a null check.
		/// </summary>
		public static int Get_msgCode(AnsEnterFriendBattle value) { return (value != null) ? value.msgCode : 0; }

		public static string Get_msgStr(AnsEnterFriendBattle value) { return (value != null) ? value.msgStr : null; }

		public static Data.Arena.ArenaParty Get_enemy_apData(AnsEnterFriendBattle value) { return (value != null) ? value.enemy_apData : null; }

		public static Data.CharacterMap Get_enemyCharacterMap(AnsEnterFriendBattle value) { return (value != null) ? value.enemyCharacterMap : null; }

		public static Data.CharCardSlotMap Get_enemyCharCardSlotMap(AnsEnterFriendBattle value) { return (value != null) ? value.enemyCharCardSlotMap : null; }

		public static Data.CardMap Get_enemyCardMap(AnsEnterFriendBattle value) { return (value != null) ? value.enemyCardMap : null; }

		public static int Get_enemyGuildBuff(AnsEnterFriendBattle value) { return (value != null) ? value.enemyGuildBuff : 0; }

		public static string Get_enemy_nick(AnsEnterFriendBattle value) { return (value != null) ? value.enemy_nick : null; }

		public static int Get_enemy_usn(AnsEnterFriendBattle value) { return (value != null) ? value.enemy_usn : 0; }

		public static AnsEnterFriendBattle Parse(string jsonText)
		{
			// Empty text or the literal "null" yields no instance. Any other text yields an
			// instance even when parsing fails, and that instance carries the error code set by
			// Load(string).
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") { return null; }
			AnsEnterFriendBattle ret = new AnsEnterFriendBattle();
			ret.Load(jsonText);
			return ret;
		}
		
		public static AnsEnterFriendBattle Parse(JObject json)
		{
			// Unlike the string overload, this returns an instance whenever the JObject is
			// non-null; if it has no matching properties, the fields keep their defaults.
			if ((json == null)) { return null; }
			AnsEnterFriendBattle ret = new AnsEnterFriendBattle();
			ret.Load(json);
			return ret;
		}

		public void Clear()
		{
			this.msgCode = 0;
			this.msgStr = null;
			this.enemy_apData = null;
			this.enemyCharacterMap = null;
			this.enemyCharCardSlotMap = null;
			this.enemyCardMap = null;
			this.enemyGuildBuff = 0;
			this.enemy_nick = null;
			this.enemy_usn = 0;
		}

		/// <summary>
		/// Load the specified json string.
		/// </summary>
		/// <param name="jsonText">Json string.</param>
		/// <returns>True:sucsess, False:failure.</returns>
		public bool Load(string jsonText)
		{
			// Returns false without touching any field for empty text or "null".
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") { return false; }
			JObject json = null;
			try { json = JObject.Parse(jsonText); }
			catch (Exception ex)
			{
				// On malformed text, the error code and the formatted common error message are
				// stored. json stays null, so the call below logs a warning and returns false.
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
				UnityEngine.Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}

		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("AnsEnterFriendBattle.Load : Cannot load JObject(null)!");
				return false;
			}
			// Walks the object's direct children. Property names not listed below are ignored, and
			// a field keeps its prior value if its property is absent.
			for (JToken token = json.First; token != null; token = token.Next)
			{
				if (typeof(JProperty).IsInstanceOfType(token))
				{
					JProperty jp = token as JProperty;
					string name = jp.Name;
					JToken value = jp.Value;
					switch (name)
					{
						case "msgCode": msgCode = JsonClassUtil.ToInteger(value); break;
						case "msgStr": msgStr = JsonClassUtil.ToString(value); break;
						// A value that is not a JSON object reaches ArenaParty.Parse as null
						// through the as cast.
						case "enemy_apData": enemy_apData = Data.Arena.ArenaParty.Parse(value as JObject); break;
						case "enemyCharacterMap": 
							// The map is created on first use and then loaded from either an
							// object or an array. Any other token, such as a JSON null, leaves the
							// newly created map unloaded.
							if (enemyCharacterMap == null) { enemyCharacterMap = new Data.CharacterMap(); }
							if (typeof(JObject).IsInstanceOfType(value))
							{
								enemyCharacterMap.Load(value as JObject);
							}
							else if (typeof(JArray).IsInstanceOfType(value))
							{
								enemyCharacterMap.Load(value as JArray);
							}
							break;
						case "enemyCharCardSlotMap": 
							if (enemyCharCardSlotMap == null) { enemyCharCardSlotMap = new Data.CharCardSlotMap(); }
							if (typeof(JObject).IsInstanceOfType(value))
							{
								enemyCharCardSlotMap.Load(value as JObject);
							}
							else if (typeof(JArray).IsInstanceOfType(value))
							{
								enemyCharCardSlotMap.Load(value as JArray);
							}
							break;
						case "enemyCardMap": 
							if (enemyCardMap == null) { enemyCardMap = new Data.CardMap(); }
							if (typeof(JObject).IsInstanceOfType(value))
							{
								enemyCardMap.Load(value as JObject);
							}
							else if (typeof(JArray).IsInstanceOfType(value))
							{
								enemyCardMap.Load(value as JArray);
							}
							break;
						case "enemyGuildBuff": enemyGuildBuff = JsonClassUtil.ToInteger(value); break;
						case "enemy_nick": enemy_nick = JsonClassUtil.ToString(value); break;
						case "enemy_usn": enemy_usn = JsonClassUtil.ToInteger(value); break;
					}
				}
			}
			// Reports true once the object has been walked, whether or not any known property was
			// found.
			return true;
		}

		public string Store() { return Store(Formatting.None); }

		public string Store(Formatting formatting)
		{
			string ret = null;
			JObject json = ToJObject();
			// A null from ToJObject makes Store return null instead of text.
			if (json != null)
			{
				ret = json.ToString(formatting);
			}
			return ret;
		}

		public JObject ToJObject()
		{
			JObject ret = null;
			try
			{
				// The four object fields are dereferenced directly. If any of them is null, the
				// exception is caught below and the whole result is null, so Store returns null
				// too.
				ret = new JObject();
				ret.Add("msgCode", msgCode);
				ret.Add("msgStr", msgStr);
				ret.Add("enemy_apData", enemy_apData.ToJObject());
				ret.Add("enemyCharacterMap", enemyCharacterMap.ToJArray());
				ret.Add("enemyCharCardSlotMap", enemyCharCardSlotMap.ToJArray());
				ret.Add("enemyCardMap", enemyCardMap.ToJArray());
				ret.Add("enemyGuildBuff", enemyGuildBuff);
				ret.Add("enemy_nick", enemy_nick);
				ret.Add("enemy_usn", enemy_usn);
			}
			catch { return null; }
			return ret;
		}

		public bool CopyFrom(object value)
		{
			if (typeof(AnsEnterFriendBattle).IsInstanceOfType(value))
			{
				return CopyFrom((AnsEnterFriendBattle)value);
			}
			return false;
		}

		public bool CopyFrom(AnsEnterFriendBattle value)
		{
			if (value == null) { return false; }
			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;
			// When the current field is null, the type test fails and the else branch shares
			// value's reference. Only an existing IJsonClass object has the other instance's
			// contents copied into it.
			if (typeof(IJsonClass).IsInstanceOfType(this.enemy_apData))
			{
				if (this.enemy_apData == null) { this.enemy_apData = new Data.Arena.ArenaParty(); }
				(this.enemy_apData as IJsonClass).CopyFrom(value.enemy_apData);
			}
			else
			{
				this.enemy_apData = value.enemy_apData;
			}
			if (typeof(IJsonClass).IsInstanceOfType(this.enemyCharacterMap))
			{
				if (this.enemyCharacterMap == null) { this.enemyCharacterMap = new Data.CharacterMap(); }
				(this.enemyCharacterMap as IJsonClass).CopyFrom(value.enemyCharacterMap);
			}
			else
			{
				this.enemyCharacterMap = value.enemyCharacterMap;
			}
			if (typeof(IJsonClass).IsInstanceOfType(this.enemyCharCardSlotMap))
			{
				if (this.enemyCharCardSlotMap == null) { this.enemyCharCardSlotMap = new Data.CharCardSlotMap(); }
				(this.enemyCharCardSlotMap as IJsonClass).CopyFrom(value.enemyCharCardSlotMap);
			}
			else
			{
				this.enemyCharCardSlotMap = value.enemyCharCardSlotMap;
			}
			if (typeof(IJsonClass).IsInstanceOfType(this.enemyCardMap))
			{
				if (this.enemyCardMap == null) { this.enemyCardMap = new Data.CardMap(); }
				(this.enemyCardMap as IJsonClass).CopyFrom(value.enemyCardMap);
			}
			else
			{
				this.enemyCardMap = value.enemyCardMap;
			}
			// Numbers and strings are plain assignments, so after CopyFrom the two instances hold
			// equal values, and only the object fields may share references.
			this.enemyGuildBuff = value.enemyGuildBuff;
			this.enemy_nick = value.enemy_nick;
			this.enemy_usn = value.enemy_usn;
			return true;
		}
	}
}
