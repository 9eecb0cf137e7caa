/*
 * Holds two integers, usn and guildSN, for the get-guardian-battle-data request and converts them
 * to and from JSON. Text or a JObject enters through Parse or Load and sets each field from its
 * matching property; Store renders the fields through ToJObject, and CopyFrom copies both from
 * another instance.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Guild
{
	/// <summary>
	/// Class of "req_get_guardian_battle_data".
	/// </summary>
	[Serializable]
	public class ReqGetGuardianBattleData : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqGetGuardianBattleData";
		
		/// <summary>
		/// Both fields map to JSON keys of identical spelling; the camel-case "guildSN" key must
		/// match exactly, since the switch in Load compares keys case-sensitively.
		/// </summary>
		public int usn;  
		public int guildSN;  
		
		
		
		private static Dictionary<string, int> _mmbrMap = null;
		
		#region Constructor & Destructor

		public ReqGetGuardianBattleData()
		{
			Clear();
		}

		public ReqGetGuardianBattleData(int usn, int guildSN)
		{
			this.usn = usn;
			this.guildSN = guildSN;
		}
		#endregion

		#region  Methods
		public string GetClassName()
		{
			return ClassName;
		}

		public static int Get_usn(ReqGetGuardianBattleData value)
		{
			return value != null ? value.usn : 0;
		}

		/// <summary>
		/// Returns 0 when value is null.
		/// </summary>
		public static int Get_guildSN(ReqGetGuardianBattleData value)
		{
			return value != null ? value.guildSN : 0;
		}
		
		/// <summary>
		/// Only null, empty or the text null return null; malformed text yields an instance with
		/// both fields 0.
		/// </summary>
		public static ReqGetGuardianBattleData Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}

			ReqGetGuardianBattleData obj = new ReqGetGuardianBattleData();
			obj.Load(jsonText);

			return obj;
		}
		
		public static ReqGetGuardianBattleData Parse(JObject json)
		{
			if (json == null) {
				return null;
			}
			
			ReqGetGuardianBattleData obj = new ReqGetGuardianBattleData();
			obj.Load(json);
			
			return obj;
		}
		
		public void Clear()
		{
			usn = 0;
			guildSN = 0;
		}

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
				Debug.LogWarning("ReqGetGuardianBattleData.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Each field is set independently: {"usn":5} alone updates usn and leaves guildSN at
			// its current value, yet the method still returns true.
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
					case "usn": usn = JsonClassUtil.ToInteger(val); break; // Element Type : System.Int32, Base Type : System.Int32

					case "guildSN": guildSN = JsonClassUtil.ToInteger(val); break; // Element Type : System.Int32, Base Type : System.Int32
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
				// Adds usn then guildSN, so values 5 and 9 are stored as {"usn":5,"guildSN":9}.
				json = new JObject();
				// Base Type : System.Int32, Element Type : System.Int32
				json.Add("usn", usn);
				// Base Type : System.Int32, Element Type : System.Int32
				json.Add("guildSN", guildSN);
			}
			catch {
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqGetGuardianBattleData) {
				return CopyFrom((ReqGetGuardianBattleData)value);
			}
			return false;
		}
		
		/// <summary>
		/// Returns false and changes nothing for null; otherwise both fields are overwritten.
		/// </summary>
		public bool CopyFrom(ReqGetGuardianBattleData value)
		{
			if (value == null) {
				return false;
			}
			
			usn = value.usn;
			guildSN = value.guildSN;
			return true;
		}
		#endregion
	}
}
