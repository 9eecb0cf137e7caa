/*
 * Holds one record made of an sn key, a tipText string and eight bool flags, and converts it to
 * and from JSON. Parse creates an instance, resets it with Clear and fills it through Load, which
 * reads the properties it recognizes and converts the flags with JsonClassUtil.ToBoolean.
 * ToJObject writes the flags back as "Y" or "N" strings, Store turns that object into text, and
 * CopyFrom copies every field from another instance. GetPK1 returns sn, the key InfoTipMap uses.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	[System.Serializable]
	public class InfoTip : NullCheck, IJsonClass, IJsonClassMapValue
	{
		#region Var
		public const		string		ClassName 				= "InfoTip";

		public				int			sn						= 0;
		public				string		tipText					= null;
		public				bool		mission					= false;
		public				bool		dungeon					= false;
		public				bool		idungeon				= false;
		public				bool		guild					= false;
		public				bool		pvp						= false;
		public				bool		win						= false;
		public				bool		lose					= false;
		public				bool		loading					= false;

		#endregion
		#region Method
		public InfoTip()
		{
			Clear();
		}

		/// <summary>
		/// Sets all ten fields directly, without calling Clear.
		/// </summary>
		public InfoTip(int sn, string tipText, bool mission, bool dungeon, bool idungeon, bool guild, bool pvp, bool win, bool lose, bool loading)
		{
			this.sn								= sn;
			this.tipText						= tipText;
			this.mission						= mission;
			this.dungeon						= dungeon;
			this.idungeon						= idungeon;
			this.guild							= guild;
			this.pvp							= pvp;
			this.win							= win;
			this.lose							= lose;
			this.loading						= loading;
		}

		public string GetClassName() { return ClassName; }

		public static int		Get_sn(InfoTip value)				{ return value == null ? 0 : value.sn;			}

		public static string	Get_tipText(InfoTip value)			{ return value == null ? null : value.tipText;	}

		/// <summary>
		/// Builds a label from the class name, the field and the key; for example, sn 12 gives
		/// "InfoTip.tipText.sn=12".
		/// </summary>
		public string GetSource_tipText()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(GetClassName());
			sb.Append(".tipText");
			sb.Append(".sn=");sb.Append(GetPK1());
			return sb.ToString();
		}

		/// <summary>
		/// Each flag getter returns false when the record is null, so a missing tip reads as having
		/// no flags set.
		/// </summary>
		public static bool		Get_mission(InfoTip value)			{ return value == null ? false : value.mission;	}

		public static bool		Get_dungeon(InfoTip value)			{ return value == null ? false : value.dungeon;	}

		public static bool		Get_idungeon(InfoTip value)			{ return value == null ? false : value.idungeon;}

		public static bool		Get_guild(InfoTip value)			{ return value == null ? false : value.guild;	}

		public static bool		Get_pvp(InfoTip value)				{ return value == null ? false : value.pvp;		}

		public static bool		Get_win(InfoTip value)				{ return value == null ? false : value.win;		}

		public static bool		Get_lose(InfoTip value)				{ return value == null ? false : value.lose;	}

		public static bool		Get_loading(InfoTip value)			{ return value == null ? false : value.loading;	}

		public static InfoTip Parse(string jsonText)
		{
			// Only null, empty or "null" text yields null. Any other text returns an instance,
			// which keeps Clear's defaults if Load fails.
			if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
				return null;
			InfoTip info = new InfoTip();
			info.Load(jsonText);
			return info;
		}

		public static InfoTip Parse(JObject json)
		{
			// A non-null object always yields an instance, whatever Load returns.
			if (json == null) return null;
			InfoTip info = new InfoTip();
			info.Load(json);
			return info;
		}

		public void Clear()
		{
			sn								= 0;
			tipText							= null;
			mission							= false;
			dungeon							= false;
			idungeon						= false;
			guild							= false;
			pvp								= false;
			win								= false;
			lose							= false;
			loading							= false;

		}

		public int GetPK1()
		{
			return sn;
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
				return false;
			JObject jObject = null;
			try {
				jObject = JObject.Parse(jsonText);
			} catch (Exception e) {
				// The error is only logged and jObject stays null, so Load(JObject) below warns
				// again and returns false. Text holding a JSON array also ends up here, since
				// JObject.Parse accepts only an object.
				Debug.LogWarning(e.ToString());
			}
			return Load(jObject);
		}

		public bool Load(JObject json)
		{
			if (json == null) {
				Debug.LogWarning("InfoTip.Load : Cannot load JObject(null)!");
				return false;
			}
			// Properties are read in order. Unknown names are skipped and absent ones keep their
			// current values, and the result is true even when nothing matched.
			for (JToken token = json.First; token != null; token = token.Next)
			{
				if (!(token is JProperty)) continue;
				JProperty property = token as JProperty;
				string key = property.Name;
				JToken val = property.Value;

				switch (key) {
				case "sn":				sn								= JsonClassUtil.ToInteger(val);							break;
				case "tipText":			tipText							= JsonClassUtil.ToString(val);							break;
				case "mission":			mission							= JsonClassUtil.ToBoolean(val);							break;
				case "dungeon":			dungeon							= JsonClassUtil.ToBoolean(val);							break;
				case "idungeon":		idungeon						= JsonClassUtil.ToBoolean(val);							break;
				case "guild":			guild							= JsonClassUtil.ToBoolean(val);							break;
				case "pvp":				pvp								= JsonClassUtil.ToBoolean(val);							break;
				case "win":				win								= JsonClassUtil.ToBoolean(val);							break;
				case "lose":			lose							= JsonClassUtil.ToBoolean(val);							break;
				case "loading":			loading							= JsonClassUtil.ToBoolean(val);							break;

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
			if ((object) json != null) jsonText = json.ToString(formatting);

			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			try {
				json = new JObject();
				json.Add("sn",							sn);
				json.Add("tipText",						tipText);
				// Flags are written as the strings "Y" and "N", not as JSON booleans; for example,
				// mission true and pvp false give "mission":"Y" and "pvp":"N".
				json.Add("mission",						(mission ? "Y" : "N"));
				json.Add("dungeon",						(dungeon ? "Y" : "N"));
				json.Add("idungeon",					(idungeon ? "Y" : "N"));
				json.Add("guild",						(guild ? "Y" : "N"));
				json.Add("pvp",							(pvp ? "Y" : "N"));
				json.Add("win",							(win ? "Y" : "N"));
				json.Add("lose",						(lose ? "Y" : "N"));
				json.Add("loading",						(loading ? "Y" : "N"));
			} catch {
				// Any exception while building makes this return null, and Store then returns null
				// too.
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			// Null or any other type returns false and copies nothing.
			if (value is InfoTip) return CopyFrom((InfoTip) value);
			return false;
		}

		public bool CopyFrom(InfoTip value)
		{
			if (value == null) return false;

			// Copies every field, sn included, so the copy takes the source's key.
			this.sn									= value.sn;
			this.tipText							= value.tipText;
			this.mission							= value.mission;
			this.dungeon							= value.dungeon;
			this.idungeon							= value.idungeon;
			this.guild								= value.guild;
			this.pvp								= value.pvp;
			this.win								= value.win;
			this.lose								= value.lose;
			this.loading							= value.loading;

			return true;
		}

		#endregion
	}
}
