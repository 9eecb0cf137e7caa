/*
 * Holds one record of three integers, keyed by igbcsn, and converts it to and from JSON. Parse
 * feeds text or a JObject into Load, which matches property names to fields. ToJObject and Store
 * write the same three names back. InfoGuildBattleComboMap keys instances by igbcsn and merges
 * them through CopyFrom.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;


namespace Info
{
	[Serializable]
	public class InfoGuildBattleCombo : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoGuildBattleCombo";

		/// <summary>
		/// Primary key returned by GetPK1 and used as the dictionary key in
		/// InfoGuildBattleComboMap.
		/// </summary>
		public int igbcsn;
		public int member_cnt;
		public int atk_add_ratio;


		public InfoGuildBattleCombo()
		{
			Clear();
		}

		public InfoGuildBattleCombo(int igbcsn, int member_cnt, int atk_add_ratio)
		{
			this.igbcsn = igbcsn;
			this.member_cnt = member_cnt;
			this.atk_add_ratio = atk_add_ratio;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Null-tolerant accessors: a null instance reads as 0 for each of the three fields.
		/// </summary>
		public static int Get_igbcsn(InfoGuildBattleCombo value)
		{
			return value != null ? value.igbcsn : 0;
		}


		public static int Get_member_cnt(InfoGuildBattleCombo value)
		{
			return value != null ? value.member_cnt : 0;
		}


		public static int Get_atk_add_ratio(InfoGuildBattleCombo value)
		{
			return value != null ? value.atk_add_ratio : 0;
		}



		/// <summary>
		/// Empty text or the literal text null gives null. Any other text gives an instance, even
		/// if its JSON failed to parse and every field is still 0.
		/// </summary>
		public static InfoGuildBattleCombo Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText))
			{
				return null;
			}
			if (jsonText == "null")
			{
				return null;
			}

			InfoGuildBattleCombo guildBattleCombo = new InfoGuildBattleCombo();
			guildBattleCombo.Load(jsonText);
			return guildBattleCombo;
		}

		public static InfoGuildBattleCombo Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}

			InfoGuildBattleCombo guildBattleCombo = new InfoGuildBattleCombo();
			guildBattleCombo.Load(json);
			return guildBattleCombo;
		}


		private static Dictionary<string, int> fieldOrder;
		public void Clear()
		{
			this.igbcsn = 0;
			this.member_cnt = 0;
			this.atk_add_ratio = 0;
		}

		public int GetPK1()
		{
			return this.igbcsn;
		}

		/// <summary>
		/// Malformed JSON is logged as a warning, then passed on as null to Load(JObject), which
		/// logs again and returns false.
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
		/// Only the three known names are copied. Absent ones keep their current values and unknown
		/// ones are skipped, so the result is true for any non-null object.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("InfoGuildBattleCombo.Load : Cannot load JObject(null)!");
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

					case "igbcsn":
					{
						this.igbcsn = JsonClassUtil.ToInteger(value);
						break;
					}

					case "member_cnt":
					{
						this.member_cnt = JsonClassUtil.ToInteger(value);
						break;
					}

					case "atk_add_ratio":
					{
						this.atk_add_ratio = JsonClassUtil.ToInteger(value);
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
		/// On any exception the result is null, and Store then returns a null string.
		/// </summary>
		public JObject ToJObject()
		{
			JObject result = null;
			try
			{
				JObject jObject = new JObject();

				jObject.Add("igbcsn", this.igbcsn);

				jObject.Add("member_cnt", this.member_cnt);

				jObject.Add("atk_add_ratio", this.atk_add_ratio);
				result = jObject;
			}
			catch
			{
				result = null;
			}
			return result;
		}

		public bool CopyFrom(object value)
		{
			if (value is InfoGuildBattleCombo)
			{
				return this.CopyFrom((InfoGuildBattleCombo)value);
			}
			return false;
		}

		/// <summary>
		/// Copies all three fields, key included; a null source returns false and changes nothing.
		/// </summary>
		public bool CopyFrom(InfoGuildBattleCombo value)
		{
			if (value == null)
			{
				return false;
			}

			this.igbcsn = value.igbcsn;

			this.member_cnt = value.member_cnt;

			this.atk_add_ratio = value.atk_add_ratio;
			return true;
		}
	}

}
