/*
 * Stores a party as a maxParty count plus five character SNs and converts it to and from a flat
 * JSON object with the same property names. Parse creates a cleared instance and fills it through
 * Load, Store goes through ToJObject, and CopyFrom overwrites all six fields. Unlike the arena
 * result type it does not implement IJsonClassMapValue and exposes no GetPK1 key.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data
{
	// BaseParty
	[Serializable]
	public class BaseParty : NullCheck, IJsonClass
	{
		// const
		public const string ClassName = "BaseParty";
		
		// fields
		public int maxParty;
		/// <summary>
		/// Five fixed slots rather than a list; nothing in this class ties how many are filled to
		/// maxParty.
		/// </summary>
		public int char1SN;
		public int char2SN;
		public int char3SN;
		public int char4SN;
		public int char5SN;
		
		// construct
		public BaseParty() {
			// Zeroing first means any slot absent from the loaded JSON reads as 0.
			this.Clear();
		}
		public BaseParty(int maxParty, int char1SN, int char2SN, int char3SN, int char4SN, int char5SN) {
			this.maxParty = maxParty;
			this.char1SN = char1SN;
			this.char2SN = char2SN;
			this.char3SN = char3SN;
			this.char4SN = char4SN;
			this.char5SN = char5SN;
		}
		
		// IJsonClass
		public string GetClassName() {
			return ClassName;
		}
		
		// BaseParty Get()
		public static int Get_maxParty(BaseParty value) {
			// These null-safe getters make a null party read as 0 in every field.
			return (value != null) ? value.maxParty : 0;
		}
		public static int Get_char1SN(BaseParty value) {
			return (value != null) ? value.char1SN : 0;
		}
		public static int Get_char2SN(BaseParty value) {
			return (value != null) ? value.char2SN : 0;
		}
		public static int Get_char3SN(BaseParty value) {
			return (value != null) ? value.char3SN : 0;
		}
		public static int Get_char4SN(BaseParty value) {
			return (value != null) ? value.char4SN : 0;
		}
		public static int Get_char5SN(BaseParty value) {
			return (value != null) ? value.char5SN : 0;
		}
		/// <summary>
		/// Malformed text still yields a non-null, zeroed BaseParty because Load's result is
		/// ignored; only empty or "null" text yields null.
		/// </summary>
		public static BaseParty Parse(string jsonText) {
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			var value = new BaseParty();
			value.Load(jsonText);
			return value;
		}
		public static BaseParty Parse(JObject json) {
			if(json == null)
				return null;
			var value = new BaseParty();
			value.Load(json);
			return value;
		}
		
		// Clear
		public void Clear() {
			this.maxParty = 0;
			this.char1SN = 0;
			this.char2SN = 0;
			this.char3SN = 0;
			this.char4SN = 0;
			this.char5SN = 0;
		}
		
		// Load
		public bool Load(string jsonText) {
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			JObject json = null;
			// On parse failure json stays null, so Load(JObject) below logs its own warning and
			// returns false, giving two warnings for one bad input.
			try {
				json = JObject.Parse(jsonText);
			} catch(System.Exception e) {
				Debug.LogWarning(e.ToString());
			}
			return this.Load(json);
		}
		public bool Load(JObject json) {
			if(json == null) {
				Debug.LogWarning("BaseParty.Load : Cannot load JObject(null)!");
				return false;
			}
			// Only recognized names are assigned; other properties are ignored and absent ones
			// keep their value, so Load on a filled party updates only the slots present, e.g.
			// {"char2SN":9} changes char2SN alone.
			for(JToken node = json.First; node != null; node = node.Next) {
				if(node is JProperty) {
					var prop = node as JProperty;
					var name = prop.Name;
					var value = prop.Value;
					switch(name) {
						case "maxParty":      this.maxParty = JsonClassUtil.ToInteger(value); break;
						case "char1SN":       this.char1SN = JsonClassUtil.ToInteger(value); break;
						case "char2SN":       this.char2SN = JsonClassUtil.ToInteger(value); break;
						case "char3SN":       this.char3SN = JsonClassUtil.ToInteger(value); break;
						case "char4SN":       this.char4SN = JsonClassUtil.ToInteger(value); break;
						case "char5SN":       this.char5SN = JsonClassUtil.ToInteger(value); break;
					}
				}
			}
			return true;
		}
		
		// Store
		public string Store() {
			return this.Store(Formatting.None);
		}
		public string Store(Formatting formatting) {
			string jsonText = null;
			JObject jObject = ToJObject();
			if(jObject != null)
				jsonText = jObject.ToString(formatting);
			return jsonText;
		}
		public JObject ToJObject()
		{
			// Any exception while building discards the partial object and returns null, which
			// makes Store return null.
			JObject jObject = null;
			try {
				jObject = new JObject();
				jObject.Add("maxParty", this.maxParty);
				jObject.Add("char1SN", this.char1SN);
				jObject.Add("char2SN", this.char2SN);
				jObject.Add("char3SN", this.char3SN);
				jObject.Add("char4SN", this.char4SN);
				jObject.Add("char5SN", this.char5SN);
				return jObject;
			} catch {
				return null;
			}
		}
		
		// CopyFrom
		public bool CopyFrom(System.Object value) {
			// Returns false for null or any other type, leaving this party unchanged.
			if(value is BaseParty) {
				return this.CopyFrom((BaseParty)value);
			}
			return false;
		}
		public bool CopyFrom(BaseParty value) {
			if(value == null)
				return false;
			this.maxParty = value.maxParty;
			this.char1SN = value.char1SN;
			this.char2SN = value.char2SN;
			this.char3SN = value.char3SN;
			this.char4SN = value.char4SN;
			this.char5SN = value.char5SN;
			return true;
		}
	}
}
