/*
 * Holds one record of twenty-one integer fields and converts it to and from Newtonsoft JSON, while
 * InfoGuildBattleSeasonRewardMap collects many such records under a three-part key. Loading goes
 * from a JSON string through JObject parsing into Load(JObject), which assigns only the property
 * names it recognises. The map's Load methods turn each element into a record with Parse(JObject)
 * and store it at [igbsrsn][rank_min][rank_max]. Storing runs the other way: ToJObject writes
 * every field under its own name, and the map's ToJArray wraps those objects in an array, which is
 * the shape Load(JArray) reads back. CopyFrom on both types merges field by field or entry by
 * entry rather than replacing.
 */
using Newtonsoft.Json.Linq;
using System;

using UnityEngine;

namespace Info
{
	/// <summary>
	/// Every field is a public int, so a default or cleared instance holds zero everywhere. Zero is
	/// also what the static Get_ helpers return for a null instance, so those helpers cannot tell a
	/// null record from an all-zero one.
	/// </summary>
	[System.Serializable]
	public class InfoGuildBattleSeasonReward : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoGuildBattleSeasonReward";

		/// <summary>
		/// This is the first key part (GetPK1) and is stored and read under the JSON name igbsrsn.
		/// </summary>
		public int igbsrsn;             // 기본 키
		/// <summary>
		/// rank_min and rank_max are the second and third key parts. Two records that share igbsrsn
		/// but differ in either of them go to separate map slots.
		/// </summary>
		public int rank_min;
		public int rank_max;
		public int reward_gold;
		public int reward_cash;
		/// <summary>
		/// The iisn and icsn fields come in numbered pairs with their _cnt partners. Each method
		/// below handles them in the same order, so adding a pair means changing the constructor,
		/// Clear, Load, ToJObject and CopyFrom together.
		/// </summary>
		public int iisn1;
		public int iisn_cnt1;
		public int iisn2;
		public int iisn_cnt2;
		public int iisn3;
		public int iisn_cnt3;
		public int icsn1;
		public int icsn_cnt1;
		public int icsn2;
		public int icsn_cnt2;
		public int icsn3;
		public int icsn_cnt3;
		public int icsn4;
		public int icsn_cnt4;
		public int icsn5;
		public int icsn_cnt5;


		/// <summary>
		/// Clear runs first so every field is zero. Load only overwrites properties present in the
		/// JSON, so any that are absent stay zero.
		/// </summary>
		public InfoGuildBattleSeasonReward()
		{
			Clear();
		}

		/// <summary>
		/// Arguments are assigned in declaration order. All twenty-one are ints, so two swapped
		/// arguments still compile, and callers must match this order exactly.
		/// </summary>
		public InfoGuildBattleSeasonReward(int igbsrsn, int rank_min, int rank_max, int reward_gold, int reward_cash, int iisn1, int iisn_cnt1, int iisn2, int iisn_cnt2, int iisn3, int iisn_cnt3, int icsn1, int icsn_cnt1, int icsn2, int icsn_cnt2, int icsn3, int icsn_cnt3, int icsn4, int icsn_cnt4, int icsn5, int icsn_cnt5)
		{
			this.igbsrsn = igbsrsn;
			this.rank_min = rank_min;
			this.rank_max = rank_max;
			this.reward_gold = reward_gold;
			this.reward_cash = reward_cash;
			this.iisn1 = iisn1;
			this.iisn_cnt1 = iisn_cnt1;
			this.iisn2 = iisn2;
			this.iisn_cnt2 = iisn_cnt2;
			this.iisn3 = iisn3;
			this.iisn_cnt3 = iisn_cnt3;
			this.icsn1 = icsn1;
			this.icsn_cnt1 = icsn_cnt1;
			this.icsn2 = icsn2;
			this.icsn_cnt2 = icsn_cnt2;
			this.icsn3 = icsn3;
			this.icsn_cnt3 = icsn_cnt3;
			this.icsn4 = icsn4;
			this.icsn_cnt4 = icsn_cnt4;
			this.icsn5 = icsn5;
			this.icsn_cnt5 = icsn_cnt5;
		}

		////////////////////////////////////////////////////////////////////////////////////
		//名称
		////////////////////////////////////////////////////////////////////////////////////
		#region member method

