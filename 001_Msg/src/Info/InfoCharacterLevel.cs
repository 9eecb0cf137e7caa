using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	/// <summary>
	/// Manages the InfoCharacterLevel data
	/// </summary>
	[System.Serializable]
	public class InfoCharacterLevel : NullCheck, IJsonClass, IJsonClassMapValue
	{
		/// <summary>
		/// Name of this object class
		/// </summary>
		public const string ClassName = "InfoCharacterLevel";

		// level
		public int level;
		// reqExp
		public int reqExp;
		// accReqExp
		public int accReqExp;
		// nextAccReqExp
		public int nextAccReqExp;
		// recover_stamina
		public int recover_stamina;


		// foreign key set
		private static Dictionary<string, int> fk;

		/// <summary>
		/// Constructor
		/// </summary>
		public InfoCharacterLevel() : base() { Clear(); }

		/// <summary>
		/// Constructor
		/// </summary>
		public InfoCharacterLevel(int level, int reqExp, int accReqExp, int nextAccReqExp, int recover_stamina) : base() {
			// Fields are set directly, without calling Clear first.
			this.level = level;
			this.reqExp = reqExp;
			this.accReqExp = accReqExp;
			this.nextAccReqExp = nextAccReqExp;
			this.recover_stamina = recover_stamina;
		}
		/// <summary>
		/// Returns the class name.
		/// </summary>
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Returns value for level.
		/// </summary>
		public static int Get_level(InfoCharacterLevel value)
		{
			return (value != null) ? value.level : default(int);
		}
		
		/// <summary>
		/// Returns value for reqExp.
		/// </summary>
		public static int Get_reqExp(InfoCharacterLevel value)
		{
			return (value != null) ? value.reqExp : default(int);
		}
		
		/// <summary>
		/// Returns value for accReqExp.
		/// </summary>
		public static int Get_accReqExp(InfoCharacterLevel value)
		{
			return (value != null) ? value.accReqExp : default(int);
		}
		
		/// <summary>
		/// Returns value for nextAccReqExp.
		/// </summary>
		public static int Get_nextAccReqExp(InfoCharacterLevel value)
		{
			return (value != null) ? value.nextAccReqExp : default(int);
		}
		
		/// <summary>
		/// Returns value for recover_stamina.
		/// </summary>
		public static int Get_recover_stamina(InfoCharacterLevel value)
		{
			return (value != null) ? value.recover_stamina : default(int);
		}

		/// <summary>
		/// Parse InfoCharacterLevel object from the given JSON text.
		/// </summary>
		/// <param name="jsonText"></param>
		/// <returns></returns>
		public static InfoCharacterLevel Parse(string jsonText)
		{
			// Load's result is not checked, so unparsable text returns a record whose fields are
			// all zero (level 0) instead of null.
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

			InfoCharacterLevel info = new InfoCharacterLevel();
			info.Load(jsonText);
			return info;
		}

		/// <summary>
		/// Parse InfoCharacterLevel object from the given JObject.
		/// </summary>
		/// <param name="json"></param>
		/// <returns></returns>
		public static InfoCharacterLevel Parse(JObject json)
		{
			if(json == null) return null;

			InfoCharacterLevel info = new InfoCharacterLevel();
			info.Load(json);
			return info;
		}

		/// <summary>
		/// Clear
		/// </summary>
		public void Clear()
		{
			level = 0;
			reqExp = 0;
			accReqExp = 0;
			nextAccReqExp = 0;
			recover_stamina = 0;
		}

		/// <summary>
		/// Returns the primary key "{level}".
		/// </summary>
		public int GetPK1()
		{
			// The primary key is level, not an sn field. Maps key on this value, so two records
			// with the same level collide.
			return level;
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
				// A failed parse is only logged; json stays null and the call below returns false.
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
				Debug.LogWarning("InfoCharacterLevel.Load : Cannot load JObject(null)!");
				return false;
			}

			// Absent keys keep their earlier values, so a partial object only changes the fields
			// it names.
			for(JToken token = json.First; token != null; token = token.Next) {
				if(token is JProperty) {
					JProperty jp = token as JProperty;
					string key = jp.Name; JToken value = jp.Value;
					switch(key) {
					case "level"   : level   = JsonClassUtil.ToInteger(value); break;
					case "reqExp"  : reqExp  = JsonClassUtil.ToInteger(value); break;
					// These long keys break the column alignment but must stay exactly equal to
					// the names written in ToJObject.
					case "accReqExp": accReqExp = JsonClassUtil.ToInteger(value); break;
					case "nextAccReqExp": nextAccReqExp = JsonClassUtil.ToInteger(value); break;
					case "recover_stamina": recover_stamina = JsonClassUtil.ToInteger(value); break;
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
				// The output key order matches the field order; Load does not depend on that
				// order.
				json.Add("level"   , level);
				json.Add("reqExp"  , reqExp);
				json.Add("accReqExp", accReqExp);
				json.Add("nextAccReqExp", nextAccReqExp);
				json.Add("recover_stamina", recover_stamina);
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
			if(value is InfoCharacterLevel) return CopyFrom((InfoCharacterLevel)value);
			return false;
		}


		/// <summary>
		/// Copy value from the given parameter.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool CopyFrom(InfoCharacterLevel value)
		{
			if(value == null) return false;

			// level is copied as well, and it is the map key, so a map entry's key and its level
			// can drift apart.
			this.level   = value.level;
			this.reqExp  = value.reqExp;
			this.accReqExp = value.accReqExp;
			this.nextAccReqExp = value.nextAccReqExp;
			this.recover_stamina = value.recover_stamina;

			return true;
		}
	}
}
