/*
 * Represents one row of nine integer fields whose key is cnt, with JSON conversion both ways
 * through Newtonsoft. Load(string) parses incoming text into a JObject, and Load(JObject) then
 * assigns each recognised property through JsonClassUtil.ToInteger and ignores the rest. ToJObject
 * builds an object with all nine properties, and Store formats it as text. Parse begins from a
 * zeroed instance, whereas Load on an existing instance overwrites only the fields present in the
 * input.
 */
namespace Info
{
	using System;
	using UnityEngine;

	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	/// <summary>
	/// InfoGuildLogin
	/// </summary>
	[Serializable]
	public class InfoGuildLogin : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoGuildLogin";

		public int cnt;
		public int icsn;
		public int icsn_lv;
		public int icsn_rank;
		public int icsn_skill_lv;
		public int iisn;
		public int iisn_cnt;
		public int reward_gold;
		public int reward_cash;

		/// <summary>
		/// Begins with all nine fields at 0.
		/// </summary>
		public InfoGuildLogin() : base()
		{
			Clear();
		}

		public InfoGuildLogin(int cnt, int icsn, int icsn_lv, int icsn_rank, int icsn_skill_lv, int iisn, int iisn_cnt, int reward_gold, int reward_cash) : base()
		{
			this.cnt = cnt;
			this.icsn = icsn;
			this.icsn_lv = icsn_lv;
			this.icsn_rank = icsn_rank;
			this.icsn_skill_lv = icsn_skill_lv;
			this.iisn = iisn;
			this.iisn_cnt = iisn_cnt;
			this.reward_gold = reward_gold;
			this.reward_cash = reward_cash;
		}

		public string GetClassName() { return ClassName; }
		/// <summary>
		/// For a null row each getter yields 0, the same as an unset field, so the result alone
		/// cannot tell the two cases apart.
		/// </summary>
		public static int Get_cnt(InfoGuildLogin value) { return (value == null) ? 0 : value.cnt; }
		public static int Get_icsn(InfoGuildLogin value) { return (value == null) ? 0 : value.icsn; }
		public static int Get_icsn_lv(InfoGuildLogin value) { return (value == null) ? 0 : value.icsn_lv; }
		public static int Get_icsn_rank(InfoGuildLogin value) { return (value == null) ? 0 : value.icsn_rank; }
		public static int Get_icsn_skill_lv(InfoGuildLogin value) { return (value == null) ? 0 : value.icsn_skill_lv; }
		public static int Get_iisn(InfoGuildLogin value) { return (value == null) ? 0 : value.iisn; }
		public static int Get_iisn_cnt(InfoGuildLogin value) { return (value == null) ? 0 : value.iisn_cnt; }
		public static int Get_reward_gold(InfoGuildLogin value) { return (value == null) ? 0 : value.reward_gold; }
		public static int Get_reward_cash(InfoGuildLogin value) { return (value == null) ? 0 : value.reward_cash; }

		public static InfoGuildLogin Parse(string jsonText)
		{
			// Null, empty and "null" text return null; other text returns an instance even if Load
			// rejected it.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			InfoGuildLogin value = new InfoGuildLogin();
			value.Load(jsonText);
			return value;
		}

		public static InfoGuildLogin Parse(JObject json)
		{
			if (json == null)
				return null;

			InfoGuildLogin value = new InfoGuildLogin();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			this.cnt = 0;
			this.icsn = 0;
			this.icsn_lv = 0;
			this.icsn_rank = 0;
			this.icsn_skill_lv = 0;
			this.iisn = 0;
			this.iisn_cnt = 0;
			this.reward_gold = 0;
			this.reward_cash = 0;
		}

		/// <summary>
		/// The row's key is cnt, which the map also indexes by.
		/// </summary>
		public int GetPK1()
		{
			return this.cnt;
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;

			try
			{
				// On a parse exception only a warning is written; json stays null and
				// Load(JObject) then returns false.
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
				Debug.LogWarning("InfoGuildLogin.Load : Cannot load JObject(null)!");
				return false;
			}

			// Example: {"cnt":7,"reward_gold":500,"extra":1} sets cnt to 7 and reward_gold to 500,
			// skips extra, and leaves the other seven fields as they were.
			for (var itr = json.First; itr != null; itr = itr.Next)
			{
				if (itr is JProperty)
				{
					JProperty prop = itr as JProperty;

					string key = prop.Name;
					JToken val = prop.Value;

					switch (key)
					{
						case "cnt": { this.cnt = JsonClassUtil.ToInteger(val); } break;
						case "icsn": { this.icsn = JsonClassUtil.ToInteger(val); } break;
						case "icsn_lv": { this.icsn_lv = JsonClassUtil.ToInteger(val); } break;
						case "icsn_rank": { this.icsn_rank = JsonClassUtil.ToInteger(val); } break;
						case "icsn_skill_lv": { this.icsn_skill_lv = JsonClassUtil.ToInteger(val); } break;
						case "iisn": { this.iisn = JsonClassUtil.ToInteger(val); } break;
						case "iisn_cnt": { this.iisn_cnt = JsonClassUtil.ToInteger(val); } break;
						case "reward_gold": { this.reward_gold = JsonClassUtil.ToInteger(val); } break;
						case "reward_cash": { this.reward_cash = JsonClassUtil.ToInteger(val); } break;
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

			JObject json = this.ToJObject();
			if (json != null) jsonText = json.ToString(formatting);
			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;

			// With Formatting.None, Store of the row above yields one line listing all nine keys
			// in the order added here, the unset ones as 0.
			try
			{
				json = new JObject();
				json.Add("cnt", this.cnt);
				json.Add("icsn", this.icsn);
				json.Add("icsn_lv", this.icsn_lv);
				json.Add("icsn_rank", this.icsn_rank);
				json.Add("icsn_skill_lv", this.icsn_skill_lv);
				json.Add("iisn", this.iisn);
				json.Add("iisn_cnt", this.iisn_cnt);
				json.Add("reward_gold", this.reward_gold);
				json.Add("reward_cash", this.reward_cash);
			}
			catch
			{
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is InfoGuildLogin)
				return CopyFrom((InfoGuildLogin)value);
			return false;
		}

		/// <summary>
		/// Every field including cnt is overwritten, so the instance takes over the source's key; a
		/// null source returns false with nothing changed.
		/// </summary>
		public bool CopyFrom(InfoGuildLogin value)
		{
			if (value == null)
				return false;

			this.cnt = value.cnt;
			this.icsn = value.icsn;
			this.icsn_lv = value.icsn_lv;
			this.icsn_rank = value.icsn_rank;
			this.icsn_skill_lv = value.icsn_skill_lv;
			this.iisn = value.iisn;
			this.iisn_cnt = value.iisn_cnt;
			this.reward_gold = value.reward_gold;
			this.reward_cash = value.reward_cash;

			return true;
		}
	}
}
