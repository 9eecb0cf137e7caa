/*
 * Holds one record keyed by ihsesn, with text, rarity, AttrType and integer fields in paired con_
 * and eff_ groups, and converts it to and from Newtonsoft JSON. Parse creates a cleared instance
 * and Load fills it by property name. ToJObject writes the same names so Store output loads back,
 * with the two AttrType fields written as integers. GetSource_ methods build a path naming a
 * string field and the key, and the static Get_ accessors return Clear's defaults when given null.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Info {
	[Serializable]
	public class InfoHeroSetEffect : NullCheck, IJsonClass, IJsonClassMapValue {
		public const String ClassName = "InfoHeroSetEffect";
		public Int32 ihsesn;
		public String title;
		public String description;
		public Int32 con_rarity;
		public AttrType con_attrtype;
		public String con_is_maxlv;
		public Int32 eff_rarity;
		public AttrType eff_attrtype;
		public String eff_is_maxlv;
		public Int32 eff_hp;
		public Int32 eff_atk;
		private static Dictionary<String, Int32> memberMap;
		
		/// <summary>
		/// Starts from Clear's defaults, which fields absent from loaded JSON keep.
		/// </summary>
		public InfoHeroSetEffect() {
			Clear();
		}
		
		public InfoHeroSetEffect(Int32 ihsesn, String title, String description, Int32 con_rarity, AttrType con_attrtype, String con_is_maxlv, Int32 eff_rarity, AttrType eff_attrtype, String eff_is_maxlv, Int32 eff_hp, Int32 eff_atk) {
			this.ihsesn = ihsesn;
			this.title = title;
			this.description = description;
			this.con_rarity = con_rarity;
			this.con_attrtype = con_attrtype;
			this.con_is_maxlv = con_is_maxlv;
			this.eff_rarity = eff_rarity;
			this.eff_attrtype = eff_attrtype;
			this.eff_is_maxlv = eff_is_maxlv;
			this.eff_hp = eff_hp;
			this.eff_atk = eff_atk;
		}
		
		public String GetClassName() {
			return ClassName;
		}
		
		/// <summary>
		/// Static Get_ accessors accept null and then return the value Clear would set: 0, null or
		/// AttrType.None.
		/// </summary>
		public static Int32 Get_ihsesn(InfoHeroSetEffect value) {
			return value != null ? value.ihsesn : 0;
		}
		
		public static String Get_title(InfoHeroSetEffect value) {
			return value != null ? value.title : null;
		}
		
		/// <summary>
		/// Depends on GetPK1, so the key must be set first; with ihsesn 7 it gives
		/// "InfoHeroSetEffect.title.ihsesn=7".
		/// </summary>
		public String GetSource_title() {
			String result = GetClassName() + "." + "title";
			result = result + ".ihsesn=" + GetPK1().ToString();
			return result;
		}
		
		public static String Get_description(InfoHeroSetEffect value) {
			return value != null ? value.description : null;
		}
		
		public String GetSource_description() {
			String result = GetClassName() + "." + "description";
			result = result + ".ihsesn=" + GetPK1().ToString();
			return result;
		}
		
		public static Int32 Get_con_rarity(InfoHeroSetEffect value) {
			return value != null ? value.con_rarity : 0;
		}
		
		public static AttrType Get_con_attrtype(InfoHeroSetEffect value) {
			return value != null ? value.con_attrtype : AttrType.None;
		}
		
		/// <summary>
		/// The field holds text, not a bool, and is returned exactly as loaded, with no conversion.
		/// </summary>
		public static String Get_con_is_maxlv(InfoHeroSetEffect value) {
			return value != null ? value.con_is_maxlv : null;
		}
		
		/// <summary>
		/// With ihsesn 7 this gives "InfoHeroSetEffect.con_is_maxlv.ihsesn=7".
		/// </summary>
		public String GetSource_con_is_maxlv() {
			String result = GetClassName() + "." + "con_is_maxlv";
			result = result + ".ihsesn=" + GetPK1().ToString();
			return result;
		}
		
		public static Int32 Get_eff_rarity(InfoHeroSetEffect value) {
			return value != null ? value.eff_rarity : 0;
		}
		
		public static AttrType Get_eff_attrtype(InfoHeroSetEffect value) {
			return value != null ? value.eff_attrtype : AttrType.None;
		}
		
		public static String Get_eff_is_maxlv(InfoHeroSetEffect value) {
			return value != null ? value.eff_is_maxlv : null;
		}
		
		public String GetSource_eff_is_maxlv() {
			String result = GetClassName() + "." + "eff_is_maxlv";
			result = result + ".ihsesn=" + GetPK1().ToString();
			return result;
		}
		
		public static Int32 Get_eff_hp(InfoHeroSetEffect value) {
			return value != null ? value.eff_hp : 0;
		}
		
		public static Int32 Get_eff_atk(InfoHeroSetEffect value) {
			return value != null ? value.eff_atk : 0;
		}
		
		/// <summary>
		/// Parse failures inside Load are only logged, so malformed text returns a default-valued
		/// instance; null comes back only for null, empty or "null" text.
		/// </summary>
		public static InfoHeroSetEffect Parse(String jsonText) {
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}
			
			var result = new InfoHeroSetEffect();
			result.Load(jsonText);
			return result;
		}
		
		public static InfoHeroSetEffect Parse(JObject json) {
			if (json == null) {
				return null;
			}
			
			var result = new InfoHeroSetEffect();
			result.Load(json);
			return result;
		}
		
		public void Clear() {
			this.ihsesn = 0;
			this.title = null;
			this.description = null;
			this.con_rarity = 0;
			this.con_attrtype = AttrType.None;
			this.con_is_maxlv = null;
			this.eff_rarity = 0;
			this.eff_attrtype = AttrType.None;
			this.eff_is_maxlv = null;
			this.eff_hp = 0;
			this.eff_atk = 0;
		}
		
		/// <summary>
		/// Used as the suffix of every GetSource_ string.
		/// </summary>
		public Int32 GetPK1() {
			return this.ihsesn;
		}
		
		/// <summary>
		/// If parsing throws, the exception is logged and json stays null, so Load(JObject) logs a
		/// second warning and returns false with fields untouched.
		/// </summary>
		public Boolean Load(String jsonText) {
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}
			
			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex) {
				Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}
		
		/// <summary>
		/// Writes only the properties that appear, so loading into a used instance keeps fields the
		/// JSON omits. Unknown names and non-property tokens are skipped, and any non-null json
		/// returns true.
		/// </summary>
		public Boolean Load(JObject json) {
			if (json == null) {
				Debug.LogWarning("InfoHeroSetEffect.Load : Cannot load JObject(null)!");
				return false;
			}
			
			for (var jtoken = json.First; jtoken != null; jtoken = jtoken.Next) {
				if (jtoken is JProperty == false) {
					continue;
				}
				
				JProperty jproperty = jtoken as JProperty;
				var key = jproperty.Name;
				var jsonValue = jproperty.Value;
				switch (key) {
				case "ihsesn":
					ihsesn = JsonClassUtil.ToInteger(jsonValue);
					break;
				case "title":
					title = JsonClassUtil.ToString(jsonValue);
					break;
				case "description":
					description = JsonClassUtil.ToString(jsonValue);
					break;
				case "con_rarity":
					con_rarity = JsonClassUtil.ToInteger(jsonValue);
					break;
				case "con_attrtype":
					// The cast accepts any integer, so values with no named AttrType member are
					// kept unchanged; eff_attrtype below is read the same way.
					con_attrtype = (AttrType)JsonClassUtil.ToInteger(jsonValue);
					break;
				case "con_is_maxlv":
					con_is_maxlv = JsonClassUtil.ToString(jsonValue);
					break;
				case "eff_rarity":
					eff_rarity = JsonClassUtil.ToInteger(jsonValue);
					break;
				case "eff_attrtype":
					eff_attrtype = (AttrType)JsonClassUtil.ToInteger(jsonValue);
					break;
				case "eff_is_maxlv":
					eff_is_maxlv = JsonClassUtil.ToString(jsonValue);
					break;
				case "eff_hp":
					eff_hp = JsonClassUtil.ToInteger(jsonValue);
					break;
				case "eff_atk":
					eff_atk = JsonClassUtil.ToInteger(jsonValue);
					break;
				}
			}
			return true;
		}
		
		public String Store() {
			return Store(Newtonsoft.Json.Formatting.None);
		}
		
		public String Store(Newtonsoft.Json.Formatting formatting) {
			String result = null;
			var json = ToJObject();
			if (json != null) {
				result = json.ToString(formatting);
			}
			return result;
		}
		
		/// <summary>
		/// AttrType fields are cast to int so that Load's integer read and cast return the same
		/// member. An exception anywhere returns null, and Store then returns null.
		/// </summary>
		public JObject ToJObject() {
			JObject json = null;
			try {
				json = new JObject();
				json.Add("ihsesn", ihsesn);
				json.Add("title", title);
				json.Add("description", description);
				json.Add("con_rarity", con_rarity);
				json.Add("con_attrtype", (int)con_attrtype);
				json.Add("con_is_maxlv", con_is_maxlv);
				json.Add("eff_rarity", eff_rarity);
				json.Add("eff_attrtype", (int)eff_attrtype);
				json.Add("eff_is_maxlv", eff_is_maxlv);
				json.Add("eff_hp", eff_hp);
				json.Add("eff_atk", eff_atk);
			}
			catch {
				return null;
			}
			return json;
		}
		
		/// <summary>
		/// A null or non-InfoHeroSetEffect argument fails the type test and returns false.
		/// </summary>
		public Boolean CopyFrom(System.Object value) {
			if (value is InfoHeroSetEffect) {
				return CopyFrom((InfoHeroSetEffect)value);
			}
			return false;
		}
		
		/// <summary>
		/// Copies every field including ihsesn, so afterwards this instance reports the source's
		/// key.
		/// </summary>
		public Boolean CopyFrom(InfoHeroSetEffect value) {
			if (value == null) {
				return false;
			}
			
			this.ihsesn = value.ihsesn;
			this.title = value.title;
			this.description = value.description;
			this.con_rarity = value.con_rarity;
			this.con_attrtype = value.con_attrtype;
			this.con_is_maxlv = value.con_is_maxlv;
			this.eff_rarity = value.eff_rarity;
			this.eff_attrtype = value.eff_attrtype;
			this.eff_is_maxlv = value.eff_is_maxlv;
			this.eff_hp = value.eff_hp;
			this.eff_atk = value.eff_atk;
			return true;
		}
	}
}
