/*
{
    "ggsn": 4001,
    "title": "name",
    "guardian_icsn": 4001,
    "exp": 0,
    "level": 1,
    "hp": 10,
    "def": 10,
    "atk_earth": 10,
    "atk_fire": 10,
    "atk_air": 10,
    "atk_water": 10,
    "spirit": 10,
    "evolution_time": 1472648400
}
*/
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data {
	/// <summary>
	/// A guild guardian record holding its level, exp, hp, def, four atk values and spirit, read
	/// from and written to JSON under the same property names; GetPK1 returns ggsn as its key.
	/// </summary>
	[Serializable]
	public class GuildGuardian : NullCheck , IJsonClass , IJsonClassMapValue
	{
		public const string ClassName = "GuildGuardian";

		public int ggsn;

		public string title;

		public int guardian_icsn;

		public int exp;

		public int level;

		public int hp;

		public int def;

		public int atk_earth;

		public int atk_fire;

		public int atk_air;

		public int atk_water;

		public int spirit;

		// 유지시간
		public int evolution_time;

		#region Constructor & Destructor

		public GuildGuardian() : base()
		{
			// Clear zeroes every number and nulls title, and these are the values any property
			// missing from loaded JSON keeps.
			this.Clear();
		}

		/// <summary>
		/// Chained to this(), so Clear runs before the thirteen fields are assigned in declaration
		/// order.
		/// </summary>
		public GuildGuardian(int ggsn, string title, int guardian_icsn, int exp, int level, int hp, int def, int atk_earth, int atk_fire, int atk_air, int atk_water, int spirit, int evolution_time) : this()
		{
			this.ggsn = ggsn;

			this.title = title;

			this.guardian_icsn = guardian_icsn;

			this.exp = exp;

			this.level = level;

			this.hp = hp;

			this.def = def;

			this.atk_earth = atk_earth;

			this.atk_fire = atk_fire;

			this.atk_air = atk_air;

			this.atk_water = atk_water;

			this.spirit = spirit;

			// 유지시간
			this.evolution_time = evolution_time;

		}

		#endregion
		#region Getters

		public string GetClassName()
		{
			return ClassName;
		}

		public static int Get_ggsn(GuildGuardian value)
		{
			// Every static getter returns 0, or null for title, when value is null, so a missing
			// guardian reads as all zeros.
			if (value == null) return 0;
			return value.ggsn;
		} // Get_ggsn()

		public static string Get_title(GuildGuardian value)
		{
			if (value == null) return null;
			return value.title;
		} // Get_title()

		public static int Get_guardian_icsn(GuildGuardian value)
		{
			if (value == null) return 0;
			return value.guardian_icsn;
		} // Get_guardian_icsn()

		public static int Get_exp(GuildGuardian value)
		{
			if (value == null) return 0;
			return value.exp;
		} // Get_exp()

		public static int Get_level(GuildGuardian value)
		{
			if (value == null) return 0;
			return value.level;
		} // Get_level()

		public static int Get_hp(GuildGuardian value)
		{
			if (value == null) return 0;
			return value.hp;
		} // Get_hp()

		public static int Get_def(GuildGuardian value)
		{
			if (value == null) return 0;
			return value.def;
		} // Get_def()

		public static int Get_atk_earth(GuildGuardian value)
		{
			if (value == null) return 0;
			return value.atk_earth;
		} // Get_atk_earth()

		public static int Get_atk_fire(GuildGuardian value)
		{
			if (value == null) return 0;
			return value.atk_fire;
		} // Get_atk_fire()

		public static int Get_atk_air(GuildGuardian value)
		{
			if (value == null) return 0;
			return value.atk_air;
		} // Get_atk_air()

		public static int Get_atk_water(GuildGuardian value)
		{
			if (value == null) return 0;
			return value.atk_water;
		} // Get_atk_water()

		public static int Get_spirit(GuildGuardian value)
		{
			if (value == null) return 0;
			return value.spirit;
		} // Get_spirit()

		// 유지시간
		public static int Get_evolution_time(GuildGuardian value)
		{
			if (value == null) return 0;
			return value.evolution_time;
		} // Get_evolution_time()

		#endregion
		#region Parse & Load

		public static GuildGuardian Parse(string jsonText)
		{
			// Empty text and "null" give null; any other text gives a new instance even when it
			// cannot be parsed, since the result of Load is discarded and the instance keeps its
			// cleared values.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			var value = new GuildGuardian();
			value.Load(jsonText);
			return value;
		}

		public static GuildGuardian Parse(JObject json)
		{
			if (json == null)
				return null;

			// Starting from a new instance means fields absent from json come out as 0 or null.
			var value = new GuildGuardian();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			this.ggsn = 0;
			title = null;
			this.guardian_icsn = 0;
			this.exp = 0;
			this.level = 0;
			this.hp = 0;
			this.def = 0;
			this.atk_earth = 0;
			this.atk_fire = 0;
			this.atk_air = 0;
			this.atk_water = 0;
			this.spirit = 0;
			// 유지시간
			this.evolution_time = 0;
		}

		public int GetPK1()
		{
			// Returns ggsn as the record's key; the other fields take no part in it.
			return this.ggsn;
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;
			try
			{
				// Malformed text is logged here and json stays null, so the Load(JObject) call
				// below logs a second warning and returns false.
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				Debug.LogWarning(e.ToString());
			}
			return this.Load(json);
		}

		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("GuildGuardian.Load : Cannot load JObject(null)!");
				return false;
			}

			// Reads properties in order and ignores unknown names; fields with no matching
			// property keep their current values, so loading into a used instance merges.
			for (var jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				if (!(jToken is JProperty))
					continue;
				// The children of a JObject are properties, so this cast succeeds for every token
				// that passed the check above.
				var jProperty = jToken as JProperty;
				var jName = jProperty.Name;
				var jValue = jProperty.Value;
				switch (jName)
				{
				case "ggsn":
					this.ggsn = JsonClassUtil.ToInteger(jValue);
					break;
				case "title":
					this.title = JsonClassUtil.ToString(jValue);
					break;
				case "guardian_icsn":
					this.guardian_icsn = JsonClassUtil.ToInteger(jValue);
					break;
				case "exp":
					this.exp = JsonClassUtil.ToInteger(jValue);
					break;
				case "level":
					this.level = JsonClassUtil.ToInteger(jValue);
					break;
				case "hp":
					this.hp = JsonClassUtil.ToInteger(jValue);
					break;
				case "def":
					this.def = JsonClassUtil.ToInteger(jValue);
					break;
				case "atk_earth":
					this.atk_earth = JsonClassUtil.ToInteger(jValue);
					break;
				case "atk_fire":
					this.atk_fire = JsonClassUtil.ToInteger(jValue);
					break;
				case "atk_air":
					this.atk_air = JsonClassUtil.ToInteger(jValue);
					break;
				case "atk_water":
					this.atk_water = JsonClassUtil.ToInteger(jValue);
					break;
				case "spirit":
					this.spirit = JsonClassUtil.ToInteger(jValue);
					break;
				// 유지시간
				case "evolution_time":
					// Unlike the other numbers, evolution_time goes through
					// JsonClassUtil.ToTimestamp instead of ToInteger, while ToJObject writes the
					// field back as a plain int, so a round trip stores whatever ToTimestamp
					// produced.
					this.evolution_time = JsonClassUtil.ToTimestamp(jValue);
					break;
				}
			}
			// True is returned whenever json was non-null, whether or not any property matched.
			return true;
		}

		#endregion
		#region Store

		public string Store()
		{
			return this.Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string jsonText = null;
			var json = this.ToJObject();
			if (json != null)
				jsonText = json.ToString(formatting);
			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				// Writes the same thirteen property names that Load reads, in declaration order;
				// if any Add throws, the method returns null and Store then returns null.
				json = new JObject();
				json.Add("ggsn", this.ggsn);
				json.Add("title", this.title);
				json.Add("guardian_icsn", this.guardian_icsn);
				json.Add("exp", this.exp);
				json.Add("level", this.level);
				json.Add("hp", this.hp);
				json.Add("def", this.def);
				json.Add("atk_earth", this.atk_earth);
				json.Add("atk_fire", this.atk_fire);
				json.Add("atk_air", this.atk_air);
				json.Add("atk_water", this.atk_water);
				json.Add("spirit", this.spirit);
				// 유지시간
				json.Add("evolution_time", this.evolution_time);

			}
			catch
			{
				return null;
			}
			return json;
		}

		#endregion
		#region Object to Object

		public bool CopyFrom(object value)
		{
			// Null and any non-GuildGuardian object fail the is test and return false with nothing
			// changed.
			if (value is GuildGuardian)
				return this.CopyFrom((GuildGuardian)value);
			return false;
		}

		public bool CopyFrom(GuildGuardian value)
		{
			if (value == null)
				return false;

			// Copies all thirteen fields, ggsn included, so the target takes on the source's key.
			this.ggsn = value.ggsn;
			this.title = value.title;
			this.guardian_icsn = value.guardian_icsn;
			this.exp = value.exp;
			this.level = value.level;
			this.hp = value.hp;
			this.def = value.def;
			this.atk_earth = value.atk_earth;
			this.atk_fire = value.atk_fire;
			this.atk_air = value.atk_air;
			this.atk_water = value.atk_water;
			this.spirit = value.spirit;
			this.evolution_time = value.evolution_time;
			return true;
		}

		#endregion
	} // class
} // namespace
