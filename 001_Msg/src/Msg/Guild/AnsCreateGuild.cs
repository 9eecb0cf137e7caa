/*
 * Holds the server's answer to a guild creation request and moves it between JSON and fields.
 * Parse builds an instance and hands the text or object to Load, which walks the JSON properties
 * and fills each field whose name matches. Store goes the other way through ToJObject, which nests
 * the guild object and both maps. The static Get_ helpers read one field from a message that may
 * be null, and CopyFrom copies another instance into this one field by field.
 */
namespace Msg.Guild {
	using System;

	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	using UnityEngine;

	/// <summary>
	/// 길드 생성 요청 - 응답
	/// </summary>
	[System.Serializable]
	public class AnsCreateGuild : NullCheck, IJsonClass {
		public const string ClassName = "AnsCreateGuild";

		/// <summary>
		/// Status of the answer. Load(string) sets it to -7296 when the reply text is not valid
		/// JSON, and msgStr then holds the formatted COMMON_ERROR_MSG script.
		/// </summary>
		public int msgCode;
		public string msgStr;
		public Data.Guild gData;
		public int d_gold;
		public int c_gold;
		public Data.AchieveDataMap aDataMap;
		public Data.Mail2Map mDataMap;

		/// <summary>
		/// Starting from Clear means a fresh message reads 0 and null everywhere until Load fills
		/// it.
		/// </summary>
		public AnsCreateGuild() { Clear(); }

		public AnsCreateGuild(int msgCode, string msgStr, Data.Guild gData, int d_gold, int c_gold, Data.AchieveDataMap aDataMap, Data.Mail2Map mDataMap) {
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.gData = gData;
			this.d_gold = d_gold;
			this.c_gold = c_gold;
			this.aDataMap = aDataMap;
			this.mDataMap = mDataMap;
		}

		public string GetClassName() { return ClassName; }

		/// <summary>
		/// Each Get_ helper returns the field's default (0 or null) when given a null message, so
		/// callers can read a missing answer without their own null check.
		/// </summary>
		public static int Get_msgCode(AnsCreateGuild value) { return (value != null) ? value.msgCode : default(int); }
		public static string Get_msgStr(AnsCreateGuild value) { return (value != null) ? value.msgStr : default(string); }
		public static Data.Guild Get_gData(AnsCreateGuild value) { return (value != null) ? value.gData : default(Data.Guild); }
		public static int Get_d_gold(AnsCreateGuild value) { return (value != null) ? value.d_gold : default(int); }
		public static int Get_c_gold(AnsCreateGuild value) { return (value != null) ? value.c_gold : default(int); }
		public static Data.AchieveDataMap Get_aDataMap(AnsCreateGuild value) { return (value != null) ? value.aDataMap : default(Data.AchieveDataMap); }
		public static Data.Mail2Map Get_mDataMap(AnsCreateGuild value) { return (value != null) ? value.mDataMap : default(Data.Mail2Map); }

	public static AnsCreateGuild Parse(string jsonText) {
		// Empty text and the literal "null" give null. Any other text yields an instance even when
		// Load fails, so a broken reply comes back with msgCode -7296 instead of as null.
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
		AnsCreateGuild data = new AnsCreateGuild();
		data.Load(jsonText);
		return data;
	}

	public static AnsCreateGuild Parse(JObject json) {
		if (json == null) return null;
		AnsCreateGuild data = new AnsCreateGuild();
		data.Load(json);
		return data;
	}

	public void Clear() {
		msgCode = 0;
		msgStr = null;
		gData = null;
		d_gold = 0;
		c_gold = 0;
		aDataMap = null;
		mDataMap = null;
	}

	public bool Load(string jsonText) {
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

		JObject json = null;
		try {
			json = JObject.Parse(jsonText);
		} catch (Exception ex) {
			// json stays null after this, so the Load(JObject) call below logs a warning and
			// returns false, and the error code set here is kept.
			msgCode = -7296;
			msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
			Debug.LogWarning(ex.ToString());
		}
		return Load(json);
	}

	public bool Load(JObject json) {
		if (json == null) {
			Debug.LogWarning("AnsCreateGuild.Load : Cannot load JObject(null)!");
			return false;
		}

		// Properties are applied in document order and unknown names are skipped. A name missing
		// from the JSON leaves that field as it was, so loading into a used instance without Clear
		// keeps its old data.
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
				case "gData":
					// A value that is not a JSON object reaches Parse as null, because the as-cast
					// fails.
					gData = Data.Guild.Parse(jValue as JObject);
					break;
				case "d_gold":
					d_gold = JsonClassUtil.ToInteger(jValue);
					break;
				case "c_gold":
					c_gold = JsonClassUtil.ToInteger(jValue);
					break;
				case "aDataMap":
					// The map is created even when the value is neither an object nor an array,
					// for example JSON null. After Load it is then non-null but holds nothing from
					// this property.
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
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Writes compact JSON with no indentation.
	/// </summary>
	public string Store() { return Store(Formatting.None); }

	public string Store(Formatting formatting) {
		string jsonText = null;
		JObject json = ToJObject();
		if (json != null) {
			jsonText = json.ToString(formatting);
		}
		return jsonText;
	}

	/// <summary>
	/// If gData or either map is null, its ToJObject or ToJArray call throws. The catch then turns
	/// the whole result into null, so Store also returns null.
	/// </summary>
	public JObject ToJObject() {
		JObject json = null;
		try {
			json = new JObject();
			json.Add("msgCode", msgCode);
			json.Add("msgStr", msgStr);
			json.Add("gData", gData.ToJObject());
			json.Add("d_gold", d_gold);
			json.Add("c_gold", c_gold);
			json.Add("aDataMap", aDataMap.ToJArray());
			json.Add("mDataMap", mDataMap.ToJArray());
		} catch {
			return null;
		}
		return json;
	}

	/// <summary>
	/// Returns false for null or any other type and leaves this instance unchanged.
	/// </summary>
	public bool CopyFrom(object value) {
		if (value is AnsCreateGuild) {
			return CopyFrom((AnsCreateGuild)value);
		}
		return false;
	}

	public bool CopyFrom(AnsCreateGuild value) {
		if (value == null) return false;

		msgCode = value.msgCode;
		msgStr = value.msgStr;
		// Only a non-null current gData passes the is-test and has the source copied into it. When
		// gData is null, the source reference is taken instead, so both messages then share one
		// Guild object. The two maps below follow the same rule.
		if (gData is IJsonClass) {
			if (gData == null) {
				gData = new Data.Guild();
			}
			(gData as IJsonClass).CopyFrom(value.gData);
		} else {
			gData = value.gData;
		}
		d_gold = value.d_gold;
		c_gold = value.c_gold;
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
		return true;
	}

	}//class AnsCreateGuild IJsonClass
}//namespace Msg.Guild
