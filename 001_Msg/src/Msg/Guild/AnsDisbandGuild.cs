/*
 * Carries the server's answer to a guild disband request: a status code and a message. Load reads
 * those two properties from JSON and skips all others. Store serialises them through ToJObject,
 * and the static Get_ helpers and CopyFrom read or copy them.
 */
namespace Msg.Guild {
	using System;

	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	using UnityEngine;

	/// <summary>
	/// 길드 해체 요청 - 응답
	/// </summary>
	[System.Serializable]
	public class AnsDisbandGuild : NullCheck, IJsonClass {
		public const string ClassName = "AnsDisbandGuild";

		/// <summary>
		/// Set to -7296 by Load(string) when the text fails to parse. msgStr then gets the
		/// COMMON_ERROR_MSG script formatted with that code.
		/// </summary>
		public int msgCode;
		public string msgStr;

		public AnsDisbandGuild() { Clear(); }

		public AnsDisbandGuild(int msgCode, string msgStr) {
			this.msgCode = msgCode;
			this.msgStr = msgStr;
		}

		public string GetClassName() { return ClassName; }

		/// <summary>
		/// Both helpers return 0 or null for a null message.
		/// </summary>
		public static int Get_msgCode(AnsDisbandGuild value) { return (value != null) ? value.msgCode : default(int); }
		public static string Get_msgStr(AnsDisbandGuild value) { return (value != null) ? value.msgStr : default(string); }

	public static AnsDisbandGuild Parse(string jsonText) {
		// The result is non-null for every text except empty or "null", whether or not Load
		// succeeds.
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
		AnsDisbandGuild data = new AnsDisbandGuild();
		data.Load(jsonText);
		return data;
	}

	public static AnsDisbandGuild Parse(JObject json) {
		if (json == null) return null;
		AnsDisbandGuild data = new AnsDisbandGuild();
		data.Load(json);
		return data;
	}

	public void Clear() {
		msgCode = 0;
		msgStr = null;
	}

	public bool Load(string jsonText) {
		if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

		JObject json = null;
		try {
			json = JObject.Parse(jsonText);
		} catch (Exception ex) {
			// After a parse failure json is still null, so the Load(JObject) call below warns and
			// returns false.
			msgCode = -7296;
			msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
			Debug.LogWarning(ex.ToString());
		}
		return Load(json);
	}

	public bool Load(JObject json) {
		if (json == null) {
			Debug.LogWarning("AnsDisbandGuild.Load : Cannot load JObject(null)!");
			return false;
		}

		// Only msgCode and msgStr are matched. Other or repeated-looking content is ignored, and a
		// missing key keeps the previous field value.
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
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Compact output with Formatting.None.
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

	public JObject ToJObject() {
		JObject json = null;
		try {
			json = new JObject();
			json.Add("msgCode", msgCode);
			json.Add("msgStr", msgStr);
		} catch {
			return null;
		}
		return json;
	}

	/// <summary>
	/// A null or differently typed argument returns false.
	/// </summary>
	public bool CopyFrom(object value) {
		if (value is AnsDisbandGuild) {
			return CopyFrom((AnsDisbandGuild)value);
		}
		return false;
	}

	public bool CopyFrom(AnsDisbandGuild value) {
		if (value == null) return false;

		msgCode = value.msgCode;
		msgStr = value.msgStr;
		return true;
	}

	}//class AnsDisbandGuild IJsonClass
}//namespace Msg.Guild
