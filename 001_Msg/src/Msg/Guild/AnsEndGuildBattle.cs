/*
 * Holds the server's answer at the end of a guild battle and converts it between JSON and fields.
 * Load walks the JSON properties, reads scalars through JsonClassUtil, and loads four maps from
 * either an object or an array. ToJObject writes everything back, with is_win as a Y/N string and
 * each map as the result of its own Store call. Parse wraps construction plus Load, the static
 * Get_ helpers read fields from a message that may be null, and CopyFrom copies another instance
 * field by field.
 */
namespace Msg.Guild {
	using System;

	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	using UnityEngine;

	/// <summary>
	/// 전장 종료 - 응답
	/// </summary>
	[System.Serializable]
	public class AnsEndGuildBattle : NullCheck, IJsonClass {
		public const string ClassName = "AnsEndGuildBattle";

		/// <summary>
		/// Status of the answer. Load(string) sets it to -7296 on unparsable text, with msgStr set
		/// from the COMMON_ERROR_MSG script.
		/// </summary>
		public int msgCode;
		public string msgStr;
		public bool is_win;
		public int d_guildgold;
		public int c_guildgold;
		public Data.CharacterMap chDataMap;
		public Data.CharGainExpMap chExpDataMap;
		public Data.AchieveDataMap aDataMap;
		public Data.Mail2Map mDataMap;
		public string gbattle_usn_str;
		public int d_stamina;
		public int c_stamina;

		public AnsEndGuildBattle() { Clear(); }

		/// <summary>
		/// The references passed in are stored as given, so the caller's map objects become this
		/// message's maps.
		/// </summary>
		public AnsEndGuildBattle(int msgCode, string msgStr, bool is_win, int d_guildgold, int c_guildgold, Data.CharacterMap chDataMap, Data.CharGainExpMap chExpDataMap, Data.AchieveDataMap aDataMap, Data.Mail2Map mDataMap, string gbattle_usn_str, int d_stamina, int c_stamina) {
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.is_win = is_win;
			this.d_guildgold = d_guildgold;
			this.c_guildgold = c_guildgold;
			this.chDataMap = chDataMap;
			this.chExpDataMap = chExpDataMap;
			this.aDataMap = aDataMap;
			this.mDataMap = mDataMap;
			this.gbattle_usn_str = gbattle_usn_str;
			this.d_stamina = d_stamina;
			this.c_stamina = c_stamina;
		}

		public string GetClassName() { return ClassName; }

		/// <summary>
		/// Each helper returns the field's default (0, false or null) when the message itself is
		/// null.
		/// </summary>
		public static int Get_msgCode(AnsEndGuildBattle value) { return (value != null) ? value.msgCode : default(int); }
		public static string Get_msgStr(AnsEndGuildBattle value) { return (value != null) ? value.msgStr : default(string); }
		public static bool Get_is_win(AnsEndGuildBattle value) { return (value != null) ? value.is_win : default(bool); }
		public static int Get_d_guildgold(AnsEndGuildBattle value) { return (value != null) ? value.d_guildgold : default(int); }
		public static int Get_c_guildgold(AnsEndGuildBattle value) { return (value != null) ? value.c_guildgold : default(int); }
		public static Data.CharacterMap Get_chDataMap(AnsEndGuildBattle value) { return (value != null) ? value.chDataMap : default(Data.CharacterMap); }
		public static Data.CharGainExpMap Get_chExpDataMap(AnsEndGuildBattle value) { return (value != null) ? value.chExpDataMap : default(Data.CharGainExpMap); }
		public static Data.AchieveDataMap Get_aDataMap(AnsEndGuildBattle value) { return (value != null) ? value.aDataMap : default(Data.AchieveDataMap); }
		public static Data.Mail2Map Get_mDataMap(AnsEndGuildBattle value) { return (value != null) ? value.mDataMap : default(Data.Mail2Map); }
		public static string Get_gbattle_usn_str(AnsEndGuildBattle value) { return (value != null) ? value.gbattle_usn_str : default(string); }
		public static int Get_d_stamina(AnsEndGuildBattle value) { return (value != null) ? value.d_stamina : default(int); }
		public static int Get_c_stamina(AnsEndGuildBattle value) { return (value != null) ? value.c_stamina : default(int); }

