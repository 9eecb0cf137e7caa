/*
 * Holds one roulette detail row and converts it to and from JSON, with a map that stores rows
 * under a pair of keys, irsn and then irdsn. Many rows can share one irsn and are told apart by
 * irdsn, which GetPK2 returns. The map's Load accepts array or object JSON, parses each element
 * through InfoRouletteDetail.Parse, and assigns it at this[irsn][irdsn]. CopyFrom on the map
 * merges by both keys, updating matching rows in place and inserting others. Store writes all rows
 * back as one flat JSON array.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info
{
	/// <summary>
	/// One detail row; its identity is the pair irsn (GetPK1) and irdsn (GetPK2), not either key
	/// alone.
	/// </summary>
	[Serializable]
	public class InfoRouletteDetail : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoRouletteDetail";

		public int irsn;
		public int irdsn;
		/// <summary>
		/// sort is only loaded, copied and written here; nothing in this file orders rows by it.
		/// </summary>
		public int sort;
		/// <summary>
		/// The icsn group and the iisn pair are separate int fields; Load fills each on its own, so
		/// a row may carry any mix of them.
		/// </summary>
		public int icsn;
		public int icsn_lv;
		public int icsn_rank;
		public int icsn_skill_lv;
		public int iisn;
		public int iisn_cnt;
		/// <summary>
		/// Reward amounts are plain ints read through ToInteger with no sign or range check.
		/// </summary>
		public int reward_gold;
		public int reward_cash;

		public InfoRouletteDetail()
		{
			this.Clear();
		}

		public InfoRouletteDetail(int irsn, int irdsn, int sort, int icsn, int icsn_lv, int icsn_rank, int icsn_skill_lv, int iisn, int iisn_cnt, int reward_gold, int reward_cash)
		{
			this.irsn = irsn;
			this.irdsn = irdsn;
			this.sort = sort;
			this.icsn = icsn;
			this.icsn_lv = icsn_lv;
			this.icsn_rank = icsn_rank;
			this.icsn_skill_lv = icsn_skill_lv;
			this.iisn = iisn;
			this.iisn_cnt = iisn_cnt;
			this.reward_gold = reward_gold;
			this.reward_cash = reward_cash;
		}

		#region Public Function

		public String GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Each getter returns 0 when the row is null, which matches the value a cleared row holds.
		/// </summary>
		public static int Get_irsn(InfoRouletteDetail value)
		{
			return (value != null ? value.irsn : 0);
		}
		public static int Get_irdsn(InfoRouletteDetail value)
		{
			return (value != null ? value.irdsn : 0);
		}
		public static int Get_sort(InfoRouletteDetail value)
		{
			return (value != null ? value.sort : 0);
		}
		public static int Get_icsn(InfoRouletteDetail value)
		{
			return (value != null ? value.icsn : 0);
		}
		public static int Get_icsn_lv(InfoRouletteDetail value)
		{
			return (value != null ? value.icsn_lv : 0);
		}
		public static int Get_icsn_rank(InfoRouletteDetail value)
		{
			return (value != null ? value.icsn_rank : 0);
		}
		public static int Get_icsn_skill_lv(InfoRouletteDetail value)
		{
			return (value != null ? value.icsn_skill_lv : 0);
		}
		public static int Get_iisn(InfoRouletteDetail value)
		{
			return (value != null ? value.iisn : 0);
		}
		public static int Get_iisn_cnt(InfoRouletteDetail value)
		{
			return (value != null ? value.iisn_cnt : 0);
		}
		public static int Get_reward_gold(InfoRouletteDetail value)
		{
			return (value != null ? value.reward_gold : 0);
		}
		public static int Get_reward_cash(InfoRouletteDetail value)
		{
			return (value != null ? value.reward_cash : 0);
		}

		/// <summary>
		/// Returns null only for null, empty or "null" text; a failed Load still returns an
		/// instance with all eleven fields at 0.
		/// </summary>
		public static InfoRouletteDetail Parse(string jsonText)
		{
			if (String.IsNullOrEmpty(jsonText) == true || jsonText == "null")
			{
				return null;
			}

			InfoRouletteDetail o = new InfoRouletteDetail();
			o.Load(jsonText);

			return o;
		}

		public static InfoRouletteDetail Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}

			InfoRouletteDetail o = new InfoRouletteDetail();
			o.Load(json);

			return o;
		}

		public void Clear()
		{
			this.irsn = 0;
			this.irdsn = 0;
			this.sort = 0;
			this.icsn = 0;
			this.icsn_lv = 0;
			this.icsn_rank = 0;
			this.icsn_skill_lv = 0;
			this.iisn = 0;
			this.iisn_cnt = 0;
			this.reward_gold = 0;
			this.reward_cash = 0;
		}

		public int GetPK1()
		{
			return this.irsn;
		}

		/// <summary>
		/// Second key, used with GetPK1's irsn to place the row in the two-level map.
		/// </summary>
		public int GetPK2()
		{
			return this.irdsn;
		}

		/// <summary>
		/// A parse failure is logged, json stays null, and the JObject overload then logs its own
		/// warning and returns false.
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
		/// Missing properties keep current values and unknown names are skipped, so a partial JSON
		/// object patches rather than replaces the row.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("InfoRouletteDetail.Load : Cannot load JObject(null)!");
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
					case "irdsn" : this.irdsn = JsonClassUtil.ToInteger(valueToken); break;
					case "sort" : this.sort = JsonClassUtil.ToInteger(valueToken); break;
					case "icsn" : this.icsn = JsonClassUtil.ToInteger(valueToken); break;
					case "icsn_lv" : this.icsn_lv = JsonClassUtil.ToInteger(valueToken); break;
					case "icsn_rank" : this.icsn_rank = JsonClassUtil.ToInteger(valueToken); break;
					case "icsn_skill_lv" : this.icsn_skill_lv = JsonClassUtil.ToInteger(valueToken); break;
					case "iisn" : this.iisn = JsonClassUtil.ToInteger(valueToken); break;
					case "iisn_cnt" : this.iisn_cnt = JsonClassUtil.ToInteger(valueToken); break;
					case "reward_gold" : this.reward_gold = JsonClassUtil.ToInteger(valueToken); break;
					case "reward_cash" : this.reward_cash = JsonClassUtil.ToInteger(valueToken); break;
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
		/// Writes the same eleven names Load reads, so Store output loads back to equal values.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;

			try
			{
				json = new JObject();

				json.Add("irsn", irsn);
				json.Add("irdsn", irdsn);
				json.Add("sort", sort);
				json.Add("icsn", icsn);
				json.Add("icsn_lv", icsn_lv);
				json.Add("icsn_rank", icsn_rank);
				json.Add("icsn_skill_lv", icsn_skill_lv);
				json.Add("iisn", iisn);
				json.Add("iisn_cnt", iisn_cnt);
				json.Add("reward_gold", reward_gold);
				json.Add("reward_cash", reward_cash);

			}
			catch
			{
				return null;
			}

			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is InfoRouletteDetail)
				return CopyFrom((InfoRouletteDetail)value);

			return false;
		}

		/// <summary>
		/// Both key fields are copied as well, so a row copied outside the map can move to a
		/// different key pair.
		/// </summary>
		public bool CopyFrom(InfoRouletteDetail value)
		{
			if (value == null)
				return false;

			this.irsn = value.irsn;
			this.irdsn = value.irdsn;
			this.sort = value.sort;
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

		#endregion
	}

	/// <summary>
	/// Two-key map: the outer key is irsn and the inner key is irdsn.
	/// </summary>
	public class InfoRouletteDetailMap : MultiKeyDictionary<int, int, InfoRouletteDetail>, IJsonClassMap, IJsonClassMap<InfoRouletteDetail>
	{
		public InfoRouletteDetailMap()
		{
		}

		#region Public Function

		/// <summary>
		/// Returns false for empty or unparseable text, or JSON that is neither an array nor an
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
					// Non-object elements become null via the as cast and are skipped.
					InfoRouletteDetail o = InfoRouletteDetail.Parse(t as JObject);

					if (o)
					{
						// Rows that differ only in irdsn are kept side by side; rows equal in both
						// keys end with the later one assigned.
						this[o.irsn][o.irdsn] = o;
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
				// Outer property names play no part in keying; each row is placed by its own irsn
				// and irdsn.
				IEnumerable<JProperty> vs = jObject.Values<JProperty>();
				foreach (JProperty t in vs)
				{
					JToken e = t.Value;

					InfoRouletteDetail o = InfoRouletteDetail.Parse(e as JObject);

					if (o)
					{
						this[o.irsn][o.irdsn] = o;
					}
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		public bool CopyFrom(InfoRouletteDetailMap map)
		{
			if (map == null)
				return false;

			foreach (InfoRouletteDetail e in map.CastValues())
			{
				if (e == null)
					continue;

				// Lookup needs both keys; a row matching only irsn is treated as new.
				InfoRouletteDetail o = this[e.irsn][e.irdsn];

				if (o == null)
				{
					// The source instance itself is stored, not a copy, so both maps share it.
					this[e.irsn][e.irdsn] = e;
				}
				else
				{
					// In-place update keeps existing references to this map's row valid; rows only
					// in this map are kept.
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
			// Rows from every irsn group go into one flat array; reloading it rebuilds the groups
			// from each row's keys.
			JArray json = new JArray();

			InfoRouletteDetail[] vs = this.ToValueArray();

			foreach (InfoRouletteDetail t in vs)
			{
				json.Add(t.ToJObject());
			}

			return json;
		}

		#endregion

		#region Base Function

		public override string ToString()
		{
			return string.Format("InfoRouletteDetail[{0}]", Count);
		}

		#endregion

		#region Interface Function

		InfoRouletteDetail[] IJsonClassMap<InfoRouletteDetail>.ToValueArray()
		{
			return this.ToValueArray();
		}

		#endregion
	}
}