		public string GetClassName()
		{
			return InfoGuildBattleSeasonReward.ClassName;
		}

		/// <summary>
		/// These readers tolerate null: each returns the field, or 0 when value is null. For
		/// example, Get_rank_max(null) gives 0.
		/// </summary>
		public static int Get_igbsrsn(InfoGuildBattleSeasonReward value) { return value != null ? value.igbsrsn : 0; }
		public static int Get_rank_min(InfoGuildBattleSeasonReward value) { return value != null ? value.rank_min : 0; }
		public static int Get_rank_max(InfoGuildBattleSeasonReward value) { return value != null ? value.rank_max : 0; }
		public static int Get_reward_gold(InfoGuildBattleSeasonReward value) { return value != null ? value.reward_gold : 0; }
		public static int Get_reward_cash(InfoGuildBattleSeasonReward value) { return value != null ? value.reward_cash : 0; }
		public static int Get_iisn1(InfoGuildBattleSeasonReward value) { return value != null ? value.iisn1 : 0; }
		public static int Get_iisn_cnt1(InfoGuildBattleSeasonReward value) { return value != null ? value.iisn_cnt1 : 0; }
		public static int Get_iisn2(InfoGuildBattleSeasonReward value) { return value != null ? value.iisn2 : 0; }
		public static int Get_iisn_cnt2(InfoGuildBattleSeasonReward value) { return value != null ? value.iisn_cnt2 : 0; }
		public static int Get_iisn3(InfoGuildBattleSeasonReward value) { return value != null ? value.iisn3 : 0; }
		public static int Get_iisn_cnt3(InfoGuildBattleSeasonReward value) { return value != null ? value.iisn_cnt3 : 0; }
		public static int Get_icsn1(InfoGuildBattleSeasonReward value) { return value != null ? value.icsn1 : 0; }
		public static int Get_icsn_cnt1(InfoGuildBattleSeasonReward value) { return value != null ? value.icsn_cnt1 : 0; }
		public static int Get_icsn2(InfoGuildBattleSeasonReward value) { return value != null ? value.icsn2 : 0; }
		public static int Get_icsn_cnt2(InfoGuildBattleSeasonReward value) { return value != null ? value.icsn_cnt2 : 0; }
		public static int Get_icsn3(InfoGuildBattleSeasonReward value) { return value != null ? value.icsn3 : 0; }
		public static int Get_icsn_cnt3(InfoGuildBattleSeasonReward value) { return value != null ? value.icsn_cnt3 : 0; }
		public static int Get_icsn4(InfoGuildBattleSeasonReward value) { return value != null ? value.icsn4 : 0; }
		public static int Get_icsn_cnt4(InfoGuildBattleSeasonReward value) { return value != null ? value.icsn_cnt4 : 0; }
		public static int Get_icsn5(InfoGuildBattleSeasonReward value) { return value != null ? value.icsn5 : 0; }
		public static int Get_icsn_cnt5(InfoGuildBattleSeasonReward value) { return value != null ? value.icsn_cnt5 : 0; }

		////////////////////////////////////////////////////////////////////////////////////
		//载入 储存
		////////////////////////////////////////////////////////////////////////////////////

		/** 文字列(JOSN格式) 变换 **/
		public static InfoGuildBattleSeasonReward Parse(string jsonText)
		{
			// The literal text "null" is treated like an empty string, so a serialized null comes
			// back as a null reference.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}

			// The bool from Load is not checked. Text that fails to parse still yields a non-null
			// instance with every field zero, after Load has logged its warnings.
			InfoGuildBattleSeasonReward ret = new InfoGuildBattleSeasonReward();
			ret.Load(jsonText);
			return ret;
		}

