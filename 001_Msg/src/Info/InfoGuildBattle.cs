/*
 * Holds one guild battle row of sixteen fields and converts it to and from JSON through
 * Newtonsoft's JObject. Text goes Parse(string) → Load(string) → JObject.Parse → Load(JObject),
 * which copies each recognised property into its field. ToJObject and Store write the same sixteen
 * property names back out. The static Get_ helpers read a field from an instance that may be null,
 * GetPK1 exposes igbsn as the primary key, and CopyFrom overwrites every field from another
 * instance, which InfoGuildBattleMap.CopyFrom relies on when merging.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;


namespace Info
{
	[Serializable]
	public class InfoGuildBattle : NullCheck, IJsonClass, IJsonClassMapValue
	{
		/// <summary>
		/// Returned by GetClassName and used as the first part of the string GetSource_title
		/// builds.
		/// </summary>
		public const string ClassName = "InfoGuildBattle";

		/// <summary>
		/// Primary key: GetPK1 returns it, and InfoGuildBattleMap stores each record under this
		/// value.
		/// </summary>
		public int igbsn;
		public string title;
		public int start_time;
		public int end_time;
		public int guardian_level;
		public int battle_d_gticket;
		public int match_minute;
		public int battle_minute;
		public int battle_start_hour1;
		public int battle_start_hour2;
		public int battle_start_hour3;
		public int battle_start_hour4;
		public int igbrsn;
		public int igbsrsn;
		public int init_gticket;
		public int igbgsn;


		/// <summary>
		/// Starts every field at its Clear() default: zero for the integers and null for title.
		/// </summary>
		public InfoGuildBattle()
		{
			Clear();
		}

		/// <summary>
		/// Assigns all sixteen fields directly, so it does not need Clear.
		/// </summary>
		public InfoGuildBattle(int igbsn, string title, int start_time, int end_time, int guardian_level, int battle_d_gticket, int match_minute, int battle_minute, int battle_start_hour1, int battle_start_hour2, int battle_start_hour3, int battle_start_hour4, int igbrsn, int igbsrsn, int init_gticket, int igbgsn)
		{
			this.igbsn = igbsn;
			this.title = title;
			this.start_time = start_time;
			this.end_time = end_time;
			this.guardian_level = guardian_level;
			this.battle_d_gticket = battle_d_gticket;
			this.match_minute = match_minute;
			this.battle_minute = battle_minute;
			this.battle_start_hour1 = battle_start_hour1;
			this.battle_start_hour2 = battle_start_hour2;
			this.battle_start_hour3 = battle_start_hour3;
			this.battle_start_hour4 = battle_start_hour4;
			this.igbrsn = igbrsn;
			this.igbsrsn = igbsrsn;
			this.init_gticket = init_gticket;
			this.igbgsn = igbgsn;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Each static Get_ helper returns the field, or 0 (null for strings) when the instance is
		/// null, so a missed lookup can be read without a separate null check.
		/// </summary>
		public static int Get_igbsn(InfoGuildBattle value)
		{
			return value != null ? value.igbsn : 0;
		}


		public static string Get_title(InfoGuildBattle value)
		{
			return value != null ? value.title : null;
		}

		/// <summary>
		/// Names where the title came from by class, field and primary key; with igbsn 12 the
		/// result is "InfoGuildBattle.title.igbsn=12".
		/// </summary>
		public string GetSource_title()
		{
			string text = this.GetClassName() + ".title";
			text = text + ".igbsn=" + this.GetPK1().ToString();
			return text;
		}

		public static int Get_start_time(InfoGuildBattle value)
		{
			return value != null ? value.start_time : 0;
		}


		public static int Get_end_time(InfoGuildBattle value)
		{
			return value != null ? value.end_time : 0;
		}


		public static int Get_guardian_level(InfoGuildBattle value)
		{
			return value != null ? value.guardian_level : 0;
		}


		public static int Get_battle_d_gticket(InfoGuildBattle value)
		{
			return value != null ? value.battle_d_gticket : 0;
		}


		public static int Get_match_minute(InfoGuildBattle value)
		{
			return value != null ? value.match_minute : 0;
		}


		public static int Get_battle_minute(InfoGuildBattle value)
		{
			return value != null ? value.battle_minute : 0;
		}


		public static int Get_battle_start_hour1(InfoGuildBattle value)
		{
			return value != null ? value.battle_start_hour1 : 0;
		}


		public static int Get_battle_start_hour2(InfoGuildBattle value)
		{
			return value != null ? value.battle_start_hour2 : 0;
		}


		public static int Get_battle_start_hour3(InfoGuildBattle value)
		{
			return value != null ? value.battle_start_hour3 : 0;
		}


		public static int Get_battle_start_hour4(InfoGuildBattle value)
		{
			return value != null ? value.battle_start_hour4 : 0;
		}


		public static int Get_igbrsn(InfoGuildBattle value)
		{
			return value != null ? value.igbrsn : 0;
		}


		public static int Get_igbsrsn(InfoGuildBattle value)
		{
			return value != null ? value.igbsrsn : 0;
		}


		public static int Get_init_gticket(InfoGuildBattle value)
		{
			return value != null ? value.init_gticket : 0;
		}


		public static int Get_igbgsn(InfoGuildBattle value)
		{
			return value != null ? value.igbgsn : 0;
		}



		/// <summary>
		/// Empty text and the literal text null give null. Any other text yields a new instance
		/// even when Load returns false, and in that case its fields keep their Clear() defaults.
		/// </summary>
		public static InfoGuildBattle Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText))
			{
				return null;
			}
			if (jsonText == "null")
			{
				return null;
			}

			InfoGuildBattle guildBattle = new InfoGuildBattle();
			guildBattle.Load(jsonText);
			return guildBattle;
		}

		/// <summary>
		/// A null object gives null; otherwise the new instance holds whatever properties Load
		/// recognises, with defaults for the rest.
		/// </summary>
		public static InfoGuildBattle Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}

			InfoGuildBattle guildBattle = new InfoGuildBattle();
			guildBattle.Load(json);
			return guildBattle;
		}


		private static Dictionary<string, int> fieldOrder;
		/// <summary>
		/// Resets every field to zero, or to null for title; the parameterless constructor gets its
		/// defaults from here.
		/// </summary>
		public void Clear()
		{
			this.igbsn = 0;
			this.title = null;
			this.start_time = 0;
			this.end_time = 0;
			this.guardian_level = 0;
			this.battle_d_gticket = 0;
			this.match_minute = 0;
			this.battle_minute = 0;
			this.battle_start_hour1 = 0;
			this.battle_start_hour2 = 0;
			this.battle_start_hour3 = 0;
			this.battle_start_hour4 = 0;
			this.igbrsn = 0;
			this.igbsrsn = 0;
			this.init_gticket = 0;
			this.igbgsn = 0;
		}

		public int GetPK1()
		{
			return this.igbsn;
		}

		/// <summary>
		/// Returns false for empty or "null" text. Malformed JSON is logged as a warning and leaves
		/// json null, so control still reaches Load(JObject), which logs a second warning and
		/// returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText))
			{
				return false;
			}
			if (jsonText == "null")
			{
				return false;
			}

			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				Debug.LogWarning(ex.ToString());
			}
			return this.Load(json);
		}

		/// <summary>
		/// Walks the top-level properties in document order and returns true for any non-null
		/// object, even one with no recognised names. Unknown names are ignored, and a field whose
		/// property is absent keeps its current value, so loading into a used instance updates it
		/// rather than resetting it. If a name repeats, the last value is the one kept.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("InfoGuildBattle.Load : Cannot load JObject(null)!");
				return false;
			}

			JToken token1 = json.First;
			while (token1 != null)
			{
				if (token1 is JProperty)
				{
					JProperty property = token1 as JProperty;
					string name = property.Name;
					JToken value = property.Value;
					string text = name;
					switch (text)
					{

					case "igbsn":
					{
						this.igbsn = JsonClassUtil.ToInteger(value);
						break;
					}

					case "title":
					{
						this.title = JsonClassUtil.ToString(value);
						break;
					}

					case "start_time":
					{
						// The two time fields go through ToTimestamp; every other number goes
						// through ToInteger.
						this.start_time = JsonClassUtil.ToTimestamp(value);
						break;
					}

					case "end_time":
					{
						this.end_time = JsonClassUtil.ToTimestamp(value);
						break;
					}

					case "guardian_level":
					{
						this.guardian_level = JsonClassUtil.ToInteger(value);
						break;
					}

					case "battle_d_gticket":
					{
						this.battle_d_gticket = JsonClassUtil.ToInteger(value);
						break;
					}

					case "match_minute":
					{
						this.match_minute = JsonClassUtil.ToInteger(value);
						break;
					}

					case "battle_minute":
					{
						this.battle_minute = JsonClassUtil.ToInteger(value);
						break;
					}

					case "battle_start_hour1":
					{
						this.battle_start_hour1 = JsonClassUtil.ToInteger(value);
						break;
					}

					case "battle_start_hour2":
					{
						this.battle_start_hour2 = JsonClassUtil.ToInteger(value);
						break;
					}

					case "battle_start_hour3":
					{
						this.battle_start_hour3 = JsonClassUtil.ToInteger(value);
						break;
					}

					case "battle_start_hour4":
					{
						this.battle_start_hour4 = JsonClassUtil.ToInteger(value);
						break;
					}

					case "igbrsn":
					{
						this.igbrsn = JsonClassUtil.ToInteger(value);
						break;
					}

					case "igbsrsn":
					{
						this.igbsrsn = JsonClassUtil.ToInteger(value);
						break;
					}

					case "init_gticket":
					{
						this.init_gticket = JsonClassUtil.ToInteger(value);
						break;
					}

					case "igbgsn":
					{
						this.igbgsn = JsonClassUtil.ToInteger(value);
						break;
					}
					}
				}

				token1 = token1.Next;
			}

			return true;
		}

		public string Store()
		{
			// Formatting.None gives compact JSON with no indentation.
			return this.Store(Newtonsoft.Json.Formatting.None);
		}

		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string result = null;
			JObject json = this.ToJObject();
			if (json != null)
			{
				result = json.ToString(formatting, new Newtonsoft.Json.JsonConverter[0]);
			}
			return result;
		}

		/// <summary>
		/// Writes every field under the same names Load reads. Any exception while building the
		/// object gives null, which Store passes on as a null string.
		/// </summary>
		public JObject ToJObject()
		{
			JObject result = null;
			try
			{
				JObject jObject = new JObject();

				jObject.Add("igbsn", this.igbsn);

				jObject.Add("title", this.title);

				jObject.Add("start_time", this.start_time);

				jObject.Add("end_time", this.end_time);

				jObject.Add("guardian_level", this.guardian_level);

				jObject.Add("battle_d_gticket", this.battle_d_gticket);

				jObject.Add("match_minute", this.match_minute);

				jObject.Add("battle_minute", this.battle_minute);

				jObject.Add("battle_start_hour1", this.battle_start_hour1);

				jObject.Add("battle_start_hour2", this.battle_start_hour2);

				jObject.Add("battle_start_hour3", this.battle_start_hour3);

				jObject.Add("battle_start_hour4", this.battle_start_hour4);

				jObject.Add("igbrsn", this.igbrsn);

				jObject.Add("igbsrsn", this.igbsrsn);

				jObject.Add("init_gticket", this.init_gticket);

				jObject.Add("igbgsn", this.igbgsn);
				result = jObject;
			}
			catch
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Delegates only when value is an InfoGuildBattle; null or any other type returns false
		/// and leaves this instance unchanged.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is InfoGuildBattle)
			{
				return this.CopyFrom((InfoGuildBattle)value);
			}
			return false;
		}

		/// <summary>
		/// Overwrites every field, including the key igbsn, so after a successful copy both
		/// instances report the same primary key.
		/// </summary>
		public bool CopyFrom(InfoGuildBattle value)
		{
			if (value == null)
			{
				return false;
			}

			this.igbsn = value.igbsn;

			this.title = value.title;

			this.start_time = value.start_time;

			this.end_time = value.end_time;

			this.guardian_level = value.guardian_level;

			this.battle_d_gticket = value.battle_d_gticket;

			this.match_minute = value.match_minute;

			this.battle_minute = value.battle_minute;

			this.battle_start_hour1 = value.battle_start_hour1;

			this.battle_start_hour2 = value.battle_start_hour2;

			this.battle_start_hour3 = value.battle_start_hour3;

			this.battle_start_hour4 = value.battle_start_hour4;

			this.igbrsn = value.igbrsn;

			this.igbsrsn = value.igbsrsn;

			this.init_gticket = value.init_gticket;

			this.igbgsn = value.igbgsn;
			return true;
		}
	}

}
