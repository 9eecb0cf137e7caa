/*
 * Carries one integer, irsn, as a JSON message body and converts it both ways with
 * Newtonsoft.Json. Parse builds a cleared instance and hands the text or object to Load, which
 * walks the object's properties and sets irsn when it meets an "irsn" key. Store goes the other
 * way through ToJObject, so Store output such as {"irsn":5} parses back to irsn 5. CopyFrom takes
 * the value from another instance of the same type.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;


namespace Msg.User
{
	/// <summary> ReqRoulette </summary>
	[Serializable] public class ReqRoulette : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqRoulette";


		public int irsn;
		
		
		static Dictionary<string, int> filed = null;
		
		/// <summary>
		/// Clear sets irsn to 0, so JSON without an "irsn" key parses to 0.
		/// </summary>
		public ReqRoulette() { Clear(); }

		public ReqRoulette(int irsn)
		{
			this.irsn = irsn;
		}
		
		public string GetClassName() { return ClassName; }

		public static int Get_irsn(ReqRoulette value) { return value != null ? value.irsn : 0;}

		public static ReqRoulette Parse(string jsonText)
		{
			// Empty text and the literal "null" give null. Any other text yields an instance even
			// when Load fails: for "{bad", Load logs a warning and the object keeps irsn 0.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			
			ReqRoulette value = new ReqRoulette();
			value.Load(jsonText);
			return value;
		}
		public static ReqRoulette Parse(JObject json)
		{
			if (json == null)
				return null;
			
			ReqRoulette value = new ReqRoulette();
			value.Load(json);
			return value;
		}

		///<summary> Clear value. </summary>
		public void Clear()
		{
			irsn = 0;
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
				Debug.LogWarning("ReqRoulette.Load : Cannot load JObject(null)!");
				return false;
			}

			// Only keys that are present are written and other keys are skipped, so loading {}
			// into an instance holding irsn 7 leaves it at 7.
			for (JToken prop = json.First; prop != null; prop = prop.Next)
			{
				if (prop is JProperty == false)
					continue;

				JProperty jp = (prop as JProperty);
				string pname	= jp.Name;
				JToken jvalue = jp.Value;

				switch (pname)
				{
				case "irsn":			irsn = JsonClassUtil.ToInteger(jvalue); break;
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

			// An exception while building the object makes ToJObject return null, and Store then
			// returns null text.
			try
			{
				json = new JObject();
				json.Add("irsn", irsn);
			}
			catch { return null; }

			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is ReqRoulette)
			{
				return CopyFrom((ReqRoulette)value);
			}

			return false;
		}

		public bool CopyFrom(ReqRoulette value)
		{
			if (value == null) return false;

			irsn = value.irsn;

			return true;
		}
	}
}
