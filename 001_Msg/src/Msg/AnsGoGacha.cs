/*
 * Holds one gacha reply: a message code and text, five counters, and three nested maps for cards,
 * achievements and mail. Parse builds a new instance from text or a JObject and passes it to Load,
 * which walks the object's properties and fills the fields whose names match. ToJObject and Store
 * turn the fields back into JSON under the same names. CopyFrom duplicates another reply and gives
 * this one its own map instances. The static Get_ helpers read a field from a reply that may be
 * null. Load does not clear the instance first, so a reused instance keeps whatever the new JSON
 * leaves out.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Data;

namespace Msg {
	[Serializable]
	public class AnsGoGacha : NullCheck, IJsonClass {
		public const string ClassName = "AnsGoGacha";
		
		public int msgCode;
		public string msgStr;
		public CardMap cDataMap;
		public int igsn;
		public int cnt;
		public int imsn;
		public int d_cnt;
		public int c_cnt;
		public AchieveDataMap aDataMap;
		public Mail2Map mDataMap;
		
		public AnsGoGacha() {
			Clear();
		}

		/// <summary>
		/// Keeps the three map arguments by reference, so this reply shares them with the caller
		/// instead of copying them as CopyFrom does.
		/// </summary>
		public AnsGoGacha(int msgCode, string msgStr, CardMap cDataMap, int igsn, int cnt, int imsn, int d_cnt, int c_cnt, AchieveDataMap aDataMap, Mail2Map mDataMap) {
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.cDataMap = cDataMap;
			this.igsn = igsn;
			this.cnt = cnt;
			this.imsn = imsn;
			this.d_cnt = d_cnt;
			this.c_cnt = c_cnt;
			this.aDataMap = aDataMap;
			this.mDataMap = mDataMap;
		}

		public string GetClassName() {
			return ClassName;
		}
		
		//--------------------------------------------------
		// 클래스 변수 input/output
		//--------------------------------------------------

		private static Dictionary<string, int> fieldIndex;

		/// <summary>
		/// Each Get_ helper reads a field from a reply that may be null, giving 0 for numbers and
		/// null for text and maps when the reply is null.
		/// </summary>
		public static int Get_msgCode(AnsGoGacha value) {
			return (value != null)? value.msgCode: 0;
		}

		public static string Get_msgStr(AnsGoGacha value) {
			return (value != null)? value.msgStr: null;
		}

		public static CardMap Get_cDataMap(AnsGoGacha value) {
			return (value != null)? value.cDataMap: null;
		}

		public static int Get_igsn(AnsGoGacha value) {
			return (value != null)? value.igsn: 0;
		}

		public static int Get_cnt(AnsGoGacha value) {
			return (value != null)? value.cnt: 0;
		}

		public static int Get_imsn(AnsGoGacha value) {
			return (value != null)? value.imsn: 0;
		}

		public static int Get_d_cnt(AnsGoGacha value) {
			return (value != null)? value.d_cnt: 0;
		}

		public static int Get_c_cnt(AnsGoGacha value) {
			return (value != null)? value.c_cnt: 0;
		}

		public static AchieveDataMap Get_aDataMap(AnsGoGacha value) {
			return (value != null)? value.aDataMap: null;
		}

		public static Mail2Map Get_mDataMap(AnsGoGacha value) {
			return (value != null)? value.mDataMap: null;
		}

		//--------------------------------------------------
		// 로드
		//--------------------------------------------------
		public static AnsGoGacha Parse(string jsonText) {
			// Empty text or the literal "null" returns null, not a cleared reply.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}
			AnsGoGacha value = new AnsGoGacha();
			// The result of Load is ignored, so malformed text still returns an instance, and that
			// instance carries the error code and message set in Load.
			value.Load(jsonText);
			return value;
		}

		public static AnsGoGacha Parse(JObject json) {
			if (json == null) {
				return null;
			}

			AnsGoGacha value = new AnsGoGacha();
			value.Load(json);
			return value;
		}

		public void Clear() {
			this.msgCode = 0;
			this.msgStr = null;
			this.cDataMap = null;
			this.igsn = 0;
			this.cnt = 0;
			this.imsn = 0;
			this.d_cnt = 0;
			this.c_cnt = 0;
			this.aDataMap = null;
			this.mDataMap = null;
		}
		
		public bool Load(string jsonText) {
			// Returns before touching anything, so the current fields stay as they were.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}
			
			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			} catch (Exception e) {
				// On a parse failure the error code and message are set, the exception is logged,
				// and json stays null. The call below then logs again and returns false, but the
				// error fields remain set.
				this.msgCode = -7296; // COMMON_ERROR_MSG
				this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", this.msgCode);
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			return Load(json);
		}
		
		public bool Load(JObject json) {
			if (json == null) {
				UnityEngine.Debug.LogWarning("AnsGoGacha.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Only properties present in the JSON are assigned, and fields it leaves out keep
			// their earlier values. Unknown names and tokens that are not properties are skipped.
			// If a name appears twice, the later value wins.
			for (JToken child = json.First; child != null; child = child.Next) {
				if (child is JProperty) {
					JProperty item = child as JProperty;
					string name = item.Name;
					JToken value = item.Value;
					switch(name) {
					case "msgCode":		this.msgCode = JsonClassUtil.ToInteger(value);			break;
					case "msgStr":		this.msgStr = JsonClassUtil.ToString(value);			break;
					case "cDataMap":
						// An existing map is reused and loaded into. A value that is neither an
						// object nor an array, such as a JSON null, leaves a newly created map as
						// constructed instead of null.
						if (this.cDataMap == null) {
							this.cDataMap = new CardMap();
						}
						if (value is JObject) {
							this.cDataMap.Load(value as JObject);
						} else if (value is JArray) {
							this.cDataMap.Load(value as JArray);
						}
						break;
					case "igsn":		this.igsn = JsonClassUtil.ToInteger(value);				break;
					case "cnt":		this.cnt = JsonClassUtil.ToInteger(value);				break;
					case "imsn":		this.imsn = JsonClassUtil.ToInteger(value);				break;
					case "d_cnt":		this.d_cnt = JsonClassUtil.ToInteger(value);			break;
					case "c_cnt":		this.c_cnt = JsonClassUtil.ToInteger(value);			break;
					case "aDataMap":
						if (this.aDataMap == null) {
							this.aDataMap = new AchieveDataMap();
						}
						if (value is JObject) {
							this.aDataMap.Load(value as JObject);
						} else if (value is JArray) {
							this.aDataMap.Load(value as JArray);
						}
						break;
					case "mDataMap":
						if (this.mDataMap == null) {
							this.mDataMap = new Mail2Map();
						}
						if (value is JObject) {
							this.mDataMap.Load(value as JObject);
						} else if (value is JArray) {
							this.mDataMap.Load(value as JArray);
						}
						break;
					}
				}
			}
			// Returned whenever a JObject was given, whatever its properties held.
			return true;
		}
		
		//--------------------------------------------------
		// 세이브
		//--------------------------------------------------
		public string Store() {
			// Writes compact JSON, with no indentation or line breaks.
			return Store(Formatting.None);
		}
		
		public string Store(Formatting formatting) {
			string jsonText = null;
			JObject json = ToJObject();
			// ToJObject returns null when building the object fails, and Store then returns null
			// as well.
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
				// A null map is written as a JSON null.
				json.Add("cDataMap", (cDataMap != null)? cDataMap.Store(): null);
				json.Add("igsn", igsn);
				json.Add("cnt", cnt);
				json.Add("imsn", imsn);
				json.Add("d_cnt", d_cnt);
				json.Add("c_cnt", c_cnt);
				json.Add("aDataMap", (aDataMap != null)? aDataMap.Store(): null);
				json.Add("mDataMap", (mDataMap != null)? mDataMap.Store(): null);
			} catch {
				return null;
			}
			
			return json;
		}
		
		public bool CopyFrom(object value) {
			// A null argument or any other type returns false and leaves this reply unchanged.
			if (value is AnsGoGacha) {
				return CopyFrom((AnsGoGacha)value);
			}
			return false;
		}
		
		public bool CopyFrom(AnsGoGacha value) {
			if (value == null) {
				return false;
			}
			
			// Only a null source returns false. Otherwise every field is overwritten and nothing
			// from before is kept.
			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;
			// A non-null source map is copied into a new map of this reply's own (the maps are not
			// IJsonClass, so they are tested against null); a null source map clears this one.
			if (value.cDataMap != null) {
				this.cDataMap = new CardMap();
				this.cDataMap.CopyFrom(value.cDataMap);
			} else {
				// A null source map leaves this reply's map null too.
				this.cDataMap = value.cDataMap;
			}
			this.igsn = value.igsn;
			this.cnt = value.cnt;
			this.imsn = value.imsn;
			this.d_cnt = value.d_cnt;
			this.c_cnt = value.c_cnt;
			if (value.aDataMap != null) {
				this.aDataMap = new AchieveDataMap();
				this.aDataMap.CopyFrom(value.aDataMap);
			} else {
				this.aDataMap = value.aDataMap;
			}
			if (value.mDataMap != null) {
				this.mDataMap = new Mail2Map();
				this.mDataMap.CopyFrom(value.mDataMap);
			} else {
				this.mDataMap = value.mDataMap;
			}
			return true;
		}
	}
}
