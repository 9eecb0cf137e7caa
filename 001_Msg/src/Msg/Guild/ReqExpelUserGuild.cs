/*
 * Carries one integer, usn, for the expel-user-from-guild request and converts it to and from
 * JSON. Text or a JObject enters through Parse or Load, which set usn from a matching property,
 * and Store serializes it back through ToJObject.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Guild
{
	/// <summary>
	/// Class of "req_expel_user_guild".
	/// </summary>
	[Serializable]
	public class ReqExpelUserGuild : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqExpelUserGuild";
		
		/// <summary>
		/// Stored under the JSON key "usn"; 0 after Clear or the parameterless constructor.
		/// </summary>
		public int usn;  
		
		
		
		private static Dictionary<string, int> _mmbrMap = null;
		
		#region Constructor & Destructor

		public ReqExpelUserGuild()
		{
			Clear();
		}

		public ReqExpelUserGuild(int usn)
		{
			this.usn = usn;
		}
		#endregion

		#region  Methods
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Null-safe: gives 0 when value is null.
		/// </summary>
		public static int Get_usn(ReqExpelUserGuild value)
		{
			return value != null ? value.usn : 0;
		}
		
		/// <summary>
		/// Example: text {"usn":12} returns an instance with usn 12, the text null returns null,
		/// and malformed text returns an instance with usn 0.
		/// </summary>
		public static ReqExpelUserGuild Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}

			ReqExpelUserGuild obj = new ReqExpelUserGuild();
			obj.Load(jsonText);

			return obj;
		}
		
		public static ReqExpelUserGuild Parse(JObject json)
		{
			if (json == null) {
				return null;
			}
			
			ReqExpelUserGuild obj = new ReqExpelUserGuild();
			obj.Load(json);
			
			return obj;
		}
		
		public void Clear()
		{
			usn = 0;
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}
			
			JObject json = null;
			try {
				// Throws on malformed text; the catch logs it and leaves json null, so the Load
				// call below returns false.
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
				Debug.LogWarning("ReqExpelUserGuild.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// An object without a usn key leaves usn as it was and still returns true.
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
		
		/// <summary>
		/// The try wraps only the building of the object; on an exception ToJObject returns null
		/// and Store passes that on as null.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try {
				json = new JObject();
				// Base Type : System.Int32, Element Type : System.Int32
				json.Add("usn", usn);
			}
			catch {
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqExpelUserGuild) {
				return CopyFrom((ReqExpelUserGuild)value);
			}
			return false;
		}
		
		public bool CopyFrom(ReqExpelUserGuild value)
		{
			if (value == null) {
				return false;
			}
			
			usn = value.usn;
			return true;
		}
		#endregion
	}
}