		/** Json变换 **/
		public static InfoGuildBattleSeasonReward Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}

			// Load's result is ignored here too, so any non-null JObject produces an instance,
			// even one with no known properties.
			InfoGuildBattleSeasonReward ret = new InfoGuildBattleSeasonReward();
			ret.Load(json);
			return ret;
		}

		/** 初始化 **/
		public void Clear()
		{
			this.igbsrsn = 0;
			this.rank_min = 0;
			this.rank_max = 0;
			this.reward_gold = 0;
			this.reward_cash = 0;
			this.iisn1 = 0;
			this.iisn_cnt1 = 0;
			this.iisn2 = 0;
			this.iisn_cnt2 = 0;
			this.iisn3 = 0;
			this.iisn_cnt3 = 0;
			this.icsn1 = 0;
			this.icsn_cnt1 = 0;
			this.icsn2 = 0;
			this.icsn_cnt2 = 0;
			this.icsn3 = 0;
			this.icsn_cnt3 = 0;
			this.icsn4 = 0;
			this.icsn_cnt4 = 0;
			this.icsn5 = 0;
			this.icsn_cnt5 = 0;
		}
		#endregion

		////////////////////////////////////////////////////////////////////////////////////
		// IJsonClass成员方法
		////////////////////////////////////////////////////////////////////////////////////
		#region member method

		/// <summary> PK 取得 1 </summary>
		public int GetPK1()
		{
			// The three PK getters return the key parts in the same order the map indexes by:
			// igbsrsn, rank_min, rank_max.
			return this.igbsrsn;
		}

		/// <summary> PK 取得 2 </summary>
		public int GetPK2()
		{
			return this.rank_min;
		}

		/// <summary> PK 取得 3 </summary>
		public int GetPK3()
		{
			return this.rank_max;
		}


		/// <summary> Json载入 </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}

			JObject json = null;

			// A parse failure is logged and swallowed, which leaves json null. The call below then
			// logs a second warning and returns false instead of throwing.
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				UnityEngine.Debug.LogWarning(ex.ToString());
			}

			return this.Load(json);
		}

		/// <summary> Json载入 </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("InfoGuildBattleSeasonReward.Load : Cannot load JObject(null)!");
				return false;
			}

			// This walks the object's direct children and skips any child that is not a JProperty.
			for (JToken item = json.First; item != null; item = item.Next)
			{
				if (item is JProperty)
				{
					JProperty jProperty = item as JProperty;
					string name = jProperty.Name;
					JToken value = jProperty.Value;

					// Names are matched case-sensitively, and unknown names have no effect. Fields
					// whose names are absent keep their current value, so calling Load on a
					// populated instance merges rather than resets.
					switch (name)
					{
						// Each value passes through JsonClassUtil.ToInteger, so that helper
						// decides what lands in the field for null or non-numeric tokens.
						case "igbsrsn": this.igbsrsn = JsonClassUtil.ToInteger(value); break;
						case "rank_min": this.rank_min = JsonClassUtil.ToInteger(value); break;
						case "rank_max": this.rank_max = JsonClassUtil.ToInteger(value); break;
						case "reward_gold": this.reward_gold = JsonClassUtil.ToInteger(value); break;
						case "reward_cash": this.reward_cash = JsonClassUtil.ToInteger(value); break;
						case "iisn1": this.iisn1 = JsonClassUtil.ToInteger(value); break;
						case "iisn_cnt1": this.iisn_cnt1 = JsonClassUtil.ToInteger(value); break;
						case "iisn2": this.iisn2 = JsonClassUtil.ToInteger(value); break;
						case "iisn_cnt2": this.iisn_cnt2 = JsonClassUtil.ToInteger(value); break;
						case "iisn3": this.iisn3 = JsonClassUtil.ToInteger(value); break;
						case "iisn_cnt3": this.iisn_cnt3 = JsonClassUtil.ToInteger(value); break;
						case "icsn1": this.icsn1 = JsonClassUtil.ToInteger(value); break;
						case "icsn_cnt1": this.icsn_cnt1 = JsonClassUtil.ToInteger(value); break;
						case "icsn2": this.icsn2 = JsonClassUtil.ToInteger(value); break;
						case "icsn_cnt2": this.icsn_cnt2 = JsonClassUtil.ToInteger(value); break;
						case "icsn3": this.icsn3 = JsonClassUtil.ToInteger(value); break;
						case "icsn_cnt3": this.icsn_cnt3 = JsonClassUtil.ToInteger(value); break;
						case "icsn4": this.icsn4 = JsonClassUtil.ToInteger(value); break;
						case "icsn_cnt4": this.icsn_cnt4 = JsonClassUtil.ToInteger(value); break;
						case "icsn5": this.icsn5 = JsonClassUtil.ToInteger(value); break;
						case "icsn_cnt5": this.icsn_cnt5 = JsonClassUtil.ToInteger(value); break;
					}
				}
			}

			return true;
		}

		/** Json储存 **/
		public string Store()
		{
			// This produces compact output with no indentation or line breaks.
			return Store(Newtonsoft.Json.Formatting.None);
		}

		/** Json储存 **/
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string json = null;

			JObject jObject = this.ToJObject();

			// ToJObject returns null only when building the object threw. In that case Store
			// returns null, not an empty string.
			if (jObject != null)
			{
				json = jObject.ToString(formatting);
			}

			return json;
		}

		/** Json变换 **/
		public JObject ToJObject()
		{
			JObject jObject = null;

			try
			{
				jObject = new JObject();

				// These property names must stay identical to the case labels in Load(JObject), or
				// a stored record will not read back into the same fields.
				jObject.Add("igbsrsn", this.igbsrsn);
				jObject.Add("rank_min", this.rank_min);
				jObject.Add("rank_max", this.rank_max);
				jObject.Add("reward_gold", this.reward_gold);
				jObject.Add("reward_cash", this.reward_cash);
				jObject.Add("iisn1", this.iisn1);
				jObject.Add("iisn_cnt1", this.iisn_cnt1);
				jObject.Add("iisn2", this.iisn2);
				jObject.Add("iisn_cnt2", this.iisn_cnt2);
				jObject.Add("iisn3", this.iisn3);
				jObject.Add("iisn_cnt3", this.iisn_cnt3);
				jObject.Add("icsn1", this.icsn1);
				jObject.Add("icsn_cnt1", this.icsn_cnt1);
				jObject.Add("icsn2", this.icsn2);
				jObject.Add("icsn_cnt2", this.icsn_cnt2);
				jObject.Add("icsn3", this.icsn3);
				jObject.Add("icsn_cnt3", this.icsn_cnt3);
				jObject.Add("icsn4", this.icsn4);
				jObject.Add("icsn_cnt4", this.icsn_cnt4);
				jObject.Add("icsn5", this.icsn5);
				jObject.Add("icsn_cnt5", this.icsn_cnt5);
			}
			catch
			{
				return null;
			}

			return jObject;
		}

		/** 复制 **/
		public bool CopyFrom(object value)
		{
			// Any other type, including null, returns false and leaves this instance untouched.
			if (value is InfoGuildBattleSeasonReward)
			{
				return this.CopyFrom((InfoGuildBattleSeasonReward)value);
			}

			return false;
		}

		/** 复制 **/
		public bool CopyFrom(InfoGuildBattleSeasonReward value)
		{
			// Every field is copied, key fields included, so afterwards GetPK1 to GetPK3 return
			// the source's keys.
			if (value == null)
			{
				return false;
			}

			this.igbsrsn = value.igbsrsn;
			this.rank_min = value.rank_min;
			this.rank_max = value.rank_max;
			this.reward_gold = value.reward_gold;
			this.reward_cash = value.reward_cash;
			this.iisn1 = value.iisn1;
			this.iisn_cnt1 = value.iisn_cnt1;
			this.iisn2 = value.iisn2;
			this.iisn_cnt2 = value.iisn_cnt2;
			this.iisn3 = value.iisn3;
			this.iisn_cnt3 = value.iisn_cnt3;
			this.icsn1 = value.icsn1;
			this.icsn_cnt1 = value.icsn_cnt1;
			this.icsn2 = value.icsn2;
			this.icsn_cnt2 = value.icsn_cnt2;
			this.icsn3 = value.icsn3;
			this.icsn_cnt3 = value.icsn_cnt3;
			this.icsn4 = value.icsn4;
			this.icsn_cnt4 = value.icsn_cnt4;
			this.icsn5 = value.icsn5;
			this.icsn_cnt5 = value.icsn_cnt5;

			return true;
		}
		#endregion
	}

	/// <summary>
	/// Entries are addressed as this[igbsrsn][rank_min][rank_max], the same order as GetPK1 to
	/// GetPK3.
	/// </summary>
	public class InfoGuildBattleSeasonRewardMap : MultiKeyDictionary<int, int, int, InfoGuildBattleSeasonReward>, IJsonClassMap, IJsonClassMap<InfoGuildBattleSeasonReward>
	{
		////////////////////////////////////////////////////////////////////////////////////
		//名称
		////////////////////////////////////////////////////////////////////////////////////
		#region member method

		/// <summary> 载入 </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}

			try
			{
				// JToken.Parse accepts either shape: an array of records, or an object whose
				// property values are records. Any other token, such as a bare number, falls
				// through to return false, and parse errors are swallowed without logging.
				JToken json = JToken.Parse(jsonText);

				if (json is JArray)
				{
					return this.Load(json as JArray);
				}
				else if (json is JObject)
				{
					return this.Load(json as JObject);
				}
			}
			catch
			{
			}

			return false;
		}

		/** 载入 **/
		public bool Load(JArray jArray)
		{
			// Loading adds to what the map already holds, because nothing is cleared first. An
			// exception ends the loop, and entries stored before it stay in the map.
			try
			{
				foreach (JToken item in jArray)
				{
					// An element that is not a JSON object becomes null through the as-cast, so
					// Parse returns null and the element is skipped.
					InfoGuildBattleSeasonReward cmd = InfoGuildBattleSeasonReward.Parse(item as JObject);

					// The truth test on cmd uses the conversion supplied by the NullCheck base.
					if (cmd)
					{
						// A record whose three key values match an earlier one is assigned to that
						// same slot.
						this[cmd.igbsrsn][cmd.rank_min][cmd.rank_max] = cmd;
					}
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/** 载入 **/
		public bool Load(JObject jObject)
		{
			try
			{
				// The outer object's property names are not used as keys. Each record is placed by
				// its own igbsrsn, rank_min and rank_max.
				foreach (JProperty jproperty in jObject.Values<JProperty>())
				{
					JToken item = jproperty.Value;
					InfoGuildBattleSeasonReward cmd = InfoGuildBattleSeasonReward.Parse(item as JObject);

					if (cmd)
					{
						this[cmd.igbsrsn][cmd.rank_min][cmd.rank_max] = cmd;
					}
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/** 复制 **/
		public bool CopyFrom(InfoGuildBattleSeasonRewardMap map)
		{
			if (map == null)
			{
				return false;
			}

			// This is a merge. Entries found only in this map stay. Matching entries are
			// overwritten field by field. New entries are stored as the same instances the source
			// map holds, so later edits through either map affect both.
			foreach (InfoGuildBattleSeasonReward item in map.CastValues())
			{
				if (item == null)
				{
					continue;
				}

				InfoGuildBattleSeasonReward value = this[item.igbsrsn][item.rank_min][item.rank_max];

				if (value == null)
				{
					this[item.igbsrsn][item.rank_min][item.rank_max] = item;
				}
				else
				{
					// Updating in place keeps the existing object, so references to it held
					// elsewhere see the new values.
					value.CopyFrom(item);
				}
			}

			return true;
		}

		/** Json储存 **/
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		/** Json储存 **/
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string json = null;

			JArray jArray = this.ToJArray();

			if (jArray != null)
			{
				json = jArray.ToString(formatting);
			}

			return json;
		}

		/** Json变换 **/
		public JArray ToJArray()
		{
			// This always returns an array, which is empty when the map has no entries; Store then
			// yields "[]".
			JArray jArray = new JArray();

			foreach (InfoGuildBattleSeasonReward item in this.ToValueArray())
			{
				// Each element is added as a nested object, so Load(JArray) can read it back.
				jArray.Add(item.ToJObject());
			}

			return jArray;
		}

		/** 字符串变换 **/
		public override string ToString()
		{
			// For example, a map with 12 entries formats as InfoGuildBattleSeasonReward[12].
			return string.Format("{0}[{1}]", "InfoGuildBattleSeasonReward", this.Count);
		}

		/// <summary>
		/// This explicit interface member forwards to the base collection's ToValueArray.
		/// </summary>
		InfoGuildBattleSeasonReward[] IJsonClassMap<InfoGuildBattleSeasonReward>.ToValueArray()
		{
			return this.ToValueArray();
		}
		#endregion
	}
}
