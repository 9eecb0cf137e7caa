/*
 * Holds records with an integer key, title, sort number, start and end times, unlock type and
 * value, an is_default string and three integers named for red, green and blue, together with a
 * dictionary of such records keyed by the integer. Loading runs from text through JObject.Parse
 * into a walk over the object's properties, each known one converted by JsonClassUtil; saving
 * builds a JObject from all eleven fields. The map loads arrays or keyed objects of records and
 * saves as an array, and its CopyFrom merges one map into another by key.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace Info {
	[Serializable]
	public class InfoGuildEmblemBGColor : NullCheck, IJsonClass , IJsonClassMapValue {
		public const string ClassName = "InfoGuildEmblemBGColor";
		/// <summary>
		/// Primary key from GetPK1 and the map's dictionary key; GetSource_ labels append it, so
		/// for key 9 GetSource_title gives InfoGuildEmblemBGColor.title.igebcsn=9.
		/// </summary>
		public int igebcsn;
		public string title;
		public int sort;
		public int start_time;
		public int end_time;
		public int unlocktype;
		public int unlockval;
		public string is_default;
		/// <summary>
		/// The three colour integers are stored as read, with no range check in this class.
		/// </summary>
		public int code_red;
		public int code_green;
		public int code_blue;

		private static Dictionary<string, int> NameIndexTable = null;

		/// <summary>
		/// Calls Clear so every field starts at 0 or null before any Load.
		/// </summary>
		public InfoGuildEmblemBGColor() {
			Clear();
		}

		public InfoGuildEmblemBGColor(int igebcsn, string title, int sort, int start_time, int end_time, int unlocktype, int unlockval, string is_default, int code_red, int code_green, int code_blue) {
			this.igebcsn = igebcsn;
			this.title = title;
			this.sort = sort;
			this.start_time = start_time;
			this.end_time = end_time;
			this.unlocktype = unlocktype;
			this.unlockval = unlockval;
			this.is_default = is_default;
			this.code_red = code_red;
			this.code_green = code_green;
			this.code_blue = code_blue;
		}

		public string GetClassName() {
			return ClassName;
		}

		/// <summary>
		/// Static accessors like this accept a null record and return 0 (or null for strings),
		/// which matches a cleared record, so the two cases look alike to callers.
		/// </summary>
		public static int Get_igebcsn(InfoGuildEmblemBGColor value) {
			return (value != null) ? value.igebcsn : 0;
		}

		public static string Get_title(InfoGuildEmblemBGColor value) {
			return (value != null) ? value.title : null;
		}

		public string GetSource_title() {
			string source = GetClassName() + ".title";
			source += ".igebcsn=" + GetPK1().ToString();
			return source;
		}

		public static int Get_sort(InfoGuildEmblemBGColor value) {
			return (value != null) ? value.sort : 0;
		}

		public static int Get_start_time(InfoGuildEmblemBGColor value) {
			return (value != null) ? value.start_time : 0;
		}

		public static int Get_end_time(InfoGuildEmblemBGColor value) {
			return (value != null) ? value.end_time : 0;
		}

		public static int Get_unlocktype(InfoGuildEmblemBGColor value) {
			return (value != null) ? value.unlocktype : 0;
		}

		public static int Get_unlockval(InfoGuildEmblemBGColor value) {
			return (value != null) ? value.unlockval : 0;
		}

		public static string Get_is_default(InfoGuildEmblemBGColor value) {
			return (value != null) ? value.is_default : null;
		}

		public string GetSource_is_default() {
			string source = GetClassName() + ".is_default";
			source += ".igebcsn=" + GetPK1().ToString();
			return source;
		}

		public static int Get_code_red(InfoGuildEmblemBGColor value) {
			return (value != null) ? value.code_red : 0;
		}

		public static int Get_code_green(InfoGuildEmblemBGColor value) {
			return (value != null) ? value.code_green : 0;
		}

		public static int Get_code_blue(InfoGuildEmblemBGColor value) {
			return (value != null) ? value.code_blue : 0;
		}

		/// <summary>
		/// Null, empty or literal "null" text gives null; any other text gives a record even if
		/// parsing fails, since Load's return value is dropped.
		/// </summary>
		public static InfoGuildEmblemBGColor Parse(string jsonText) {
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			InfoGuildEmblemBGColor result = new InfoGuildEmblemBGColor();
			result.Load(jsonText);
			return result;
		}

		public static InfoGuildEmblemBGColor Parse(JObject json) {
			if(json == null)
				return null;
			InfoGuildEmblemBGColor result = new InfoGuildEmblemBGColor();
			result.Load(json);
			return result;
		}

		public void Clear() {
			igebcsn = 0;
			title = null;
			sort = 0;
			start_time = 0;
			end_time = 0;
			unlocktype = 0;
			unlockval = 0;
			is_default = null;
			code_red = 0;
			code_green = 0;
			code_blue = 0;
		}

		public int GetPK1() {
			return igebcsn;
		}

		/// <summary>
		/// JObject.Parse rejects text whose top level is not an object; the exception is logged and
		/// json stays null, so Load(JObject) logs again and returns false.
		/// </summary>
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
				Debug.LogWarning("InfoGuildEmblemBGColor.Load : Cannot load JObject(null)!");
				return false;
			}

			// Walks the properties in order; fields whose names never appear keep their current
			// values, so Load on a used instance merges. Any non-null object returns true.
			for(JToken iterator = json.First; iterator != null; iterator = iterator.Next) {
				if(iterator is JProperty) {
					JProperty property = iterator as JProperty;
					string name = property.Name;
					JToken value = property.Value;
					switch(name) {
					case "igebcsn": igebcsn = JsonClassUtil.ToInteger(value); break;
					case "title": title = JsonClassUtil.ToString(value); break;
					case "sort": sort = JsonClassUtil.ToInteger(value); break;
					case "start_time": start_time = JsonClassUtil.ToTimestamp(value); break;
					case "end_time": end_time = JsonClassUtil.ToTimestamp(value); break;
					case "unlocktype": unlocktype = JsonClassUtil.ToInteger(value); break;
					case "unlockval": unlockval = JsonClassUtil.ToInteger(value); break;
					case "is_default": is_default = JsonClassUtil.ToString(value); break;
					case "code_red": code_red = JsonClassUtil.ToInteger(value); break;
					case "code_green": code_green = JsonClassUtil.ToInteger(value); break;
					case "code_blue": code_blue = JsonClassUtil.ToInteger(value); break;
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
		/// Writes all eleven fields; a null title or is_default is written as JSON null. Any
		/// exception returns null, and Store then returns null too.
		/// </summary>
		public JObject ToJObject() {
			JObject jObject = null;
			try {
				jObject = new JObject();
				jObject.Add("igebcsn", igebcsn);
				jObject.Add("title", title);
				jObject.Add("sort", sort);
				jObject.Add("start_time", start_time);
				jObject.Add("end_time", end_time);
				jObject.Add("unlocktype", unlocktype);
				jObject.Add("unlockval", unlockval);
				jObject.Add("is_default", is_default);
				jObject.Add("code_red", code_red);
				jObject.Add("code_green", code_green);
				jObject.Add("code_blue", code_blue);
			} catch {
				return null;
			}
			return jObject;
		}

		/// <summary>
		/// Non-matching types and null both fail the is-test and return false without touching
		/// fields.
		/// </summary>
		public bool CopyFrom(object value) {
			if(value is InfoGuildEmblemBGColor) {
				return CopyFrom((InfoGuildEmblemBGColor)value);
			} else {
				return false;
			}
		}

		/// <summary>
		/// Overwrites all eleven fields, key included; a null source returns false and leaves this
		/// record unchanged.
		/// </summary>
		public bool CopyFrom(InfoGuildEmblemBGColor value) {
			if(value == null)
				return false;
			igebcsn = value.igebcsn;
			title = value.title;
			sort = value.sort;
			start_time = value.start_time;
			end_time = value.end_time;
			unlocktype = value.unlocktype;
			unlockval = value.unlockval;
			is_default = value.is_default;
			code_red = value.code_red;
			code_green = value.code_green;
			code_blue = value.code_blue;
			return true;
		}
	}

	public class InfoGuildEmblemBGColorMap : SafeDictionary<int, InfoGuildEmblemBGColor>, IJsonClassMap, IJsonClassMap<InfoGuildEmblemBGColor> {

		public InfoGuildEmblemBGColorMap() {
		}

		/// <summary>
		/// Loads without clearing first, so the result merges with existing entries; parse errors
		/// and top-level tokens that are neither array nor object return false with no log.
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
					// Items that are not objects turn into null via the as-cast, and Parse returns
					// null for them; a later item with an igebcsn already present replaces the
					// stored instance.
					InfoGuildEmblemBGColor str = InfoGuildEmblemBGColor.Parse(item as JObject);
					if(!str)
						continue;
					this[str.igebcsn] = str;
				}
			} catch {
				// Any exception returns false, keeping records added earlier in the loop.
				return false;
			}
			return true;
		}

		public bool Load(JObject jObject) {
			try {
				// The property name is discarded; the map key is taken from the record's igebcsn,
				// so a value {"igebcsn":2} under name "a" is stored under key 2.
				foreach(JProperty property in jObject.Values<JProperty>()) {
					JToken item = property.Value;
					InfoGuildEmblemBGColor str = InfoGuildEmblemBGColor.Parse(item as JObject);
					if(!str)
						continue;
					this[str.igebcsn] = str;
				}
			} catch {
				return false;
			}
			return true;
		}

		public bool CopyFrom(InfoGuildEmblemBGColorMap map) {
			if(map == null)
				return false;
			foreach(InfoGuildEmblemBGColor kvp in map.Values) {
				if(kvp == null)
					continue;
				// A null result is taken as a missing key: the source instance is inserted and
				// then shared between maps. Otherwise its fields are copied in place, keeping the
				// existing object for anyone holding it.
				InfoGuildEmblemBGColor value = this[kvp.igebcsn];
				if(value == null) {
					this[kvp.igebcsn] = kvp;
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
		/// Every element is an embedded JSON object produced by ToJObject.
		/// </summary>
		public JArray ToJArray() {
			JArray jArray = new JArray();
			InfoGuildEmblemBGColor[] valueArray = ToValueArray();
			foreach(InfoGuildEmblemBGColor item in valueArray) {
				jArray.Add(item.ToJObject());
			}
			return jArray;
		}

		/// <summary>
		/// Reports only type and count, e.g. InfoGuildEmblemBGColor[0] for an empty map.
		/// </summary>
		public override string ToString() {
			return string.Format("{0}[{1}]", "InfoGuildEmblemBGColor", this.Count);
		}

		/// <summary>
		/// Satisfies the generic interface by forwarding to the inherited ToValueArray.
		/// </summary>
		InfoGuildEmblemBGColor[] IJsonClassMap<InfoGuildEmblemBGColor>.ToValueArray() {
			return ToValueArray();
		}
	}
}
