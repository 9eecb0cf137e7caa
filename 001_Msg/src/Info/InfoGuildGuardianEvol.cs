/*
 * Holds one row of five integer fields, keyed by iggesn, and converts it to and from Newtonsoft
 * JSON. Text goes to Load(string), which parses it into a JObject and hands that to Load(JObject).
 * Load(JObject) walks the properties and assigns each known key through JsonClassUtil.ToInteger.
 * ToJObject and Store run the reverse path. Parse starts from a zeroed instance, so fields missing
 * from the input stay 0, while Load on an existing instance keeps old values for absent keys.
 */
namespace Info
{
	using System;
	using UnityEngine;

	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	/// <summary>
	/// InfoGuildGuardianEvol
	/// </summary>
	[Serializable]
	public class InfoGuildGuardianEvol : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoGuildGuardianEvol";

		public int iggesn;
		public int guardian_step;
		public int evol_hour_min;
		public int evol_hour_max;
		public int evol_hour_d_cash;

		/// <summary>
		/// Zeroes every field so that Parse and Load start from a known state.
		/// </summary>
		public InfoGuildGuardianEvol() : base()
		{
			Clear();
		}

		public InfoGuildGuardianEvol(int iggesn, int guardian_step, int evol_hour_min, int evol_hour_max, int evol_hour_d_cash) : base()
		{
			this.iggesn = iggesn;
			this.guardian_step = guardian_step;
			this.evol_hour_min = evol_hour_min;
			this.evol_hour_max = evol_hour_max;
			this.evol_hour_d_cash = evol_hour_d_cash;
		}

		public string GetClassName() { return ClassName; }
		/// <summary>
		/// Each static getter returns 0 for a null instance, so a lookup result can be read without
		/// a null check.
		/// </summary>
		public static int Get_iggesn(InfoGuildGuardianEvol value) { return (value == null) ? 0 : value.iggesn; }
		public static int Get_guardian_step(InfoGuildGuardianEvol value) { return (value == null) ? 0 : value.guardian_step; }
		public static int Get_evol_hour_min(InfoGuildGuardianEvol value) { return (value == null) ? 0 : value.evol_hour_min; }
		public static int Get_evol_hour_max(InfoGuildGuardianEvol value) { return (value == null) ? 0 : value.evol_hour_max; }
		public static int Get_evol_hour_d_cash(InfoGuildGuardianEvol value) { return (value == null) ? 0 : value.evol_hour_d_cash; }

		public static InfoGuildGuardianEvol Parse(string jsonText)
		{
			// Empty text and the literal "null" give null; any other text yields an instance even
			// when Load fails on it, with all fields left at 0.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			InfoGuildGuardianEvol value = new InfoGuildGuardianEvol();
			value.Load(jsonText);
			return value;
		}

		public static InfoGuildGuardianEvol Parse(JObject json)
		{
			if (json == null)
				return null;

			InfoGuildGuardianEvol value = new InfoGuildGuardianEvol();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			this.iggesn = 0;
			this.guardian_step = 0;
			this.evol_hour_min = 0;
			this.evol_hour_max = 0;
			this.evol_hour_d_cash = 0;
		}

		/// <summary>
		/// Returns iggesn, the same field the map uses as its key.
		/// </summary>
		public int GetPK1()
		{
			return this.iggesn;
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;

			// A malformed string is only logged; json stays null, so the Load(JObject) call below
			// logs a second warning and returns false.
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				Debug.LogWarning(e.ToString());
			}

			return Load(json);
		}

		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("InfoGuildGuardianEvol.Load : Cannot load JObject(null)!");
				return false;
			}

			// Keys not in the switch are skipped, and an absent key leaves its field untouched;
			// e.g. {"iggesn":5,"guardian_step":2} on a fresh instance sets those two and keeps the
			// other three at 0.
			for (var itr = json.First; itr != null; itr = itr.Next)
			{
				if (itr is JProperty)
				{
					JProperty prop = itr as JProperty;

					string key = prop.Name;
					JToken val = prop.Value;

					switch (key)
					{
						case "iggesn": { this.iggesn = JsonClassUtil.ToInteger(val); } break;
						case "guardian_step": { this.guardian_step = JsonClassUtil.ToInteger(val); } break;
						case "evol_hour_min": { this.evol_hour_min = JsonClassUtil.ToInteger(val); } break;
						case "evol_hour_max": { this.evol_hour_max = JsonClassUtil.ToInteger(val); } break;
						case "evol_hour_d_cash": { this.evol_hour_d_cash = JsonClassUtil.ToInteger(val); } break;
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

			// Store returns null only if ToJObject does; for the row above, Formatting.None gives
			// one line with all five keys, the zeros included.
			JObject json = this.ToJObject();
			if (json != null) 
                jsonText = json.ToString(formatting);
			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;

			try
			{
				json = new JObject();
				json.Add("iggesn", this.iggesn);
				json.Add("guardian_step", this.guardian_step);
				json.Add("evol_hour_min", this.evol_hour_min);
				json.Add("evol_hour_max", this.evol_hour_max);
				json.Add("evol_hour_d_cash", this.evol_hour_d_cash);
			}
			catch
			{
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is InfoGuildGuardianEvol)
				return CopyFrom((InfoGuildGuardianEvol)value);
			return false;
		}

		public bool CopyFrom(InfoGuildGuardianEvol value)
		{
			if (value == null)
				return false;

			this.iggesn = value.iggesn;
			this.guardian_step = value.guardian_step;
			this.evol_hour_min = value.evol_hour_min;
			this.evol_hour_max = value.evol_hour_max;
			this.evol_hour_d_cash = value.evol_hour_d_cash;

			return true;
		}
	}
}
