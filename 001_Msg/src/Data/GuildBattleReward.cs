/*
{
    "rank": 1,
    "is_win": "Y",
    "total_atk": 37862169460,
    "igbsn": 1,
    "igbsn_step": 1,
    "guardian_d_exp": 100,
    "guardian_c_exp": 300,
    "guardian_level": 1,
    "enemy_gsn": 13296007,
    "enemy_title": "Guild_21"
}
*/
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data {
	/// <summary>
	/// One guild battle reward record that round-trips through JSON: Load reads the same property
	/// names that ToJObject writes, and GetPK1 gives rank as the key GuildBattleRewardMap stores it
	/// under.
	/// </summary>
	[Serializable]
	public class GuildBattleReward : NullCheck , IJsonClass , IJsonClassMapValue
	{
		public const string ClassName = "GuildBattleReward";

		// 랭킹공헌도(유저)
		public int rank;

		//승리여부
		public string is_win;

		//총 딜량
		public long total_atk;

		//나의 길단전시즌
		public int igbsn;

		//최대 도달 단계
		public int igbsn_step;

		//수호신 드래곤 경험치
		public int guardian_d_exp;

		//수호신 콜로니 경험치
		public int guardian_c_exp;

		//수호신 레벨
		public int guardian_level;

		//상대 길드 번호
		public int enemy_gsn;

		//상대 길드 명칭(chat보내는 용)
		public string enemy_title;

		#region Constructor & Destructor

		/// <summary>
		/// Clear sets every number to 0 and both strings to null, and these are the values a Load
		/// with missing properties leaves in place.
		/// </summary>
		public GuildBattleReward() : base()
		{
			this.Clear();
		}

		/// <summary>
		/// Runs this() first, so Clear executes before each field is overwritten from the
		/// arguments.
		/// </summary>
		public GuildBattleReward(int rank, string is_win, long total_atk, int igbsn, int igbsn_step, int guardian_d_exp, int guardian_c_exp, int guardian_level, int enemy_gsn, string enemy_title) : this()
		{
			// 랭킹공헌도(유저)
			this.rank = rank;

			//승리여부
			this.is_win = is_win;

			//총 딜량
			this.total_atk = total_atk;

			//나의 길단전시즌
			this.igbsn = igbsn;

			//최대 도달 단계
			this.igbsn_step = igbsn_step;

			//수호신 드래곤 경험치
			this.guardian_d_exp = guardian_d_exp;

			//수호신 콜로니 경험치
			this.guardian_c_exp = guardian_c_exp;

			//수호신 레벨
			this.guardian_level = guardian_level;

			//상대 길드 번호
			this.enemy_gsn = enemy_gsn;

			//상대 길드 명칭(chat보내는 용)
			this.enemy_title = enemy_title;

		}

		#endregion
		#region Getters

		public string GetClassName()
		{
			return ClassName;
		}

		// 랭킹공헌도(유저)
		public static int Get_rank(GuildBattleReward value)
		{
			// Like every static getter below, this gives 0 for numbers, or null for the string
			// fields, when value is null, so callers can read a missing reward without checking it
			// first.
			if (value == null) return 0;
			return value.rank;
		} // Get_rank()

		//승리여부
		public static string Get_is_win(GuildBattleReward value)
		{
			if (value == null) return null;
			return value.is_win;
		} // Get_is_win()

		//총 딜량
		public static long Get_total_atk(GuildBattleReward value)
		{
			if (value == null) return 0;
			return value.total_atk;
		} // Get_total_atk()

		//나의 길단전시즌
		public static int Get_igbsn(GuildBattleReward value)
		{
			if (value == null) return 0;
			return value.igbsn;
		} // Get_igbsn()

		//최대 도달 단계
		public static int Get_igbsn_step(GuildBattleReward value)
		{
			if (value == null) return 0;
			return value.igbsn_step;
		} // Get_igbsn_step()

		//수호신 드래곤 경험치
		public static int Get_guardian_d_exp(GuildBattleReward value)
		{
			if (value == null) return 0;
			return value.guardian_d_exp;
		} // Get_guardian_d_exp()

		//수호신 콜로니 경험치
		public static int Get_guardian_c_exp(GuildBattleReward value)
		{
			if (value == null) return 0;
			return value.guardian_c_exp;
		} // Get_guardian_c_exp()

		//수호신 레벨
		public static int Get_guardian_level(GuildBattleReward value)
		{
			if (value == null) return 0;
			return value.guardian_level;
		} // Get_guardian_level()

		//상대 길드 번호
		public static int Get_enemy_gsn(GuildBattleReward value)
		{
			if (value == null) return 0;
			return value.enemy_gsn;
		} // Get_enemy_gsn()

		//상대 길드 명칭(chat보내는 용)
		public static string Get_enemy_title(GuildBattleReward value)
		{
			if (value == null) return null;
			return value.enemy_title;
		} // Get_enemy_title()

		#endregion
		#region Parse & Load

		public static GuildBattleReward Parse(string jsonText)
		{
			// Only empty text or the literal "null" yields null; malformed text still returns a
			// new object with its cleared defaults, because the result of Load is ignored.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			var value = new GuildBattleReward();
			value.Load(jsonText);
			return value;
		}

		public static GuildBattleReward Parse(JObject json)
		{
			if (json == null)
				return null;

			// A fresh instance is used, so fields missing from json stay at 0 or null instead of
			// carrying over values from elsewhere.
			var value = new GuildBattleReward();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			this.rank = 0;
			is_win = null;
			this.total_atk = 0;
			this.igbsn = 0;
			this.igbsn_step = 0;
			this.guardian_d_exp = 0;
			this.guardian_c_exp = 0;
			this.guardian_level = 0;
			this.enemy_gsn = 0;
			enemy_title = null;
		}

		public int GetPK1()
		{
			// Two rewards with the same rank share a key, so in a map the later one replaces the
			// earlier.
			return this.rank;
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;
			try
			{
				// A parse failure is only logged; json stays null, and the call below then logs a
				// second warning and returns false.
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
				Debug.LogWarning("GuildBattleReward.Load : Cannot load JObject(null)!");
				return false;
			}

			// Walks the properties in document order and ignores names not listed in the switch;
			// absent properties leave the current field values untouched, so loading into an
			// existing instance merges rather than replaces.
			for (var jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				// The children of a JObject are properties, and this check skips anything else.
				if (!(jToken is JProperty))
					continue;
				var jProperty = jToken as JProperty;
				var jName = jProperty.Name;
				var jValue = jProperty.Value;
				switch (jName)
				{
				case "rank":
					// JsonClassUtil performs each conversion, so which JSON value types are
					// accepted is decided there.
					this.rank = JsonClassUtil.ToInteger(jValue);
					break;
				case "is_win":
					this.is_win = JsonClassUtil.ToString(jValue);
					break;
				case "total_atk":
					// Totals pass the 32-bit range (see the sample above), so they are read as long.
					this.total_atk = JsonClassUtil.ToLong(jValue);
					break;
				case "igbsn":
					this.igbsn = JsonClassUtil.ToInteger(jValue);
					break;
				case "igbsn_step":
					this.igbsn_step = JsonClassUtil.ToInteger(jValue);
					break;
				case "guardian_d_exp":
					this.guardian_d_exp = JsonClassUtil.ToInteger(jValue);
					break;
				case "guardian_c_exp":
					this.guardian_c_exp = JsonClassUtil.ToInteger(jValue);
					break;
				case "guardian_level":
					this.guardian_level = JsonClassUtil.ToInteger(jValue);
					break;
				case "enemy_gsn":
					this.enemy_gsn = JsonClassUtil.ToInteger(jValue);
					break;
				case "enemy_title":
					this.enemy_title = JsonClassUtil.ToString(jValue);
					break;
				}
			}
			// Returns true even when no property matched, so true means only that json was not
			// null.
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
			// A failed ToJObject gives null here, and Store then returns null instead of text.
			if (json != null)
				jsonText = json.ToString(formatting);
			return jsonText;
		}

		public JObject ToJObject()
		{
			// json stays null until construction succeeds, and any exception while adding makes
			// the method return null rather than a partial object.
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("rank", this.rank);
				json.Add("is_win", this.is_win);
				json.Add("total_atk", this.total_atk);
				json.Add("igbsn", this.igbsn);
				json.Add("igbsn_step", this.igbsn_step);
				json.Add("guardian_d_exp", this.guardian_d_exp);
				json.Add("guardian_c_exp", this.guardian_c_exp);
				json.Add("guardian_level", this.guardian_level);
				json.Add("enemy_gsn", this.enemy_gsn);
				json.Add("enemy_title", this.enemy_title);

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
			// A null or any other type fails the is check and returns false without changing any
			// field.
			if (value is GuildBattleReward)
				return this.CopyFrom((GuildBattleReward)value);
			return false;
		}

		public bool CopyFrom(GuildBattleReward value)
		{
			// Copies every field, rank included, so the target also takes on the source's key; the
			// only false result is for a null value.
			if (value == null)
				return false;

			this.rank = value.rank;
			this.is_win = value.is_win;
			this.total_atk = value.total_atk;
			this.igbsn = value.igbsn;
			this.igbsn_step = value.igbsn_step;
			this.guardian_d_exp = value.guardian_d_exp;
			this.guardian_c_exp = value.guardian_c_exp;
			this.guardian_level = value.guardian_level;
			this.enemy_gsn = value.enemy_gsn;
			this.enemy_title = value.enemy_title;
			return true;
		}

		#endregion
	} // class
} // namespace
