/*
 * Holds the eight values of the end-guild-battle request and converts them to and from JSON
 * through Newtonsoft's JObject. Text enters through Parse or Load(string), which parses it into a
 * JObject and hands it to Load(JObject); that walks the object's properties and sets each field
 * whose key matches. In the other direction Store calls ToJObject and renders the result as a
 * string. Static Get_ accessors read a field from a possibly null instance, and CopyFrom copies
 * every field from another instance.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Guild
{
	/// <summary>
	/// Class of "req_end_guild_battle".
	/// </summary>
	[Serializable]
	public class ReqEndGuildBattle : NullCheck, IJsonClass
	{
		/// <summary>
		/// Returned by GetClassName; it matches the C# type name, not the snake_case name in the
		/// summary.
		/// </summary>
		public const string ClassName = "ReqEndGuildBattle";
		
		/// <summary>
		/// Each field is written by ToJObject and read by Load under a JSON key spelled exactly
		/// like the field, so renaming a field changes the wire format unless both string keys are
		/// kept.
		/// </summary>
		public int ugbsn;  
		public int uhsn_hp1;  
		public int uhsn_hp2;  
		public int uhsn_hp3;  
		public int uhsn_hp4;  
		public int enemy_guardian_hp;  
		public int d_enemy_guardian_hp;  
		public string bh;  
		
		
		
		private static Dictionary<string, int> _mmbrMap = null;
		
		#region Constructor & Destructor

		/// <summary>
		/// Starts from cleared values: every integer 0 and bh null.
		/// </summary>
		public ReqEndGuildBattle()
		{
			Clear();
		}

		/// <summary>
		/// Assigns every field directly, so no Clear call is needed.
		/// </summary>
		public ReqEndGuildBattle(int ugbsn, int uhsn_hp1, int uhsn_hp2, int uhsn_hp3, int uhsn_hp4, int enemy_guardian_hp, int d_enemy_guardian_hp, string bh)
		{
			this.ugbsn = ugbsn;
			this.uhsn_hp1 = uhsn_hp1;
			this.uhsn_hp2 = uhsn_hp2;
			this.uhsn_hp3 = uhsn_hp3;
			this.uhsn_hp4 = uhsn_hp4;
			this.enemy_guardian_hp = enemy_guardian_hp;
			this.d_enemy_guardian_hp = d_enemy_guardian_hp;
			this.bh = bh;
		}
		#endregion

		#region  Methods
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Null-safe read: a null instance yields 0, the same as a cleared field, so callers cannot
		/// tell the two apart.
		/// </summary>
		public static int Get_ugbsn(ReqEndGuildBattle value)
		{
			return value != null ? value.ugbsn : 0;
		}

		public static int Get_uhsn_hp1(ReqEndGuildBattle value)
		{
			return value != null ? value.uhsn_hp1 : 0;
		}

		public static int Get_uhsn_hp2(ReqEndGuildBattle value)
		{
			return value != null ? value.uhsn_hp2 : 0;
		}

		public static int Get_uhsn_hp3(ReqEndGuildBattle value)
		{
			return value != null ? value.uhsn_hp3 : 0;
		}

		public static int Get_uhsn_hp4(ReqEndGuildBattle value)
		{
			return value != null ? value.uhsn_hp4 : 0;
		}

		public static int Get_enemy_guardian_hp(ReqEndGuildBattle value)
		{
			return value != null ? value.enemy_guardian_hp : 0;
		}

		public static int Get_d_enemy_guardian_hp(ReqEndGuildBattle value)
		{
			return value != null ? value.d_enemy_guardian_hp : 0;
		}

		public static string Get_bh(ReqEndGuildBattle value)
		{
			return value != null ? value.bh : null;
		}
		
		/// <summary>
		/// Returns null only for null, empty or the literal text null; any other text, even
		/// malformed JSON, yields a new instance, because Load's result is ignored and the fields
		/// simply stay cleared.
		/// </summary>
		public static ReqEndGuildBattle Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}

			ReqEndGuildBattle obj = new ReqEndGuildBattle();
			obj.Load(jsonText);

			return obj;
		}
		
		public static ReqEndGuildBattle Parse(JObject json)
		{
			if (json == null) {
				return null;
			}
			
			ReqEndGuildBattle obj = new ReqEndGuildBattle();
			obj.Load(json);
			
			return obj;
		}
		
		public void Clear()
		{
			ugbsn = 0;
			uhsn_hp1 = 0;
			uhsn_hp2 = 0;
			uhsn_hp3 = 0;
			uhsn_hp4 = 0;
			enemy_guardian_hp = 0;
			d_enemy_guardian_hp = 0;
			bh = null;
		}

		/// <summary>
		/// Malformed text makes JObject.Parse throw; the exception is logged and json stays null,
		/// so the call below logs a second warning and returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}
			
			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			}
			catch (Exception except) {
				Debug.LogWarning(except.ToString());
			}
			
			return Load(json);
		}
		/// <summary>
		/// Loads the json.
		/// </summary>
		/// <param name='json'>
		/// Json.
		/// </param>
		public bool Load(JObject json)
		{
			if (json == null) {
				Debug.LogWarning("ReqEndGuildBattle.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Keys not in the switch are skipped and missing keys leave their fields unchanged, so
			// loading into a used instance merges rather than replaces; call Clear first for a
			// fresh state. An empty object still returns true.
			for (JToken tk = json.First; tk != null; tk = tk.Next) {
				if (!(tk is JProperty)) {
					continue;
				}
				JProperty jp = tk as JProperty;
				string key = jp.Name;
				JToken val = jp.Value;

				// 일반 맴버.
				switch (key)
				{
					case "ugbsn": ugbsn = JsonClassUtil.ToInteger(val); break; // Element Type : System.Int32, Base Type : System.Int32

					case "uhsn_hp1": uhsn_hp1 = JsonClassUtil.ToInteger(val); break; // Element Type : System.Int32, Base Type : System.Int32

					case "uhsn_hp2": uhsn_hp2 = JsonClassUtil.ToInteger(val); break; // Element Type : System.Int32, Base Type : System.Int32

					case "uhsn_hp3": uhsn_hp3 = JsonClassUtil.ToInteger(val); break; // Element Type : System.Int32, Base Type : System.Int32

					case "uhsn_hp4": uhsn_hp4 = JsonClassUtil.ToInteger(val); break; // Element Type : System.Int32, Base Type : System.Int32

					case "enemy_guardian_hp": enemy_guardian_hp = JsonClassUtil.ToInteger(val); break; // Element Type : System.Int32, Base Type : System.Int32

					case "d_enemy_guardian_hp": d_enemy_guardian_hp = JsonClassUtil.ToInteger(val); break; // Element Type : System.Int32, Base Type : System.Int32

					case "bh": bh = JsonClassUtil.ToString(val); break; // Element Type : System.String, Base Type : System.String
				}
			}
		
			return true;
		}
		
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}
		
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string retVal = null;
			// Null only if building the JObject threw, in which case Store returns null as well.
			JObject json = ToJObject();
			if (json != null) {
				retVal = json.ToString(formatting);
			}
			return retVal;
		}
		
		public JObject ToJObject()
		{
			JObject json = null;
			try {
				// Properties are added in field order, so the stored text lists ugbsn first and bh
				// last.
				json = new JObject();
				// Base Type : System.Int32, Element Type : System.Int32
				json.Add("ugbsn", ugbsn);
				// Base Type : System.Int32, Element Type : System.Int32
				json.Add("uhsn_hp1", uhsn_hp1);
				// Base Type : System.Int32, Element Type : System.Int32
				json.Add("uhsn_hp2", uhsn_hp2);
				// Base Type : System.Int32, Element Type : System.Int32
				json.Add("uhsn_hp3", uhsn_hp3);
				// Base Type : System.Int32, Element Type : System.Int32
				json.Add("uhsn_hp4", uhsn_hp4);
				// Base Type : System.Int32, Element Type : System.Int32
				json.Add("enemy_guardian_hp", enemy_guardian_hp);
				// Base Type : System.Int32, Element Type : System.Int32
				json.Add("d_enemy_guardian_hp", d_enemy_guardian_hp);
				// Base Type : System.String, Element Type : System.String
				json.Add("bh", bh);
			}
			catch {
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			// The is test fails for null and for any other type, so both return false without
			// touching the fields.
			if (value is ReqEndGuildBattle) {
				return CopyFrom((ReqEndGuildBattle)value);
			}
			return false;
		}
		
		public bool CopyFrom(ReqEndGuildBattle value)
		{
			if (value == null) {
				return false;
			}
			
			// A field-by-field copy of integers and one immutable string, so the two instances
			// share no mutable state afterwards.
			ugbsn = value.ugbsn;
			uhsn_hp1 = value.uhsn_hp1;
			uhsn_hp2 = value.uhsn_hp2;
			uhsn_hp3 = value.uhsn_hp3;
			uhsn_hp4 = value.uhsn_hp4;
			enemy_guardian_hp = value.enemy_guardian_hp;
			d_enemy_guardian_hp = value.d_enemy_guardian_hp;
			bh = value.bh;
			return true;
		}
		#endregion
	}
}
