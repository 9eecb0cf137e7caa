/*
 * Holds a response made of a result code, a result text and a LogArenaBattleMap, and converts it
 * between JSON text, a Newtonsoft JObject and its fields. Parse and Load(string) parse the text
 * and pass the object on to Load(JObject), which overwrites only the fields named in the JSON.
 * Store formats the JObject that ToJObject builds from the current fields. CopyFrom fills this
 * instance from another instance of the same class.
 */
using System;
using Newtonsoft.Json.Linq;
using Log;

namespace Msg.Arena {
	[Serializable()]
	public class AnsGetLogArenaBattle : NullCheck, IJsonClass {
		public const string ClassName = "AnsGetLogArenaBattle";
		public int msgCode = 0;  // 메세지 처리 코드(C# 내부에서만 사용)
		public string msgStr = null;  // 메세지 처리 결과(C# 내부에서만 사용)
		public LogArenaBattleMap logArenaBattleMap = null;  // 로그_아레나_배틀_맵

		public AnsGetLogArenaBattle() {
			Clear();
		}

		public AnsGetLogArenaBattle(
			int msgCode, 
			string msgStr, 
			LogArenaBattleMap logArenaBattleMap
		) {
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.logArenaBattleMap = logArenaBattleMap;
		}

		public string GetClassName() {
			return ClassName;
		}

		/// <summary>
		/// The static getters return 0 or null for a null instance instead of throwing.
		/// </summary>
		public static int Get_msgCode(AnsGetLogArenaBattle value) {
			return (value != null) ? value.msgCode : 0;
		}
		public static string Get_msgStr(AnsGetLogArenaBattle value) {
			return (value != null) ? value.msgStr : null;
		}
		public static LogArenaBattleMap Get_logArenaBattleMap(AnsGetLogArenaBattle value) {
			return (value != null) ? value.logArenaBattleMap : null;
		}

		/// <summary>
		/// Returns null only for empty text or the literal "null". Any other input gives an
		/// instance, because Load's result is not checked; bad JSON shows up as msgCode -7296.
		/// </summary>
		public static AnsGetLogArenaBattle Parse(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			AnsGetLogArenaBattle instance = new AnsGetLogArenaBattle();
			instance.Load(jsonText);
			return instance;
		}

		public static AnsGetLogArenaBattle Parse(JObject json) {
			if (json == null)
				return null;

			AnsGetLogArenaBattle instance = new AnsGetLogArenaBattle(); 
			instance.Load(json);
			return instance;
		}
   
		public void Clear() {
			msgCode = 0;
			msgStr = null;
			logArenaBattleMap = null;
		}

		public bool Load(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			} catch(Exception ex) {
				// On a parse failure the error code and formatted common error text are stored
				// first. Load(null) then logs a second warning and returns false.
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
				UnityEngine.Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}

		public bool Load(JObject json) {
			if (json == null) {
				UnityEngine.Debug.LogWarning("AnsGetLogArenaBattle.Load : Cannot load JObject(null)!");
				return false;
			}

			// Only msgCode, msgStr and logArenaBattleMap are read. Other keys are skipped, and a
			// missing key leaves its field at the value it already had.
			for(JToken tk=json.First; tk != null; tk = tk.Next) {
				if (!(tk is JProperty)) continue;
				JProperty prop = tk as JProperty;
				string key = prop.Name;
				JToken val = prop.Value;

				switch (key) {
					case "msgCode":
						msgCode = JsonClassUtil.ToInteger(val);
						break;
					case "msgStr":
						msgStr = JsonClassUtil.ToString(val);
						break;
					case "logArenaBattleMap":
						// The current map is reused if present. JSON null or any scalar value
						// still creates an empty map without loading anything into it.
						if (logArenaBattleMap == null)
							logArenaBattleMap = new LogArenaBattleMap();
						if (val is JObject)
							logArenaBattleMap.Load(val as JObject);
						else if (val is JArray)
							logArenaBattleMap.Load(val as JArray);
						break;
				} // switch
			} // for
			return true;
		}

		public string Store() {
			return Store(Newtonsoft.Json.Formatting.None);
		}

		public string Store(Newtonsoft.Json.Formatting formatting) {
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
				// A null logArenaBattleMap makes this call throw. The catch turns that into a null
				// result, which Store passes on as null text.
				json.Add("logArenaBattleMap", logArenaBattleMap.Store());

			} catch {
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value) {
			if (value is AnsGetLogArenaBattle) {
				return CopyFrom((AnsGetLogArenaBattle)value);
			}
			return false;
		}

		public bool CopyFrom(AnsGetLogArenaBattle value) {
			if (value == null) {
				return false;
			}
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			// In-place copying happens only when the current map is a non-null IJsonClass. A null
			// map falls to the else branch and ends up sharing the source's map.
			if (logArenaBattleMap is IJsonClass) {
				if (logArenaBattleMap == null)
					logArenaBattleMap = new LogArenaBattleMap();
				(logArenaBattleMap as IJsonClass).CopyFrom(value.logArenaBattleMap);
			} else {
				logArenaBattleMap = value.logArenaBattleMap;
			}
			return true;
		}
	}
}
