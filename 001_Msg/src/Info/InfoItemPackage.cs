/*
 * Holds one package record with a numeric key iipsn and four text fields, and converts it to and
 * from JSON with Newtonsoft.Json. Parse creates a cleared instance and fills it through Load.
 * ToJObject and Store write the same five property names back out, and CopyFrom overwrites each
 * field from another record. The static Get_ helpers return a default for a null record, and the
 * GetSource_ methods build text keys from a field name and iipsn. InfoItemPackageMap keys these
 * records by iipsn.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info {
	[Serializable]
	public class InfoItemPackage : NullCheck, IJsonClass, IJsonClassMapValue {

		public const string ClassName = "InfoItemPackage";

		//아이템묶음일련번호
		public int iipsn;
		//아이템묶음명
		public string title;
		//파일명
		public string filename;
		//효력
		public string effect;
		//설명
		public string description;


		/// <summary>
		/// Starts from the Clear defaults: 0 for iipsn and null for each text field.
		/// </summary>
		public InfoItemPackage() {
			Clear();
		}

		/// <summary>
		/// Sets all five fields directly; no value is checked.
		/// </summary>
		public InfoItemPackage(int iipsn, string title, string filename, string effect, string description) {
			this.iipsn = iipsn;
			this.title = title;
			this.filename = filename;
			this.effect = effect;
			this.description = description;
		}

		public string GetClassName() {
			return ClassName;
		}

		#region getter functions
		/// <summary>
		/// Null-safe getters: a null record gives 0 for iipsn and null for the text fields.
		/// </summary>
		public static int Get_iipsn(InfoItemPackage value) {
			return value != null ? value.iipsn : 0;
		}

		public static string Get_title(InfoItemPackage value) {
			return value != null ? value.title : null;
		}

		/// <summary>
		/// With iipsn 7 this returns InfoItemPackage.title.iipsn=7; the other GetSource_ methods
		/// differ only in the field name.
		/// </summary>
		public string GetSource_title() {
			string source = GetClassName() + ".title";
			source += ".iipsn=" + GetPK1().ToString();
			return source;
		}

		public static string Get_filename(InfoItemPackage value) {
			return value != null ? value.filename : null;
		}

		public string GetSource_filename() {
			string source = GetClassName() + ".filename";
			source += ".iipsn=" + GetPK1().ToString();
			return source;
		}

		public static string Get_effect(InfoItemPackage value) {
			return value != null ? value.effect : null;
		}

		public string GetSource_effect() {
			string source = GetClassName() + ".effect";
			source += ".iipsn=" + GetPK1().ToString();
			return source;
		}

		public static string Get_description(InfoItemPackage value) {
			return value != null ? value.description : null;
		}

		public string GetSource_description() {
			string source = GetClassName() + ".description";
			source += ".iipsn=" + GetPK1().ToString();
			return source;
		}
		#endregion

		/// <summary>
		/// Returns null for empty text or the literal null. Otherwise it always returns a new
		/// instance, which keeps its defaults when Load fails.
		/// </summary>
		public static InfoItemPackage Parse(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}
			InfoItemPackage value = new InfoItemPackage();
			value.Load(jsonText);
			return value;
		}

		public static InfoItemPackage Parse(JObject json) {
			if (json == null) {
				return null;
			}
			InfoItemPackage value = new InfoItemPackage();
			value.Load(json);
			return value;
		}

		public void Clear() {
			iipsn = 0;
			title = null;
			filename = null;
			effect = null;
			description = null;
		}

		public int GetPK1() {
			return iipsn;
		}

		/// <summary>
		/// A parse failure is logged, then Load(JObject) receives null, logs again and returns
		/// false.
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
		/// No Clear is done first: missing properties keep their current values, and unknown names
		/// are skipped.
		/// </summary>
		public bool Load(JObject json) {
			if (json == null) {
				Debug.LogWarning("InfoItemPackage.Load : Cannot load JObject(null)!");
				return false;
			}
			foreach (JToken token in json.Children()) {
				if (!(token is JProperty)) continue; // Important!
				JProperty property = token as JProperty;
				string name = property.Name;
				JToken value = property.Value;
				switch (name) {
				case "iipsn": iipsn = JsonClassUtil.ToInteger(value); break;
				case "title": title = JsonClassUtil.ToString(value); break;
				case "filename": filename = JsonClassUtil.ToString(value); break;
				case "effect": effect = JsonClassUtil.ToString(value); break;
				case "description": description = JsonClassUtil.ToString(value); break;
				}
			}
			return true;
		}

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
		/// Writes the five properties that Load reads. Any exception makes the result null, and
		/// Store then passes that null on.
		/// </summary>
		public JObject ToJObject() {
			JObject json = null;
			try {
				json = new JObject();
				json.Add("iipsn", iipsn);
				json.Add("title", title);
				json.Add("filename", filename);
				json.Add("effect", effect);
				json.Add("description", description);
			} catch {
				return null;
			}
			return json;
		}

		/// <summary>
		/// Any object that is not an InfoItemPackage, or null, returns false.
		/// </summary>
		public bool CopyFrom(System.Object value) {
			if (value is InfoItemPackage) {
				return CopyFrom((InfoItemPackage)value);
			}
			return false;
		}

		/// <summary>
		/// Copies field by field, including the key iipsn. Returns false for null.
		/// </summary>
		public bool CopyFrom(InfoItemPackage value) {
			if (value == null) return false;
			this.iipsn = value.iipsn;
			this.title = value.title;
			this.filename = value.filename;
			this.effect = value.effect;
			this.description = value.description;
			return true;
		}

	}

}