	public static AnsEndGuildBattle Parse(string jsonText) {
		// Gives null only for empty text or "null". A reply that fails to parse still returns an
		// instance carrying msgCode -7296.
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
		AnsEndGuildBattle data = new AnsEndGuildBattle();
		data.Load(jsonText);
		return data;
	}

	public static AnsEndGuildBattle Parse(JObject json) {
		if (json == null) return null;
		AnsEndGuildBattle data = new AnsEndGuildBattle();
		data.Load(json);
		return data;
	}

	public void Clear() {
		msgCode = 0;
		msgStr = null;
		is_win = false;
		d_guildgold = 0;
		c_guildgold = 0;
		chDataMap = null;
		chExpDataMap = null;
		aDataMap = null;
		mDataMap = null;
		gbattle_usn_str = null;
		d_stamina = 0;
		c_stamina = 0;
	}

	public bool Load(string jsonText) {
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

		JObject json = null;
		try {
			json = JObject.Parse(jsonText);
		} catch (Exception ex) {
			// json remains null here, so the Load(JObject) call below logs a warning and returns
			// false without touching other fields.
			msgCode = -7296;
			msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
			Debug.LogWarning(ex.ToString());
		}
		return Load(json);
	}

	public bool Load(JObject json) {
		if (json == null) {
			Debug.LogWarning("AnsEndGuildBattle.Load : Cannot load JObject(null)!");
			return false;
		}

		// Properties are handled in document order. Names not listed are ignored, and a missing
		// name leaves that field at its current value, so reuse an instance only after Clear.
		for (JToken jToken = json.First; jToken != null; jToken = jToken.Next) {
			if (jToken is JProperty) {
				JProperty jProp = jToken as JProperty;
				string jName = jProp.Name;
				JToken jValue = jProp.Value;

				switch (jName) {
				case "msgCode":
					msgCode = JsonClassUtil.ToInteger(jValue);
					break;
				case "msgStr":
					msgStr = JsonClassUtil.ToString(jValue);
					break;
				case "is_win":
					// How text such as Y or N becomes true or false is left to
					// JsonClassUtil.ToBoolean. ToJObject writes this field back as Y or N.
					is_win = JsonClassUtil.ToBoolean(jValue);
					break;
				case "d_guildgold":
					d_guildgold = JsonClassUtil.ToInteger(jValue);
					break;
				case "c_guildgold":
					c_guildgold = JsonClassUtil.ToInteger(jValue);
					break;
				case "chDataMap":
					// The map is created before the type check, so a value that is neither an
					// object nor an array (such as JSON null) still leaves a non-null, unloaded
					// map. An existing map is reused and loaded in place. The three map cases
					// below work the same way.
					if (chDataMap == null) {
						chDataMap = new Data.CharacterMap();
					}
					if (jValue is JObject) {
						chDataMap.Load(jValue as JObject);
					} else if (jValue is JArray) {
						chDataMap.Load(jValue as JArray);
					}
					break;
				case "chExpDataMap":
					if (chExpDataMap == null) {
						chExpDataMap = new Data.CharGainExpMap();
					}
					if (jValue is JObject) {
						chExpDataMap.Load(jValue as JObject);
					} else if (jValue is JArray) {
						chExpDataMap.Load(jValue as JArray);
					}
					break;
				case "aDataMap":
					if (aDataMap == null) {
						aDataMap = new Data.AchieveDataMap();
					}
					if (jValue is JObject) {
						aDataMap.Load(jValue as JObject);
					} else if (jValue is JArray) {
						aDataMap.Load(jValue as JArray);
					}
					break;
				case "mDataMap":
					if (mDataMap == null) {
						mDataMap = new Data.Mail2Map();
					}
					if (jValue is JObject) {
						mDataMap.Load(jValue as JObject);
					} else if (jValue is JArray) {
						mDataMap.Load(jValue as JArray);
					}
					break;
				case "gbattle_usn_str":
					gbattle_usn_str = JsonClassUtil.ToString(jValue);
					break;
				case "d_stamina":
					d_stamina = JsonClassUtil.ToInteger(jValue);
					break;
				case "c_stamina":
					c_stamina = JsonClassUtil.ToInteger(jValue);
					break;
				}
			}
		}
		return true;
	}

