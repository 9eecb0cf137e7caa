/*
 * Carries the answer for friend battle data: a result code, its text, and a map of arena parties.
 * Parse and Load read JSON into these fields, creating the map on demand and filling it from
 * either an object or an array. ToJObject, Store and CopyFrom write or copy the fields back out.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

namespace Msg.FriendBattle
{
    /// <summary>
    /// Msg/FriendBattle/AnsGetFriendBattleData.cs
    /// </summary>
	[Serializable]
	public class AnsGetFriendBattleData : NullCheck, IJsonClass
	{
		/// <summary>
		/// Name of the class.
		/// </summary>
		public const string ClassName = "AnsGetFriendBattleData";

		public int msgCode;
		public string msgStr;
		public Data.Arena.ArenaPartyMap fpDataMap;

		/// <summary>
		/// Initializes a new instance of the <see cref="AnsGetFriendBattleData"/> class.
		/// </summary>
		public AnsGetFriendBattleData()
		{
			// Defaults are 0 and null, and absent properties keep them after a load.
			Clear();
		}

		/// <param name="msgCode">Message code.</param>
		/// <param name="msgStr">Message string.</param>
		public AnsGetFriendBattleData(int msgCode, string msgStr, Data.Arena.ArenaPartyMap fpDataMap)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.fpDataMap = fpDataMap;
		}

		/// <summary>
		/// Gets the name of the class.
		/// </summary>
		/// <returns>The class name.</returns>
		public string GetClassName() { return ClassName; }

		/// <summary>
		/// The static getters return 0 or null for a null instance.
		/// </summary>
		public static int Get_msgCode(AnsGetFriendBattleData value) { return (value != null) ? value.msgCode : 0; }

		public static string Get_msgStr(AnsGetFriendBattleData value) { return (value != null) ? value.msgStr : null; }

		public static Data.Arena.ArenaPartyMap Get_fpDataMap(AnsGetFriendBattleData value) { return (value != null) ? value.fpDataMap : null; }

		public static AnsGetFriendBattleData Parse(string jsonText)
		{
			// Returns an instance for any non-empty text other than "null", even if the text fails
			// to parse; check msgCode for the -7296 value.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") { return null; }
			AnsGetFriendBattleData ret = new AnsGetFriendBattleData();
			ret.Load(jsonText);
			return ret;
		}
		
		public static AnsGetFriendBattleData Parse(JObject json)
		{
			if ((json == null)) { return null; }
			AnsGetFriendBattleData ret = new AnsGetFriendBattleData();
			ret.Load(json);
			return ret;
		}

		public void Clear()
		{
			this.msgCode = 0;
			this.msgStr = null;
			this.fpDataMap = null;
		}

		/// <summary>
		/// Load the specified json string.
		/// </summary>
		/// <param name="jsonText">Json string.</param>
		/// <returns>True:sucsess, False:failure.</returns>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") { return false; }
			JObject json = null;
			try { json = JObject.Parse(jsonText); }
			catch (Exception ex)
			{
				// Malformed text stores the error code and its formatted common message, then
				// falls through to Load(null), which logs a warning and returns false.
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
				UnityEngine.Debug.LogWarning("AnsGetFriendBattleData.Load : Cannot load JObject(null)!");
				return false;
			}
			// Only direct properties are read. Unknown names are skipped, and missing ones leave
			// the field unchanged.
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
						case "fpDataMap": 
							// An existing map is reused, so loading into the same instance again
							// hands the new token to that map's Load. A token that is neither an
							// object nor an array leaves a newly made map unloaded.
							if (fpDataMap == null) { fpDataMap = new Data.Arena.ArenaPartyMap(); }
							if (typeof(JObject).IsInstanceOfType(value))
							{
								fpDataMap.Load(value as JObject);
							}
							else if (typeof(JArray).IsInstanceOfType(value))
							{
								fpDataMap.Load(value as JArray);
							}
							break;
					}
				}
			}
			return true;
		}

		public string Store() { return Store(Formatting.None); }

		public string Store(Formatting formatting)
		{
			string ret = null;
			JObject json = ToJObject();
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
				ret = new JObject();
				ret.Add("msgCode", msgCode);
				ret.Add("msgStr", msgStr);
				// The map is embedded as the string returned by its Store, not as a nested JSON
				// token; a null map is written as null.
				ret.Add("fpDataMap", (fpDataMap != null) ? fpDataMap.Store() : null);
			}
			catch { return null; }
			return ret;
		}

		public bool CopyFrom(object value)
		{
			if (typeof(AnsGetFriendBattleData).IsInstanceOfType(value))
			{
				return CopyFrom((AnsGetFriendBattleData)value);
			}
			return false;
		}

		public bool CopyFrom(AnsGetFriendBattleData value)
		{
			if (value == null) { return false; }
			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;
			// With a null current map, the type test is false and value's map reference is shared.
			// An existing IJsonClass map instead has value's map copied into it.
			if (typeof(IJsonClass).IsInstanceOfType(this.fpDataMap))
			{
				if (this.fpDataMap == null) { this.fpDataMap = new Data.Arena.ArenaPartyMap(); }
				(this.fpDataMap as IJsonClass).CopyFrom(value.fpDataMap);
			}
			else
			{
				this.fpDataMap = value.fpDataMap;
			}
			return true;
		}
	}
}
