/*
 * Request sent when a friend battle ends, carrying the opponent's usn, a win flag, four alive
 * flags and a bh string. JSON text or a JObject is read property by property into the fields.
 * ToJObject writes them back with each flag as the string "Y" or "N" rather than a JSON boolean.
 * CopyFrom copies every field directly.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

namespace Msg.FriendBattle
{
    /// <summary>
    /// Msg/FriendBattle/ReqEndFriendBattle.cs
    /// </summary>
	[Serializable]
	public class ReqEndFriendBattle : NullCheck, IJsonClass
	{
		/// <summary>
		/// Name of the class.
		/// </summary>
		public const string ClassName = "ReqEndFriendBattle";

		public int enemy_usn;
		/// <summary>
		/// Read through JsonClassUtil.ToBoolean on load and written as "Y" or "N" on store.
		/// </summary>
		public bool is_win;
		/// <summary>
		/// The four is_alive flags, numbered 1 to 4, are separate fields, and every method handles
		/// each of them the same way.
		/// </summary>
		public bool is_alive1;
		public bool is_alive2;
		public bool is_alive3;
		public bool is_alive4;
		public string bh;


		/// <summary>
		/// Initializes a new instance of the <see cref="ReqEndFriendBattle"/> class.
		/// </summary>
		public ReqEndFriendBattle()
		{
			// Starts all flags false, the usn at 0 and bh as null.
			Clear();
		}

		/// <summary>
		/// Assigns every field directly without calling Clear.
		/// </summary>
		public ReqEndFriendBattle(int enemy_usn, bool is_win, bool is_alive1, bool is_alive2, bool is_alive3, bool is_alive4, string bh)
		{
			this.enemy_usn = enemy_usn;
			this.is_win = is_win;
			this.is_alive1 = is_alive1;
			this.is_alive2 = is_alive2;
			this.is_alive3 = is_alive3;
			this.is_alive4 = is_alive4;
			this.bh = bh;
		}

		/// <summary>
		/// Gets the name of the class.
		/// </summary>
		/// <returns>The class name.</returns>
		public string GetClassName() { return ClassName; }

		public static int Get_enemy_usn(ReqEndFriendBattle value) { return (value != null) ? value.enemy_usn : 0; }

		/// <summary>
		/// Flag getters return false for a null instance, and the other getters return 0 or null.
		/// </summary>
		public static bool Get_is_win(ReqEndFriendBattle value) { return (value != null) ? value.is_win : false; }

		public static bool Get_is_alive1(ReqEndFriendBattle value) { return (value != null) ? value.is_alive1 : false; }

		public static bool Get_is_alive2(ReqEndFriendBattle value) { return (value != null) ? value.is_alive2 : false; }

		public static bool Get_is_alive3(ReqEndFriendBattle value) { return (value != null) ? value.is_alive3 : false; }

		public static bool Get_is_alive4(ReqEndFriendBattle value) { return (value != null) ? value.is_alive4 : false; }

		public static string Get_bh(ReqEndFriendBattle value) { return (value != null) ? value.bh : null; }

		public static ReqEndFriendBattle Parse(string jsonText)
		{
			// Non-empty text other than "null" always yields an instance. On parse failure the
			// instance stays in its cleared state, since this class records no error code.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") { return null; }
			ReqEndFriendBattle ret = new ReqEndFriendBattle();
			ret.Load(jsonText);
			return ret;
		}
		
		public static ReqEndFriendBattle Parse(JObject json)
		{
			if ((json == null)) { return null; }
			ReqEndFriendBattle ret = new ReqEndFriendBattle();
			ret.Load(json);
			return ret;
		}

		public void Clear()
		{
			this.enemy_usn = 0;
			this.is_win = false;
			this.is_alive1 = false;
			this.is_alive2 = false;
			this.is_alive3 = false;
			this.is_alive4 = false;
			this.bh = null;
		}

		/// <summary>
		/// Load the specified json string.
		/// </summary>
		/// <param name="jsonText">Json string.</param>
		/// <returns>True:sucsess, False:failure.</returns>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") { return false; }
			JObject json = null;
			try { json = JObject.Parse(jsonText); }
			catch (Exception ex)
			{
				// Only the parse exception is logged here. json stays null, so Load(null) logs
				// again and returns false.
				UnityEngine.Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}

		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("ReqEndFriendBattle.Load : Cannot load JObject(null)!");
				return false;
			}
			// Unknown property names are ignored and absent ones leave fields unchanged, so
			// loading into a used instance merges the new values with the old.
			for (JToken token = json.First; token != null; token = token.Next)
			{
				if (typeof(JProperty).IsInstanceOfType(token))
				{
					JProperty jp = token as JProperty;
					string name = jp.Name;
					JToken value = jp.Value;
					switch (name)
					{
						case "enemy_usn": enemy_usn = JsonClassUtil.ToInteger(value); break;
						case "is_win": is_win = JsonClassUtil.ToBoolean(value); break;
						case "is_alive1": is_alive1 = JsonClassUtil.ToBoolean(value); break;
						case "is_alive2": is_alive2 = JsonClassUtil.ToBoolean(value); break;
						case "is_alive3": is_alive3 = JsonClassUtil.ToBoolean(value); break;
						case "is_alive4": is_alive4 = JsonClassUtil.ToBoolean(value); break;
						case "bh": bh = JsonClassUtil.ToString(value); break;
					}
				}
			}
			return true;
		}

		public string Store() { return Store(Formatting.None); }

		public string Store(Formatting formatting)
		{
			string ret = null;
			JObject json = ToJObject();
			if (json != null)
			{
				ret = json.ToString(formatting);
			}
			return ret;
		}

		public JObject ToJObject()
		{
			JObject ret = null;
			try
			{
				ret = new JObject();
				ret.Add("enemy_usn", enemy_usn);
				// For example, is_win true and is_alive2 false are written as "is_win":"Y" and
				// "is_alive2":"N".
				ret.Add("is_win", (is_win)? "Y" : "N");
				ret.Add("is_alive1", (is_alive1)? "Y" : "N");
				ret.Add("is_alive2", (is_alive2)? "Y" : "N");
				ret.Add("is_alive3", (is_alive3)? "Y" : "N");
				ret.Add("is_alive4", (is_alive4)? "Y" : "N");
				// A null bh is added as a JSON null; any exception while building makes this
				// method, and so Store, return null.
				ret.Add("bh", bh);
			}
			catch { return null; }
			return ret;
		}

		public bool CopyFrom(object value)
		{
			if (typeof(ReqEndFriendBattle).IsInstanceOfType(value))
			{
				return CopyFrom((ReqEndFriendBattle)value);
			}
			return false;
		}

		public bool CopyFrom(ReqEndFriendBattle value)
		{
			if (value == null) { return false; }
			this.enemy_usn = value.enemy_usn;
			this.is_win = value.is_win;
			this.is_alive1 = value.is_alive1;
			this.is_alive2 = value.is_alive2;
			this.is_alive3 = value.is_alive3;
			this.is_alive4 = value.is_alive4;
			this.bh = value.bh;
			return true;
		}
	}
}
