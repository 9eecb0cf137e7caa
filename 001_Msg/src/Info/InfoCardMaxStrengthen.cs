/*
 * Defines a single table row of three integers keyed by rare, with no map class alongside it. JSON
 * is read through Parse or Load, which match property names and convert values with
 * JsonClassUtil.ToInteger, and is written through ToJObject and Store using the same names. Static
 * getters tolerate a null row, and CopyFrom copies field values between rows.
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
	public class InfoCardMaxStrengthen : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoCardMaxStrengthen";

		/// <summary>
		/// Returned by GetPK1 as the row's key.
		/// </summary>
		public int	rare;
		public int	rank_max;
		public int	stat_increase_rate;

		/// <summary>
		/// Clear sets all three fields to 0, the value kept for any property missing from loaded
		/// JSON.
		/// </summary>
		public InfoCardMaxStrengthen() { Clear(); }

		public InfoCardMaxStrengthen
		(
			int	rare,
			int	rank_max,
			int	stat_increase_rate
		)
		{
			this.rare = rare;
			this.rank_max = rank_max;
			this.stat_increase_rate = stat_increase_rate;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Get
		/// </summary>
		public static int Get_rare(InfoCardMaxStrengthen value)
		{
			return value != null ? value.rare : 0;
		}

		public static int Get_rank_max(InfoCardMaxStrengthen value)
		{
			return value != null ? value.rank_max : 0;
		}

		public static int Get_stat_increase_rate(InfoCardMaxStrengthen value)
		{
			return value != null ? value.stat_increase_rate : 0;
		}

		/// <summary>
		/// Parse
		/// </summary>
		public static InfoCardMaxStrengthen Parse(string jsonText)
		{
			// Blank or null text gives null; otherwise a row is returned even when loading failed.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			InfoCardMaxStrengthen ret = new InfoCardMaxStrengthen();
			ret.Load(jsonText);
			return ret;
		}

		public static InfoCardMaxStrengthen Parse(JObject json)
		{
			if (json == null)
				return null;
			InfoCardMaxStrengthen ret = new InfoCardMaxStrengthen();
			ret.Load(json);
			return ret;
		}

		/// <summary>
		/// Clear
		/// </summary>
		public void Clear()
		{
			this.rare = 0;
			this.rank_max = 0;
			this.stat_increase_rate = 0;
		}

		/// <summary>
		/// For Map : Get Primary Key
		/// </summary>
		public System.Int32 GetPK1()
		{
			return this.rare;
		}

		/// <summary>
		/// Load
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			JObject json = null;
			// A parse failure is logged and leaves json null, so Load(JObject) warns and returns
			// false.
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
			// Only rare, rank_max and stat_increase_rate are read; other names are ignored. The
			// result is true for any non-null object, so {"rare":3} sets rare to 3 and leaves the
			// rest unchanged.
			for (var token = json.First; token != null; token = token.Next)
			{
				if (token is JProperty)
				{
					JProperty property = token as JProperty;
					string propertyName = property.Name;
					JToken propertyValue = property.Value;
					switch (propertyName)
					{
						case "rare": this.rare = JsonClassUtil.ToInteger(propertyValue); break;
						case "rank_max": this.rank_max = JsonClassUtil.ToInteger(propertyValue); break;
						case "stat_increase_rate": this.stat_increase_rate = JsonClassUtil.ToInteger(propertyValue); break;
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
				// An exception while building the object returns null, and Store then gives a null
				// string.
				json = new JObject();
				json.Add("rare", this.rare);
				json.Add("rank_max", this.rank_max);
				json.Add("stat_increase_rate", this.stat_increase_rate);
			}
			catch { return null; }
			return json;
		}

		/// <summary>
		/// Copy
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is InfoCardMaxStrengthen)
				return this.CopyFrom((InfoCardMaxStrengthen)value);
			else
				return false;
		}

		public bool CopyFrom(InfoCardMaxStrengthen value)
		{
			// False for a null source, or for a value of another type through CopyFrom(object);
			// the row is left unchanged in both cases.
			if (value == null)
				return false;
			this.rare = value.rare;
			this.rank_max = value.rank_max;
			this.stat_increase_rate = value.stat_increase_rate;
			return true;
		}

	} // end of InfoCardMaxStrengthen
} // end of namespace Info
