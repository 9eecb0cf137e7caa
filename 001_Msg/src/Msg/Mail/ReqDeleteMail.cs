/*
 * Carries a single integer field, msn, and converts it to and from a JSON object with one "msn"
 * key. Parse or Load(string) turn text into a JObject and pass it to Load(JObject), while
 * ToJObject and Store produce the reverse. CopyFrom copies the field from another instance.
 * Loading leaves msn untouched when the key is missing, so a reused instance keeps its earlier
 * value unless Clear runs first.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Mail
{
	[System.Serializable]
	public class ReqDeleteMail : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqDeleteMail";
		// - Database::Attribute - //
		public int msn;
		
		public ReqDeleteMail() { Clear(); }
		public ReqDeleteMail(int msn) {
			this.msn = msn;
		}
		public string GetClassName() { return ClassName; }
		
		// c# delegate //
		public static int Get_msn(ReqDeleteMail value) { return (value != null)? value.msn : 0; }
		
		// - JsonClass Utility - //
		public static ReqDeleteMail Parse(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			ReqDeleteMail retValue = new ReqDeleteMail();
			// Load's result is ignored, so unparsable text still returns a non-null instance with
			// msn at 0.
			retValue.Load(jsonText);
			return retValue;
		}
		
		public static ReqDeleteMail Parse(JObject json)
		{
			if(json == null)
				return null;
			ReqDeleteMail retValue = new ReqDeleteMail();
			retValue.Load(json);
			return retValue;
		}

		public void Clear()
		{
			msn = 0;
		}

		// - Control ↔ Json - //
		public bool Load(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			JObject json = null;

			try {
				json = JObject.Parse(jsonText);
			}
			catch (Exception e) {
				UnityEngine.Debug.LogWarning(e.ToString());
			}

			// A failed parse leaves json null, so this call logs a second warning and returns
			// false.
			return Load(json);
		}
		
		public bool Load(JObject json)
		{
			if(json == null) {
				UnityEngine.Debug.LogWarning("ReqDeleteMail.Load : Cannot load JObject(null)!");
				return false;
			}
			for(JToken token = json.First; token != null; token = token.Next)
			{
				if(token is JProperty)
				{
					JProperty property = token as JProperty;
					String jsonName = property.Name;
					JToken value = property.Value;
					
					switch(jsonName)
					{
						case "msn":
							// Only the exact, case-sensitive key "msn" is read; every other
							// property is skipped without a warning.
							msn = JsonClassUtil.ToInteger(value);
							break;
						default:
							break;
					}
				}
			}
			// True is returned even when no "msn" key was found.
			return true;
		}

		public string Store() {
			return Store(Formatting.None);
		}
		
		public string Store(Formatting formatting) {
			string jsonString = null;
			
			JObject json = ToJObject();
			if(json != null)
			{
				jsonString = json.ToString(formatting);
			}
			return jsonString;
		}
		
		public JObject ToJObject()
		{
			JObject json = null;
			
			try {
				json = new JObject(
					new JProperty("msn", msn)
				);
			}
			catch {
				return null;
			}
			
			return json;
		}
		// - Control ↔ Json - //
		
		// - Copy - //
		public bool CopyFrom(object value) {
			if(value is ReqDeleteMail)
				return CopyFrom((ReqDeleteMail)value);
			return false;
		}
		
		public bool CopyFrom(ReqDeleteMail value) {
			if(value == null)
				return false;
			msn = value.msn;
			return true;
		}
	}
}
