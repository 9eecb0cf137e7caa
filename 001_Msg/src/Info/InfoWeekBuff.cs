/*
 * Represents one weekly buff entry of weekday, image file name and title that converts to and from
 * a flat JSON object, with weekday serving as its key. Parse builds a cleared instance and feeds
 * it to Load, which reads known properties by name. Store and ToJObject write the same three
 * properties back under the same names, and CopyFrom overwrites every field from another instance.
 * The static Get_ helpers read a field from a record that may be null, and the GetSource_ methods
 * build a field reference string that ends with the key.
 */
using System;

using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	[System.Serializable]
	public class InfoWeekBuff : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoWeekBuff";

		//--------------------------------------------------
		// Member var.
		//--------------------------------------------------
		public int weekday;    // 요일
		public string filename;    // 이미지 파일이름
		public string title;    // 타이틀

		//--------------------------------------------------
		// Constructor
		//--------------------------------------------------
		public InfoWeekBuff()
		{
			Clear();
		}

		/// <summary>
		/// Sets every field directly, so this constructor does not go through Clear.
		/// </summary>
		public InfoWeekBuff(int weekday, string filename, string title)
		{
			this.weekday = weekday;
			this.filename = filename;
			this.title = title;
		}

		// Begin of IJsonClass =================================================

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// A null record yields 0 or null instead of throwing.
		/// </summary>
		public static int Get_weekday(InfoWeekBuff value) { return value != null ? value.weekday : 0; }

		public static string Get_filename(InfoWeekBuff value) { return value != null ? value.filename : null; }

		public string GetSource_filename()
		{
			// With weekday 3 this yields InfoWeekBuff.filename.weekday=3, and GetSource_title
			// differs only in the field name.
			string sql = GetClassName() + ".filename";

			sql += ".weekday=" + GetPK1();

			return sql;
		}

		public static string Get_title(InfoWeekBuff value) { return value != null ? value.title : null; }

		public string GetSource_title()
		{
			string sql = GetClassName() + ".title";

			sql += ".weekday=" + GetPK1();

			return sql;
		}
		// End of IJsonClass ===================================================


		//--------------------------------------------------
		// Static method
		//--------------------------------------------------
		public static InfoWeekBuff Parse(string jsonText)
		{
			// preconditions
			if (string.IsNullOrEmpty(jsonText) == true || jsonText == "null")
			{
				return null;
			}

			// The object is returned even if Load fails, and it then keeps its cleared values of 0
			// and null.
			InfoWeekBuff itemObject = new InfoWeekBuff();
			itemObject.Load(jsonText);

			return itemObject;
		}

		public static InfoWeekBuff Parse(JObject json)
		{
			// preconditions
			if (json == null)
			{
				return null;
			}

			InfoWeekBuff itemObject = new InfoWeekBuff();
			itemObject.Load(json);

			return itemObject;
		}

		//--------------------------------------------------
		// Clear/Get.../Set...
		//--------------------------------------------------
		public void Clear()
		{
			weekday = 0;
			filename = null;
			title = null;
		}

		public int GetPK1()
		{
			return weekday;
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
				// A parse error is only logged; jsonObj stays null, so the call below logs a
				// second warning and returns false.
				Debug.LogWarning(e.ToString());
			}

			return Load(jsonObj);
		}

		public bool Load(JObject json)
		{
			// preconditions
			if (json == null)
			{
				Debug.LogWarning("InfoWeekBuff.Load : Cannot load JObject(null)!");

				return false;
			}

			// Fields are not cleared first, so keys absent from the JSON keep their current
			// values, and unknown keys are ignored.
			for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				if (jToken is JProperty == false)
					continue;

				JProperty jProperty = jToken as JProperty;

				string key = jProperty.Name;
				JToken value = jProperty.Value;

				switch (key)
				{
					case "weekday": weekday = JsonClassUtil.ToInteger(value); break;
					case "filename": filename = JsonClassUtil.ToString(value); break;
					case "title": title = JsonClassUtil.ToString(value); break;
				}
			}

			// Returns true whether or not any expected key was found.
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

				jObject.Add("weekday", weekday);
				jObject.Add("filename", filename);
				jObject.Add("title", title);
			}
			catch
			{
				// Any exception while building returns null, which makes Store return null too.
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
			if (value is InfoWeekBuff)
			{
				// Any other type, including null, returns false and leaves this record unchanged.
				return CopyFrom((InfoWeekBuff)value);
			}

			return false;
		}

		public bool CopyFrom(InfoWeekBuff value)
		{
			// preconditions
			if (value == null)
			{
				return false;
			}

			weekday = value.weekday;
			filename = value.filename;
			title = value.title;

			return true;
		}
	}
}
