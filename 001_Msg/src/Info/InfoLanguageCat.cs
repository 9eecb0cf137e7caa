/*
 * Holds one language-category row (an id, a language code, a title, a translate flag and support
 * start and end times) and converts it to and from JSON. Text or a JObject comes in through Parse
 * or Load, which fill the fields by property name. ToJObject and Store write every field back out
 * under the same names. InfoLanguageCatMap keeps rows keyed by their lang value. It loads from a
 * JSON array or object of rows, merges another map through CopyFrom, and stores itself as an array
 * that its own Load can read again.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info {
	/// <summary>
	/// A row's fields start as 0 or null through Clear. GetPK1 returns lang, which is the key used
	/// both by the map and by the GetSource labels.
	/// </summary>
	[System.Serializable]
	public class InfoLanguageCat : NullCheck, IJsonClass, IJsonClassMapValue {
		public const String ClassName = "InfoLanguageCat";
		public int ilcsn;
		public String lang;
		public String title;
		public String is_translate;
		public int support_start_time;
		public int support_end_time;
		#region Hash and Locator

		#endregion //Hash and Locator
		public InfoLanguageCat() {
			Clear();
		}
		/// <summary>
		/// Assigns every field straight from the arguments without calling Clear, so the new row
		/// depends only on what is passed in.
		/// </summary>
		public InfoLanguageCat(int ilcsn, String lang, String title, String is_translate, int support_start_time, int support_end_time) {
			this.ilcsn = ilcsn;
			this.lang = lang;
			this.title = title;
			this.is_translate = is_translate;
			this.support_start_time = support_start_time;
			this.support_end_time = support_end_time;
		}

		public String GetClassName() {
			return ClassName;
		}
		/// <summary>
		/// The static Get_ helpers accept a null row and return 0 for numbers or null for text, so
		/// a field can be read from a lookup that may have missed.
		/// </summary>
		public static int Get_ilcsn(InfoLanguageCat value) {
			return (value != null) ? value.ilcsn : 0;
		}
		public static String Get_lang(InfoLanguageCat value) {
			return (value != null) ? value.lang : null;
		}
		/// <summary>
		/// Builds a label from the class name, the field name and this row's lang. For lang "en"
		/// this gives "InfoLanguageCat.lang.lang=en". A null lang leaves nothing after the equals
		/// sign.
		/// </summary>
		public String GetSource_lang() {
			String text = GetClassName() + ".lang";
			text += ".lang=" + GetPK1();
			return text;
		}
		public static String Get_title(InfoLanguageCat value) {
			return (value != null) ? value.title : null;
		}
		public String GetSource_title() {
			String text = GetClassName() + ".title";
			text += ".lang=" + GetPK1();
			return text;
		}
		public static String Get_is_translate(InfoLanguageCat value) {
			return (value != null) ? value.is_translate : null;
		}
		public String GetSource_is_translate() {
			String text = GetClassName() + ".is_translate";
			text += ".lang=" + GetPK1();
			return text;
		}
		public static int Get_support_start_time(InfoLanguageCat value) {
			return (value != null) ? value.support_start_time : 0;
		}
		public static int Get_support_end_time(InfoLanguageCat value) {
			return (value != null) ? value.support_end_time : 0;
		}

		/// <summary>
		/// Returns null only for null, empty or "null" text. Any other input yields a new row even
		/// when Load fails, and that row keeps the cleared values.
		/// </summary>
		public static InfoLanguageCat Parse(String jsonText) {
			if(String.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}
			InfoLanguageCat value = new InfoLanguageCat();
			value.Load(jsonText);
			return value;
		}
		public static InfoLanguageCat Parse(JObject json) {
			if(json == null) {
				return null;
			}
			InfoLanguageCat value = new InfoLanguageCat();
			value.Load(json);
			return value;
		}
		
		public void Clear() {
			this.ilcsn = 0;
			this.lang = null;
			this.title = null;
			this.is_translate = null;
			this.support_start_time = 0;
			this.support_end_time = 0;
		}
		public String GetPK1() {
			return lang;
		}
		/// <summary>
		/// Malformed text is logged as a warning and leaves json null, so the call falls through to
		/// Load(JObject), which logs again and returns false.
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
		/// Reads only the six named properties and ignores any others. Clear is not called, so a
		/// field missing from the JSON keeps what this row held before, and a reused instance is
		/// updated only in part.
		/// </summary>
		public bool Load(JObject json) {
			if(json == null) {
				Debug.LogWarning("InfoLanguageCat.Load : Cannot load JObject(null)!");
				return false;
			}
			foreach(var obj in json.Properties()) {
				if(obj is JProperty) {
					JProperty jProperty = obj;
					String name = jProperty.Name;
					JToken jToken = jProperty.Value;
					switch (name) {
						case "ilcsn":
							ilcsn = JsonClassUtil.ToInteger(jToken);
							break;
						case "lang":
							lang = JsonClassUtil.ToString(jToken);
							break;
						case "title":
							title = JsonClassUtil.ToString(jToken);
							break;
						case "is_translate":
							is_translate = JsonClassUtil.ToString(jToken);
							break;
						case "support_start_time":
							// Both support times are converted with ToTimestamp, not with
							// ToInteger as ilcsn is.
							support_start_time = JsonClassUtil.ToTimestamp(jToken);
							break;
						case "support_end_time":
							support_end_time = JsonClassUtil.ToTimestamp(jToken);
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
		/// Writes every field under the names Load reads, null text included. If building the
		/// object throws, this returns null, and Store then returns null too.
		/// </summary>
		public JObject ToJObject() {
			JObject json = null;
			try {
				json = new JObject();
				json.Add("ilcsn", ilcsn);
				json.Add("lang", lang);
				json.Add("title", title);
				json.Add("is_translate", is_translate);
				json.Add("support_start_time", support_start_time);
				json.Add("support_end_time", support_end_time);
			} catch {
				return null;
			}
			return json;
		}

		/// <summary>
		/// A null or differently typed argument returns false and leaves this row unchanged.
		/// </summary>
		public bool CopyFrom(System.Object value) {
			if(value is InfoLanguageCat) {
				return CopyFrom((InfoLanguageCat)value);
			}
			return false;
		}
		public bool CopyFrom(InfoLanguageCat value) {
			if(value == null) {
				return false;
			}
			this.ilcsn = value.ilcsn;
			this.lang = value.lang;
			this.title = value.title;
			this.is_translate = value.is_translate;
			this.support_start_time = value.support_start_time;
			this.support_end_time = value.support_end_time;
			return true;
		}
	}

	/// <summary>
	/// Rows are stored under their lang value, so of two rows with the same lang only the one
	/// loaded last remains.
	/// </summary>
	public class InfoLanguageCatMap : SafeDictionary<String, InfoLanguageCat>, IJsonClassMap, IJsonClassMap<InfoLanguageCat> {
		public InfoLanguageCatMap() {
		}
		/// <summary>
		/// Accepts a JSON array of rows or an object whose property values are rows. Any other
		/// JSON, unparseable text or an exception returns false.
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
		/// Rows are added to what the map already holds, not swapped in. An element that is not a
		/// JObject parses to null and fails the value test. If an exception stops the loop, rows
		/// stored before it stay while false is returned.
		/// </summary>
		public bool Load(JArray jArray) {
			try {
				foreach(var token in jArray) {
					InfoLanguageCat value = InfoLanguageCat.Parse(token as JObject);
					if(value) {
						this[value.lang] = value;
					}
				}
			} catch {
				return false;
			}
			return true;
		}
		/// <summary>
		/// The outer property names are not used; each row's key comes from its own lang field.
		/// </summary>
		public bool Load(JObject jObject) {
			try {
				foreach(var prop in jObject.Values<JProperty>()) {
					var token = prop.Value;
					var value = InfoLanguageCat.Parse(token as JObject);
					if(value) {
						this[value.lang] = value;
					}
				}
			} catch {
				return false;
			}
			return true;
		}
		/// <summary>
		/// Merges rather than replaces. A row with a new lang is stored as the same instance the
		/// source map holds, so both maps then share it. A row already present gets the fields
		/// copied in, so existing references see the new values. Null source entries are skipped.
		/// </summary>
		public bool CopyFrom(InfoLanguageCatMap map) {
			if(map == null) {
				return false;
			}
			foreach(InfoLanguageCat src in map.Values) {
				if(src == null) {
					continue;
				}
				InfoLanguageCat dst = this[src.lang];
				if(dst == null) {
					this[src.lang] = src;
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
		public JArray ToJArray() {
			JArray jArray = new JArray();
			foreach(InfoLanguageCat value in ToValueArray()) {
				// Each element is added as a nested object holding the row, so the output is an
				// array of objects that Load reads back into the map.
				jArray.Add(value.ToJObject());
			}
			return jArray;
		}
		/// <summary>
		/// For a map of three rows this returns "InfoLanguageCat[3]".
		/// </summary>
		public override string ToString() {
			return String.Format("InfoLanguageCat[{0}]", base.Count);
		}
		/// <summary>
		/// Forwards to the dictionary's own ToValueArray for code that works through
		/// IJsonClassMap&lt;InfoLevel&gt;.
		/// </summary>
		InfoLanguageCat[] IJsonClassMap<InfoLanguageCat>.ToValueArray() {
			return this.ToValueArray();
		}
	}
}
