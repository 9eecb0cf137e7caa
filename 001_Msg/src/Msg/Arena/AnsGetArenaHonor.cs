/*
 * Holds a response made of a result code, a result text and an ArenaHonorMap, and moves it between
 * JSON text, a Newtonsoft JObject and its fields. Text enters through Parse or Load(string). These
 * parse it and pass the JObject to Load(JObject), which overwrites each field whose key appears.
 * Store goes the other way by formatting the JObject built by ToJObject. CopyFrom takes the values
 * of another instance into this one.
 */
using System;
using Newtonsoft.Json.Linq;
using Data.Arena;

namespace Msg.Arena {
	[Serializable()]
	public class AnsGetArenaHonor : NullCheck, IJsonClass {
		public const string ClassName = "AnsGetArenaHonor";
		public int msgCode = 0;  // 메세지 처리 코드(C# 내부에서만 사용)
		public string msgStr = null;  // 메세지 처리 결과(C# 내부에서만 사용)
		public ArenaHonorMap ahDataMap = null;  // 지나누적데이터_명예의전당_맵

		public AnsGetArenaHonor() {
			Clear();
		}

		public AnsGetArenaHonor(
			int msgCode, 
			string msgStr, 
			ArenaHonorMap ahDataMap
		) {
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.ahDataMap = ahDataMap;
		}

		public string GetClassName() {
			return ClassName;
		}

		/// <summary>
		/// The static getters return the field's default (0 or null) for a null instance, so
		/// callers can read a response that may not exist.
		/// </summary>
		public static int Get_msgCode(AnsGetArenaHonor value) {
			return (value != null) ? value.msgCode : 0;
		}
		public static string Get_msgStr(AnsGetArenaHonor value) {
			return (value != null) ? value.msgStr : null;
		}
		public static ArenaHonorMap Get_ahDataMap(AnsGetArenaHonor value) {
			return (value != null) ? value.ahDataMap : null;
		}

		/// <summary>
		/// Returns null only for empty text or the literal "null". Otherwise it always returns a
		/// new instance because the result of Load is discarded, so unparseable text still yields
		/// an object whose msgCode is -7296.
		/// </summary>
		public static AnsGetArenaHonor Parse(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			AnsGetArenaHonor instance = new AnsGetArenaHonor();
			instance.Load(jsonText);
			return instance;
		}

		public static AnsGetArenaHonor Parse(JObject json) {
			if (json == null)
				return null;

			AnsGetArenaHonor instance = new AnsGetArenaHonor(); 
			instance.Load(json);
			return instance;
		}
   
		public void Clear() {
			msgCode = 0;
			msgStr = null;
			ahDataMap = null;
		}

		public bool Load(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			} catch(Exception ex) {
				// A parse failure records -7296 with the formatted common error text. It then
				// falls through to Load(null), which logs a second warning and returns false.
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
				UnityEngine.Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}

		public bool Load(JObject json) {
			if (json == null) {
				UnityEngine.Debug.LogWarning("AnsGetArenaHonor.Load : Cannot load JObject(null)!");
				return false;
			}

			// Properties other than the three known keys are skipped, and absent keys leave their
			// fields as they were. Loading into a populated instance therefore changes only what
			// the JSON names.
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
					case "ahDataMap":
						// An existing map is reused and loaded into. A value that is neither an
						// object nor an array, such as JSON null, still leaves a newly created map
						// that nothing was loaded into.
						if (ahDataMap == null)
							ahDataMap = new ArenaHonorMap();
						if (val is JObject)
							ahDataMap.Load(val as JObject);
						else if (val is JArray)
							ahDataMap.Load(val as JArray);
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
				// If ahDataMap is null this call throws and the catch returns null for the whole
				// object, so Store then returns null as well.
				json.Add("ahDataMap", ahDataMap.Store());

			} catch {
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value) {
			if (value is AnsGetArenaHonor) {
				return CopyFrom((AnsGetArenaHonor)value);
			}
			return false;
		}

		public bool CopyFrom(AnsGetArenaHonor value) {
			if (value == null) {
				return false;
			}
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			// A non-null map that is an IJsonClass receives the copy in place. A null map fails
			// the is test and takes the else branch, which shares the source's reference.
			if (ahDataMap is IJsonClass) {
				if (ahDataMap == null)
					ahDataMap = new ArenaHonorMap();
				(ahDataMap as IJsonClass).CopyFrom(value.ahDataMap);
			} else {
				ahDataMap = value.ahDataMap;
			}
			return true;
		}
	}
}
