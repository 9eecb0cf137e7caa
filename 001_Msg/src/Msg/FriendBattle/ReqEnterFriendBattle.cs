/*
 * Request to enter a friend battle, naming the opponent by usn and nickname and listing four uhsn
 * values. JSON text or a JObject is read property by property into these fields. ToJObject and
 * Store write all six back as plain numbers and a string, and CopyFrom copies each field directly.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

namespace Msg.FriendBattle
{
    /// <summary>
    /// Msg/FriendBattle/ReqEnterFriendBattle.cs
    /// </summary>
	[Serializable]
	public class ReqEnterFriendBattle : NullCheck, IJsonClass
	{
		/// <summary>
		/// Name of the class.
		/// </summary>
		public const string ClassName = "ReqEnterFriendBattle";

		public int enemy_usn;
		public string enemy_nick;
		public int uhsn1;
		public int uhsn2;
		public int uhsn3;
		public int uhsn4;

		/// <summary>
		/// Initializes a new instance of the <see cref="ReqEnterFriendBattle"/> class.
		/// </summary>
		public ReqEnterFriendBattle()
		{
			// Sets the usn and all four uhsn values to 0 and the nickname to null.
			Clear();
		}

		/// <summary>
		/// Assigns all six fields without calling Clear.
		/// </summary>
		public ReqEnterFriendBattle(int enemy_usn, string enemy_nick, int uhsn1, int uhsn2, int uhsn3, int uhsn4)
		{
			this.enemy_usn = enemy_usn;
			this.enemy_nick = enemy_nick;
			this.uhsn1 = uhsn1;
			this.uhsn2 = uhsn2;
			this.uhsn3 = uhsn3;
			this.uhsn4 = uhsn4;
		}

		/// <summary>
		/// Gets the name of the class.
		/// </summary>
		/// <returns>The class name.</returns>
		public string GetClassName() { return ClassName; }

		/// <summary>
		/// Static getters return 0, or null for the nickname, when the instance is null.
		/// </summary>
		public static int Get_enemy_usn(ReqEnterFriendBattle value) { return (value != null) ? value.enemy_usn : 0; }

		public static string Get_enemy_nick(ReqEnterFriendBattle value) { return (value != null) ? value.enemy_nick : null; }

		public static int Get_uhsn1(ReqEnterFriendBattle value) { return (value != null) ? value.uhsn1 : 0; }

		public static int Get_uhsn2(ReqEnterFriendBattle value) { return (value != null) ? value.uhsn2 : 0; }

		public static int Get_uhsn3(ReqEnterFriendBattle value) { return (value != null) ? value.uhsn3 : 0; }

		public static int Get_uhsn4(ReqEnterFriendBattle value) { return (value != null) ? value.uhsn4 : 0; }

		public static ReqEnterFriendBattle Parse(string jsonText)
		{
			// Returns null only for empty text or "null". Text that fails to parse still yields a
			// cleared instance with no error recorded.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") { return null; }
			ReqEnterFriendBattle ret = new ReqEnterFriendBattle();
			ret.Load(jsonText);
			return ret;
		}
		
		public static ReqEnterFriendBattle Parse(JObject json)
		{
			if ((json == null)) { return null; }
			ReqEnterFriendBattle ret = new ReqEnterFriendBattle();
			ret.Load(json);
			return ret;
		}

		public void Clear()
		{
			this.enemy_usn = 0;
			this.enemy_nick = null;
			this.uhsn1 = 0;
			this.uhsn2 = 0;
			this.uhsn3 = 0;
			this.uhsn4 = 0;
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
				// The exception is logged and json is left null, so the call below logs a second
				// warning and returns false.
				UnityEngine.Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}

		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("ReqEnterFriendBattle.Load : Cannot load JObject(null)!");
				return false;
			}
			// Unknown names are skipped and missing ones leave fields as they were, so an instance
			// reused for several loads keeps earlier values.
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
						case "enemy_nick": enemy_nick = JsonClassUtil.ToString(value); break;
						// The four uhsn fields use the same integer conversion and are stored
						// separately, numbered 1 to 4.
						case "uhsn1": uhsn1 = JsonClassUtil.ToInteger(value); break;
						case "uhsn2": uhsn2 = JsonClassUtil.ToInteger(value); break;
						case "uhsn3": uhsn3 = JsonClassUtil.ToInteger(value); break;
						case "uhsn4": uhsn4 = JsonClassUtil.ToInteger(value); break;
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
				// All six fields are always written, with a null nickname added as a JSON null.
				// Any exception while building makes this method, and so Store, return null.
				ret = new JObject();
				ret.Add("enemy_usn", enemy_usn);
				ret.Add("enemy_nick", enemy_nick);
				ret.Add("uhsn1", uhsn1);
				ret.Add("uhsn2", uhsn2);
				ret.Add("uhsn3", uhsn3);
				ret.Add("uhsn4", uhsn4);
			}
			catch { return null; }
			return ret;
		}

		public bool CopyFrom(object value)
		{
			if (typeof(ReqEnterFriendBattle).IsInstanceOfType(value))
			{
				return CopyFrom((ReqEnterFriendBattle)value);
			}
			return false;
		}

		public bool CopyFrom(ReqEnterFriendBattle value)
		{
			// Returns false for a null source and leaves this instance unchanged.
			if (value == null) { return false; }
			this.enemy_usn = value.enemy_usn;
			this.enemy_nick = value.enemy_nick;
			this.uhsn1 = value.uhsn1;
			this.uhsn2 = value.uhsn2;
			this.uhsn3 = value.uhsn3;
			this.uhsn4 = value.uhsn4;
			return true;
		}
	}
}
