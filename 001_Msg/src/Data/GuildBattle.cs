/*
 * Holds one record of eleven integer fields that can be filled from JSON text or a JObject,
 * written back as JSON, and copied field by field from another instance. Parse creates a zeroed
 * instance through the default constructor and then Load overwrites only the keys found in the
 * JSON. Keys that are missing keep their zero, and keys that are not recognized are ignored. Store
 * serializes through ToJObject, and the static Get_ helpers read one field from a record that may
 * be null.
 */
using System;

using UnityEngine;

using Newtonsoft.Json.Linq;

namespace Data
{
	[Serializable]
	public class GuildBattle : NullCheck, IJsonClass, IJsonClassMapValue	// Typed-Class with JSON Parsing Support!
	{
		public const string ClassName = "GuildBattle";
		public int gbsn;
		public int igbsn;
		public int igbsn_step;
		public int guardian_hp;
		public int enemy_gsn;
		public int enemy_guardian_hp;
		public int start_time;
		public int end_time;
		public int status;
		public int total_member_cnt;
		public int member_cnt;

		/// <summary>
		/// Calling Clear here is what makes every field start at zero before any Load.
		/// </summary>
		public GuildBattle() { Clear(); }

		public GuildBattle(int gbsn, int igbsn, int igbsn_step, int guardian_hp, int enemy_gsn, int enemy_guardian_hp, int start_time, int end_time, int status, int total_member_cnt, int member_cnt)
		{
			this.gbsn = gbsn;
			this.igbsn = igbsn;
			this.igbsn_step = igbsn_step;
			this.guardian_hp = guardian_hp;
			this.enemy_gsn = enemy_gsn;
			this.enemy_guardian_hp = enemy_guardian_hp;
			this.start_time = start_time;
			this.end_time = end_time;
			this.status = status;
			this.total_member_cnt = total_member_cnt;
			this.member_cnt = member_cnt;
		}

		public string GetClassName() { return ClassName; }
	
		/// <summary>
		/// Each static getter returns 0 for a null record, so a missing record reads the same as a
		/// cleared one.
		/// </summary>
		public static int Get_gbsn(GuildBattle value) { return (value != null) ? (value.gbsn) : (0); }
		public static int Get_igbsn(GuildBattle value) { return (value != null) ? (value.igbsn) : (0); }
		public static int Get_igbsn_step(GuildBattle value) { return (value != null) ? (value.igbsn_step) : (0); }
		public static int Get_guardian_hp(GuildBattle value) { return (value != null) ? (value.guardian_hp) : (0); }
		public static int Get_enemy_gsn(GuildBattle value) { return (value != null) ? (value.enemy_gsn) : (0); }
		public static int Get_enemy_guardian_hp(GuildBattle value) { return (value != null) ? (value.enemy_guardian_hp) : (0); }
		public static int Get_start_time(GuildBattle value) { return (value != null) ? (value.start_time) : (0); }
		public static int Get_end_time(GuildBattle value) { return (value != null) ? (value.end_time) : (0); }
		public static int Get_status(GuildBattle value) { return (value != null) ? (value.status) : (0); }
		public static int Get_total_member_cnt(GuildBattle value) { return (value != null) ? (value.total_member_cnt) : (0); }
		public static int Get_member_cnt(GuildBattle value) { return (value != null) ? (value.member_cnt) : (0); }

		/// <summary>
		/// Returns null only for null, empty or the literal text "null". Any other string returns
		/// an instance even when Load fails, so malformed text yields an all-zero record, not null.
		/// </summary>
		public static GuildBattle Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") { return null; }
			GuildBattle value = new GuildBattle();
			value.Load(jsonText);
			return value;
		}

		public static GuildBattle Parse(JObject json)
		{
			if (json == null) { return null; }
			GuildBattle value = new GuildBattle();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			gbsn = 0;
			igbsn = 0;
			igbsn_step = 0;
			guardian_hp = 0;
			enemy_gsn = 0;
			enemy_guardian_hp = 0;
			start_time = 0;
			end_time = 0;
			status = 0;
			total_member_cnt = 0;
			member_cnt = 0;
		}

