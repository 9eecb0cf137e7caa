/*
 * Carries one integer, usn, as a JSON message body and converts it both ways with Newtonsoft.Json.
 * Parse and Load read JSON text or a JObject into the field, and Store and ToJObject write it
 * back, e.g. usn 12 becomes {"usn":12}. CopyFrom duplicates the value from another instance of
 * this class, returning false for null or for other types.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;


namespace Msg.User
{
	/// <summary> ReqUserOut </summary>
	[Serializable] public class ReqUserOut : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqUserOut";


		public int usn;
		
		
		static Dictionary<string, int> filed = null;
		
		/// <summary>
		/// The parameterless form resets usn to 0 so that parsed objects start from a known value.
		/// </summary>
		public ReqUserOut() { Clear(); }

		public ReqUserOut(int usn)
		{
			this.usn = usn;
		}
		
		public string GetClassName() { return ClassName; }

		public static int Get_usn(ReqUserOut value) { return value != null ? value.usn : 0;}

		public static ReqUserOut Parse(string jsonText)
		{
			// Returns null only for empty or "null" text. Malformed JSON is logged inside Load and
			// an instance with usn 0 is still returned.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			
			ReqUserOut value = new ReqUserOut();
			value.Load(jsonText);
			return value;
		}
		public static ReqUserOut Parse(JObject json)
		{
			if (json == null)
				return null;
			
			ReqUserOut value = new ReqUserOut();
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
			// A parse error is logged rather than thrown, and the null JObject then makes the
			// other Load overload return false.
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
				Debug.LogWarning("ReqUserOut.Load : Cannot load JObject(null)!");
				return false;
			}

			// Non-property tokens are skipped, and a key that is not "usn" changes nothing, so {}
			// leaves the current usn as it is.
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

			try
			{
				json = new JObject();
				json.Add("usn", usn);
			}
			catch { return null; }

			return json;
		}

		/// <summary>
		/// Returns false for null or for any object that is not this type, leaving usn untouched.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is ReqUserOut)
			{
				return CopyFrom((ReqUserOut)value);
			}

			return false;
		}

		public bool CopyFrom(ReqUserOut value)
		{
			if (value == null) return false;

			usn = value.usn;

			return true;
		}
	}
}
