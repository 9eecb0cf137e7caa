/*
 * Holds one item record as plain public fields and converts it to and from JSON with
 * Newtonsoft.Json. Parse creates a cleared instance and fills it through Load, which matches
 * property names one by one. ToJObject and Store go the other way, and CopyFrom overwrites every
 * field from another record. The static Get_ helpers read one field and give a default when the
 * record is null. The GetSource_ methods build text keys from a field name and iisn. InfoItemMap
 * loads and stores many of these records, keyed by iisn.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info {
	/// <summary>
	/// iisn is the key (GetPK1) under which InfoItemMap stores each record; the enum fields travel
	/// through JSON as their integer values.
	/// </summary>
	[Serializable]
	public class InfoItem : NullCheck, IJsonClass, IJsonClassMapValue {

		/// <summary>
		/// Returned by GetClassName and used as the prefix of every key that a GetSource_ method
		/// builds.
		/// </summary>
		public const string ClassName = "InfoItem";

		//아이템일련번호
		public int iisn;
		//아이템명
		public string title;
		//파일명
		public string filename;
		//설명1
		public string description1;
		//설명2
		public string description2;
		//아이템종류
		public Enum.ItemType itemtype;
		//사용종류
		public Enum.ItemUseType usetype;
		//사용시간
		public int usehours;
		//효력서브종류
		public Enum.ItemSubType itemeffect;
		//효력수치
		public float itemeffect_val;
		//되팔이잉곳
		public int resell_gold;
		//트레이드여부
		public bool is_trade;
		//최대보유개수
		public int have_maxcnt;
		//링크종류
		public Enum.ItemLinkType link;
		//배경red
		public int bg_red;
		//배경green
		public int bg_green;
		//배경blue
		public int bg_blue;
		//배경cp
		public float bg_cp;


		/// <summary>
		/// Starts from the Clear defaults, so a record that Load fills only in part keeps zero,
		/// null or None in every field it did not receive.
		/// </summary>
		public InfoItem() {
			Clear();
		}

		/// <summary>
		/// Sets all eighteen fields directly without calling Clear; nothing is checked, so any
		/// value is stored exactly as given.
		/// </summary>
		public InfoItem(int iisn, string title, string filename, string description1, string description2, Enum.ItemType itemtype, Enum.ItemUseType usetype, int usehours, Enum.ItemSubType itemeffect, float itemeffect_val, int resell_gold, bool is_trade, int have_maxcnt, Enum.ItemLinkType link, int bg_red, int bg_green, int bg_blue, float bg_cp) {
			this.iisn = iisn;
			this.title = title;
			this.filename = filename;
			this.description1 = description1;
			this.description2 = description2;
			this.itemtype = itemtype;
			this.usetype = usetype;
			this.usehours = usehours;
			this.itemeffect = itemeffect;
			this.itemeffect_val = itemeffect_val;
			this.resell_gold = resell_gold;
			this.is_trade = is_trade;
			this.have_maxcnt = have_maxcnt;
			this.link = link;
			this.bg_red = bg_red;
			this.bg_green = bg_green;
			this.bg_blue = bg_blue;
			this.bg_cp = bg_cp;
		}

		public string GetClassName() {
			return ClassName;
		}

		#region getter functions
		/// <summary>
		/// Each static getter in this region accepts a null record and then returns the field's
		/// default (0, null, false or the enum's None) instead of throwing.
		/// </summary>
		public static int Get_iisn(InfoItem value) {
			return value != null ? value.iisn : 0;
		}

		public static string Get_title(InfoItem value) {
			return value != null ? value.title : null;
		}

		/// <summary>
		/// Builds a text key from class, field and key; with iisn 42 it returns
		/// InfoItem.title.iisn=42. The other GetSource_ methods differ only in the field name.
		/// </summary>
		public string GetSource_title() {
			string source = GetClassName() + ".title";
			source += ".iisn=" + GetPK1().ToString();
			return source;
		}

		public static string Get_filename(InfoItem value) {
			return value != null ? value.filename : null;
		}

		public string GetSource_filename() {
			string source = GetClassName() + ".filename";
			source += ".iisn=" + GetPK1().ToString();
			return source;
		}

		public static string Get_description1(InfoItem value) {
			return value != null ? value.description1 : null;
		}

		public string GetSource_description1() {
			string source = GetClassName() + ".description1";
			source += ".iisn=" + GetPK1().ToString();
			return source;
		}

		public static string Get_description2(InfoItem value) {
			return value != null ? value.description2 : null;
		}

		public string GetSource_description2() {
			string source = GetClassName() + ".description2";
			source += ".iisn=" + GetPK1().ToString();
			return source;
		}

		public static Enum.ItemType Get_itemtype(InfoItem value) {
			return value != null ? value.itemtype : Enum.ItemType.None;
		}

		public static Enum.ItemUseType Get_usetype(InfoItem value) {
			return value != null ? value.usetype : Enum.ItemUseType.None;
		}

		public static int Get_usehours(InfoItem value) {
			return value != null ? value.usehours : 0;
		}

		public static Enum.ItemSubType Get_itemeffect(InfoItem value) {
			return value != null ? value.itemeffect : Enum.ItemSubType.None;
		}

		public static float Get_itemeffect_val(InfoItem value) {
			return value != null ? value.itemeffect_val : 0;
		}

		public static int Get_resell_gold(InfoItem value) {
			return value != null ? value.resell_gold : 0;
		}

		public static bool Get_is_trade(InfoItem value) {
			return value != null ? value.is_trade : false;
		}

		public static int Get_have_maxcnt(InfoItem value) {
			return value != null ? value.have_maxcnt : 0;
		}

		public static Enum.ItemLinkType Get_link(InfoItem value) {
			return value != null ? value.link : Enum.ItemLinkType.None;
		}

		public static int Get_bg_red(InfoItem value) {
			return value != null ? value.bg_red : 0;
		}

		public static int Get_bg_green(InfoItem value) {
			return value != null ? value.bg_green : 0;
		}

		public static int Get_bg_blue(InfoItem value) {
			return value != null ? value.bg_blue : 0;
		}

		public static float Get_bg_cp(InfoItem value) {
			return value != null ? value.bg_cp : 0;
		}
		#endregion

		/// <summary>
		/// Empty text or the literal null gives null. Otherwise a new instance is always returned,
		/// even when Load fails, and in that case it holds only the Clear defaults.
		/// </summary>
		public static InfoItem Parse(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}
			InfoItem value = new InfoItem();
			value.Load(jsonText);
			return value;
		}

		public static InfoItem Parse(JObject json) {
			if (json == null) {
				return null;
			}
			InfoItem value = new InfoItem();
			value.Load(json);
			return value;
		}

		/// <summary>
		/// Resets each field to the same default that the static getters return for a null record.
		/// </summary>
		public void Clear() {
			iisn = 0;
			title = null;
			filename = null;
			description1 = null;
			description2 = null;
			itemtype = Enum.ItemType.None;
			usetype = Enum.ItemUseType.None;
			usehours = 0;
			itemeffect = Enum.ItemSubType.None;
			itemeffect_val = 0;
			resell_gold = 0;
			is_trade = false;
			have_maxcnt = 0;
			link = Enum.ItemLinkType.None;
			bg_red = 0;
			bg_green = 0;
			bg_blue = 0;
			bg_cp = 0;
		}

		public int GetPK1() {
			return iisn;
		}

		/// <summary>
		/// A parse error is logged and leaves json null, so the following Load(JObject) logs a
		/// second warning and returns false with the fields untouched.
		/// </summary>
		public bool Load(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}
			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			} catch (Exception e) {
				Debug.LogWarning(e.ToString());
			}
			return Load(json);
		}

		/// <summary>
		/// Fields are not cleared first: a property missing from json keeps its current value, and
		/// names not listed below are ignored. Enum properties are read as integers and cast, so an
		/// integer with no named member is stored as it is.
		/// </summary>
		public bool Load(JObject json) {
			if (json == null) {
				Debug.LogWarning("InfoItem.Load : Cannot load JObject(null)!");
				return false;
			}
			foreach (JToken token in json.Children()) {
				// Skips any child that is not a property, so the cast below never yields null.
				if (!(token is JProperty)) continue; // Important!
				JProperty property = token as JProperty;
				string name = property.Name;
				JToken value = property.Value;
				switch (name) {
				case "iisn": iisn = JsonClassUtil.ToInteger(value); break;
				case "title": title = JsonClassUtil.ToString(value); break;
				case "filename": filename = JsonClassUtil.ToString(value); break;
				case "description1": description1 = JsonClassUtil.ToString(value); break;
				case "description2": description2 = JsonClassUtil.ToString(value); break;
				case "itemtype": itemtype = (Enum.ItemType)JsonClassUtil.ToInteger(value); break;
				case "usetype": usetype = (Enum.ItemUseType)JsonClassUtil.ToInteger(value); break;
				case "usehours": usehours = JsonClassUtil.ToInteger(value); break;
				case "itemeffect": itemeffect = (Enum.ItemSubType)JsonClassUtil.ToInteger(value); break;
				case "itemeffect_val": itemeffect_val = JsonClassUtil.ToFloat(value); break;
				case "resell_gold": resell_gold = JsonClassUtil.ToInteger(value); break;
				case "is_trade": is_trade = JsonClassUtil.ToBoolean(value); break;
				case "have_maxcnt": have_maxcnt = JsonClassUtil.ToInteger(value); break;
				case "link": link = (Enum.ItemLinkType)JsonClassUtil.ToInteger(value); break;
				case "bg_red": bg_red = JsonClassUtil.ToInteger(value); break;
				case "bg_green": bg_green = JsonClassUtil.ToInteger(value); break;
				case "bg_blue": bg_blue = JsonClassUtil.ToInteger(value); break;
				case "bg_cp": bg_cp = JsonClassUtil.ToFloat(value); break;
				}
			}
			return true;
		}

		/// <summary>
		/// Compact JSON; the result is null when ToJObject fails.
		/// </summary>
		public string Store() {
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting) {
			string jsonText = null;
			JObject json = ToJObject();
			if (json != null) {
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}

		/// <summary>
		/// Writes the same eighteen names that Load reads, with enums as ints. is_trade is written
		/// as the string Y or N rather than a JSON boolean. Any exception makes the whole result
		/// null.
		/// </summary>
		public JObject ToJObject() {
			JObject json = null;
			try {
				json = new JObject();
				json.Add("iisn", iisn);
				json.Add("title", title);
				json.Add("filename", filename);
				json.Add("description1", description1);
				json.Add("description2", description2);
				json.Add("itemtype", (int)itemtype);
				json.Add("usetype", (int)usetype);
				json.Add("usehours", usehours);
				json.Add("itemeffect", (int)itemeffect);
				json.Add("itemeffect_val", itemeffect_val);
				json.Add("resell_gold", resell_gold);
				json.Add("is_trade", is_trade ? "Y" : "N");
				json.Add("have_maxcnt", have_maxcnt);
				json.Add("link", (int)link);
				json.Add("bg_red", bg_red);
				json.Add("bg_green", bg_green);
				json.Add("bg_blue", bg_blue);
				json.Add("bg_cp", bg_cp);
			} catch {
				return null;
			}
			return json;
		}

		/// <summary>
		/// Only an InfoItem is accepted; any other object, or null, returns false and changes
		/// nothing.
		/// </summary>
		public bool CopyFrom(System.Object value) {
			if (value is InfoItem) {
				return CopyFrom((InfoItem)value);
			}
			return false;
		}

		/// <summary>
		/// Copies every field one by one; string fields end up referring to the same immutable
		/// strings. Returns false for null without touching this record.
		/// </summary>
		public bool CopyFrom(InfoItem value) {
			if (value == null) return false;
			this.iisn = value.iisn;
			this.title = value.title;
			this.filename = value.filename;
			this.description1 = value.description1;
			this.description2 = value.description2;
			this.itemtype = value.itemtype;
			this.usetype = value.usetype;
			this.usehours = value.usehours;
			this.itemeffect = value.itemeffect;
			this.itemeffect_val = value.itemeffect_val;
			this.resell_gold = value.resell_gold;
			this.is_trade = value.is_trade;
			this.have_maxcnt = value.have_maxcnt;
			this.link = value.link;
			this.bg_red = value.bg_red;
			this.bg_green = value.bg_green;
			this.bg_blue = value.bg_blue;
			this.bg_cp = value.bg_cp;
			return true;
		}

	}

}
