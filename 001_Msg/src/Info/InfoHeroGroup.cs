/*
 * Holds one record with an integer key, ihgsn, plus text and integer fields, and converts it to
 * and from Newtonsoft JSON. Parse builds a cleared instance and passes it to Load, which assigns
 * fields by property name. ToJObject writes the same names, so Store output loads back. The
 * GetSource_ methods build a text path naming a string field and the record's key, and the static
 * Get_ accessors return Clear's defaults for a null record.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Info {
	[Serializable]
	public class InfoHeroGroup : NullCheck, IJsonClass, IJsonClassMapValue {
		public const String ClassName = "InfoHeroGroup";
		public Int32 ihgsn;
		public String title;
		public Int32 badgetype;
		public Int32 sort;
		public String buy_buff_text;
		public String buy_buff_code;
		public Int32 buy_buff_val;
		private static Dictionary<String, Int32> memberMap;
		
		/// <summary>
		/// Strings start as null and integers as 0, the same defaults that fields keep when absent
		/// from loaded JSON.
		/// </summary>
		public InfoHeroGroup() {
			Clear();
		}
		
		public InfoHeroGroup(Int32 ihgsn, String title, Int32 badgetype, Int32 sort, String buy_buff_text, String buy_buff_code, Int32 buy_buff_val) {
			this.ihgsn = ihgsn;
			this.title = title;
			this.badgetype = badgetype;
			this.sort = sort;
			this.buy_buff_text = buy_buff_text;
			this.buy_buff_code = buy_buff_code;
			this.buy_buff_val = buy_buff_val;
		}
		
		public String GetClassName() {
			return ClassName;
		}
		
		public static Int32 Get_ihgsn(InfoHeroGroup value) {
			return value != null ? value.ihgsn : 0;
		}
		
		public static String Get_title(InfoHeroGroup value) {
			return value != null ? value.title : null;
		}
		
		/// <summary>
		/// Built from GetPK1, so call it after the key is loaded; with ihgsn 12 it returns
		/// "InfoHeroGroup.title.ihgsn=12".
		/// </summary>
		public String GetSource_title() {
			String result = GetClassName() + "." + "title";
			result = result + ".ihgsn=" + GetPK1().ToString();
			return result;
		}
		
		public static Int32 Get_badgetype(InfoHeroGroup value) {
			return value != null ? value.badgetype : 0;
		}
		
		public static Int32 Get_sort(InfoHeroGroup value) {
			return value != null ? value.sort : 0;
		}
		
		public static String Get_buy_buff_text(InfoHeroGroup value) {
			return value != null ? value.buy_buff_text : null;
		}
		
		/// <summary>
		/// Same layout as GetSource_title with the field name swapped, giving
		/// "InfoHeroGroup.buy_buff_text.ihgsn=12" for key 12.
		/// </summary>
		public String GetSource_buy_buff_text() {
			String result = GetClassName() + "." + "buy_buff_text";
			result = result + ".ihgsn=" + GetPK1().ToString();
			return result;
		}
		
		public static String Get_buy_buff_code(InfoHeroGroup value) {
			return value != null ? value.buy_buff_code : null;
		}
		
		public String GetSource_buy_buff_code() {
			String result = GetClassName() + "." + "buy_buff_code";
			result = result + ".ihgsn=" + GetPK1().ToString();
			return result;
		}
		
		public static Int32 Get_buy_buff_val(InfoHeroGroup value) {
			return value != null ? value.buy_buff_val : 0;
		}
		
		/// <summary>
		/// Load's result is ignored, so text that fails to parse still returns a default-valued
		/// instance rather than null.
		/// </summary>
		public static InfoHeroGroup Parse(String jsonText) {
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}
			
			var result = new InfoHeroGroup();
			result.Load(jsonText);
			return result;
		}
		
		public static InfoHeroGroup Parse(JObject json) {
			if (json == null) {
				return null;
			}
			
			var result = new InfoHeroGroup();
			result.Load(json);
			return result;
		}
		
		public void Clear() {
			this.ihgsn = 0;
			this.title = null;
			this.badgetype = 0;
			this.sort = 0;
			this.buy_buff_text = null;
			this.buy_buff_code = null;
			this.buy_buff_val = 0;
		}
		
		/// <summary>
		/// The key InfoHeroGroupMap stores records under, and the suffix of every GetSource_
		/// string.
		/// </summary>
		public Int32 GetPK1() {
			return this.ihgsn;
		}
		
		/// <summary>
		/// When JObject.Parse throws, json stays null, so Load(JObject) logs again and returns
		/// false without touching any fields.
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
		/// Assigns only properties present in json; other fields keep their current values, and
		/// unrecognized names are skipped. Returns true for any non-null json.
		/// </summary>
		public Boolean Load(JObject json) {
			if (json == null) {
				Debug.LogWarning("InfoHeroGroup.Load : Cannot load JObject(null)!");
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
				case "ihgsn":
					ihgsn = JsonClassUtil.ToInteger(jsonValue);
					break;
				case "title":
					title = JsonClassUtil.ToString(jsonValue);
					break;
				case "badgetype":
					badgetype = JsonClassUtil.ToInteger(jsonValue);
					break;
				case "sort":
					sort = JsonClassUtil.ToInteger(jsonValue);
					break;
				case "buy_buff_text":
					buy_buff_text = JsonClassUtil.ToString(jsonValue);
					break;
				case "buy_buff_code":
					buy_buff_code = JsonClassUtil.ToString(jsonValue);
					break;
				case "buy_buff_val":
					buy_buff_val = JsonClassUtil.ToInteger(jsonValue);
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
		/// Any exception while adding properties drops the object and returns null, which makes
		/// Store return null too.
		/// </summary>
		public JObject ToJObject() {
			JObject json = null;
			try {
				json = new JObject();
				json.Add("ihgsn", ihgsn);
				json.Add("title", title);
				json.Add("badgetype", badgetype);
				json.Add("sort", sort);
				json.Add("buy_buff_text", buy_buff_text);
				json.Add("buy_buff_code", buy_buff_code);
				json.Add("buy_buff_val", buy_buff_val);
			}
			catch {
				return null;
			}
			return json;
		}
		
		/// <summary>
		/// A null or differently typed argument fails the is test, returns false and leaves fields
		/// unchanged.
		/// </summary>
		public Boolean CopyFrom(System.Object value) {
			if (value is InfoHeroGroup) {
				return CopyFrom((InfoHeroGroup)value);
			}
			return false;
		}
		
		/// <summary>
		/// Copies the key too, and the string fields end up referring to the source's strings.
		/// </summary>
		public Boolean CopyFrom(InfoHeroGroup value) {
			if (value == null) {
				return false;
			}
			
			this.ihgsn = value.ihgsn;
			this.title = value.title;
			this.badgetype = value.badgetype;
			this.sort = value.sort;
			this.buy_buff_text = value.buy_buff_text;
			this.buy_buff_code = value.buy_buff_code;
			this.buy_buff_val = value.buy_buff_val;
			return true;
		}
	}
}
