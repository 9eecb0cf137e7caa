/*
 * Holds a response with a result code, a result text, two ArenaRankingMap values, a Mail2Map and
 * an ArenaSeasonResult, and moves it between JSON text, a Newtonsoft JObject and its fields. Parse
 * and Load(string) turn text into a JObject and pass it to Load(JObject). That method overwrites
 * only the fields whose keys appear, and Store goes the other way through ToJObject. The three
 * maps are loaded into existing or new instances, while aresultData is replaced by a freshly
 * parsed object on each load. CopyFrom takes its values from another instance, field by field.
 */
using System;
using Newtonsoft.Json.Linq;
using Data;
using Data.Arena;

namespace Msg.Arena {
	[Serializable()]
	public class AnsGetArenaRanking : NullCheck, IJsonClass {
		public const string ClassName = "AnsGetArenaRanking";
		public int msgCode = 0;  // 메세지 처리 코드(C# 내부에서만 사용)
		public string msgStr = null;  // 메세지 처리 결과(C# 내부에서만 사용)
		public ArenaRankingMap arankDataMap = null;  // 지나누적데이터_아레나순위_맵
		public Mail2Map umDataMap = null;  // 지나누적데이터_우편_맵 하위클래스(Lazy Loading)
		public ArenaSeasonResult aresultData = null;  // 아레나시즌결과_데이터
		public ArenaRankingMap afrankDataMap = null;  // 지나누적데이터_아레나순위_맵

		public AnsGetArenaRanking() {
			Clear();
		}

		public AnsGetArenaRanking(
			int msgCode, 
			string msgStr, 
			ArenaRankingMap arankDataMap, 
			Mail2Map umDataMap, 
			ArenaSeasonResult aresultData, 
			ArenaRankingMap afrankDataMap
		) {
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.arankDataMap = arankDataMap;
			this.umDataMap = umDataMap;
			this.aresultData = aresultData;
			this.afrankDataMap = afrankDataMap;
		}

		public string GetClassName() {
			return ClassName;
		}

		/// <summary>
		/// Each static getter returns the field's default (0 or null) when the instance itself is
		/// null.
		/// </summary>
		public static int Get_msgCode(AnsGetArenaRanking value) {
			return (value != null) ? value.msgCode : 0;
		}
		public static string Get_msgStr(AnsGetArenaRanking value) {
			return (value != null) ? value.msgStr : null;
		}
		public static ArenaRankingMap Get_arankDataMap(AnsGetArenaRanking value) {
			return (value != null) ? value.arankDataMap : null;
		}
		public static Mail2Map Get_umDataMap(AnsGetArenaRanking value) {
			return (value != null) ? value.umDataMap : null;
		}
		public static ArenaSeasonResult Get_aresultData(AnsGetArenaRanking value) {
			return (value != null) ? value.aresultData : null;
		}
		public static ArenaRankingMap Get_afrankDataMap(AnsGetArenaRanking value) {
			return (value != null) ? value.afrankDataMap : null;
		}

		/// <summary>
		/// Returns null only for empty text or the literal "null". Load's result is ignored, so
		/// malformed text still returns an instance that carries msgCode -7296 and the common error
		/// text.
		/// </summary>
		public static AnsGetArenaRanking Parse(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			AnsGetArenaRanking instance = new AnsGetArenaRanking();
			instance.Load(jsonText);
			return instance;
		}

		public static AnsGetArenaRanking Parse(JObject json) {
			if (json == null)
				return null;

			AnsGetArenaRanking instance = new AnsGetArenaRanking(); 
			instance.Load(json);
			return instance;
		}
   
		public void Clear() {
			msgCode = 0;
			msgStr = null;
			arankDataMap = null;
			umDataMap = null;
			aresultData = null;
			afrankDataMap = null;
		}

		public bool Load(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			} catch(Exception ex) {
				// The error code and text are set before the null JObject reaches Load(JObject),
				// which then logs and returns false without touching any other field.
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
				UnityEngine.Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}

		public bool Load(JObject json) {
			if (json == null) {
				UnityEngine.Debug.LogWarning("AnsGetArenaRanking.Load : Cannot load JObject(null)!");
				return false;
			}

			// Unknown keys are ignored and missing keys keep their current values. For example,
			// JSON holding only msgCode leaves all four data fields exactly as they were.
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
					case "arankDataMap":
						// An existing map is kept and loaded into rather than replaced. A token
						// that is neither an object nor an array leaves a new, unloaded map in
						// place.
						if (arankDataMap == null)
							arankDataMap = new ArenaRankingMap();
						if (val is JObject)
							arankDataMap.Load(val as JObject);
						else if (val is JArray)
							arankDataMap.Load(val as JArray);
						break;
					case "umDataMap":
						if (umDataMap == null)
							umDataMap = new Mail2Map();
						if (val is JObject)
							umDataMap.Load(val as JObject);
						else if (val is JArray)
							umDataMap.Load(val as JArray);
						break;
					case "aresultData":
						// Unlike the maps, this field is replaced on every load, and a token that
						// is not a JObject is handed to Parse as null.
						aresultData = ArenaSeasonResult.Parse(val as JObject);
						break;
					// afrankDataMap follows the same reuse rules as arankDataMap but is a separate
					// instance with its own key.
					case "afrankDataMap":
						if (afrankDataMap == null)
							afrankDataMap = new ArenaRankingMap();
						if (val is JObject)
							afrankDataMap.Load(val as JObject);
						else if (val is JArray)
							afrankDataMap.Load(val as JArray);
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
				// Each of these four Store calls throws if its field is null. The catch then
				// discards the partly built object and returns null, so all four must be set for
				// Store to produce text.
				json.Add("arankDataMap", arankDataMap.Store());
				json.Add("umDataMap", umDataMap.Store());
				json.Add("aresultData", aresultData.Store());
				json.Add("afrankDataMap", afrankDataMap.Store());

			} catch {
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value) {
			if (value is AnsGetArenaRanking) {
				return CopyFrom((AnsGetArenaRanking)value);
			}
			return false;
		}

		public bool CopyFrom(AnsGetArenaRanking value) {
			if (value == null) {
				return false;
			}
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			// A field is copied into in place only when its current value is a non-null
			// IJsonClass. When the current value is null, the else branch shares the source's
			// object instead.
			if (arankDataMap is IJsonClass) {
				if (arankDataMap == null)
					arankDataMap = new ArenaRankingMap();
				(arankDataMap as IJsonClass).CopyFrom(value.arankDataMap);
			} else {
				arankDataMap = value.arankDataMap;
			}
			if (umDataMap is IJsonClass) {
				if (umDataMap == null)
					umDataMap = new Mail2Map();
				(umDataMap as IJsonClass).CopyFrom(value.umDataMap);
			} else {
				umDataMap = value.umDataMap;
			}
			// aresultData follows the same rule: it is copied in place when the current value is
			// an IJsonClass, and otherwise the source's reference is shared.
			if (aresultData is IJsonClass) {
				if (aresultData == null)
					aresultData = new ArenaSeasonResult();
				(aresultData as IJsonClass).CopyFrom(value.aresultData);
			} else {
				aresultData = value.aresultData;
			}
			if (afrankDataMap is IJsonClass) {
				if (afrankDataMap == null)
					afrankDataMap = new ArenaRankingMap();
				(afrankDataMap as IJsonClass).CopyFrom(value.afrankDataMap);
			} else {
				afrankDataMap = value.afrankDataMap;
			}
			return true;
		}
	}
}
