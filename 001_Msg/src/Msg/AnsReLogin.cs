/*
 * Maps the reply to a re-login request between JSON and fields. Parse and Load walk a JObject's
 * properties and set each field whose key matches. ToJObject and Store turn the fields back into
 * JSON text, and CopyFrom overwrites this instance from another. Load never clears first, so
 * fields absent from the JSON keep their old values; Parse avoids leftovers by loading into a
 * newly cleared instance.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Util; // for IHAUtil
using Data; // for Store()
using Msg; // for CheckJsonLoad()

namespace Msg {
	// AnsReLogin 메시지 클래스.
	// RestKit 프레임워크에서 사용하는 JSON 메시지 형식에 대한 구조체로서 모든 메시지 클래스는 아래의 메서드를 구현하여야 한다.
	// 
	// 이 파일은 메시지 전용 코드 생성기에 의해 자동 생성된 것으로 메시지 규격이 변경되면 이 파일을 수정하는 것이 아니라 
	// 원본 메시지 파일로부터 이 파일을 재생성하여야 한다. 이 파일을 직접 수정하는 것은 매우 위험하다.
	// 올바른 메시지 정의에 대해서는 "SF Frame JSON Message Instruction.pdf" 문서를 참고한다.
	[Serializable]
	public class AnsReLogin : NullCheck, IJsonClass {
		public const string ClassName = "AnsReLogin";

		   
			/// <summary>
			/// Each field name is also the exact JSON key used by Load's switch and by ToJObject,
			/// so a key renamed in only one of them breaks that direction only.
			/// </summary>
			public int msgCode;
			public String msgStr;
			public Data.DailyMission udmData;
			public String is_tlogin;
			public int idmsn;
			public int idmsn_cnt;
			public String idmsn_is_clear;
			public Data.Mail2Map umDataMap;
			public int ilbsn;
			public int login_month_cnt;

		public AnsReLogin() {
			
			this.Clear();
		}
		
		public AnsReLogin(int msgCode, String msgStr, Data.DailyMission udmData, String is_tlogin, int idmsn, int idmsn_cnt, String idmsn_is_clear, Data.Mail2Map umDataMap, int ilbsn, int login_month_cnt) {
			
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.udmData = udmData;
			this.is_tlogin = is_tlogin;
			this.idmsn = idmsn;
			this.idmsn_cnt = idmsn_cnt;
			this.idmsn_is_clear = idmsn_is_clear;
			this.umDataMap = umDataMap;
			this.ilbsn = ilbsn;
			this.login_month_cnt = login_month_cnt;
		}
		
		public string GetClassName() { return AnsReLogin.ClassName ; }
		/// <summary>
		/// These static readers accept a null message and return 0 or null for it, so a missing
		/// message and a zero or null field look the same to the caller.
		/// </summary>
		public static int Get_msgCode (AnsReLogin value) { return (value!=null) ? value.msgCode : 0; }
		public static String Get_msgStr (AnsReLogin value) { return (value!=null) ? value.msgStr : null; }
		public static Data.DailyMission Get_udmData (AnsReLogin value) { return (value!=null) ? value.udmData : null; }
		public static String Get_is_tlogin (AnsReLogin value) { return (value!=null) ? value.is_tlogin : null; }
		public static int Get_idmsn (AnsReLogin value) { return (value!=null) ? value.idmsn : 0; }
		public static int Get_idmsn_cnt (AnsReLogin value) { return (value!=null) ? value.idmsn_cnt : 0; }
		public static String Get_idmsn_is_clear (AnsReLogin value) { return (value!=null) ? value.idmsn_is_clear : null; }
		public static Data.Mail2Map Get_umDataMap (AnsReLogin value) { return (value!=null) ? value.umDataMap : null; }
		public static int Get_ilbsn (AnsReLogin value) { return (value!=null) ? value.ilbsn : 0; }
		public static int Get_login_month_cnt (AnsReLogin value) { return (value!=null) ? value.login_month_cnt : 0; }
		
		/// <summary>
		/// Returns null for null, empty or the literal text "null". Otherwise it returns an
		/// instance even when Load fails, so malformed text yields an object with msgCode -7296
		/// rather than null.
		/// </summary>
		public static AnsReLogin Parse(string jsonText) {
			
			if (string.IsNullOrEmpty(jsonText) || jsonText=="null") {
				return null;
			}
			
			AnsReLogin result = new AnsReLogin();
			
			result.Load(jsonText);
			
			return result;
		}
		
		public static AnsReLogin Parse(JObject json) {
		
			if (json == null) {
				return null;
			}
		
			AnsReLogin result = new AnsReLogin();
			
			result.Load(json);
			
			return result;
		}
		
		/// <summary>
		/// Restores the constructor's defaults. Load never calls this, so clear an instance
		/// explicitly before reusing it for another message.
		/// </summary>
		public void Clear() {
			
this.msgCode = 0;
			this.msgStr = null;
			this.udmData = null;
			this.is_tlogin = null;
			this.idmsn = 0;
			this.idmsn_cnt = 0;
			this.idmsn_is_clear = null;
			this.umDataMap = null;
			this.ilbsn = 0;
			this.login_month_cnt = 0;
		}
		
		/// <summary>
		/// Trace for text such as "{": JObject.Parse throws, msgCode becomes -7296, msgStr gets the
		/// localized COMMON_ERROR_MSG text, and json stays null. Load(null) then logs a warning and
		/// returns false, and the error fields stay set.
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
				Debug.LogWarning("AnsReLogin.Load : Cannot load JObject(null)!");
				return (false);
			}
			
			
			// Walks only the direct children, and keys without a matching case are ignored.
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
case "udmData":
							// Any value that is not a JSON object reaches Parse as null through
							// the as cast.
							this.udmData = Data.DailyMission.Parse(value as JObject);
							break;
case "is_tlogin":
							this.is_tlogin = JsonClassUtil.ToString(value);
							break;
case "idmsn":
							this.idmsn = JsonClassUtil.ToInteger(value);
							break;
case "idmsn_cnt":
							this.idmsn_cnt = JsonClassUtil.ToInteger(value);
							break;
case "idmsn_is_clear":
							this.idmsn_is_clear = JsonClassUtil.ToString(value);
							break;
case "umDataMap":
							// An existing map is reused and loaded into. For a token that is
							// neither an object nor an array, such as a JSON null, the map is
							// still allocated but its Load is not called.
							if (this.umDataMap == null) {
								this.umDataMap = new Data.Mail2Map();
							}
							if (value is JObject) {
								this.umDataMap.Load(value as JObject);
							}
							else if (value is JArray) {
								this.umDataMap.Load(value as JArray);
							}
							break;
case "ilbsn":
							this.ilbsn = JsonClassUtil.ToInteger(value);
							break;
case "login_month_cnt":
							this.login_month_cnt = JsonClassUtil.ToInteger(value);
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
		
		public JObject ToJObject()
		
		{
			
			JObject json = null;
			
			// If udmData or umDataMap is null, calling Store on it throws. The catch then drops
			// the partly built object and returns null, so Store on a freshly cleared instance
			// returns null.
			try {
				json = new JObject();
				
				json.Add("msgCode", this.msgCode);
				json.Add("msgStr", this.msgStr);
				json.Add("udmData", this.udmData.Store());
				json.Add("is_tlogin", this.is_tlogin);
				json.Add("idmsn", this.idmsn);
				json.Add("idmsn_cnt", this.idmsn_cnt);
				json.Add("idmsn_is_clear", this.idmsn_is_clear);
				json.Add("umDataMap", this.umDataMap.Store());
				json.Add("ilbsn", this.ilbsn);
				json.Add("login_month_cnt", this.login_month_cnt);
			}
			catch {
				return (null);
			}
			return (json);
			
		}

		public bool CopyFrom(object value) {
			if (value is AnsReLogin) {
				return this.CopyFrom((AnsReLogin)value);
			}
			else {
				return (false);
			}
		}

		public bool CopyFrom(AnsReLogin value) {
			if (value == null) {
				return (false);
			}
			else {
				this.msgCode = value.msgCode;
				this.msgStr = value.msgStr;
				// Copies into the held nested object only when it already exists and implements
				// IJsonClass. When the field is null, the is test fails and the source's reference
				// is taken instead.
				if (this.udmData is IJsonClass) {
					if (this.udmData == null) {
						this.udmData = new Data.DailyMission();
					}
					this.udmData.CopyFrom(value.udmData);
				}
				else {
					this.udmData = value.udmData;
				}
				this.is_tlogin = value.is_tlogin;
				this.idmsn = value.idmsn;
				this.idmsn_cnt = value.idmsn_cnt;
				this.idmsn_is_clear = value.idmsn_is_clear;
				if (this.umDataMap is IJsonClass) {
					if (this.umDataMap == null) {
						this.umDataMap = new Data.Mail2Map();
					}
					this.umDataMap.CopyFrom(value.umDataMap);
				}
				else {
					this.umDataMap = value.umDataMap;
				}
				this.ilbsn = value.ilbsn;
				this.login_month_cnt = value.login_month_cnt;
				return (true);
			}
		}
	}
}
