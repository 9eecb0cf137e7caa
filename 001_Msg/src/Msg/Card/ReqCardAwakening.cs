/*
 * Wraps a single integer, b_ucsn, as a JSON message with Newtonsoft. Parse and Load read the
 * b_ucsn property from text or a JObject, while ToJObject and Store write it back. It has no
 * status fields, so failures appear only as logged warnings and false return values.
 */
namespace Msg.Card
{
	using System;
	using System.Collections.Generic;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using UnityEngine;
	using Msg;
	using Data;
	
	[System.Serializable]
	public class ReqCardAwakening : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqCardAwakening";
		public int b_ucsn;

		public ReqCardAwakening()
		{
			Clear();
		}

		public ReqCardAwakening(int b_ucsn)
		{
			this.b_ucsn = b_ucsn;
		}

		public string GetClassName() { return ClassName; }

		public static int Get_b_ucsn(ReqCardAwakening value) { return (value == null) ? 0 : value.b_ucsn; }

		/// <summary>
		/// Empty text or "null" returns null. Otherwise the result is an instance whose b_ucsn is 0
		/// unless the JSON supplies it.
		/// </summary>
		public static ReqCardAwakening Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || (jsonText == "null")) return null;

			ReqCardAwakening resultCast = new ReqCardAwakening();
			resultCast.Load(jsonText);
			
			return resultCast;
		}

		public static ReqCardAwakening Parse(JObject json)
		{
			if (json == null) return null;
			
			ReqCardAwakening resultCast = new ReqCardAwakening();
			resultCast.Load(json);
			
			return resultCast;
		}

		public void Clear()
		{
			b_ucsn = 0;
		}

		/// <summary>
		/// Unlike the other messages, a parse exception here only logs, since there is no status
		/// field to record it in. Load(null) then returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || (jsonText == "null")) return false;

			JObject json = null;
			try 
			{
				json = JObject.Parse(jsonText);
			} 
			catch (Exception e) 
			{
				Debug.LogWarning(e.ToString());
			}
			
			return Load(json);
		}
		
		public bool Load(JObject json)
		{
			if (json == null) 
			{
				Debug.LogWarning("ReqCardAwakening.Load : Cannot load JObject(null)!");
				return false;
			}
	        
			// Every property other than b_ucsn is ignored, so extra keys in the input are
			// harmless.
			for (JToken jt = json.First; jt != null; jt = jt.Next) 
			{
				if (jt is JProperty) 
				{
					JProperty jp = jt as JProperty;
					string key = jp.Name;
					JToken jv = jp.Value;

					switch (key) 
					{
 						case "b_ucsn" :
							b_ucsn = JsonClassUtil.ToInteger(jv);
							break;
					}
				}
			}
			
			return true;
		}
		
		public string Store() { return Store(Formatting.None); }
		public string Store(Formatting formatting)
		{
			string result = null;
			
			JObject json = ToJObject();
			if (json != null)
				result = json.ToString(formatting);
				
			return result;
		}
		
		/// <summary>
		/// The result always holds exactly one property, for example {"b_ucsn":12}.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try 
			{
				json = new JObject();
				json.Add("b_ucsn", b_ucsn);
			}
			catch 
			{
				return null;
			}
			
			return json;
		}
		
		public bool CopyFrom(object value)
		{
			if (value is ReqCardAwakening) return CopyFrom((ReqCardAwakening)value);
			return false;
		}
		
		/// <summary>
		/// Copies the single field and returns true; a null value returns false and changes
		/// nothing.
		/// </summary>
		public bool CopyFrom(ReqCardAwakening value)
		{
			if (value == null) return false;
			b_ucsn = value.b_ucsn;
			
			return true;
		}
		
		private static Dictionary<string, int> fieldIndexMap;

	}
}
