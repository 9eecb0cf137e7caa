/*
 * Defines a table row of seven integers keyed by lv, and a dictionary of such rows, with the same
 * read, write and merge flow as the other table classes. Parse and Load walk a JSON object's
 * properties and convert each known one with JsonClassUtil.ToInteger, while ToJObject and Store
 * write the row back. The map loads from a JSON array or object of rows, keying each by lv. Unlike
 * the growth-rate map, its ToJArray puts each row's Store text into the array as a string.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Info
{
	/// <summary>
	/// TABLE INFO 일 경우 사용
	/// </summary>
	[System.Serializable]
	public class InfoCardLevel : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoCardLevel";

		/// <summary>
		/// Key of the row: GetPK1 returns it and the map indexes rows by it.
		/// </summary>
		public int	lv;
		public int	exp1;
		public int	exp2;
		public int	exp3;
		public int	exp4;
		public int	exp5;
		public int	exp6;

		/// <summary>
		/// Every field starts at 0 through Clear, which Parse relies on for properties missing from
		/// the JSON.
		/// </summary>
		public InfoCardLevel() { Clear(); }

		public InfoCardLevel
		(
			int	lv,
			int	exp1,
			int	exp2,
			int	exp3,
			int	exp4,
			int	exp5,
			int	exp6
		)
		{
			this.lv = lv;
			this.exp1 = exp1;
			this.exp2 = exp2;
			this.exp3 = exp3;
			this.exp4 = exp4;
			this.exp5 = exp5;
			this.exp6 = exp6;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Get
		/// </summary>
		public static int Get_lv(InfoCardLevel value)
		{
			// A null row reads as 0 for every field.
			return value != null ? value.lv : 0;
		}

		public static int Get_exp1(InfoCardLevel value)
		{
			return value != null ? value.exp1 : 0;
		}

		public static int Get_exp2(InfoCardLevel value)
		{
			return value != null ? value.exp2 : 0;
		}

		public static int Get_exp3(InfoCardLevel value)
		{
			return value != null ? value.exp3 : 0;
		}

		public static int Get_exp4(InfoCardLevel value)
		{
			return value != null ? value.exp4 : 0;
		}

		public static int Get_exp5(InfoCardLevel value)
		{
			return value != null ? value.exp5 : 0;
		}

		public static int Get_exp6(InfoCardLevel value)
		{
			return value != null ? value.exp6 : 0;
		}

		/// <summary>
		/// Parse
		/// </summary>
		public static InfoCardLevel Parse(string jsonText)
		{
			// Returns null only for blank input or the literal text null; otherwise returns a row
			// even if its Load logged a failure.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			InfoCardLevel ret = new InfoCardLevel();
			ret.Load(jsonText);
			return ret;
		}

		public static InfoCardLevel Parse(JObject json)
		{
			if (json == null)
				return null;
			InfoCardLevel ret = new InfoCardLevel();
			ret.Load(json);
			return ret;
		}

		/// <summary>
		/// Clear
		/// </summary>
		public void Clear()
		{
			this.lv = 0;
			this.exp1 = 0;
			this.exp2 = 0;
			this.exp3 = 0;
			this.exp4 = 0;
			this.exp5 = 0;
			this.exp6 = 0;
		}

		/// <summary>
		/// For Map : Get Primary Key
		/// </summary>
		public System.Int32 GetPK1()
		{
			return this.lv;
		}

		/// <summary>
		/// Load
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			JObject json = null;
			// A parse error is logged, json stays null, and Load(JObject) then logs its own
			// warning and returns false.
			try { json = JObject.Parse(jsonText); }
			catch (System.Exception ex) { Debug.LogWarning(ex.ToString()); }
			return Load(json);
		}

		/// <summary>
		/// Load
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning(ClassName + ".Load : Cannot load JObject(null)!");
				return false;
			}
			// Only the seven known names are assigned; others are skipped and missing ones keep
			// their current value. The result is true for any non-null json.
			for (var token = json.First; token != null; token = token.Next)
			{
				if (token is JProperty)
				{
					JProperty property = token as JProperty;
					string propertyName = property.Name;
					JToken propertyValue = property.Value;
					switch (propertyName)
					{
						case "lv": this.lv = JsonClassUtil.ToInteger(propertyValue); break;
						case "exp1": this.exp1 = JsonClassUtil.ToInteger(propertyValue); break;
						case "exp2": this.exp2 = JsonClassUtil.ToInteger(propertyValue); break;
						case "exp3": this.exp3 = JsonClassUtil.ToInteger(propertyValue); break;
						case "exp4": this.exp4 = JsonClassUtil.ToInteger(propertyValue); break;
						case "exp5": this.exp5 = JsonClassUtil.ToInteger(propertyValue); break;
						case "exp6": this.exp6 = JsonClassUtil.ToInteger(propertyValue); break;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Store
		/// </summary>
		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string jsonText = null;
			JObject json = ToJObject();
			if (json != null)
			{
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				// Written with the same names Load reads. A failure while adding returns null,
				// which Store turns into a null string.
				json.Add("lv", this.lv);
				json.Add("exp1", this.exp1);
				json.Add("exp2", this.exp2);
				json.Add("exp3", this.exp3);
				json.Add("exp4", this.exp4);
				json.Add("exp5", this.exp5);
				json.Add("exp6", this.exp6);
			}
			catch { return null; }
			return json;
		}

		/// <summary>
		/// Copy
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is InfoCardLevel)
				return this.CopyFrom((InfoCardLevel)value);
			else
				return false;
		}

		public bool CopyFrom(InfoCardLevel value)
		{
			// Returns false and changes nothing for a null source or, through CopyFrom(object), a
			// value of another type.
			if (value == null)
				return false;
			this.lv = value.lv;
			this.exp1 = value.exp1;
			this.exp2 = value.exp2;
			this.exp3 = value.exp3;
			this.exp4 = value.exp4;
			this.exp5 = value.exp5;
			this.exp6 = value.exp6;
			return true;
		}

	} // end of InfoCardLevel

	/// <summary>
	/// InfoCardLevelMap
	/// </summary>
	public class InfoCardLevelMap : SafeDictionary<int, InfoCardLevel>, IJsonClassMap, IJsonClassMap<InfoCardLevel>
	{
		public InfoCardLevelMap() : base() { }

		/// <summary>
		/// Load
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			try
			{
				// Dispatches on the root token. Scalars, parse errors and blank text return false.
				JToken jToken = JToken.Parse(jsonText);
				if (jToken is JArray)
					return Load(jToken as JArray);
				if (jToken is JObject)
					return Load(jToken as JObject);
			}
			catch { }
			return false;
		}

		public bool Load(JArray jArray)
		{
			try
			{
				foreach (var token in jArray)
				{
					// Later elements with an lv already seen replace the earlier row. An exception
					// stops the loop, keeps the rows stored so far and returns false.
					InfoCardLevel newValue = InfoCardLevel.Parse(token as JObject);
					if (newValue)
						this[newValue.lv] = newValue;
				} // end of foreach
			}
			catch { return false; }
			return true;
		}

		public bool Load(JObject jObject)
		{
			try
			{
				// The outer property names play no part; each row is keyed by its own lv.
				foreach (var property in jObject.Values<JProperty>())
				{
					var propertyValue = property.Value;
					InfoCardLevel newValue = InfoCardLevel.Parse(propertyValue as JObject);
					if (newValue)
						this[newValue.lv] = newValue;
				} // end of foreach
			}
			catch { return false; }
			return true;
		}

		/// <summary>
		/// Copy
		/// </summary>
		public bool CopyFrom(InfoCardLevelMap map)
		{
			if (map == null)
				return false;
			// Existing rows are overwritten in place and missing ones take the source's instance,
			// now shared by both maps. Rows absent from the source remain.
			foreach (InfoCardLevel newValue in map.Values)
			{
				if (newValue == null)
					continue;
				InfoCardLevel oldValue = this[newValue.lv];
				if (oldValue != null)
					oldValue.CopyFrom(newValue);
				else
					this[newValue.lv] = newValue;
			} // end of foreach
			return true;
		}

		/// <summary>
		/// Store
		/// </summary>
		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string jsonText = null;
			JArray json = ToJArray();
			if (json != null)
			{
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}

		public JArray ToJArray()
		{
			JArray json = new JArray();
			// Each element is a JSON string holding one row's compact Store text, not a nested
			// object, so the map's Store output is an array of strings.
			foreach (InfoCardLevel value in ToValueArray())
				json.Add(value.Store());
			return json;
		}

		public override string ToString()
		{
			// For example, three rows give InfoCardLevel[3].
			return string.Format("InfoCardLevel[{0}]", this.Count);
		}

		InfoCardLevel[] IJsonClassMap<InfoCardLevel>.ToValueArray()
		{
			return this.ToValueArray();
		}

	} // end of InfoCardLevelMap
} // end of namespace Info
