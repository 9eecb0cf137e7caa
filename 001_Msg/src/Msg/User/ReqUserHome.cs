/*
 * Carries one integer, usn, as a JSON message body and converts it both ways with Newtonsoft.Json.
 * The static Parse overloads create an instance, which starts cleared, and defer to Load, which
 * fills usn from a "usn" property. Store serializes through ToJObject, and CopyFrom copies usn
 * from another instance of this type.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;


namespace Msg.User
{
	/// <summary> ReqUserHome </summary>
	[Serializable] public class ReqUserHome : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqUserHome";


		public int usn;
		
		
		static Dictionary<string, int> filed = null;
		
		/// <summary>
		/// Clearing first means a message missing "usn" reads as 0.
		/// </summary>
		public ReqUserHome() { Clear(); }

		public ReqUserHome(int usn)
		{
			this.usn = usn;
		}
		
		public string GetClassName() { return ClassName; }

		public static int Get_usn(ReqUserHome value) { return value != null ? value.usn : 0;}

		public static ReqUserHome Parse(string jsonText)
		{
			// Only empty text or the word "null" produce null. Invalid JSON still returns an
			// object, whose usn stays 0, because the result of Load is not checked.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			
			ReqUserHome value = new ReqUserHome();
			value.Load(jsonText);
			return value;
		}
		public static ReqUserHome Parse(JObject json)
		{
			if (json == null)
				return null;
			
			ReqUserHome value = new ReqUserHome();
			value.Load(json);
			return value;
		}

		///<summary> Clear value. </summary>
		public void Clear()
		{
			usn = 0;
		}

		/// <summary> 
		/// Load given JSON text.
		/// It returns false if failure.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;
			try		{ json = JObject.Parse(jsonText); }
			catch (Exception ex) { Debug.LogWarning(ex.ToString()); }

			return Load(json);
		}

		/// <summary> 
		/// Load given JSON object.
		/// It returns false if failure.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("ReqUserHome.Load : Cannot load JObject(null)!");
				return false;
			}

			// Properties are matched by exact name, so "USN" is ignored. Absent keys leave usn
			// unchanged, so Load merges into existing state instead of resetting it.
			for (JToken prop = json.First; prop != null; prop = prop.Next)
			{
				if (prop is JProperty == false)
					continue;

				JProperty jp = (prop as JProperty);
				string pname	= jp.Name;
				JToken jvalue = jp.Value;

				switch (pname)
				{
				case "usn":				usn = JsonClassUtil.ToInteger(jvalue); break;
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
			string jsonText = null;
			
			JObject json = ToJObject();
			if (json != null)
			{
				jsonText = json.ToString(formatting);
			}
			
			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;

			// If building the object throws, ToJObject gives null and Store returns null rather
			// than text.
			try
			{
				json = new JObject();
				json.Add("usn", usn);
			}
			catch { return null; }

			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqUserHome)
			{
				return CopyFrom((ReqUserHome)value);
			}

			return false;
		}

		public bool CopyFrom(ReqUserHome value)
		{
			if (value == null) return false;

			usn = value.usn;

			return true;
		}
	}
}
