/*
 * Holds one roulette schedule row, keyed by irsn, and converts it to and from JSON, with a map
 * that stores rows by irsn. The map's Load takes array or object JSON, parses each element through
 * InfoRoulette.Parse, and assigns it under the row's irsn. The start_time and end_time fields pass
 * through JsonClassUtil.ToTimestamp on load and are written back as plain integers. The hour and
 * minute fields are stored as loaded, with no range checks. Map CopyFrom merges rows by irsn,
 * updating existing rows in place and inserting the rest.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info
{
	/// <summary>
	/// One schedule row; irsn is its key, returned by GetPK1 and used by the map.
	/// </summary>
	[Serializable]
	public class InfoRoulette : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoRoulette";

		public int irsn;
		/// <summary>
		/// start_time and end_time are filled through ToTimestamp, not ToInteger as the other five
		/// fields are.
		/// </summary>
		public int start_time;
		public int end_time;
		/// <summary>
		/// Load applies no range check, so a value such as 25 for an hour or 75 for a minute is
		/// stored as it is.
		/// </summary>
		public int roulette_start_hour;
		public int roulette_start_minute;
		public int roulette_end_hour;
		public int roulette_end_minute;

		public InfoRoulette()
		{
			this.Clear();
		}

		public InfoRoulette(int irsn, int start_time, int end_time, int roulette_start_hour, int roulette_start_minute, int roulette_end_hour, int roulette_end_minute)
		{
			this.irsn = irsn;
			this.start_time = start_time;
			this.end_time = end_time;
			this.roulette_start_hour = roulette_start_hour;
			this.roulette_start_minute = roulette_start_minute;
			this.roulette_end_hour = roulette_end_hour;
			this.roulette_end_minute = roulette_end_minute;
		}

		#region Public Function

		public String GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Each getter returns 0 for a null row, so callers can read a missing schedule without a
		/// null check.
		/// </summary>
		public static int Get_irsn(InfoRoulette value)
		{
			return (value != null ? value.irsn : 0);
		}
		public static int Get_start_time(InfoRoulette value)
		{
			return (value != null ? value.start_time : 0);
		}
		public static int Get_end_time(InfoRoulette value)
		{
			return (value != null ? value.end_time : 0);
		}
		public static int Get_roulette_start_hour(InfoRoulette value)
		{
			return (value != null ? value.roulette_start_hour : 0);
		}
		public static int Get_roulette_start_minute(InfoRoulette value)
		{
			return (value != null ? value.roulette_start_minute : 0);
		}
		public static int Get_roulette_end_hour(InfoRoulette value)
		{
			return (value != null ? value.roulette_end_hour : 0);
		}
		public static int Get_roulette_end_minute(InfoRoulette value)
		{
			return (value != null ? value.roulette_end_minute : 0);
		}

		/// <summary>
		/// Returns null only for null, empty or "null" text; otherwise an instance comes back even
		/// if Load fails, with every field still 0.
		/// </summary>
		public static InfoRoulette Parse(string jsonText)
		{
			if (String.IsNullOrEmpty(jsonText) == true || jsonText == "null")
			{
				return null;
			}

			InfoRoulette o = new InfoRoulette();
			o.Load(jsonText);

			return o;
		}

		public static InfoRoulette Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}

			InfoRoulette o = new InfoRoulette();
			o.Load(json);

			return o;
		}

		public void Clear()
		{
			this.irsn = 0;
			this.start_time = 0;
			this.end_time = 0;
			this.roulette_start_hour = 0;
			this.roulette_start_minute = 0;
			this.roulette_end_hour = 0;
			this.roulette_end_minute = 0;
		}

		public int GetPK1()
		{
			return this.irsn;
		}

		/// <summary>
		/// When JObject.Parse throws, the warning is logged, json stays null, and the JObject
		/// overload returns false after its own warning.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (String.IsNullOrEmpty(jsonText) == true || jsonText == "null")
			{
				return false;
			}

			JObject json = null;

			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				Debug.LogWarning("" + e.ToString());
			}

			return Load(json);
		}


		/// <summary>
		/// Properties absent from the JSON leave their fields unchanged, and unknown names are
		/// ignored.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("InfoRoulette.Load : Cannot load JObject(null)!");
				return false;
			}
			
			for (JToken token = json.First; token != null; token = token.Next)
			{
				if (token is JProperty)
				{
					JProperty property = token as JProperty;
					string attributeName = property.Name;

					JToken valueToken = property.Value;
					switch (attributeName)
					{
					case "irsn" : this.irsn = JsonClassUtil.ToInteger(valueToken); break;
					// Store later writes back the int produced here, not the original token, so a
					// round trip carries the converted number.
					case "start_time" : this.start_time = JsonClassUtil.ToTimestamp(valueToken); break;
					case "end_time" : this.end_time = JsonClassUtil.ToTimestamp(valueToken); break;
					case "roulette_start_hour" : this.roulette_start_hour = JsonClassUtil.ToInteger(valueToken); break;
					case "roulette_start_minute" : this.roulette_start_minute = JsonClassUtil.ToInteger(valueToken); break;
					case "roulette_end_hour" : this.roulette_end_hour = JsonClassUtil.ToInteger(valueToken); break;
					case "roulette_end_minute" : this.roulette_end_minute = JsonClassUtil.ToInteger(valueToken); break;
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

			JObject json = ToJObject();

			if (json != null)
			{
				jsonText = json.ToString(formatting);
			}

			return jsonText;
		}

		/// <summary>
		/// Field names match those read in Load; the catch turns any failure into a null result,
		/// which Store then returns as null text.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;

			try
			{
				json = new JObject();

				json.Add("irsn", irsn);
				json.Add("start_time", start_time);
				json.Add("end_time", end_time);
				json.Add("roulette_start_hour", roulette_start_hour);
				json.Add("roulette_start_minute", roulette_start_minute);
				json.Add("roulette_end_hour", roulette_end_hour);
				json.Add("roulette_end_minute", roulette_end_minute);

			}
			catch
			{
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is InfoRoulette)
				return CopyFrom((InfoRoulette)value);

			return false;
		}

		/// <summary>
		/// All seven fields are copied, including irsn, so the key can change when this is called
		/// outside the map.
		/// </summary>
		public bool CopyFrom(InfoRoulette value)
		{
			if (value == null)
				return false;

			this.irsn = value.irsn;
			this.start_time = value.start_time;
			this.end_time = value.end_time;
			this.roulette_start_hour = value.roulette_start_hour;
			this.roulette_start_minute = value.roulette_start_minute;
			this.roulette_end_hour = value.roulette_end_hour;
			this.roulette_end_minute = value.roulette_end_minute;

			return true;
		}

		#endregion
	}

	public class InfoRouletteMap : SafeDictionary<int, InfoRoulette>, IJsonClassMap, IJsonClassMap<InfoRoulette>
	{
		public InfoRouletteMap()
		{
		}

		#region Public Function

		/// <summary>
		/// Returns false for empty text, unparseable text, or JSON that is neither an array nor an
		/// object.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}

			try
			{
				JToken json = JToken.Parse(jsonText);

				if (json is JArray)
				{
					return Load(json as JArray);
				}
				else if (json is JObject)
				{
					return Load(json as JObject);
				}
			}
			catch
			{
			}
			return false;
		}

		public bool Load(JArray jArray)
		{
			try
			{
				foreach (JToken t in jArray)
				{
					// Elements that are not objects turn into null through the as cast and are
					// skipped.
					InfoRoulette o = InfoRoulette.Parse(t as JObject);

					if (o)
					{
						// Stored under the row's own irsn, so a later element with the same irsn
						// is assigned after an earlier one.
						this[o.irsn] = o;
					}
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		public bool Load(JObject jObject)
		{
			try
			{
				// Outer property names are ignored; the key comes from each row's irsn field.
				IEnumerable<JProperty> vs = jObject.Values<JProperty>();
				foreach (JProperty t in vs)
				{
					JToken e = t.Value;

					InfoRoulette o = InfoRoulette.Parse(e as JObject);

					if (o)
					{
						this[o.irsn] = o;
					}
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		public bool CopyFrom(InfoRouletteMap map)
		{
			if (map == null)
				return false;

			foreach (InfoRoulette e in map.Values)
			{
				if (e == null)
					continue;

				InfoRoulette o = this[e.irsn];

				if (o == null)
				{
					// The source instance itself is stored, so both maps share that row.
					this[e.irsn] = e;
				}
				else
				{
					// Updating in place keeps existing references to this row valid; rows only in
					// this map are left untouched.
					o.CopyFrom(e);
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

			JArray json = ToJArray();

			if (json != null)
			{
				jsonText = json.ToString(formatting);
			}

			return jsonText;
		}

		public JArray ToJArray()
		{
			// Always produces an array, even for a map loaded from the object form, so Store
			// output is array JSON.
			JArray json = new JArray();

			InfoRoulette[] vs = this.ToValueArray();

			foreach (InfoRoulette t in vs)
			{
				json.Add(t.ToJObject());
			}

			return json;
		}

		#endregion

		#region Base Function

		public override string ToString()
		{
			return string.Format("InfoRoulette[{0}]", Count);
		}

		#endregion

		#region Interface Function

		InfoRoulette[] IJsonClassMap<InfoRoulette>.ToValueArray()
		{
			return this.ToValueArray();
		}

		#endregion
	}
}