		/// <summary>
		/// The primary key is gbsn, not igbsn.
		/// </summary>
		public int GetPK1() { return gbsn; }

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") { return false; }
			JObject json = null;
			// A parse error is only logged here: json stays null, Load(JObject) logs a second
			// warning and returns false, and the fields are left unchanged.
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch(System.Exception ex)
			{
				UnityEngine.Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}

		/// <summary>
		/// Nothing is cleared before the loop, so loading into a used instance merges. For example,
		/// with status 2 already set, loading {"gbsn":5} sets gbsn to 5 and leaves status at 2.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("GuildBattle.Load : Cannot load JObject(null)!");
				return false;
			}

			for(JToken t = json.First; t != null; t = t.Next)
			{
				// Skips any child token of the object that is not a named property.
				if (!(t is JProperty)) { continue; }

				JProperty p = t as JProperty;
				string name = p.Name;
				JToken val = p.Value;

				// Names are matched exactly and are case-sensitive, so "Gbsn" is silently ignored.
				switch (name)
				{
					case "gbsn":
						this.gbsn = JsonClassUtil.ToInteger(val);
						break;
					case "igbsn":
						this.igbsn = JsonClassUtil.ToInteger(val);
						break;
					case "igbsn_step":
						this.igbsn_step = JsonClassUtil.ToInteger(val);
						break;
					case "guardian_hp":
						this.guardian_hp = JsonClassUtil.ToInteger(val);
						break;
					case "enemy_gsn":
						this.enemy_gsn = JsonClassUtil.ToInteger(val);
						break;
					case "enemy_guardian_hp":
						this.enemy_guardian_hp = JsonClassUtil.ToInteger(val);
						break;
					// Only start_time and end_time go through ToTimestamp; every other field uses
					// ToInteger.
					case "start_time":
						this.start_time = JsonClassUtil.ToTimestamp(val);
						break;
					case "end_time":
						this.end_time = JsonClassUtil.ToTimestamp(val);
						break;
					case "status":
						this.status = JsonClassUtil.ToInteger(val);
						break;
					case "total_member_cnt":
						this.total_member_cnt = JsonClassUtil.ToInteger(val);
						break;
					case "member_cnt":
						this.member_cnt = JsonClassUtil.ToInteger(val);
						break;
				}
			}

			return true;
		}

		public string Store() { return Store(Newtonsoft.Json.Formatting.None); }

		/// <summary>
		/// Returns null only when ToJObject returns null.
		/// </summary>
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;
			JObject json = ToJObject();
			if (json != null) { jsonText = json.ToString(formatting); }
			return jsonText;
		}

		/// <summary>
		/// Writes all eleven fields under the same key names Load reads, in declaration order. Any
		/// exception while building the object returns null.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("gbsn", gbsn);
				json.Add("igbsn", igbsn);
				json.Add("igbsn_step", igbsn_step);
				json.Add("guardian_hp", guardian_hp);
				json.Add("enemy_gsn", enemy_gsn);
				json.Add("enemy_guardian_hp", enemy_guardian_hp);
				json.Add("start_time", start_time);
				json.Add("end_time", end_time);
				json.Add("status", status);
				json.Add("total_member_cnt", total_member_cnt);
				json.Add("member_cnt", member_cnt);
			}
			catch { return null; }
			return json;
		}

		/// <summary>
		/// A null or any other type returns false and leaves this instance unchanged.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is GuildBattle) { return CopyFrom((GuildBattle)value); }
			return false;
		}

		/// <summary>
		/// A null source returns false before any field is touched.
		/// </summary>
		public bool CopyFrom(GuildBattle value)
		{
			if (value == null) { return false; }
			this.gbsn = value.gbsn;
			this.igbsn = value.igbsn;
			this.igbsn_step = value.igbsn_step;
			this.guardian_hp = value.guardian_hp;
			this.enemy_gsn = value.enemy_gsn;
			this.enemy_guardian_hp = value.enemy_guardian_hp;
			this.start_time = value.start_time;
			this.end_time = value.end_time;
			this.status = value.status;
			this.total_member_cnt = value.total_member_cnt;
			this.member_cnt = value.member_cnt;
			return true;
		}
	}
}
