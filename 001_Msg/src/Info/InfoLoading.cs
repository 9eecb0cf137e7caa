/*
 * Holds one loading-entry row (ids, a file name, a description, several text flags, a ratio, start
 * and end times and a hero level range) and converts it to and from JSON. Parse and Load fill the
 * fields by property name, and ToJObject and Store write all seventeen fields back under the same
 * names. InfoLoadingMap keeps rows keyed by ilsn. It loads from a JSON array or object of rows,
 * merges another map through CopyFrom, and stores itself as an array of row objects that its Load
 * reads again.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info {
	/// <summary>
	/// GetPK1 returns ilsn, the key InfoLoadingMap stores rows under and the value appended to
	/// every GetSource label. The is_ fields are held as plain text and are not interpreted by this
	/// class.
	/// </summary>
	[System.Serializable]
	public class InfoLoading : NullCheck, IJsonClass, IJsonClassMapValue {
		public const String ClassName = "InfoLoading";
		public int ilsn;
		public int loadcat;
		public int icsn;
		public String filename;
		public String description;
		public String is_mission;
		public String is_dungeon;
		public String is_guild;
		public String is_pvp;
		public String is_win;
		public String is_lose;
		public String is_loading;
		public int ratio;
		public int start_time;
		public int end_time;
		public int hero_level_min;
		public int hero_level_max;
		#region Hash and Locator

		#endregion //Hash and Locator
		public InfoLoading() {
			Clear();
		}
		/// <summary>
		/// Assigns all seventeen fields straight from the arguments without calling Clear. No check
		/// here ties hero_level_min to hero_level_max or start_time to end_time.
		/// </summary>
		public InfoLoading(int ilsn, int loadcat, int icsn, String filename, String description, String is_mission, String is_dungeon, String is_guild, String is_pvp, String is_win, String is_lose, String is_loading, int ratio, int start_time, int end_time, int hero_level_min, int hero_level_max) {
			this.ilsn = ilsn;
			this.loadcat = loadcat;
			this.icsn = icsn;
			this.filename = filename;
			this.description = description;
			this.is_mission = is_mission;
			this.is_dungeon = is_dungeon;
			this.is_guild = is_guild;
			this.is_pvp = is_pvp;
			this.is_win = is_win;
			this.is_lose = is_lose;
			this.is_loading = is_loading;
			this.ratio = ratio;
			this.start_time = start_time;
			this.end_time = end_time;
			this.hero_level_min = hero_level_min;
			this.hero_level_max = hero_level_max;
		}

		public String GetClassName() {
			return ClassName;
		}
		/// <summary>
		/// Each static Get_ helper tolerates a null row, returning 0 for integer fields and null
		/// for text fields.
		/// </summary>
		public static int Get_ilsn(InfoLoading value) {
			return (value != null) ? value.ilsn : 0;
		}
		public static int Get_loadcat(InfoLoading value) {
			return (value != null) ? value.loadcat : 0;
		}
		public static int Get_icsn(InfoLoading value) {
			return (value != null) ? value.icsn : 0;
		}
		public static String Get_filename(InfoLoading value) {
			return (value != null) ? value.filename : null;
		}
		/// <summary>
		/// Builds a label from the class name, the field name and ilsn. For ilsn 12 this gives
		/// "InfoLoading.filename.ilsn=12". The other GetSource methods differ only in the field
		/// name.
		/// </summary>
		public String GetSource_filename() {
			String text = GetClassName() + ".filename";
			text += ".ilsn=" + GetPK1();
			return text;
		}
		public static String Get_description(InfoLoading value) {
			return (value != null) ? value.description : null;
		}
		public String GetSource_description() {
			String text = GetClassName() + ".description";
			text += ".ilsn=" + GetPK1();
			return text;
		}
		public static String Get_is_mission(InfoLoading value) {
			return (value != null) ? value.is_mission : null;
		}
		public String GetSource_is_mission() {
			String text = GetClassName() + ".is_mission";
			text += ".ilsn=" + GetPK1();
			return text;
		}
		public static String Get_is_dungeon(InfoLoading value) {
			return (value != null) ? value.is_dungeon : null;
		}
		public String GetSource_is_dungeon() {
			String text = GetClassName() + ".is_dungeon";
			text += ".ilsn=" + GetPK1();
			return text;
		}
		public static String Get_is_guild(InfoLoading value) {
			return (value != null) ? value.is_guild : null;
		}
		public String GetSource_is_guild() {
			String text = GetClassName() + ".is_guild";
			text += ".ilsn=" + GetPK1();
			return text;
		}
		public static String Get_is_pvp(InfoLoading value) {
			return (value != null) ? value.is_pvp : null;
		}
		public String GetSource_is_pvp() {
			String text = GetClassName() + ".is_pvp";
			text += ".ilsn=" + GetPK1();
			return text;
		}
		public static String Get_is_win(InfoLoading value) {
			return (value != null) ? value.is_win : null;
		}
		public String GetSource_is_win() {
			String text = GetClassName() + ".is_win";
			text += ".ilsn=" + GetPK1();
			return text;
		}
		public static String Get_is_lose(InfoLoading value) {
			return (value != null) ? value.is_lose : null;
		}
		public String GetSource_is_lose() {
			String text = GetClassName() + ".is_lose";
			text += ".ilsn=" + GetPK1();
			return text;
		}
		public static String Get_is_loading(InfoLoading value) {
			return (value != null) ? value.is_loading : null;
		}
		public String GetSource_is_loading() {
			String text = GetClassName() + ".is_loading";
			text += ".ilsn=" + GetPK1();
			return text;
		}
		public static int Get_ratio(InfoLoading value) {
			return (value != null) ? value.ratio : 0;
		}
		public static int Get_start_time(InfoLoading value) {
			return (value != null) ? value.start_time : 0;
		}
		public static int Get_end_time(InfoLoading value) {
			return (value != null) ? value.end_time : 0;
		}
		public static int Get_hero_level_min(InfoLoading value) {
			return (value != null) ? value.hero_level_min : 0;
		}
		public static int Get_hero_level_max(InfoLoading value) {
			return (value != null) ? value.hero_level_max : 0;
		}

		/// <summary>
		/// Returns null only for null, empty or "null" text. Any other text yields a new row even
		/// if Load fails, and that row keeps the cleared values.
		/// </summary>
		public static InfoLoading Parse(String jsonText) {
			if(String.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}
			InfoLoading value = new InfoLoading();
			value.Load(jsonText);
			return value;
		}
		public static InfoLoading Parse(JObject json) {
			if(json == null) {
				return null;
			}
			InfoLoading value = new InfoLoading();
			value.Load(json);
			return value;
		}
		
		/// <summary>
		/// Resets integers to 0 and text to null. This is the state a row is left in when Parse is
		/// given text that does not load.
		/// </summary>
		public void Clear() {
			this.ilsn = 0;
			this.loadcat = 0;
			this.icsn = 0;
			this.filename = null;
			this.description = null;
			this.is_mission = null;
			this.is_dungeon = null;
			this.is_guild = null;
			this.is_pvp = null;
			this.is_win = null;
			this.is_lose = null;
			this.is_loading = null;
			this.ratio = 0;
			this.start_time = 0;
			this.end_time = 0;
			this.hero_level_min = 0;
			this.hero_level_max = 0;
		}
		public int GetPK1() {
			return ilsn;
		}
		/// <summary>
		/// A parse exception is logged and leaves json null. The following Load(JObject) then logs
		/// a second warning and returns false.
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
		/// Matches properties by exact name and ignores unknown ones. Clear is not called first, so
		/// any field missing from the JSON keeps its previous value when this is used on an
		/// existing row.
		/// </summary>
		public bool Load(JObject json) {
			if(json == null) {
				Debug.LogWarning("InfoLoading.Load : Cannot load JObject(null)!");
				return false;
			}
			foreach(var obj in json.Properties()) {
				if(obj is JProperty) {
					JProperty jProperty = obj;
					String name = jProperty.Name;
					JToken jToken = jProperty.Value;
					switch (name) {
						case "ilsn":
							ilsn = JsonClassUtil.ToInteger(jToken);
							break;
						case "loadcat":
							loadcat = JsonClassUtil.ToInteger(jToken);
							break;
						case "icsn":
							icsn = JsonClassUtil.ToInteger(jToken);
							break;
						case "filename":
							filename = JsonClassUtil.ToString(jToken);
							break;
						case "description":
							description = JsonClassUtil.ToString(jToken);
							break;
						case "is_mission":
							is_mission = JsonClassUtil.ToString(jToken);
							break;
						case "is_dungeon":
							is_dungeon = JsonClassUtil.ToString(jToken);
							break;
						case "is_guild":
							is_guild = JsonClassUtil.ToString(jToken);
							break;
						case "is_pvp":
							is_pvp = JsonClassUtil.ToString(jToken);
							break;
						case "is_win":
							is_win = JsonClassUtil.ToString(jToken);
							break;
						case "is_lose":
							is_lose = JsonClassUtil.ToString(jToken);
							break;
						case "is_loading":
							is_loading = JsonClassUtil.ToString(jToken);
							break;
						case "ratio":
							ratio = JsonClassUtil.ToInteger(jToken);
							break;
						case "start_time":
							// Both time fields use ToTimestamp. The other integer fields,
							// including the hero levels, use ToInteger.
							start_time = JsonClassUtil.ToTimestamp(jToken);
							break;
						case "end_time":
							end_time = JsonClassUtil.ToTimestamp(jToken);
							break;
						case "hero_level_min":
							hero_level_min = JsonClassUtil.ToInteger(jToken);
							break;
						case "hero_level_max":
							hero_level_max = JsonClassUtil.ToInteger(jToken);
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
		/// Writes every field, null text included, under the names Load reads, so a stored row
		/// loads back to the same values. If construction throws, this returns null, and Store then
		/// returns null as well.
		/// </summary>
		public JObject ToJObject() {
			JObject json = null;
			try {
				json = new JObject();
				json.Add("ilsn", ilsn);
				json.Add("loadcat", loadcat);
				json.Add("icsn", icsn);
				json.Add("filename", filename);
				json.Add("description", description);
				json.Add("is_mission", is_mission);
				json.Add("is_dungeon", is_dungeon);
				json.Add("is_guild", is_guild);
				json.Add("is_pvp", is_pvp);
				json.Add("is_win", is_win);
				json.Add("is_lose", is_lose);
				json.Add("is_loading", is_loading);
				json.Add("ratio", ratio);
				json.Add("start_time", start_time);
				json.Add("end_time", end_time);
				json.Add("hero_level_min", hero_level_min);
				json.Add("hero_level_max", hero_level_max);
			} catch {
				return null;
			}
			return json;
		}

		/// <summary>
		/// Returns false without changing anything when the argument is null or not an InfoLoading.
		/// </summary>
		public bool CopyFrom(System.Object value) {
			if(value is InfoLoading) {
				return CopyFrom((InfoLoading)value);
			}
			return false;
		}
		public bool CopyFrom(InfoLoading value) {
			if(value == null) {
				return false;
			}
			this.ilsn = value.ilsn;
			this.loadcat = value.loadcat;
			this.icsn = value.icsn;
			this.filename = value.filename;
			this.description = value.description;
			this.is_mission = value.is_mission;
			this.is_dungeon = value.is_dungeon;
			this.is_guild = value.is_guild;
			this.is_pvp = value.is_pvp;
			this.is_win = value.is_win;
			this.is_lose = value.is_lose;
			this.is_loading = value.is_loading;
			this.ratio = value.ratio;
			this.start_time = value.start_time;
			this.end_time = value.end_time;
			this.hero_level_min = value.hero_level_min;
			this.hero_level_max = value.hero_level_max;
			return true;
		}
	}

	/// <summary>
	/// Two rows with the same ilsn cannot both be held; the later one replaces the earlier one.
	/// </summary>
	public class InfoLoadingMap : SafeDictionary<int, InfoLoading>, IJsonClassMap, IJsonClassMap<InfoLoading> {
		public InfoLoadingMap() {
		}
		/// <summary>
		/// Dispatches on the root token. An array is treated as a list of rows and an object as a
		/// set of named rows. Anything else, text that fails to parse, or an exception inside
		/// either path returns false.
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
		/// New rows are added to existing entries rather than replacing the map. Elements that are
		/// not JObjects parse to null and fail the value test. An exception partway returns false
		/// but leaves the rows already stored.
		/// </summary>
		public bool Load(JArray jArray) {
			try {
				foreach(var token in jArray) {
					InfoLoading value = InfoLoading.Parse(token as JObject);
					if(value) {
						this[value.ilsn] = value;
					}
				}
			} catch {
				return false;
			}
			return true;
		}
		/// <summary>
		/// Outer property names are ignored; each row is keyed by its own ilsn field.
		/// </summary>
		public bool Load(JObject jObject) {
			try {
				foreach(var prop in jObject.Values<JProperty>()) {
					var token = prop.Value;
					var value = InfoLoading.Parse(token as JObject);
					if(value) {
						this[value.ilsn] = value;
					}
				}
			} catch {
				return false;
			}
			return true;
		}
		/// <summary>
		/// Merges into this map. A row with an ilsn not yet present is stored as the very instance
		/// from the source map, so later edits through either map affect both. A row already
		/// present has its fields overwritten in place, so references to it elsewhere see the
		/// change. Null entries are skipped, and the method returns false only for a null map.
		/// </summary>
		public bool CopyFrom(InfoLoadingMap map) {
			if(map == null) {
				return false;
			}
			foreach(InfoLoading src in map.Values) {
				if(src == null) {
					continue;
				}
				InfoLoading dst = this[src.ilsn];
				if(dst == null) {
					this[src.ilsn] = src;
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
		/// Produces an array of JSON objects, one per entry, which Load reads back.
		/// </summary>
		public JArray ToJArray() {
			JArray jArray = new JArray();
			foreach(InfoLoading value in ToValueArray()) {
				jArray.Add(value.ToJObject());
			}
			return jArray;
		}
		/// <summary>
		/// With eight rows this returns "InfoLoading[8]".
		/// </summary>
		public override string ToString() {
			return String.Format("InfoLoading[{0}]", base.Count);
		}
		/// <summary>
		/// Forwards to the dictionary's own ToValueArray so callers holding
		/// IJsonClassMap&lt;InfoLoading&gt; can enumerate the rows.
		/// </summary>
		InfoLoading[] IJsonClassMap<InfoLoading>.ToValueArray() {
			return this.ToValueArray();
		}
	}
}
