/*
 * Carries the server's answer to a nickname registration: a status code and message, several
 * scalar values, a user record, a tutorial record and three keyed maps. Load fills the fields from
 * a parsed JObject, routing nested records through their own Parse and maps through their own
 * Load. ToJObject and Store write the fields back out, and CopyFrom overwrites this instance from
 * another one. Every nested value must be present for Store to produce text.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Util; // for IHAUtil
using Data; // for Store()
using Msg; // for CheckJsonLoad()

namespace Msg {
	// AnsRegNick 메시지 클래스.
	// RestKit 프레임워크에서 사용하는 JSON 메시지 형식에 대한 구조체로서 모든 메시지 클래스는 아래의 메서드를 구현하여야 한다.
	// 
	// 이 파일은 메시지 전용 코드 생성기에 의해 자동 생성된 것으로 메시지 규격이 변경되면 이 파일을 수정하는 것이 아니라 
	// 원본 메시지 파일로부터 이 파일을 재생성하여야 한다. 이 파일을 직접 수정하는 것은 매우 위험하다.
	// 올바른 메시지 정의에 대해서는 "SF Frame JSON Message Instruction.pdf" 문서를 참고한다.
	[Serializable]
	public class AnsRegNick : NullCheck, IJsonClass {
		public const string ClassName = "AnsRegNick";

		   
			/// <summary>
			/// The scalar fields take the JSON key of the same name. uData and utData are rebuilt
			/// per load, while the three maps are filled in place.
			/// </summary>
			public int msgCode;
			public String msgStr;
			public int usn;
			public int ts;
			public String k;
			public int server_time;
			public Data.User uData;
			public Data.CardMap cDataMap;
			public Data.CharacterMap chDataMap;
			public Data.CharCardSlotMap chSlotDataMap;
			public Data.Tutorial utData;

		public AnsRegNick() {
			
			this.Clear();
		}
		
		public AnsRegNick(int msgCode, String msgStr, int usn, int ts, String k, int server_time, Data.User uData, Data.CardMap cDataMap, Data.CharacterMap chDataMap, Data.CharCardSlotMap chSlotDataMap, Data.Tutorial utData) {
			
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.usn = usn;
			this.ts = ts;
			this.k = k;
			this.server_time = server_time;
			this.uData = uData;
			this.cDataMap = cDataMap;
			this.chDataMap = chDataMap;
			this.chSlotDataMap = chSlotDataMap;
			this.utData = utData;
		}
		
		public string GetClassName() { return AnsRegNick.ClassName ; }
		/// <summary>
		/// Each reader returns 0 or null when handed a null message, so callers can chain reads
		/// without a null check.
		/// </summary>
		public static int Get_msgCode (AnsRegNick value) { return (value!=null) ? value.msgCode : 0; }
		public static String Get_msgStr (AnsRegNick value) { return (value!=null) ? value.msgStr : null; }
		public static int Get_usn (AnsRegNick value) { return (value!=null) ? value.usn : 0; }
		public static int Get_ts (AnsRegNick value) { return (value!=null) ? value.ts : 0; }
		public static String Get_k (AnsRegNick value) { return (value!=null) ? value.k : null; }
		public static int Get_server_time (AnsRegNick value) { return (value!=null) ? value.server_time : 0; }
		public static Data.User Get_uData (AnsRegNick value) { return (value!=null) ? value.uData : null; }
		public static Data.CardMap Get_cDataMap (AnsRegNick value) { return (value!=null) ? value.cDataMap : null; }
		public static Data.CharacterMap Get_chDataMap (AnsRegNick value) { return (value!=null) ? value.chDataMap : null; }
		public static Data.CharCardSlotMap Get_chSlotDataMap (AnsRegNick value) { return (value!=null) ? value.chSlotDataMap : null; }
		public static Data.Tutorial Get_utData (AnsRegNick value) { return (value!=null) ? value.utData : null; }
		
		/// <summary>
		/// Text that is null, empty or "null" gives null. Any other text gives an instance, even
		/// when parsing failed and msgCode holds -7296.
		/// </summary>
		public static AnsRegNick Parse(string jsonText) {
			
			if (string.IsNullOrEmpty(jsonText) || jsonText=="null") {
				return null;
			}
			
			AnsRegNick result = new AnsRegNick();
			
			result.Load(jsonText);
			
			return result;
		}
		
		public static AnsRegNick Parse(JObject json) {
		
			if (json == null) {
				return null;
			}
		
			AnsRegNick result = new AnsRegNick();
			
			result.Load(json);
			
			return result;
		}
		
		/// <summary>
		/// Nulling the maps matters to Load: a null map is replaced by a new one, while a non-null
		/// map is loaded into as it stands.
		/// </summary>
		public void Clear() {
			
this.msgCode = 0;
			this.msgStr = null;
			this.usn = 0;
			this.ts = 0;
			this.k = null;
			this.server_time = 0;
			this.uData = null;
			this.cDataMap = null;
			this.chDataMap = null;
			this.chSlotDataMap = null;
			this.utData = null;
		}
		
		/// <summary>
		/// On a parse exception, msgCode is set to -7296 and msgStr gets the localized
		/// COMMON_ERROR_MSG text. Load(null) then logs and returns false, so the caller sees false
		/// but the error fields remain readable.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText=="null") {
				return (false);
			}
			
			JObject json = null;
			
			try {
				json = JObject.Parse(jsonText);
				
			}
			catch (System.Exception e) {
				// JSON 파싱 에러가 발생할 경우 에러 코드를 강제로 설정하고 메시지를 클라이언트 언어에 맞도록 변경한다.
				this.msgCode = -7296;
				this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", this.msgCode);
				
				Debug.LogWarning(e.ToString());
			}
			return Load(json);
		}
		
		public bool Load(JObject json)
		
		{
			
			if (json == null) {
				Debug.LogWarning("AnsRegNick.Load : Cannot load JObject(null)!");
				return (false);
			}
			
			
			// Visits each property in document order; unknown keys fall through the switch
			// untouched.
			for (JToken token = json.First; token != null; token = token.Next) {
				if(token is JProperty) {
					JProperty prop = token as JProperty;
					
					string name = prop.Name;
					JToken value = prop.Value;
					
					switch(name) {
					
					case "msgCode":
							this.msgCode = JsonClassUtil.ToInteger(value);
							break;
case "msgStr":
							this.msgStr = JsonClassUtil.ToString(value);
							break;
case "usn":
							this.usn = JsonClassUtil.ToInteger(value);
							break;
case "ts":
							this.ts = JsonClassUtil.ToInteger(value);
							break;
case "k":
							this.k = JsonClassUtil.ToString(value);
							break;
case "server_time":
							this.server_time = JsonClassUtil.ToInteger(value);
							break;
case "uData":
							// The as cast turns a non-object value, such as a JSON null, into a
							// null argument for Parse.
							this.uData = Data.User.Parse(value as JObject);
							break;
case "cDataMap":
							// All three maps follow one pattern: create on first use, then load
							// from an object or an array. Any other token leaves a new map in
							// place without calling its Load.
							if (this.cDataMap == null) {
								this.cDataMap = new Data.CardMap();
							}
							if (value is JObject) {
								this.cDataMap.Load(value as JObject);
							}
							else if (value is JArray) {
								this.cDataMap.Load(value as JArray);
							}
							break;
case "chDataMap":
							if (this.chDataMap == null) {
								this.chDataMap = new Data.CharacterMap();
							}
							if (value is JObject) {
								this.chDataMap.Load(value as JObject);
							}
							else if (value is JArray) {
								this.chDataMap.Load(value as JArray);
							}
							break;
case "chSlotDataMap":
							if (this.chSlotDataMap == null) {
								this.chSlotDataMap = new Data.CharCardSlotMap();
							}
							if (value is JObject) {
								this.chSlotDataMap.Load(value as JObject);
							}
							else if (value is JArray) {
								this.chSlotDataMap.Load(value as JArray);
							}
							break;
case "utData":
							this.utData = Data.Tutorial.Parse(value as JObject);
							break;
					}
				}
			}
			return (true);
			
		}
		
		public string Store()
		{
			return Store(Formatting.None);
		}
		
		public string Store(Formatting formatting)
		{
			string jsonText = null;
			
			JObject json = this.ToJObject();
			
			if (json != null) {
				jsonText = json.ToString(formatting);
			}
			
			return (jsonText);
		}
		
		/// <summary>
		/// Five nested fields are dereferenced here. If any one of them is null, the exception is
		/// swallowed and the result is null, so Store returns null as well.
		/// </summary>
		public JObject ToJObject()
		
		{
			
			JObject json = null;
			
			try {
				json = new JObject();
				
				json.Add("msgCode", this.msgCode);
				json.Add("msgStr", this.msgStr);
				json.Add("usn", this.usn);
				json.Add("ts", this.ts);
				json.Add("k", this.k);
				json.Add("server_time", this.server_time);
				json.Add("uData", this.uData.Store());
				json.Add("cDataMap", this.cDataMap.Store());
				json.Add("chDataMap", this.chDataMap.Store());
				json.Add("chSlotDataMap", this.chSlotDataMap.Store());
				json.Add("utData", this.utData.Store());
			}
			catch {
				return (null);
			}
			return (json);
			
		}

		/// <summary>
		/// Any argument that is not an AnsRegNick, including null, is rejected with false.
		/// </summary>
		public bool CopyFrom(object value) {
			if (value is AnsRegNick) {
				return this.CopyFrom((AnsRegNick)value);
			}
			else {
				return (false);
			}
		}

		public bool CopyFrom(AnsRegNick value) {
			if (value == null) {
				return (false);
			}
			else {
				this.msgCode = value.msgCode;
				this.msgStr = value.msgStr;
				this.usn = value.usn;
				this.ts = value.ts;
				this.k = value.k;
				this.server_time = value.server_time;
				// For each nested field, an already held IJsonClass object receives the source's
				// data through its own CopyFrom. A null field fails the is test and ends up
				// sharing the source's reference.
				if (this.uData is IJsonClass) {
					if (this.uData == null) {
						this.uData = new Data.User();
					}
					this.uData.CopyFrom(value.uData);
				}
				else {
					this.uData = value.uData;
				}
				if (this.cDataMap is IJsonClass) {
					if (this.cDataMap == null) {
						this.cDataMap = new Data.CardMap();
					}
					this.cDataMap.CopyFrom(value.cDataMap);
				}
				else {
					this.cDataMap = value.cDataMap;
				}
				if (this.chDataMap is IJsonClass) {
					if (this.chDataMap == null) {
						this.chDataMap = new Data.CharacterMap();
					}
					this.chDataMap.CopyFrom(value.chDataMap);
				}
				else {
					this.chDataMap = value.chDataMap;
				}
				if (this.chSlotDataMap is IJsonClass) {
					if (this.chSlotDataMap == null) {
						this.chSlotDataMap = new Data.CharCardSlotMap();
					}
					this.chSlotDataMap.CopyFrom(value.chSlotDataMap);
				}
				else {
					this.chSlotDataMap = value.chSlotDataMap;
				}
				if (this.utData is IJsonClass) {
					if (this.utData == null) {
						this.utData = new Data.Tutorial();
					}
					this.utData.CopyFrom(value.utData);
				}
				else {
					this.utData = value.utData;
				}
				return (true);
			}
		}
	}
}
