/*
 * Holds records with an integer key, title, filename, start and end times, an unlock type and
 * value, a sort number and an is_default string, plus a dictionary of such records keyed by the
 * integer. Records come in through Parse or Load and go out through ToJObject or Store under the
 * same nine property names. The map merges incoming JSON into what it already holds, and its
 * CopyFrom updates existing instances in place.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace Info {
	[Serializable]
	public class InfoGuildEmblemBG : NullCheck, IJsonClass , IJsonClassMapValue {
		public const string ClassName = "InfoGuildEmblemBG";
		/// <summary>
		/// Key returned by GetPK1 and used by the map; a record loaded without an igebsn property
		/// keeps 0 from Clear, so several such records collide on key 0 and the last one wins.
		/// </summary>
		public int igebsn;
		public string title;
		public string filename;
		public int start_time;
		public int end_time;
		public int unlocktype;
		public int unlockval;
		public int sort;
		/// <summary>
		/// Kept as a string, not a bool: Load reads it with ToString, Clear resets it to null and
		/// ToJObject writes it back as a string or JSON null.
		/// </summary>
		public string is_default;

		private static Dictionary<string, int> NameIndexTable = null;

		/// <summary>
		/// Sets every field to its Clear default; Parse relies on this so properties missing from
		/// the JSON read as 0 or null.
		/// </summary>
		public InfoGuildEmblemBG() {
			Clear();
		}

		public InfoGuildEmblemBG(int igebsn, string title, string filename, int start_time, int end_time, int unlocktype, int unlockval, int sort, string is_default) {
			this.igebsn = igebsn;
			this.title = title;
			this.filename = filename;
			this.start_time = start_time;
			this.end_time = end_time;
			this.unlocktype = unlocktype;
			this.unlockval = unlockval;
			this.sort = sort;
			this.is_default = is_default;
		}

		public string GetClassName() {
			return ClassName;
		}

		public static int Get_igebsn(InfoGuildEmblemBG value) {
			return (value != null) ? value.igebsn : 0;
		}

		public static string Get_title(InfoGuildEmblemBG value) {
			return (value != null) ? value.title : null;
		}

		public string GetSource_title() {
			string source = GetClassName() + ".title";
			source += ".igebsn=" + GetPK1().ToString();
			return source;
		}

		public static string Get_filename(InfoGuildEmblemBG value) {
			return (value != null) ? value.filename : null;
		}

		/// <summary>
		/// Label of class, field and key, e.g. InfoGuildEmblemBG.filename.igebsn=12 for key 12.
		/// </summary>
		public string GetSource_filename() {
			string source = GetClassName() + ".filename";
			source += ".igebsn=" + GetPK1().ToString();
			return source;
		}

		/// <summary>
		/// Null-safe read; a null record gives 0, the same as an unset time.
		/// </summary>
		public static int Get_start_time(InfoGuildEmblemBG value) {
			return (value != null) ? value.start_time : 0;
		}

		public static int Get_end_time(InfoGuildEmblemBG value) {
			return (value != null) ? value.end_time : 0;
		}

		public static int Get_unlocktype(InfoGuildEmblemBG value) {
			return (value != null) ? value.unlocktype : 0;
		}

		public static int Get_unlockval(InfoGuildEmblemBG value) {
			return (value != null) ? value.unlockval : 0;
		}

		public static int Get_sort(InfoGuildEmblemBG value) {
			return (value != null) ? value.sort : 0;
		}

		public static string Get_is_default(InfoGuildEmblemBG value) {
			return (value != null) ? value.is_default : null;
		}

		public string GetSource_is_default() {
			string source = GetClassName() + ".is_default";
			source += ".igebsn=" + GetPK1().ToString();
			return source;
		}

		public static InfoGuildEmblemBG Parse(string jsonText) {
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			InfoGuildEmblemBG result = new InfoGuildEmblemBG();
			result.Load(jsonText);
			return result;
		}

		/// <summary>
		/// Returns null only for a null argument; a non-null object always yields a record, since
		/// Load's result is not checked.
		/// </summary>
		public static InfoGuildEmblemBG Parse(JObject json) {
			if(json == null)
				return null;
			InfoGuildEmblemBG result = new InfoGuildEmblemBG();
			result.Load(json);
			return result;
		}

		public void Clear() {
			igebsn = 0;
			title = null;
			filename = null;
			start_time = 0;
			end_time = 0;
			unlocktype = 0;
			unlockval = 0;
			sort = 0;
			is_default = null;
		}

		public int GetPK1() {
			return igebsn;
		}

		public bool Load(string jsonText) {
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			} catch(Exception e) {
				Debug.LogWarning(e.ToString());
			}
			return Load(json);
		}

		public bool Load(JObject json) {
			if(json == null) {
				Debug.LogWarning("InfoGuildEmblemBG.Load : Cannot load JObject(null)!");
				return false;
			}

			for(JToken iterator = json.First; iterator != null; iterator = iterator.Next) {
				if(iterator is JProperty) {
					JProperty property = iterator as JProperty;
					string name = property.Name;
					JToken value = property.Value;
					switch(name) {
					case "igebsn": igebsn = JsonClassUtil.ToInteger(value); break;
					case "title": title = JsonClassUtil.ToString(value); break;
					case "filename": filename = JsonClassUtil.ToString(value); break;
					// Both time fields go through ToTimestamp rather than ToInteger, while
					// ToJObject writes the stored int back unchanged, so output holds whatever
					// value ToTimestamp produced, not the original token.
					case "start_time": start_time = JsonClassUtil.ToTimestamp(value); break;
					case "end_time": end_time = JsonClassUtil.ToTimestamp(value); break;
					case "unlocktype": unlocktype = JsonClassUtil.ToInteger(value); break;
					case "unlockval": unlockval = JsonClassUtil.ToInteger(value); break;
					case "sort": sort = JsonClassUtil.ToInteger(value); break;
					case "is_default": is_default = JsonClassUtil.ToString(value); break;
					}
				}
			}
			return true;
		}

		public string Store() {
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting) {
			string result = null;
			JObject jObject = ToJObject();
			if(jObject != null) {
				result = jObject.ToString(formatting);
			}
			return result;
		}

		/// <summary>
		/// If adding a property throws, the method returns null rather than a partial object, and
		/// Store then returns null.
		/// </summary>
		public JObject ToJObject() {
			JObject jObject = null;
			try {
				jObject = new JObject();
				jObject.Add("igebsn", igebsn);
				jObject.Add("title", title);
				jObject.Add("filename", filename);
				jObject.Add("start_time", start_time);
				jObject.Add("end_time", end_time);
				jObject.Add("unlocktype", unlocktype);
				jObject.Add("unlockval", unlockval);
				jObject.Add("sort", sort);
				jObject.Add("is_default", is_default);
			} catch {
				return null;
			}
			return jObject;
		}

		/// <summary>
		/// Returns false for null or any other type, because the is-test fails for both.
		/// </summary>
		public bool CopyFrom(object value) {
			if(value is InfoGuildEmblemBG) {
				return CopyFrom((InfoGuildEmblemBG)value);
			} else {
				return false;
			}
		}

		/// <summary>
		/// Copies the key too, so copying into a record stored under another map key leaves the
		/// dictionary key and igebsn out of step.
		/// </summary>
		public bool CopyFrom(InfoGuildEmblemBG value) {
			if(value == null)
				return false;
			igebsn = value.igebsn;
			title = value.title;
			filename = value.filename;
			start_time = value.start_time;
			end_time = value.end_time;
			unlocktype = value.unlocktype;
			unlockval = value.unlockval;
			sort = value.sort;
			is_default = value.is_default;
			return true;
		}
	}

	public class InfoGuildEmblemBGMap : SafeDictionary<int, InfoGuildEmblemBG>, IJsonClassMap, IJsonClassMap<InfoGuildEmblemBG> {

		public InfoGuildEmblemBGMap() {
		}

		/// <summary>
		/// Parse errors are swallowed, and a number or string at the top level also returns false;
		/// entries already in the map are kept.
		/// </summary>
		public bool Load(string jsonText) {
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			try {
				JToken json = JToken.Parse(jsonText);
				if(json is JArray) {
					return Load(json as JArray);
				} else if(json is JObject) {
					return Load(json as JObject);
				}
			} catch  {
			}
			return false;
		}

		public bool Load(JArray jArray) {
			try {
				foreach(JToken item in jArray) {
					InfoGuildEmblemBG str = InfoGuildEmblemBG.Parse(item as JObject);
					if(!str)
						continue;
					this[str.igebsn] = str;
				}
			} catch {
				// An exception ends the loop and returns false, but records added before it remain
				// in the map.
				return false;
			}
			return true;
		}

		public bool Load(JObject jObject) {
			try {
				// Property names are ignored; each value object is keyed by its own igebsn, and
				// values that are not objects reach Parse as null and come back null.
				foreach(JProperty property in jObject.Values<JProperty>()) {
					JToken item = property.Value;
					InfoGuildEmblemBG str = InfoGuildEmblemBG.Parse(item as JObject);
					if(!str)
						continue;
					this[str.igebsn] = str;
				}
			} catch {
				return false;
			}
			return true;
		}

		public bool CopyFrom(InfoGuildEmblemBGMap map) {
			if(map == null)
				return false;
			foreach(InfoGuildEmblemBG kvp in map.Values) {
				if(kvp == null)
					continue;
				// A null lookup is treated as a missing key and the source instance is stored as
				// is, shared by both maps; otherwise its fields are copied into the existing
				// instance.
				InfoGuildEmblemBG value = this[kvp.igebsn];
				if(value == null) {
					this[kvp.igebsn] = kvp;
				} else {
					value.CopyFrom(kvp);
				}
			}
			return true;
		}

		public string Store() {
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting) {
			string result = null;
			JArray jArray = ToJArray();
			if(jArray != null) {
				result = jArray.ToString(formatting);
			}
			return result;
		}

		/// <summary>
		/// Each record is added as a JSON object, so the result is an array of objects that
		/// Load can read back.
		/// </summary>
		public JArray ToJArray() {
			JArray jArray = new JArray();
			InfoGuildEmblemBG[] valueArray = ToValueArray();
			foreach(InfoGuildEmblemBG item in valueArray) {
				jArray.Add(item.ToJObject());
			}
			return jArray;
		}

		/// <summary>
		/// Reports only type and count, e.g. InfoGuildEmblemBG[4] for four entries.
		/// </summary>
		public override string ToString() {
			return string.Format("{0}[{1}]", "InfoGuildEmblemBG", this.Count);
		}

		/// <summary>
		/// Explicit interface member that forwards to the inherited ToValueArray.
		/// </summary>
		InfoGuildEmblemBG[] IJsonClassMap<InfoGuildEmblemBG>.ToValueArray() {
			return ToValueArray();
		}
	}
}
