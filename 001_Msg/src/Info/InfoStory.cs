/*
 * Holds one record of nine integers and two strings and moves it between JSON text, Newtonsoft
 * JObject trees and other instances, following the same Parse, Load, Store and CopyFrom path as
 * the other Info records. Its key is imdsn, not issn: GetPK1 returns it, the GetSource_ helpers
 * embed it, and InfoStoryMap files records under it. The strings default to null and are read with
 * JsonClassUtil.ToString, the integers with JsonClassUtil.ToInteger.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	[Serializable]
	public class InfoStory : global::NullCheck, global::IJsonClass, global::IJsonClassMapValue
	{
		// Fields

		public const string ClassName = "InfoStory";
		/// <summary>
		/// Although listed first, issn is not the key; two records with equal issn but different
		/// imdsn sit side by side in InfoStoryMap.
		/// </summary>
		public int issn;
		public int imdsn;
		public int title_no;
		/// <summary>
		/// Both strings are null after Clear and stay null when the JSON lacks them, while the
		/// integers fall to 0.
		/// </summary>
		public string title;
		public string subtitle;
		public int icsn1;
		public int icsn2;
		public int icsn3;
		public int icsn4;
		public int moveto_cat;
		public int moveto_cat_val;

		// Methods

		public InfoStory()
		{
			Clear();	
		}

		public InfoStory(int issn, int imdsn, int title_no, string title, string subtitle, int icsn1, int icsn2, int icsn3, int icsn4, int moveto_cat, int moveto_cat_val)
		{
			this.issn = issn;
			this.imdsn = imdsn;
			this.title_no = title_no;
			this.title = title;
			this.subtitle = subtitle;
			this.icsn1 = icsn1;
			this.icsn2 = icsn2;
			this.icsn3 = icsn3;
			this.icsn4 = icsn4;
			this.moveto_cat = moveto_cat;
			this.moveto_cat_val = moveto_cat_val;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		public static int Get_issn(InfoStory value)
		{
			return value != null ? value.issn : 0;
		}

		public static int Get_imdsn(InfoStory value)
		{
			return value != null ? value.imdsn : 0;
		}

		public static int Get_title_no(InfoStory value)
		{
			return value != null ? value.title_no : 0;
		}

		/// <summary>
		/// Returns null both for a null record and for a record whose title was never set.
		/// </summary>
		public static string Get_title(InfoStory value)
		{
			return value != null ? value.title : null;
		}

		/// <summary>
		/// Builds a label from the class name, the field name and the key; for a record with imdsn
		/// 12 it returns InfoStory.title.imdsn=12.
		/// </summary>
		public string GetSource_title()
		{
			string source = GetClassName() + ".title";
			source += ".imdsn=" + GetPK1().ToString();
			return source;
		}

		public static string Get_subtitle(InfoStory value)
		{
			return value != null ? value.subtitle : null;
		}

		/// <summary>
		/// Same pattern as the title label; with imdsn 12 this gives InfoStory.subtitle.imdsn=12.
		/// </summary>
		public string GetSource_subtitle()
		{
			string source = GetClassName() + ".subtitle";
			source += ".imdsn=" + GetPK1().ToString();
			return source;
		}

		public static int Get_icsn1(InfoStory value)
		{
			return value != null ? value.icsn1 : 0;
		}

		public static int Get_icsn2(InfoStory value)
		{
			return value != null ? value.icsn2 : 0;
		}

		public static int Get_icsn3(InfoStory value)
		{
			return value != null ? value.icsn3 : 0;
		}

		public static int Get_icsn4(InfoStory value)
		{
			return value != null ? value.icsn4 : 0;
		}

		public static int Get_moveto_cat(InfoStory value)
		{
			return value != null ? value.moveto_cat : 0;
		}

		public static int Get_moveto_cat_val(InfoStory value)
		{
			return value != null ? value.moveto_cat_val : 0;
		}

		public static InfoStory Parse(string jsonText)
		{
			// Only null, empty or literal null text returns null; unparsable text still yields a
			// cleared record because Load's result is not checked.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			var value = new InfoStory();
			value.Load(jsonText);
			return value;
		}

		public static InfoStory Parse(JObject json)
		{
			if (json == null) return null;
			var value = new InfoStory();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			issn = 0;
			imdsn = 0;
			title_no = 0;
			title = null;
			subtitle = null;
			icsn1 = 0;
			icsn2 = 0;
			icsn3 = 0;
			icsn4 = 0;
			moveto_cat = 0;
			moveto_cat_val = 0;
		}

		public int GetPK1()
		{
			return imdsn;
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception exception)
			{
				Debug.LogWarning(exception.ToString());
			}
			return Load(json);
		}

		/// <summary>
		/// Only exactly named properties are applied and missing ones keep their current values, so
		/// Load on an existing record merges rather than resets; Clear must run first for a full
		/// replace.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("InfoStory.Load : Cannot load JObject(null)!");
				return false;
			}
			for (var child = json.First; child != null; child = child.Next)
			{
				if (child is JProperty)
				{
					var property = child as JProperty;
					var jName = property.Name;
					var jValue = property.Value;
					switch (jName)
					{
						case "issn": issn = JsonClassUtil.ToInteger(jValue); break;
						case "imdsn": imdsn = JsonClassUtil.ToInteger(jValue); break;
						case "title_no": title_no = JsonClassUtil.ToInteger(jValue); break;
						case "title": title = JsonClassUtil.ToString(jValue); break;
						case "subtitle": subtitle = JsonClassUtil.ToString(jValue); break;
						case "icsn1": icsn1 = JsonClassUtil.ToInteger(jValue); break;
						case "icsn2": icsn2 = JsonClassUtil.ToInteger(jValue); break;
						case "icsn3": icsn3 = JsonClassUtil.ToInteger(jValue); break;
						case "icsn4": icsn4 = JsonClassUtil.ToInteger(jValue); break;
						case "moveto_cat": moveto_cat = JsonClassUtil.ToInteger(jValue); break;
						case "moveto_cat_val": moveto_cat_val = JsonClassUtil.ToInteger(jValue); break;
					}
				}
			}
			return true;
		}

		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string jsonText = null;
			var json = ToJObject();
			if (json != null) jsonText = json.ToString(formatting);
			return jsonText;
		}

		/// <summary>
		/// Writes all eleven properties in field order; if any Add throws, null is returned and
		/// Store passes that on as a null string.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("issn", issn);
				json.Add("imdsn", imdsn);
				json.Add("title_no", title_no);
				json.Add("title", title);
				json.Add("subtitle", subtitle);
				json.Add("icsn1", icsn1);
				json.Add("icsn2", icsn2);
				json.Add("icsn3", icsn3);
				json.Add("icsn4", icsn4);
				json.Add("moveto_cat", moveto_cat);
				json.Add("moveto_cat_val", moveto_cat_val);
			}
			catch { return null; }
			return json;
		}

		/// <summary>
		/// Returns false for null or any argument that is not an InfoStory, without changing any
		/// field.
		/// </summary>
		public bool CopyFrom(System.Object value)
		{
			if (value is global::Info.InfoStory) return CopyFrom((InfoStory)value);
			return false;
		}

		/// <summary>
		/// Copies every field, imdsn included; the two strings are copied by reference.
		/// </summary>
		public bool CopyFrom(InfoStory value)
		{
			if (value == null) return false;
			this.issn = value.issn;
			this.imdsn = value.imdsn;
			this.title_no = value.title_no;
			this.title = value.title;
			this.subtitle = value.subtitle;
			this.icsn1 = value.icsn1;
			this.icsn2 = value.icsn2;
			this.icsn3 = value.icsn3;
			this.icsn4 = value.icsn4;
			this.moveto_cat = value.moveto_cat;
			this.moveto_cat_val = value.moveto_cat_val;
			return true;
		}
	}
}
