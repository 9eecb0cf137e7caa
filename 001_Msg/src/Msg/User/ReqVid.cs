/*
 * Carries two strings, currentVid and usedVid, as a JSON message body and converts them both ways
 * with Newtonsoft.Json. Parse builds an instance whose fields start null and lets Load fill each
 * field from a property of the same name. Store serializes through ToJObject, and CopyFrom copies
 * both string references from another instance of the type.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;


namespace Msg.User
{
	/// <summary> ReqVid </summary>
	[Serializable] public class ReqVid : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqVid";


		public string currentVid;
		public string usedVid;
		
		
		static Dictionary<string, int> filed = null;
		
		/// <summary>
		/// Both strings start null, so a field missing from the JSON stays null after parsing.
		/// </summary>
		public ReqVid() { Clear(); }

		public ReqVid(string currentVid, string usedVid)
		{
			this.currentVid = currentVid;
			this.usedVid = usedVid;
		}
		
		public string GetClassName() { return ClassName; }

		/// <summary>
		/// These accessors return null for a null instance as well as for an unset field, so
		/// callers cannot tell the two apart.
		/// </summary>
		public static string Get_currentVid(ReqVid value) { return value != null ? value.currentVid	: null;}
		public static string Get_usedVid(ReqVid value) { return value != null ? value.usedVid	: null;}

		public static ReqVid Parse(string jsonText)
		{
			// Only empty text or "null" give a null result. Invalid JSON still returns an instance
			// with both fields null, since the boolean from Load is discarded.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			
			ReqVid value = new ReqVid();
			value.Load(jsonText);
			return value;
		}
		public static ReqVid Parse(JObject json)
		{
			if (json == null)
				return null;
			
			ReqVid value = new ReqVid();
			value.Load(json);
			return value;
		}

		///<summary> Clear value. </summary>
		public void Clear()
		{
			currentVid = null;
			usedVid = null;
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
				Debug.LogWarning("ReqVid.Load : Cannot load JObject(null)!");
				return false;
			}

			// Each field is set only when its key appears, so {"usedVid":"a"} loaded into an
			// instance with currentVid "b" keeps "b" and sets usedVid to "a".
			for (JToken prop = json.First; prop != null; prop = prop.Next)
			{
				if (prop is JProperty == false)
					continue;

				JProperty jp = (prop as JProperty);
				string pname	= jp.Name;
				JToken jvalue = jp.Value;

				switch (pname)
				{
				case "currentVid":		currentVid = JsonClassUtil.ToString(jvalue); break;
				case "usedVid":			usedVid = JsonClassUtil.ToString(jvalue); break;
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

			// A null string field is added as a JSON null value, so {"currentVid":null,...} is
			// written rather than the key being left out.
			try
			{
				json = new JObject();
				json.Add("currentVid", currentVid);
				json.Add("usedVid", usedVid);
			}
			catch { return null; }

			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqVid)
			{
				return CopyFrom((ReqVid)value);
			}

			return false;
		}

		public bool CopyFrom(ReqVid value)
		{
			if (value == null) return false;

			// String references are shared rather than duplicated, which is harmless since strings
			// are immutable.
			currentVid = value.currentVid;
			usedVid = value.usedVid;

			return true;
		}
	}
}
