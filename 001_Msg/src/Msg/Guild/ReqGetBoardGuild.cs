/*
 * Represents the get-guild-board request, whose only content is an integer page, and maps it
 * between JSON text, a JObject and the field. Parsing runs from Parse through Load(string) to
 * Load(JObject); serializing runs from Store through ToJObject.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Guild
{
	/// <summary>
	/// Class of "req_get_board_guild".
	/// </summary>
	[Serializable]
	public class ReqGetBoardGuild : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqGetBoardGuild";
		
		/// <summary>
		/// Sent and read under the key "page"; no range check is made, so zero or negative values
		/// pass through unchanged.
		/// </summary>
		public int page;  
		
		
		
		private static Dictionary<string, int> _mmbrMap = null;
		
		#region Constructor & Destructor

		public ReqGetBoardGuild()
		{
			Clear();
		}

		public ReqGetBoardGuild(int page)
		{
			this.page = page;
		}
		#endregion

		#region  Methods
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Returns 0 both for a null instance and for a cleared one.
		/// </summary>
		public static int Get_page(ReqGetBoardGuild value)
		{
			return value != null ? value.page : 0;
		}
		
		/// <summary>
		/// Only null, empty or the text null give a null result; other text always gives an
		/// instance, with page 0 if loading failed.
		/// </summary>
		public static ReqGetBoardGuild Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}

			ReqGetBoardGuild obj = new ReqGetBoardGuild();
			obj.Load(jsonText);

			return obj;
		}
		
		public static ReqGetBoardGuild Parse(JObject json)
		{
			if (json == null) {
				return null;
			}
			
			ReqGetBoardGuild obj = new ReqGetBoardGuild();
			obj.Load(json);
			
			return obj;
		}
		
		public void Clear()
		{
			page = 0;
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
				Debug.LogWarning("ReqGetBoardGuild.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Non-property tokens and unknown keys are skipped; without a page key the current
			// page is kept.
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
					case "page": page = JsonClassUtil.ToInteger(val); break; // Element Type : System.Int32, Base Type : System.Int32
				}
			}
		
			return true;
		}
		
		/// <summary>
		/// Compact output, for example page 3 is stored as {"page":3}.
		/// </summary>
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
				json.Add("page", page);
			}
			catch {
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqGetBoardGuild) {
				return CopyFrom((ReqGetBoardGuild)value);
			}
			return false;
		}
		
		/// <summary>
		/// Returns false and leaves page unchanged when value is null.
		/// </summary>
		public bool CopyFrom(ReqGetBoardGuild value)
		{
			if (value == null) {
				return false;
			}
			
			page = value.page;
			return true;
		}
		#endregion
	}
}
