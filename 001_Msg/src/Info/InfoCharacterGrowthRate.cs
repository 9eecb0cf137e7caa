using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	/// <summary>
	/// Manages the InfoCharacterGrowthRate data
	/// </summary>
	[System.Serializable]
	public class InfoCharacterGrowthRate : NullCheck, IJsonClass, IJsonClassMapValue
	{
		/// <summary>
		/// Name of this object class
		/// </summary>
		public const string ClassName = "InfoCharacterGrowthRate";

		// sn
		public int sn;
		// level
		public int level;
		// type1
		public float type1;
		// type2
		public float type2;
		// type3
		public float type3;


		// foreign key set
		private static Dictionary<string, int> fk;

		/// <summary>
		/// Constructor
		/// </summary>
		public InfoCharacterGrowthRate() : base() { Clear(); }

		/// <summary>
		/// Constructor
		/// </summary>
		public InfoCharacterGrowthRate(int sn, int level, float type1, float type2, float type3) : base() {
			// Unlike the parameterless constructor, this one does not call Clear, because every
			// field is assigned here.
			this.sn = sn;
			this.level = level;
			this.type1 = type1;
			this.type2 = type2;
			this.type3 = type3;
		}
		/// <summary>
		/// Returns the class name.
		/// </summary>
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Returns value for sn.
		/// </summary>
		public static int Get_sn(InfoCharacterGrowthRate value)
		{
			return (value != null) ? value.sn : default(int);
		}
		
		/// <summary>
		/// Returns value for level.
		/// </summary>
		public static int Get_level(InfoCharacterGrowthRate value)
		{
			return (value != null) ? value.level : default(int);
		}
		
		/// <summary>
		/// Returns value for type1.
		/// </summary>
		public static float Get_type1(InfoCharacterGrowthRate value)
		{
			return (value != null) ? value.type1 : default(float);
		}
		
		/// <summary>
		/// Returns value for type2.
		/// </summary>
		public static float Get_type2(InfoCharacterGrowthRate value)
		{
			return (value != null) ? value.type2 : default(float);
		}
		
		/// <summary>
		/// Returns value for type3.
		/// </summary>
		public static float Get_type3(InfoCharacterGrowthRate value)
		{
			return (value != null) ? value.type3 : default(float);
		}

		/// <summary>
		/// Parse InfoCharacterGrowthRate object from the given JSON text.
		/// </summary>
		/// <param name="jsonText"></param>
		/// <returns></returns>
		public static InfoCharacterGrowthRate Parse(string jsonText)
		{
			// Load's result is ignored, so badly formed text still yields a record with the
			// cleared values (sn 0), not null.
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

			InfoCharacterGrowthRate info = new InfoCharacterGrowthRate();
			info.Load(jsonText);
			return info;
		}

		/// <summary>
		/// Parse InfoCharacterGrowthRate object from the given JObject.
		/// </summary>
		/// <param name="json"></param>
		/// <returns></returns>
		public static InfoCharacterGrowthRate Parse(JObject json)
		{
			if(json == null) return null;

			InfoCharacterGrowthRate info = new InfoCharacterGrowthRate();
			info.Load(json);
			return info;
		}

		/// <summary>
		/// Clear
		/// </summary>
		public void Clear()
		{
			sn = 0;
			level = 0;
			type1 = 0;
			type2 = 0;
			type3 = 0;
		}

		/// <summary>
		/// Returns the primary key "{sn}".
		/// </summary>
		public int GetPK1()
		{
			return sn;
		}

		/// <summary>
		/// Load information from the given JSON text.
		/// </summary>
		/// <param name="jsonText"></param>
		/// <returns></returns>
		public bool Load(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

			JObject json = null;
			try {
				// On a parse error the warning is logged and json stays null, so the null branch
				// of Load(JObject) returns false.
				json = JObject.Parse(jsonText);
			}
			catch(Exception exp) {
				Debug.LogWarning(exp.ToString());
			}

			return Load(json);
		}

		/// <summary>
		/// Process to load the specified JObject.
		/// </summary>
		/// <param name="json"></param>
		/// <returns></returns>
		public bool Load(JObject json)
		{
			// check the argument.
			if(json == null) {
				Debug.LogWarning("InfoCharacterGrowthRate.Load : Cannot load JObject(null)!");
				return false;
			}

			// Only known keys are read, and unknown ones are skipped. Missing keys keep their
			// current values, so loading into an existing record only overwrites the fields that
			// are present.
			for(JToken token = json.First; token != null; token = token.Next) {
				if(token is JProperty) {
					JProperty jp = token as JProperty;
					string key = jp.Name; JToken value = jp.Value;
					// Keys are case-sensitive; "SN" would not match "sn".
					switch(key) {
					case "sn"      : sn      = JsonClassUtil.ToInteger(value); break;
					case "level"   : level   = JsonClassUtil.ToInteger(value); break;
					case "type1"   : type1   = JsonClassUtil.ToFloat(value); break;
					case "type2"   : type2   = JsonClassUtil.ToFloat(value); break;
					case "type3"   : type3   = JsonClassUtil.ToFloat(value); break;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Store information to a string of JSON text.
		/// </summary>
		/// <returns></returns>
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		/// <summary>
		/// Store information to a string of JSON text.
		/// </summary>
		/// <param name="formatting"></param>
		/// <returns></returns>
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string text = null;
			JObject json = ToJObject();
			if(json != null) text = json.ToString(formatting);
			return text;
		}

		/// <summary>
		/// Convert to JObject from this.
		/// </summary>
		/// <returns></returns>
		public JObject ToJObject()
		{
			JObject json = null;
			try {
				json = new JObject();
				// Key names here must match those read in Load so that a Store/Load round trip
				// keeps every field.
				json.Add("sn"      , sn);
				json.Add("level"   , level);
				json.Add("type1"   , type1);
				json.Add("type2"   , type2);
				json.Add("type3"   , type3);
			}
			catch {
				return null;
			}

			return json;
		}

		/// <summary>
		/// Copy from the given object.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool CopyFrom(object value)
		{
			// Any other type, including null, returns false and leaves this record unchanged.
			if(value is InfoCharacterGrowthRate) return CopyFrom((InfoCharacterGrowthRate)value);
			return false;
		}


		/// <summary>
		/// Copy value from the given parameter.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool CopyFrom(InfoCharacterGrowthRate value)
		{
			if(value == null) return false;

			// sn is copied too, so the caller must keep the map key equal to the new sn.
			this.sn      = value.sn;
			this.level   = value.level;
			this.type1   = value.type1;
			this.type2   = value.type2;
			this.type3   = value.type3;

			return true;
		}
	}
}
