/*
 * Holds one record keyed by igbessn, with two text fields (is_win and msg) and two integers, and
 * converts it to and from JSON. Parsing runs Parse → Load(string) → Load(JObject), which matches
 * property names to fields, and ToJObject and Store write the same five names back. The GetSource_
 * methods build strings that name a text field together with its record.
 * InfoGuildBattleEndScriptMap keys instances by igbessn and merges them with CopyFrom.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;


namespace Info
{
	[Serializable]
	public class InfoGuildBattleEndScript : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoGuildBattleEndScript";

		public int igbessn;
		/// <summary>
		/// Kept as the string read through JsonClassUtil.ToString, not converted to a bool.
		/// </summary>
		public string is_win;
		public int enemy_guardian_step;
		public int ratio;
		public string msg;


		public InfoGuildBattleEndScript()
		{
			Clear();
		}

		public InfoGuildBattleEndScript(int igbessn, string is_win, int enemy_guardian_step, int ratio, string msg)
		{
			this.igbessn = igbessn;
			this.is_win = is_win;
			this.enemy_guardian_step = enemy_guardian_step;
			this.ratio = ratio;
			this.msg = msg;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		public static int Get_igbessn(InfoGuildBattleEndScript value)
		{
			return value != null ? value.igbessn : 0;
		}


		/// <summary>
		/// Null-tolerant accessors: a null instance reads as null for the string fields and 0 for
		/// the integer fields.
		/// </summary>
		public static string Get_is_win(InfoGuildBattleEndScript value)
		{
			return value != null ? value.is_win : null;
		}

		/// <summary>
		/// With igbessn 3 this yields "InfoGuildBattleEndScript.is_win.igbessn=3"; GetSource_msg
		/// follows the same pattern for msg.
		/// </summary>
		public string GetSource_is_win()
		{
			string text = this.GetClassName() + ".is_win";
			text = text + ".igbessn=" + this.GetPK1().ToString();
			return text;
		}

		public static int Get_enemy_guardian_step(InfoGuildBattleEndScript value)
		{
			return value != null ? value.enemy_guardian_step : 0;
		}


		public static int Get_ratio(InfoGuildBattleEndScript value)
		{
			return value != null ? value.ratio : 0;
		}


		public static string Get_msg(InfoGuildBattleEndScript value)
		{
			return value != null ? value.msg : null;
		}

		public string GetSource_msg()
		{
			string text = this.GetClassName() + ".msg";
			text = text + ".igbessn=" + this.GetPK1().ToString();
			return text;
		}



		/// <summary>
		/// Empty text or the literal text null gives null. Any other text gives an instance even
		/// when loading fails, with its fields still at their Clear() values.
		/// </summary>
		public static InfoGuildBattleEndScript Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText))
			{
				return null;
			}
			if (jsonText == "null")
			{
				return null;
			}

			InfoGuildBattleEndScript guildBattleEndScript = new InfoGuildBattleEndScript();
			guildBattleEndScript.Load(jsonText);
			return guildBattleEndScript;
		}

		public static InfoGuildBattleEndScript Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}

			InfoGuildBattleEndScript guildBattleEndScript = new InfoGuildBattleEndScript();
			guildBattleEndScript.Load(json);
			return guildBattleEndScript;
		}


		private static Dictionary<string, int> fieldOrder;
		public void Clear()
		{
			this.igbessn = 0;
			this.is_win = null;
			this.enemy_guardian_step = 0;
			this.ratio = 0;
			this.msg = null;
		}

		public int GetPK1()
		{
			return this.igbessn;
		}

		/// <summary>
		/// Parse errors are logged as warnings, and the null JObject that results then makes
		/// Load(JObject) warn again and return false.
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
		/// Copies the five known properties in document order. Missing properties leave their
		/// fields as they were, and unknown names are ignored. Any non-null object returns true.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("InfoGuildBattleEndScript.Load : Cannot load JObject(null)!");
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

					case "igbessn":
					{
						this.igbessn = JsonClassUtil.ToInteger(value);
						break;
					}

					case "is_win":
					{
						this.is_win = JsonClassUtil.ToString(value);
						break;
					}

					case "enemy_guardian_step":
					{
						this.enemy_guardian_step = JsonClassUtil.ToInteger(value);
						break;
					}

					case "ratio":
					{
						this.ratio = JsonClassUtil.ToInteger(value);
						break;
					}

					case "msg":
					{
						this.msg = JsonClassUtil.ToString(value);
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
		/// Writes the five fields under the names Load reads; an exception while building gives
		/// null, which Store passes on as a null string.
		/// </summary>
		public JObject ToJObject()
		{
			JObject result = null;
			try
			{
				JObject jObject = new JObject();

				jObject.Add("igbessn", this.igbessn);

				jObject.Add("is_win", this.is_win);

				jObject.Add("enemy_guardian_step", this.enemy_guardian_step);

				jObject.Add("ratio", this.ratio);

				jObject.Add("msg", this.msg);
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
			if (value is InfoGuildBattleEndScript)
			{
				return this.CopyFrom((InfoGuildBattleEndScript)value);
			}
			return false;
		}

		/// <summary>
		/// Copies all five fields, including the key igbessn. A null source returns false with
		/// nothing changed.
		/// </summary>
		public bool CopyFrom(InfoGuildBattleEndScript value)
		{
			if (value == null)
			{
				return false;
			}

			this.igbessn = value.igbessn;

			this.is_win = value.is_win;

			this.enemy_guardian_step = value.enemy_guardian_step;

			this.ratio = value.ratio;

			this.msg = value.msg;
			return true;
		}
	}

}
