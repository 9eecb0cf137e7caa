/*
 * Wraps a single integer, enemy_gsn, for the enter-guardian-battle request and moves it between
 * JSON text, JObject and field form. Load(string) parses text and delegates to Load(JObject),
 * which copies a matching property into the field; Store goes the other way through ToJObject.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Guild
{
	/// <summary>
	/// Class of "req_enter_guardian_battle".
	/// </summary>
	[Serializable]
	public class ReqEnterGuardianBattle : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqEnterGuardianBattle";
		
		/// <summary>
		/// Read and written under the JSON key "enemy_gsn"; its cleared and default value is 0.
		/// </summary>
		public int enemy_gsn;  
		
		
		
		private static Dictionary<string, int> _mmbrMap = null;
		
		#region Constructor & Destructor

		public ReqEnterGuardianBattle()
		{
			Clear();
		}

		/// <summary>
		/// Example: new ReqEnterGuardianBattle(7).Store() produces {"enemy_gsn":7}.
		/// </summary>
		public ReqEnterGuardianBattle(int enemy_gsn)
		{
			this.enemy_gsn = enemy_gsn;
		}
		#endregion

		#region  Methods
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Returns 0 for a null instance, indistinguishable from a cleared one.
		/// </summary>
		public static int Get_enemy_gsn(ReqEnterGuardianBattle value)
		{
			return value != null ? value.enemy_gsn : 0;
		}
		
		/// <summary>
		/// Non-empty but malformed text still returns an instance with enemy_gsn 0, since Load's
		/// false result is not checked.
		/// </summary>
		public static ReqEnterGuardianBattle Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}

			ReqEnterGuardianBattle obj = new ReqEnterGuardianBattle();
			obj.Load(jsonText);

			return obj;
		}
		
		public static ReqEnterGuardianBattle Parse(JObject json)
		{
			if (json == null) {
				return null;
			}
			
			ReqEnterGuardianBattle obj = new ReqEnterGuardianBattle();
			obj.Load(json);
			
			return obj;
		}
		
		public void Clear()
		{
			enemy_gsn = 0;
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}
			
			JObject json = null;
			// A parse exception is only logged; json stays null and Load(JObject) then reports
			// false.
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
				Debug.LogWarning("ReqEnterGuardianBattle.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Only the enemy_gsn key is used and other properties are ignored; if it is absent the
			// field keeps its current value while true is still returned.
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
					case "enemy_gsn": enemy_gsn = JsonClassUtil.ToInteger(val); break; // Element Type : System.Int32, Base Type : System.Int32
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
				json = new JObject();
				// Base Type : System.Int32, Element Type : System.Int32
				json.Add("enemy_gsn", enemy_gsn);
			}
			catch {
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			// False for null or any other type; otherwise the single field is copied.
			if (value is ReqEnterGuardianBattle) {
				return CopyFrom((ReqEnterGuardianBattle)value);
			}
			return false;
		}
		
		public bool CopyFrom(ReqEnterGuardianBattle value)
		{
			if (value == null) {
				return false;
			}
			
			enemy_gsn = value.enemy_gsn;
			return true;
		}
		#endregion
	}
}
