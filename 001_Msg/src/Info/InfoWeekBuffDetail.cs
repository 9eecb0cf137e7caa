/*
 * Represents one row of weekly buff detail data keyed by iwbdsn and converts it to and from a flat
 * JSON object. Parse creates a cleared instance and hands it to Load, which matches JSON
 * properties by exact name and converts their values through JsonClassUtil. ToJObject and Store
 * emit the same eight properties under the same names, so stored text loads back into an equal
 * record. CopyFrom overwrites all fields from another instance. The static Get_ helpers read
 * fields from a record that may be null, and the GetSource_ methods build field reference strings
 * qualified by the key.
 */
using System;

using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	[System.Serializable]
	public class InfoWeekBuffDetail : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoWeekBuffDetail";

		//--------------------------------------------------
		// Member var.
		//--------------------------------------------------
		public int iwbdsn;
		public int weekday;
		public int idx;
		public string title;
		public string ccode;
		public int attrtype;
		public int add_ratio;
		public string filename;

		//--------------------------------------------------
		// Constructor
		//--------------------------------------------------
		public InfoWeekBuffDetail()
		{
			Clear();
		}

		/// <summary>
		/// Assigns all eight fields, so unlike the parameterless constructor it does not go through
		/// Clear.
		/// </summary>
		public InfoWeekBuffDetail(int iwbdsn, int weekday, int idx, string title, string ccode, int attrtype, int add_ratio, string filename)
		{
			this.iwbdsn = iwbdsn;
			this.weekday = weekday;
			this.idx = idx;
			this.title = title;
			this.ccode = ccode;
			this.attrtype = attrtype;
			this.add_ratio = add_ratio;
			this.filename = filename;
		}

		// Begin of IJsonClass =================================================

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Each Get_ helper returns the type default, 0 or null, when the record itself is null.
		/// </summary>
		public static int Get_iwbdsn(InfoWeekBuffDetail value) { return value != null ? value.iwbdsn : 0; }

		public static int Get_weekday(InfoWeekBuffDetail value) { return value != null ? value.weekday : 0; }

		public static int Get_idx(InfoWeekBuffDetail value) { return value != null ? value.idx : 0; }

		public static string Get_title(InfoWeekBuffDetail value) { return value != null ? value.title : null; }

		public string GetSource_title()
		{
			string sql = GetClassName() + ".title";

			// With iwbdsn 12 this produces InfoWeekBuffDetail.title.iwbdsn=12; the ccode and
			// filename versions differ only in the field name.
			sql += ".iwbdsn=" + GetPK1();

			return sql;
		}

		public static string Get_ccode(InfoWeekBuffDetail value) { return value != null ? value.ccode : null; }

		public string GetSource_ccode()
		{
			string sql = GetClassName() + ".ccode";

			sql += ".iwbdsn=" + GetPK1();

			return sql;
		}

		public static int Get_attrtype(InfoWeekBuffDetail value) { return value != null ? value.attrtype : 0; }

		public static int Get_add_ratio(InfoWeekBuffDetail value) { return value != null ? value.add_ratio : 0; }

		public static string Get_filename(InfoWeekBuffDetail value) { return value != null ? value.filename : null; }

		public string GetSource_filename()
		{
			string sql = GetClassName() + ".filename";

			sql += ".iwbdsn=" + GetPK1();

			return sql;
		}
		// End of IJsonClass ===================================================


		//--------------------------------------------------
		// Static method
		//--------------------------------------------------
		public static InfoWeekBuffDetail Parse(string jsonText)
		{
			// preconditions
			if (string.IsNullOrEmpty(jsonText) == true || jsonText == "null")
			{
				return null;
			}

			// The record is returned even when the text fails to parse, and in that case every
			// field keeps its cleared value.
			InfoWeekBuffDetail itemObject = new InfoWeekBuffDetail();
			itemObject.Load(jsonText);

			return itemObject;
		}

		public static InfoWeekBuffDetail Parse(JObject json)
		{
			// preconditions
			if (json == null)
			{
				return null;
			}

			// Only a null JObject gives null here; an object with none of the expected keys still
			// yields a record whose key is 0.
			InfoWeekBuffDetail itemObject = new InfoWeekBuffDetail();
			itemObject.Load(json);

			return itemObject;
		}

		//--------------------------------------------------
		// Clear/Get.../Set...
		//--------------------------------------------------
		public void Clear()
		{
			iwbdsn = 0;
			weekday = 0;
			idx = 0;
			title = null;
			ccode = null;
			attrtype = 0;
			add_ratio = 0;
			filename = null;
		}

		public int GetPK1()
		{
			return iwbdsn;
		}

		//--------------------------------------------------
		// Load/Store
		//--------------------------------------------------
		public bool Load(string jsonText)
		{
			// preconditions
			if (string.IsNullOrEmpty(jsonText) == true || jsonText == "null")
			{
				return false;
			}

			JObject jsonObj = null;

			try
			{
				jsonObj = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				// Execution continues with jsonObj null, so the Load call below warns a second
				// time and returns false.
				Debug.LogWarning(e.ToString());
			}

			return Load(jsonObj);
		}

		public bool Load(JObject json)
		{
			// preconditions
			if (json == null)
			{
				Debug.LogWarning("InfoWeekBuffDetail.Load : Cannot load JObject(null)!");

				return false;
			}

			// Walks the object's direct children in order. Nothing is cleared first, so on an
			// existing record any key missing from the JSON keeps its old value, and unrecognised
			// keys are skipped.
			for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				if (jToken is JProperty == false)
					continue;

				JProperty jProperty = jToken as JProperty;

				string key = jProperty.Name;
				JToken value = jProperty.Value;

				switch (key)
				{
					case "iwbdsn": iwbdsn = JsonClassUtil.ToInteger(value); break;
					case "weekday": weekday = JsonClassUtil.ToInteger(value); break;
					case "idx": idx = JsonClassUtil.ToInteger(value); break;
					case "title": title = JsonClassUtil.ToString(value); break;
					case "ccode": ccode = JsonClassUtil.ToString(value); break;
					case "attrtype": attrtype = JsonClassUtil.ToInteger(value); break;
					case "add_ratio": add_ratio = JsonClassUtil.ToInteger(value); break;
					case "filename": filename = JsonClassUtil.ToString(value); break;
				}
			}

			// Returns true even if none of the expected keys were present.
			return true;
		}

		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string text = null;

			JObject jObject = ToJObject();

			if (jObject != null)
				text = jObject.ToString(formatting);

			return text;
		}

		public JObject ToJObject()
		{
			JObject jObject = null;

			try
			{
				jObject = new JObject();

				jObject.Add("iwbdsn", iwbdsn);
				jObject.Add("weekday", weekday);
				jObject.Add("idx", idx);
				jObject.Add("title", title);
				jObject.Add("ccode", ccode);
				jObject.Add("attrtype", attrtype);
				jObject.Add("add_ratio", add_ratio);
				jObject.Add("filename", filename);
			}
			catch
			{
				// An exception while building the object yields null, and Store then returns null
				// as well.
				return null;
			}

			return jObject;
		}

		//--------------------------------------------------
		// CloneObject
		//--------------------------------------------------
		public bool CopyFrom(object value)
		{
			// preconditions
			if (value is InfoWeekBuffDetail)
			{
				// Other types and null fall through to false and leave the record unchanged.
				return CopyFrom((InfoWeekBuffDetail)value);
			}

			return false;
		}

		public bool CopyFrom(InfoWeekBuffDetail value)
		{
			// preconditions
			if (value == null)
			{
				return false;
			}

			// Copies every field including the key iwbdsn, so this record takes on the source's
			// identity.
			iwbdsn = value.iwbdsn;
			weekday = value.weekday;
			idx = value.idx;
			title = value.title;
			ccode = value.ccode;
			attrtype = value.attrtype;
			add_ratio = value.add_ratio;
			filename = value.filename;

			return true;
		}
	}
}
