/*
 * Stores twenty integer fields, msn1 to msn20, and maps them to and from a JSON object keyed by
 * the same names. Incoming text flows through Parse or Load(string) into Load(JObject), which
 * assigns only the keys it recognises. Outgoing data is built by ToJObject and turned into text by
 * Store. Because Load does not reset anything first, an instance that was loaded before keeps old
 * values for keys the new JSON lacks. CopyFrom overwrites every field from another instance.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Mail
{
	[System.Serializable]
	public class ReqDeleteMailAll : NullCheck, IJsonClass
	{
		/// <summary>
		/// GetClassName returns this constant, so the name is the same for every instance.
		/// </summary>
		public const string ClassName = "ReqDeleteMailAll";
		// - Database::Attribute - //
		public int msn1;
		public int msn2;
		public int msn3;
		public int msn4;
		public int msn5;
		public int msn6;
		public int msn7;
		public int msn8;
		public int msn9;
		public int msn10;
		public int msn11;
		public int msn12;
		public int msn13;
		public int msn14;
		public int msn15;
		public int msn16;
		public int msn17;
		public int msn18;
		public int msn19;
		public int msn20;
		
		/// <summary>
		/// Clear sets every field to 0, so a new instance starts from an all-zero state.
		/// </summary>
		public ReqDeleteMailAll() { Clear(); }
		/// <summary>
		/// Each argument lands in the field with the same position, msn1 first through msn20 last;
		/// the order of arguments is the only thing tying values to fields.
		/// </summary>
		public ReqDeleteMailAll(int msn1, int msn2, int msn3, int msn4, int msn5, int msn6, int msn7, int msn8, int msn9, int msn10, int msn11, int msn12, int msn13, int msn14, int msn15, int msn16, int msn17, int msn18, int msn19, int msn20) {
			this.msn1 = msn1;
			this.msn2 = msn2;
			this.msn3 = msn3;
			this.msn4 = msn4;
			this.msn5 = msn5;
			this.msn6 = msn6;
			this.msn7 = msn7;
			this.msn8 = msn8;
			this.msn9 = msn9;
			this.msn10 = msn10;
			this.msn11 = msn11;
			this.msn12 = msn12;
			this.msn13 = msn13;
			this.msn14 = msn14;
			this.msn15 = msn15;
			this.msn16 = msn16;
			this.msn17 = msn17;
			this.msn18 = msn18;
			this.msn19 = msn19;
			this.msn20 = msn20;
		}
		public string GetClassName() { return ClassName; }
		
		// c# delegate //
		public static int Get_msn1(ReqDeleteMailAll value) { return (value != null)? value.msn1 : 0; }
		/// <summary>
		/// A null instance gives 0 rather than an exception, which makes it indistinguishable from
		/// a stored 0.
		/// </summary>
		public static int Get_msn2(ReqDeleteMailAll value) { return (value != null)? value.msn2 : 0; }
		public static int Get_msn3(ReqDeleteMailAll value) { return (value != null)? value.msn3 : 0; }
		public static int Get_msn4(ReqDeleteMailAll value) { return (value != null)? value.msn4 : 0; }
		public static int Get_msn5(ReqDeleteMailAll value) { return (value != null)? value.msn5 : 0; }
		public static int Get_msn6(ReqDeleteMailAll value) { return (value != null)? value.msn6 : 0; }
		public static int Get_msn7(ReqDeleteMailAll value) { return (value != null)? value.msn7 : 0; }
		public static int Get_msn8(ReqDeleteMailAll value) { return (value != null)? value.msn8 : 0; }
		public static int Get_msn9(ReqDeleteMailAll value) { return (value != null)? value.msn9 : 0; }
		public static int Get_msn10(ReqDeleteMailAll value) { return (value != null)? value.msn10 : 0; }
		public static int Get_msn11(ReqDeleteMailAll value) { return (value != null)? value.msn11 : 0; }
		public static int Get_msn12(ReqDeleteMailAll value) { return (value != null)? value.msn12 : 0; }
		public static int Get_msn13(ReqDeleteMailAll value) { return (value != null)? value.msn13 : 0; }
		public static int Get_msn14(ReqDeleteMailAll value) { return (value != null)? value.msn14 : 0; }
		public static int Get_msn15(ReqDeleteMailAll value) { return (value != null)? value.msn15 : 0; }
		public static int Get_msn16(ReqDeleteMailAll value) { return (value != null)? value.msn16 : 0; }
		public static int Get_msn17(ReqDeleteMailAll value) { return (value != null)? value.msn17 : 0; }
		public static int Get_msn18(ReqDeleteMailAll value) { return (value != null)? value.msn18 : 0; }
		public static int Get_msn19(ReqDeleteMailAll value) { return (value != null)? value.msn19 : 0; }
		public static int Get_msn20(ReqDeleteMailAll value) { return (value != null)? value.msn20 : 0; }
		
		// - JsonClass Utility - //
		public static ReqDeleteMailAll Parse(string jsonText)
		{
			// Missing text, empty text or the literal text "null" returns null instead of an
			// instance.
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			ReqDeleteMailAll retValue = new ReqDeleteMailAll();
			// Whether Load succeeded is not checked: malformed text still produces an instance,
			// with all fields at 0 from the constructor.
			retValue.Load(jsonText);
			return retValue;
		}
		
		public static ReqDeleteMailAll Parse(JObject json)
		{
			// Only null is rejected; an object with no matching keys still yields an all-zero
			// instance.
			if(json == null)
				return null;
			ReqDeleteMailAll retValue = new ReqDeleteMailAll();
			retValue.Load(json);
			return retValue;
		}

		/// <summary>
		/// Needed before reusing an instance for a fresh load, because Load keeps whatever a field
		/// held when its key is absent.
		/// </summary>
		public void Clear()
		{
			msn1 = 0;
			msn2 = 0;
			msn3 = 0;
			msn4 = 0;
			msn5 = 0;
			msn6 = 0;
			msn7 = 0;
			msn8 = 0;
			msn9 = 0;
			msn10 = 0;
			msn11 = 0;
			msn12 = 0;
			msn13 = 0;
			msn14 = 0;
			msn15 = 0;
			msn16 = 0;
			msn17 = 0;
			msn18 = 0;
			msn19 = 0;
			msn20 = 0;
		}

		// - Control ↔ Json - //
		public bool Load(string jsonText)
		{
			// Returns false immediately, with no log entry, for text that cannot contain an
			// object.
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			JObject json = null;

			try {
				// Throws for text that is not one JSON object, for example [1,2] or an unclosed
				// brace; the warning is logged and json remains null.
				json = JObject.Parse(jsonText);
			}
			catch (Exception e) {
				UnityEngine.Debug.LogWarning(e.ToString());
			}

			// A null json from a failed parse makes the next overload log again and return false,
			// leaving every field as it was.
			return Load(json);
		}
		
		public bool Load(JObject json)
		{
			if(json == null) {
				UnityEngine.Debug.LogWarning("ReqDeleteMailAll.Load : Cannot load JObject(null)!");
				return false;
			}
			// Only top-level tokens are visited; nested objects are not searched.
			for(JToken token = json.First; token != null; token = token.Next)
			{
				if(token is JProperty)
				{
					JProperty property = token as JProperty;
					String jsonName = property.Name;
					JToken value = property.Value;
					
					// Names are compared case-sensitively, so "Msn3" is ignored like any unknown
					// key, and a key that is not present leaves its field as it was.
					switch(jsonName)
					{
						case "msn1":
							// The conversion of the JSON token to an int is delegated to
							// JsonClassUtil.ToInteger.
							msn1 = JsonClassUtil.ToInteger(value);
							break;
						case "msn2":
							msn2 = JsonClassUtil.ToInteger(value);
							break;
						case "msn3":
							msn3 = JsonClassUtil.ToInteger(value);
							break;
						case "msn4":
							msn4 = JsonClassUtil.ToInteger(value);
							break;
						case "msn5":
							msn5 = JsonClassUtil.ToInteger(value);
							break;
						case "msn6":
							msn6 = JsonClassUtil.ToInteger(value);
							break;
						case "msn7":
							msn7 = JsonClassUtil.ToInteger(value);
							break;
						case "msn8":
							msn8 = JsonClassUtil.ToInteger(value);
							break;
						case "msn9":
							msn9 = JsonClassUtil.ToInteger(value);
							break;
						case "msn10":
							msn10 = JsonClassUtil.ToInteger(value);
							break;
						case "msn11":
							msn11 = JsonClassUtil.ToInteger(value);
							break;
						case "msn12":
							msn12 = JsonClassUtil.ToInteger(value);
							break;
						case "msn13":
							msn13 = JsonClassUtil.ToInteger(value);
							break;
						case "msn14":
							msn14 = JsonClassUtil.ToInteger(value);
							break;
						case "msn15":
							msn15 = JsonClassUtil.ToInteger(value);
							break;
						case "msn16":
							msn16 = JsonClassUtil.ToInteger(value);
							break;
						case "msn17":
							msn17 = JsonClassUtil.ToInteger(value);
							break;
						case "msn18":
							msn18 = JsonClassUtil.ToInteger(value);
							break;
						case "msn19":
							msn19 = JsonClassUtil.ToInteger(value);
							break;
						case "msn20":
							msn20 = JsonClassUtil.ToInteger(value);
							break;
						default:
							break;
					}
				}
			}
			// True only means the input was a non-null object; it may have matched none of the
			// twenty keys.
			return true;
		}

		public string Store() {
			// Uses compact output with no whitespace between tokens.
			return Store(Formatting.None);
		}
		
		public string Store(Formatting formatting) {
			string jsonString = null;
			
			JObject json = ToJObject();
			// A null JObject, which happens only if construction threw, makes Store return null.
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
				// Always emits all twenty keys, msn1 to msn20 in that order, even when their
				// values are 0; loading that output back restores each field because the names
				// match the cases in Load.
				json = new JObject(
					new JProperty("msn1", msn1),
					new JProperty("msn2", msn2),
					new JProperty("msn3", msn3),
					new JProperty("msn4", msn4),
					new JProperty("msn5", msn5),
					new JProperty("msn6", msn6),
					new JProperty("msn7", msn7),
					new JProperty("msn8", msn8),
					new JProperty("msn9", msn9),
					new JProperty("msn10", msn10),
					new JProperty("msn11", msn11),
					new JProperty("msn12", msn12),
					new JProperty("msn13", msn13),
					new JProperty("msn14", msn14),
					new JProperty("msn15", msn15),
					new JProperty("msn16", msn16),
					new JProperty("msn17", msn17),
					new JProperty("msn18", msn18),
					new JProperty("msn19", msn19),
					new JProperty("msn20", msn20)
				);
			}
			catch {
				// The exception is discarded without a log entry; callers see only null.
				return null;
			}
			
			return json;
		}
		// - Control ↔ Json - //
		
		// - Copy - //
		public bool CopyFrom(object value) {
			// Returns false for null or any other type, so the fields stay unchanged.
			if(value is ReqDeleteMailAll)
				return CopyFrom((ReqDeleteMailAll)value);
			return false;
		}
		
		public bool CopyFrom(ReqDeleteMailAll value) {
			// Null yields false with no change; otherwise every field is overwritten and true is
			// returned.
			if(value == null)
				return false;
			msn1 = value.msn1;
			msn2 = value.msn2;
			msn3 = value.msn3;
			msn4 = value.msn4;
			msn5 = value.msn5;
			msn6 = value.msn6;
			msn7 = value.msn7;
			msn8 = value.msn8;
			msn9 = value.msn9;
			msn10 = value.msn10;
			msn11 = value.msn11;
			msn12 = value.msn12;
			msn13 = value.msn13;
			msn14 = value.msn14;
			msn15 = value.msn15;
			msn16 = value.msn16;
			msn17 = value.msn17;
			msn18 = value.msn18;
			msn19 = value.msn19;
			msn20 = value.msn20;
			return true;
		}
	}
}
