/*
{
    "igbsn": 1,
    "rank": 4
}
*/
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data {
	/// <summary>
	/// A season reward record of two integers that round-trips through JSON under the names igbsn
	/// and rank; GetPK1 returns igbsn, the key GuildBattleSeasonRewardMap uses, so rank takes no
	/// part in the key.
	/// </summary>
	[Serializable]
	public class GuildBattleSeasonReward : NullCheck , IJsonClass , IJsonClassMapValue
	{
		public const string ClassName = "GuildBattleSeasonReward";

		//연도,월필드 4자리(YYMM) + 1주당 1순위2순위 2자리(순위)
		public int igbsn;

		// 보상받을 범위
		public int rank;

		#region Constructor & Destructor

		public GuildBattleSeasonReward() : base()
		{
			this.Clear();
		}

		/// <summary>
		/// this() runs Clear first, then both fields take the argument values.
		/// </summary>
		public GuildBattleSeasonReward(int igbsn, int rank) : this()
		{
			//연도,월필드 4자리(YYMM) + 1주당 1순위2순위 2자리(순위)
			this.igbsn = igbsn;

			// 보상받을 범위
			this.rank = rank;

		}

		#endregion
		#region Getters

		public string GetClassName()
		{
			return ClassName;
		}

		//연도,월필드 4자리(YYMM) + 1주당 1순위2순위 2자리(순위)
		public static int Get_igbsn(GuildBattleSeasonReward value)
		{
			// Returns 0 when value is null, as Get_rank does too, so a missing record reads as
			// zero.
			if (value == null) return 0;
			return value.igbsn;
		} // Get_igbsn()

		// 보상받을 범위
		public static int Get_rank(GuildBattleSeasonReward value)
		{
			if (value == null) return 0;
			return value.rank;
		} // Get_rank()

		#endregion
		#region Parse & Load

		public static GuildBattleSeasonReward Parse(string jsonText)
		{
			// Returns null only for empty text or "null"; malformed JSON still gives an instance
			// with both fields at 0, since the result of Load is ignored.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			var value = new GuildBattleSeasonReward();
			value.Load(jsonText);
			return value;
		}

		public static GuildBattleSeasonReward Parse(JObject json)
		{
			if (json == null)
				return null;

			var value = new GuildBattleSeasonReward();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			this.igbsn = 0;
			this.rank = 0;
		}

		public int GetPK1()
		{
			// Two records with equal igbsn but different rank map to the same key, so in the map
			// the later one wins.
			return this.igbsn;
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;
			try
			{
				// On a parse error the warning is logged and json stays null, so Load(JObject)
				// below logs again and returns false.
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
				Debug.LogWarning("GuildBattleSeasonReward.Load : Cannot load JObject(null)!");
				return false;
			}

			// Unknown property names are skipped, and a missing igbsn or rank leaves that field
			// unchanged.
			for (var jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				if (!(jToken is JProperty))
					continue;
				var jProperty = jToken as JProperty;
				var jName = jProperty.Name;
				var jValue = jProperty.Value;
				switch (jName)
				{
				case "igbsn":
					this.igbsn = JsonClassUtil.ToInteger(jValue);
					break;
				case "rank":
					this.rank = JsonClassUtil.ToInteger(jValue);
					break;
				}
			}
			// True only signals that json was non-null, not that either field was found.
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
			// Any exception while building the object makes this return null, and Store then
			// returns null as well.
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("igbsn", this.igbsn);
				json.Add("rank", this.rank);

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
			if (value is GuildBattleSeasonReward)
				return this.CopyFrom((GuildBattleSeasonReward)value);
			return false;
		}

		public bool CopyFrom(GuildBattleSeasonReward value)
		{
			if (value == null)
				return false;

			this.igbsn = value.igbsn;
			this.rank = value.rank;
			return true;
		}

		#endregion
	} // class
} // namespace
