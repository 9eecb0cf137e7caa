/*
 * Holds one menu entry with its five fields read from and written to JSON, plus a collection of
 * such entries keyed by imsn. Entries come from Parse or Load and go back out through Store or
 * ToJObject under the same property names. InfoMenuMap accepts a JSON array or a JSON object of
 * entries, stores each under its imsn so a later duplicate wins, and merges another map with
 * CopyFrom.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;


/// <summary>
/// 메뉴 초기화.
/// </summary>
namespace Info
{	
	/// <summary>
	/// 메뉴 초기화.
	/// </summary>
	[System.Serializable]
	public class InfoMenu : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoMenu";

		/// <summary>
		/// 고유번호
		/// </summary>
		public int imsn; // int(10) UNSIGNED NOT NULL DEFAULT 0
		/// <summary>
		/// 메뉴명
		/// </summary>
		public string title; // varchar(50) NOT NULL DEFAULT \n
		/// <summary>
		/// 사용레벨
		/// </summary>
		public int open_lv; // smallint(5) NOT NULL DEFAULT 0
		/// <summary>
		/// 상위메뉴
		/// </summary>
		public int parent_imsn; // int(10) UNSIGNED NOT NULL DEFAULT 0
		/// <summary>
		/// 마지막완료튜토리얼번호
		/// </summary>
		public int open_tutorial_step; // smallint(5) UNSIGNED NOT NULL DEFAULT 0


		/// <summary>
		/// Starts cleared, so a parsed entry has 0 or null for any property missing from the JSON.
		/// </summary>
		public InfoMenu()
		{
			Clear();
		}

		/// <summary>
		/// Sets all five fields as given, without calling Clear or checking values.
		/// </summary>
		public InfoMenu(int imsn, string title, int open_lv, int parent_imsn, int open_tutorial_step)
		{
			this.imsn = imsn;
			this.title = title;
			this.open_lv = open_lv;
			this.parent_imsn = parent_imsn;
			this.open_tutorial_step = open_tutorial_step;
		}

		public string GetClassName()
		{
			return InfoMenu.ClassName;
		}

		
		/// <summary>
		/// Like the other static Get_ methods here, returns the default (0 or null) when the entry
		/// is null.
		/// </summary>
		public static int Get_imsn(InfoMenu value)
		{
			return value != null ? value.imsn : default(int);
		}

		public static string Get_title(InfoMenu value)
		{
			return value != null ? value.title : null;
		}

		/// <summary>
		/// For imsn 7 the key is InfoMenu.title.imsn=7.
		/// </summary>
		public string GetSource_title()
		{
			string source = this.GetClassName() + ".title";
			source += ".imsn=" + this.GetPK1().ToString();
			return source;
		}

		public static int Get_open_lv(InfoMenu value)
		{
			return value != null ? value.open_lv : default(int);
		}

		public static int Get_parent_imsn(InfoMenu value)
		{
			return value != null ? value.parent_imsn : default(int);
		}

		public static int Get_open_tutorial_step(InfoMenu value)
		{
			return value != null ? value.open_tutorial_step : default(int);
		}

		/// <summary>
		/// Returns null only for empty text or the literal null; malformed JSON still yields a
		/// cleared instance after Load logs warnings.
		/// </summary>
		public static InfoMenu Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			InfoMenu value = new InfoMenu();
			value.Load(jsonText);
			return value;
		}

		public static InfoMenu Parse(JObject json)
		{
			if (json == null)
				return null;
			InfoMenu value = new InfoMenu();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			this.imsn = default(int);
			this.title = null;
			this.open_lv = default(int);
			this.parent_imsn = default(int);
			this.open_tutorial_step = default(int);
		}
		
		/// <summary>
		/// The primary key is imsn, also used as the InfoMenuMap key.
		/// </summary>
		public int GetPK1()
		{
			return this.imsn;
		}
		
		/// <summary>
		/// A parse exception is logged and leaves json null, so Load(JObject) logs again and
		/// returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (System.Exception e)
			{
				Debug.LogWarning(e.ToString());
			}
			return this.Load(json);
		}
		
		/// <summary>
		/// Assigns recognized properties only; absent ones keep their current values and unknown
		/// ones are ignored. parent_imsn is read as a plain number with no check that a matching
		/// menu exists in any map.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("InfoMenu.Load : Cannot load JObject(null)!");
				return false;
			}
			
			for (var token = json.First; token != null; token = token.Next)
			{
				if (token is JProperty)
				{
					JProperty prop = token as JProperty;
					string name = prop.Name;
					JToken value = prop.Value;
					switch (name)
					{
						case "imsn":
							this.imsn = JsonClassUtil.ToInteger(value);
							break;
						case "title":
							this.title = JsonClassUtil.ToString(value);
							break;
						case "open_lv":
							this.open_lv = JsonClassUtil.ToInteger(value);
							break;
						case "parent_imsn":
							this.parent_imsn = JsonClassUtil.ToInteger(value);
							break;
						case "open_tutorial_step":
							this.open_tutorial_step = JsonClassUtil.ToInteger(value);
							break;
					}
				}
			}
			return true;
		}
		
		public string Store()
		{
			return this.Store(Newtonsoft.Json.Formatting.None);
		}
		
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string ret = null;
			JObject json = this.ToJObject();
			if (json != null)
				ret = json.ToString(formatting);
			return ret;
		}
		
		/// <summary>
		/// Any exception returns null, which Store passes on as a null string.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("imsn", this.imsn);
				json.Add("title", this.title);
				json.Add("open_lv", this.open_lv);
				json.Add("parent_imsn", this.parent_imsn);
				json.Add("open_tutorial_step", this.open_tutorial_step);
			}
			catch
			{
				return null;
			}
			return json;
		}
		
		/// <summary>
		/// Returns false for null or for any object that is not an InfoMenu.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is InfoMenu)
				return this.CopyFrom((InfoMenu)value);
			return false;
		}
		
		/// <summary>
		/// Copies all five fields, imsn included.
		/// </summary>
		public bool CopyFrom(InfoMenu value)
		{
			if (value == null)
				return false;
			this.imsn = value.imsn;
			this.title = value.title;
			this.open_lv = value.open_lv;
			this.parent_imsn = value.parent_imsn;
			this.open_tutorial_step = value.open_tutorial_step;
			return true;
		}

	} // class InfoMenu

	public class InfoMenuMap : SafeDictionary<int, InfoMenu>, IJsonClassMap, IJsonClassMap<InfoMenu>
	{
		public InfoMenuMap() : base()
		{
		}

		/// <summary>
		/// An array or an object at the top level is accepted; any other token or a parse failure
		/// returns false. Existing entries are kept and only replaced by a matching imsn.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			try
			{
				JToken token = JToken.Parse(jsonText);
				if (token is JArray)
					return this.Load(token as JArray);
				else if (token is JObject)
					return this.Load(token as JObject);
			}
			catch
			{
				// do nothing
			}
			return false;
		}
		
		/// <summary>
		/// Non-object elements parse to null and are skipped; an exception stops the loop and
		/// returns false with earlier entries already stored.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				foreach (JToken jt in jArray)
				{
					InfoMenu val = InfoMenu.Parse(jt as JObject);
					if (val)
						this[val.imsn] = val;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Outer property names are ignored; each value is keyed by its own imsn.
		/// </summary>
		public bool Load(JObject jObject)
		{
			try
			{
				foreach (JProperty prop in jObject.Values<JProperty>())
				{
					JToken jt = prop.Value;
					InfoMenu val = InfoMenu.Parse(jt as JObject);
					if (val)
						this[val.imsn] = val;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Existing entries with the same imsn are updated in place through CopyFrom; otherwise the
		/// other map's instance is inserted. Returns false only when map is null.
		/// </summary>
		public bool CopyFrom(InfoMenuMap map)
		{
			if (map == null)
				return false;
			foreach (InfoMenu val in map.Values)
			{
				if (val == null)
					continue;
				InfoMenu myVal = this[val.imsn];
				if (myVal == null)
					this[val.imsn] = val;
				else
					myVal.CopyFrom(val);
			}
			return true;
		}
		
		public string Store()
		{
			return this.Store(Newtonsoft.Json.Formatting.None);
		}
		
		/// <summary>
		/// Always writes a JSON array, whatever shape was loaded.
		/// </summary>
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string ret = null;
			JArray array = this.ToJArray();
			if (array != null)
				ret = array.ToString(formatting);
			return ret;
		}

		public JArray ToJArray()
		{
			JArray array = new JArray();
			foreach (InfoMenu value in this.ToValueArray())
				array.Add(value.ToJObject());
			return array;
		}

		public override string ToString()
		{
			return string.Format("InfoMenu[{0}]", this.Count);
		}

		InfoMenu[] IJsonClassMap<InfoMenu>.ToValueArray()
		{
			return this.ToValueArray();
		}
	}
}
