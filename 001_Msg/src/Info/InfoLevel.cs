/*
 * Holds one level row (level, reqExp and accReqExp, all integers) and converts it to and from JSON
 * by property name. InfoLevelMap keeps these rows keyed by the level field. It loads them from a
 * JSON array or object, merges another map into itself, and writes them out as an array its Load
 * accepts again.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info {
	/// <summary>
	/// GetPK1 returns level, and level is also the key InfoLevelMap stores each row under.
	/// </summary>
	[System.Serializable]
	public class InfoLevel : NullCheck, IJsonClass, IJsonClassMapValue {
		public const String ClassName = "InfoLevel";
		public int level;
		public int reqExp;
		public int accReqExp;
		#region Hash and Locator

		#endregion //Hash and Locator
		public InfoLevel() {
			Clear();
		}
		/// <summary>
		/// Assigns all three fields directly without calling Clear.
		/// </summary>
		public InfoLevel(int level, int reqExp, int accReqExp) {
			this.level = level;
			this.reqExp = reqExp;
			this.accReqExp = accReqExp;
		}

		public String GetClassName() {
			return ClassName;
		}
		/// <summary>
		/// Each static getter returns 0 when given a null row instead of throwing.
		/// </summary>
		public static int Get_level(InfoLevel value) {
			return (value != null) ? value.level : 0;
		}
		public static int Get_reqExp(InfoLevel value) {
			return (value != null) ? value.reqExp : 0;
		}
		public static int Get_accReqExp(InfoLevel value) {
			return (value != null) ? value.accReqExp : 0;
		}

		/// <summary>
		/// Only null, empty or "null" text gives null. Other text always yields a row, whose fields
		/// stay 0 if parsing fails.
		/// </summary>
		public static InfoLevel Parse(String jsonText) {
			if(String.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}
			InfoLevel value = new InfoLevel();
			value.Load(jsonText);
			return value;
		}
		public static InfoLevel Parse(JObject json) {
			if(json == null) {
				return null;
			}
			InfoLevel value = new InfoLevel();
			value.Load(json);
			return value;
		}
		
		public void Clear() {
			this.level = 0;
			this.reqExp = 0;
			this.accReqExp = 0;
		}
		public int GetPK1() {
			return level;
		}
		/// <summary>
		/// On a parse error the warning is logged and json stays null, so Load(JObject) logs its
		/// own warning and returns false.
		/// </summary>
		public bool Load(String jsonText) {
			if(String.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}
			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			} catch(Exception e) {
				Debug.LogWarning(e.ToString());
			}
			return Load(json);
		}
		/// <summary>
		/// Fields absent from the JSON are not reset, and unknown property names are ignored, so
		/// loading into a used row overwrites only the named values.
		/// </summary>
		public bool Load(JObject json) {
			if(json == null) {
				Debug.LogWarning("InfoLevel.Load : Cannot load JObject(null)!");
				return false;
			}
			foreach(var obj in json.Properties()) {
				if(obj is JProperty) {
					JProperty jProperty = obj;
					String name = jProperty.Name;
					JToken jToken = jProperty.Value;
					switch (name) {
						case "level":
							level = JsonClassUtil.ToInteger(jToken);
							break;
						case "reqExp":
							reqExp = JsonClassUtil.ToInteger(jToken);
							break;
						case "accReqExp":
							accReqExp = JsonClassUtil.ToInteger(jToken);
							break;
					}
				}
			}
			return true;
		}
		public String Store() {
			return Store(Formatting.None);
		}
		public String Store(Formatting formatting) {
			String text = null;
			JObject json = ToJObject();
			if(json != null) {
				text = json.ToString(formatting);
			}
			return text;
		}
		/// <summary>
		/// Writes the three fields under the names Load reads. If the object cannot be built, this
		/// returns null and Store returns null.
		/// </summary>
		public JObject ToJObject() {
			JObject json = null;
			try {
				json = new JObject();
				json.Add("level", level);
				json.Add("reqExp", reqExp);
				json.Add("accReqExp", accReqExp);
			} catch {
				return null;
			}
			return json;
		}

		/// <summary>
		/// Returns false, copying nothing, when the argument is null or not an InfoLevel.
		/// </summary>
		public bool CopyFrom(System.Object value) {
			if(value is InfoLevel) {
				return CopyFrom((InfoLevel)value);
			}
			return false;
		}
		public bool CopyFrom(InfoLevel value) {
			if(value == null) {
				return false;
			}
			this.level = value.level;
			this.reqExp = value.reqExp;
			this.accReqExp = value.accReqExp;
			return true;
		}
	}

	/// <summary>
	/// A later row with the same level replaces the earlier one in the map.
	/// </summary>
	public class InfoLevelMap : SafeDictionary<int, InfoLevel>, IJsonClassMap, IJsonClassMap<InfoLevel> {
		public InfoLevelMap() {
		}
		/// <summary>
		/// Picks the array or object path from the root token. Other JSON kinds, bad text or
		/// exceptions return false.
		/// </summary>
		public bool Load(String jsonText) {
			if(String.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}
			try {
				JToken json = JToken.Parse(jsonText);
				if(json is JArray) {
					return Load(json as JArray);
				}
				if(json is JObject) {
					return Load(json as JObject);
				}
				return false;
			} catch {
				return false;
			}
		}
		/// <summary>
		/// Adds to the existing entries. Non-object elements become null and are skipped by the
		/// value test, and rows stored before an exception remain even though false is returned.
		/// </summary>
		public bool Load(JArray jArray) {
			try {
				foreach(var token in jArray) {
					InfoLevel value = InfoLevel.Parse(token as JObject);
					if(value) {
						this[value.level] = value;
					}
				}
			} catch {
				return false;
			}
			return true;
		}
		/// <summary>
		/// Keys come from each row's level field, not from the outer property names.
		/// </summary>
		public bool Load(JObject jObject) {
			try {
				foreach(var prop in jObject.Values<JProperty>()) {
					var token = prop.Value;
					var value = InfoLevel.Parse(token as JObject);
					if(value) {
						this[value.level] = value;
					}
				}
			} catch {
				return false;
			}
			return true;
		}
		/// <summary>
		/// For a level not yet present, the source map's instance itself is stored and shared. For
		/// an existing level, the fields are copied into the row already held. Null entries are
		/// skipped.
		/// </summary>
		public bool CopyFrom(InfoLevelMap map) {
			if(map == null) {
				return false;
			}
			foreach(InfoLevel src in map.Values) {
				if(src == null) {
					continue;
				}
				InfoLevel dst = this[src.level];
				if(dst == null) {
					this[src.level] = src;
				} else {
					dst.CopyFrom(src);
				}
			}
			return true;
		}
		public string Store(Formatting formatting) {
			String text = null;
			JArray json = ToJArray();
			if(json != null) {
				text = json.ToString(formatting);
			}
			return text;
		}
		public string Store() {
			return Store(Formatting.None);
		}
		/// <summary>
		/// Elements are nested row objects, which Load's array path parses back.
		/// </summary>
		public JArray ToJArray() {
			JArray jArray = new JArray();
			foreach(InfoLevel value in ToValueArray()) {
				jArray.Add(value.ToJObject());
			}
			return jArray;
		}
		/// <summary>
		/// A map holding five rows prints as "InfoLevel[5]".
		/// </summary>
		public override string ToString() {
			return String.Format("InfoLevel[{0}]", base.Count);
		}
		/// <summary>
		/// Forwards to the dictionary's own ToValueArray for callers using
		/// IJsonClassMap&lt;InfoLevel&gt;.
		/// </summary>
		InfoLevel[] IJsonClassMap<InfoLevel>.ToValueArray() {
			return this.ToValueArray();
		}
	}
}