	public string Store() { return Store(Formatting.None); }

	public string Store(Formatting formatting) {
		string jsonText = null;
		JObject json = ToJObject();
		if (json != null) {
			jsonText = json.ToString(formatting);
		}
		return jsonText;
	}

	public JObject ToJObject() {
		JObject json = null;
		try {
			json = new JObject();
			json.Add("msgCode", msgCode);
			json.Add("msgStr", msgStr);
			// Written as the string "Y" or "N", not as a JSON boolean, so readers of Store output
			// get text here.
			json.Add("is_win", is_win ? "Y" : "N");
			json.Add("d_guildgold", d_guildgold);
			json.Add("c_guildgold", c_guildgold);
			// Each map is embedded through its own Store call instead of as a nested JObject or
			// JArray. Any exception from these calls is caught below and turns the whole result
			// into null, which makes Store return null too.
			json.Add("chDataMap", chDataMap.Store());
			json.Add("chExpDataMap", chExpDataMap.Store());
			json.Add("aDataMap", aDataMap.Store());
			json.Add("mDataMap", mDataMap.Store());
			json.Add("gbattle_usn_str", gbattle_usn_str);
			json.Add("d_stamina", d_stamina);
			json.Add("c_stamina", c_stamina);
		} catch {
			return null;
		}
		return json;
	}

	/// <summary>
	/// Returns false for null or another type.
	/// </summary>
	public bool CopyFrom(object value) {
		if (value is AnsEndGuildBattle) {
			return CopyFrom((AnsEndGuildBattle)value);
		}
		return false;
	}

	public bool CopyFrom(AnsEndGuildBattle value) {
		if (value == null) return false;

		msgCode = value.msgCode;
		msgStr = value.msgStr;
		is_win = value.is_win;
		d_guildgold = value.d_guildgold;
		c_guildgold = value.c_guildgold;
		// Only a non-null current map passes the is-test and has the source copied into it. When
		// the field is null, the source reference is taken, so both messages then share the same
		// map object. All four maps follow this rule.
		if (chDataMap is IJsonClass) {
			if (chDataMap == null) {
				chDataMap = new Data.CharacterMap();
			}
			(chDataMap as IJsonClass).CopyFrom(value.chDataMap);
		} else {
			chDataMap = value.chDataMap;
		}
		if (chExpDataMap is IJsonClass) {
			if (chExpDataMap == null) {
				chExpDataMap = new Data.CharGainExpMap();
			}
			(chExpDataMap as IJsonClass).CopyFrom(value.chExpDataMap);
		} else {
			chExpDataMap = value.chExpDataMap;
		}
		if (aDataMap is IJsonClass) {
			if (aDataMap == null) {
				aDataMap = new Data.AchieveDataMap();
			}
			(aDataMap as IJsonClass).CopyFrom(value.aDataMap);
		} else {
			aDataMap = value.aDataMap;
		}
		if (mDataMap is IJsonClass) {
			if (mDataMap == null) {
				mDataMap = new Data.Mail2Map();
			}
			(mDataMap as IJsonClass).CopyFrom(value.mDataMap);
		} else {
			mDataMap = value.mDataMap;
		}
		// Strings and ints are copied directly, so the stamina pair and the battle string match
		// the source exactly.
		gbattle_usn_str = value.gbattle_usn_str;
		d_stamina = value.d_stamina;
		c_stamina = value.c_stamina;
		return true;
	}

	}//class AnsEndGuildBattle IJsonClass
}//namespace Msg.Guild
