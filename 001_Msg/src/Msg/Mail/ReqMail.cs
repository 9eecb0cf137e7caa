/*
 * Wraps one integer, msn, and maps it to and from JSON shaped like {"msn":5}. Text goes through
 * Parse or Load(string) into Load(JObject), which sets msn only when an exact "msn" key is
 * present. ToJObject builds the object and Store turns it into compact or formatted text. The
 * default constructor and Clear both set msn to 0, which is also the value that an unparsable
 * input leaves behind in a new instance.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Mail
{
	[System.Serializable]
	public class ReqMail : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqMail";
		// - Database::Attribute - //
		public int msn;
		
		public ReqMail() { Clear(); }
		public ReqMail(int msn) {
			this.msn = msn;
		}
		public string GetClassName() { return ClassName; }
		
		// c# delegate //
		public static int Get_msn(ReqMail value) { return (value != null)? value.msn : 0; }
		
		// - JsonClass Utility - //
		public static ReqMail Parse(string jsonText)
		{
			// Null text, empty text or the literal text "null" returns null instead of an
			// instance.
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			ReqMail retValue = new ReqMail();
			// Load's false result is not checked, so bad text still gives an instance whose msn is
			// 0.
			retValue.Load(jsonText);
			return retValue;
		}
		
		public static ReqMail Parse(JObject json)
		{
			if(json == null)
				return null;
			ReqMail retValue = new ReqMail();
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

			// When parsing failed, json is null here, so a second warning is logged and false is
			// returned.
			return Load(json);
		}
		
		public bool Load(JObject json)
		{
			if(json == null) {
				UnityEngine.Debug.LogWarning("ReqMail.Load : Cannot load JObject(null)!");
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
							// Other keys, and keys that differ only in case, are skipped without
							// warning.
							msn = JsonClassUtil.ToInteger(value);
							break;
						default:
							break;
					}
				}
			}
			// True even if "msn" was absent, in which case msn is unchanged.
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
			// False for null or any other type; msn is then left unchanged.
			if(value is ReqMail)
				return CopyFrom((ReqMail)value);
			return false;
		}
		
		public bool CopyFrom(ReqMail value) {
			if(value == null)
				return false;
			msn = value.msn;
			return true;
		}
	}
}
