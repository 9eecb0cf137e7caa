/*
 * Holds one display record per skill effect type: buff and debuff thumbnail strings, integer
 * loop_vfxg values split into all, earth, fire, air and water, and an idle animation string, plus
 * a map from effect type to record. Records are filled from JSON by Load, which walks the object's
 * properties and assigns only the keys it recognises, and are written out by ToJObject and Store
 * under the same key names Load reads. Static Get_ accessors read one field from a record that may
 * be null, and GetSource_ methods build a label from the class name, the field and the record's
 * isetsn. The map loads a JSON array or object of records, keys each by its isetsn, and CopyFrom
 * merges another map into it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	/// <summary>
	/// A data record whose fields are public, so JSON loading, copying and the map all read and
	/// write them directly; isetsn is the only field used as a key.
	/// </summary>
	[Serializable]
	public class InfoSkillEffectType : NullCheck, IJsonClass, IJsonClassMapValue
	{
		/// <summary>
		/// Returned by GetClassName and used as the first segment of every GetSource_ label.
		/// </summary>
		public const string ClassName = "InfoSkillEffectType";

		/// <summary>
		/// The map stores each record under this value, so two records with the same isetsn cannot
		/// both be kept in one map.
		/// </summary>
		public Battle.SkillEffectType	isetsn;	//! skill effect type number [PK]

		/// <summary>
		/// Buff thumbnail strings, one for all elements and one each for earth, fire, air and
		/// water; Clear sets each to null.
		/// </summary>
		public string					thumb_buff_all;
		public string					thumb_buff_earth;
		public string					thumb_buff_fire;
		public string					thumb_buff_air;
		public string					thumb_buff_water;

		/// <summary>
		/// Debuff thumbnail strings laid out like the buff group above; a key missing from the JSON
		/// leaves the field null after Parse.
		/// </summary>
		public string					thumb_debuff_all;
		public string					thumb_debuff_earth;
		public string					thumb_debuff_fire;
		public string					thumb_debuff_air;
		public string					thumb_debuff_water;

		/// <summary>
		/// Integer loop_vfxg values for buffs per element; 0 is both the cleared value and what the
		/// static getters return for a null record.
		/// </summary>
		public int						loop_vfxg_buff_all;
		public int						loop_vfxg_buff_earth;
		public int						loop_vfxg_buff_fire;
		public int						loop_vfxg_buff_air;
		public int						loop_vfxg_buff_water;

		/// <summary>
		/// Debuff counterparts of the buff loop_vfxg values, with the same 0 default.
		/// </summary>
		public int						loop_vfxg_debuff_all;
		public int						loop_vfxg_debuff_earth;
		public int						loop_vfxg_debuff_fire;
		public int						loop_vfxg_debuff_air;
		public int						loop_vfxg_debuff_water;

		/// <summary>
		/// Like the thumbnails, this string has a GetSource_ label, while none of the integer
		/// fields has one.
		/// </summary>
		public string					idle_animation;

		static Dictionary<string, int> ji;

		//================================================================
		public InfoSkillEffectType()
		{
			// Starting from Clear means a record built by Parse has None, null and 0 for every key
			// the JSON does not supply.
			Clear();
		}   // InfoSkillEffectType()

		/// <summary>
		/// Sets all 22 fields in declaration order without any checks, so null strings and any
		/// integer values are stored as given.
		/// </summary>
		public InfoSkillEffectType(
			Battle.SkillEffectType						isetsn,
			string										thumb_buff_all,
			string										thumb_buff_earth,
			string										thumb_buff_fire,
			string										thumb_buff_air,
			string										thumb_buff_water,
			string										thumb_debuff_all,
			string										thumb_debuff_earth,
			string										thumb_debuff_fire,
			string										thumb_debuff_air,
			string										thumb_debuff_water,
			int											loop_vfxg_buff_all,
			int											loop_vfxg_buff_earth,
			int											loop_vfxg_buff_fire,
			int											loop_vfxg_buff_air,
			int											loop_vfxg_buff_water,
			int											loop_vfxg_debuff_all,
			int											loop_vfxg_debuff_earth,
			int											loop_vfxg_debuff_fire,
			int											loop_vfxg_debuff_air,
			int											loop_vfxg_debuff_water,
			string										idle_animation)
		{
			this.isetsn					= isetsn;
			this.thumb_buff_all			= thumb_buff_all;
			this.thumb_buff_earth		= thumb_buff_earth;
			this.thumb_buff_fire		= thumb_buff_fire;
			this.thumb_buff_air			= thumb_buff_air;
			this.thumb_buff_water		= thumb_buff_water;
			this.thumb_debuff_all		= thumb_debuff_all;
			this.thumb_debuff_earth		= thumb_debuff_earth;
			this.thumb_debuff_fire		= thumb_debuff_fire;
			this.thumb_debuff_air		= thumb_debuff_air;
			this.thumb_debuff_water		= thumb_debuff_water;
			this.loop_vfxg_buff_all		= loop_vfxg_buff_all;
			this.loop_vfxg_buff_earth	= loop_vfxg_buff_earth;
			this.loop_vfxg_buff_fire	= loop_vfxg_buff_fire;
			this.loop_vfxg_buff_air		= loop_vfxg_buff_air;
			this.loop_vfxg_buff_water	= loop_vfxg_buff_water;
			this.loop_vfxg_debuff_all	= loop_vfxg_debuff_all;
			this.loop_vfxg_debuff_earth	= loop_vfxg_debuff_earth;
			this.loop_vfxg_debuff_fire	= loop_vfxg_debuff_fire;
			this.loop_vfxg_debuff_air	= loop_vfxg_debuff_air;
			this.loop_vfxg_debuff_water	= loop_vfxg_debuff_water;
			this.idle_animation			= idle_animation;
		}   // InfoSkillEffectType()

		//================================================================
		public string GetClassName()
		{
			// Returns the constant, so every label and the map's ToString text start with the same
			// class name.
			return ClassName;
		}   // GetClassName()

		/// <summary>
		/// Null-safe read: a null record yields Battle.SkillEffectType.None instead of throwing, so
		/// callers can pass a failed lookup straight in.
		/// </summary>
		public static Battle.SkillEffectType Get_isetsn(InfoSkillEffectType value)
		{
			return ((value != null) ? value.isetsn : Battle.SkillEffectType.None);
		}   // Get_isetsn()
		/// <summary>
		/// The string getters follow one pattern: the field's value for a record, null for a null
		/// record.
		/// </summary>
		public static string Get_thumb_buff_all(InfoSkillEffectType value)
		{
			return ((value != null) ? value.thumb_buff_all : null);
		}   // Get_thumb_buff_all()
		/// <summary>
		/// For a record whose isetsn is None this returns
		/// "InfoSkillEffectType.thumb_buff_all.isetsn=None"; it is an instance method, so it needs
		/// a record and is not null-safe like Get_.
		/// </summary>
		public string GetSource_thumb_buff_all()
		{
			return GetClassName() + ".thumb_buff_all" + ".isetsn=" + GetPK1().ToString();
		}   // GetSource_thumb_buff_all()
		public static string Get_thumb_buff_earth(InfoSkillEffectType value)
		{
			return ((value != null) ? value.thumb_buff_earth : null);
		}   // Get_thumb_buff_earth()
		public string GetSource_thumb_buff_earth()
		{
			return GetClassName() + ".thumb_buff_earth" + ".isetsn=" + GetPK1().ToString();
		}   // GetSource_thumb_buff_earth()
		public static string Get_thumb_buff_fire(InfoSkillEffectType value)
		{
			return ((value != null) ? value.thumb_buff_fire : null);
		}   // Get_thumb_buff_fire()
		public string GetSource_thumb_buff_fire()
		{
			return GetClassName() + ".thumb_buff_fire" + ".isetsn=" + GetPK1().ToString();
		}   // GetSource_thumb_buff_fire()
		public static string Get_thumb_buff_air(InfoSkillEffectType value)
		{
			return ((value != null) ? value.thumb_buff_air : null);
		}   // Get_thumb_buff_air()
		public string GetSource_thumb_buff_air()
		{
			return GetClassName() + ".thumb_buff_air" + ".isetsn=" + GetPK1().ToString();
		}   // GetSource_thumb_buff_air()
		public static string Get_thumb_buff_water(InfoSkillEffectType value)
		{
			return ((value != null) ? value.thumb_buff_water : null);
		}   // Get_thumb_buff_water()
		public string GetSource_thumb_buff_water()
		{
			return GetClassName() + ".thumb_buff_water" + ".isetsn=" + GetPK1().ToString();
		}   // GetSource_thumb_buff_water()
		public static string Get_thumb_debuff_all(InfoSkillEffectType value)
		{
			return ((value != null) ? value.thumb_debuff_all : null);
		}   // Get_thumb_debuff_all()
		public string GetSource_thumb_debuff_all()
		{
			return GetClassName() + ".thumb_debuff_all" + ".isetsn=" + GetPK1().ToString();
		}   // GetSource_thumb_debuff_all()
		public static string Get_thumb_debuff_earth(InfoSkillEffectType value)
		{
			return ((value != null) ? value.thumb_debuff_earth : null);
		}   // Get_thumb_debuff_earth()
		public string GetSource_thumb_debuff_earth()
		{
			return GetClassName() + ".thumb_debuff_earth" + ".isetsn=" + GetPK1().ToString();
		}   // GetSource_thumb_debuff_earth()
		public static string Get_thumb_debuff_fire(InfoSkillEffectType value)
		{
			return ((value != null) ? value.thumb_debuff_fire : null);
		}   // Get_thumb_debuff_fire()
		public string GetSource_thumb_debuff_fire()
		{
			return GetClassName() + ".thumb_debuff_fire" + ".isetsn=" + GetPK1().ToString();
		}   // GetSource_thumb_debuff_fire()
		public static string Get_thumb_debuff_air(InfoSkillEffectType value)
		{
			return ((value != null) ? value.thumb_debuff_air : null);
		}   // Get_thumb_debuff_air()
		public string GetSource_thumb_debuff_air()
		{
			return GetClassName() + ".thumb_debuff_air" + ".isetsn=" + GetPK1().ToString();
		}   // GetSource_thumb_debuff_air()
		public static string Get_thumb_debuff_water(InfoSkillEffectType value)
		{
			return ((value != null) ? value.thumb_debuff_water : null);
		}   // Get_thumb_debuff_water()
		public string GetSource_thumb_debuff_water()
		{
			return GetClassName() + ".thumb_debuff_water" + ".isetsn=" + GetPK1().ToString();
		}   // GetSource_thumb_debuff_water()
		/// <summary>
		/// The integer getters return 0 for a null record, which matches the value Clear gives, so
		/// a missing record looks the same as a record with that field unset.
		/// </summary>
		public static int Get_loop_vfxg_buff_all(InfoSkillEffectType value)
		{
			return ((value != null) ? value.loop_vfxg_buff_all : 0);
		}   // Get_loop_vfxg_buff_all()
		public static int Get_loop_vfxg_buff_earth(InfoSkillEffectType value)
		{
			return ((value != null) ? value.loop_vfxg_buff_earth : 0);
		}   // Get_loop_vfxg_buff_earth()
		public static int Get_loop_vfxg_buff_fire(InfoSkillEffectType value)
		{
			return ((value != null) ? value.loop_vfxg_buff_fire : 0);
		}   // Get_loop_vfxg_buff_fire()
		public static int Get_loop_vfxg_buff_air(InfoSkillEffectType value)
		{
			return ((value != null) ? value.loop_vfxg_buff_air : 0);
		}   // Get_loop_vfxg_buff_air()
		public static int Get_loop_vfxg_buff_water(InfoSkillEffectType value)
		{
			return ((value != null) ? value.loop_vfxg_buff_water : 0);
		}   // Get_loop_vfxg_buff_water()
		public static int Get_loop_vfxg_debuff_all(InfoSkillEffectType value)
		{
			return ((value != null) ? value.loop_vfxg_debuff_all : 0);
		}   // Get_loop_vfxg_debuff_all()
		public static int Get_loop_vfxg_debuff_earth(InfoSkillEffectType value)
		{
			return ((value != null) ? value.loop_vfxg_debuff_earth : 0);
		}   // Get_loop_vfxg_debuff_earth()
		public static int Get_loop_vfxg_debuff_fire(InfoSkillEffectType value)
		{
			return ((value != null) ? value.loop_vfxg_debuff_fire : 0);
		}   // Get_loop_vfxg_debuff_fire()
		public static int Get_loop_vfxg_debuff_air(InfoSkillEffectType value)
		{
			return ((value != null) ? value.loop_vfxg_debuff_air : 0);
		}   // Get_loop_vfxg_debuff_air()
		public static int Get_loop_vfxg_debuff_water(InfoSkillEffectType value)
		{
			return ((value != null) ? value.loop_vfxg_debuff_water : 0);
		}   // Get_loop_vfxg_debuff_water()
		public static string Get_idle_animation(InfoSkillEffectType value)
		{
			return ((value != null) ? value.idle_animation : null);
		}   // Get_idle_animation()
		public string GetSource_idle_animation()
		{
			return GetClassName() + ".idle_animation" + ".isetsn=" + GetPK1().ToString();
		}   // GetSource_idle_animation()

		/// <summary>
		/// Returns null for null, empty, or the literal text "null"; any other text gives a new
		/// record even if Load fails, so a bad string yields a record with cleared fields and a
		/// logged warning.
		/// </summary>
		public static InfoSkillEffectType Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) == true || jsonText == "null")
			{
				return null;
			}
			InfoSkillEffectType info = new InfoSkillEffectType();
			info.Load(jsonText);
			return info;
		}   // Parse()

		/// <summary>
		/// A null JObject gives null; otherwise the new cleared record is filled by Load and
		/// returned whatever Load reports.
		/// </summary>
		public static InfoSkillEffectType Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}
			InfoSkillEffectType info = new InfoSkillEffectType();
			info.Load(json);
			return info;
		}   // Parse()

		/// <summary>
		/// Resets every field, including the key, to None, null or 0; the constructor calls it, and
		/// Load does not, so loading over an existing record keeps fields whose keys are absent.
		/// </summary>
		public void Clear()
		{
			isetsn						= Battle.SkillEffectType.None;
			thumb_buff_all				= null;
			thumb_buff_earth			= null;
			thumb_buff_fire				= null;
			thumb_buff_air				= null;
			thumb_buff_water			= null;
			thumb_debuff_all			= null;
			thumb_debuff_earth			= null;
			thumb_debuff_fire			= null;
			thumb_debuff_air			= null;
			thumb_debuff_water			= null;
			loop_vfxg_buff_all			= 0;
			loop_vfxg_buff_earth		= 0;
			loop_vfxg_buff_fire			= 0;
			loop_vfxg_buff_air			= 0;
			loop_vfxg_buff_water		= 0;
			loop_vfxg_debuff_all		= 0;
			loop_vfxg_debuff_earth		= 0;
			loop_vfxg_debuff_fire		= 0;
			loop_vfxg_debuff_air		= 0;
			loop_vfxg_debuff_water		= 0;
			idle_animation				= null;
		}   // Clear()

		//----------------------------------------------------------------
		public Battle.SkillEffectType GetPK1()
		{
			// The first and only key component; GetSource_ labels print it through ToString.
			return isetsn;
		}   // GetPK1()

		//----------------------------------------------------------------
		public bool Load(string jsonText)
		{
			// Same empty and "null" test as Parse, but returns false instead of null.
			if (string.IsNullOrEmpty(jsonText) == true || jsonText == "null")
			{
				return false;
			}

			JObject json = null;

			try
			{
				// A parse error is caught and logged as a warning, json stays null, and the call
				// below then logs a second warning and returns false.
				json = JObject.Parse(jsonText);
			}
			catch(Exception e)
			{
				Debug.LogWarning(e.ToString());
			}
			
			return Load(json);
		}   // Load()

		//----------------------------------------------------------------
		public bool Load(JObject json)
		{
			// Null input is the only case where this overload reports false; any non-null object
			// returns true even when none of its keys match.
			if (json == null)
			{
				Debug.LogWarning("InfoSkillEffectType.Load : Cannot load JObject(null)!");
				return false;
			}

			// Walks the direct children of the object one by one; anything that is not a property
			// is skipped.
			for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				if (jToken is JProperty == true)
				{
					JProperty jProperty = (jToken as JProperty);
					string				key			= jProperty.Name;
					JToken				jValue		= jProperty.Value;
					// Keys are matched exactly and case-sensitively; unknown keys fall through
					// without effect, and a field whose key is absent keeps its current value.
					switch(key)
					{
					// The integer is cast straight to the enum, so a number with no named member
					// is still stored as the key.
					case "isetsn":					isetsn						= (Battle.SkillEffectType)JsonClassUtil.ToInteger(jValue);	break;
					case "thumb_buff_all":			thumb_buff_all				= JsonClassUtil.ToString(jValue);	break;
					case "thumb_buff_earth":		thumb_buff_earth			= JsonClassUtil.ToString(jValue);	break;
					case "thumb_buff_fire":			thumb_buff_fire				= JsonClassUtil.ToString(jValue);	break;
					case "thumb_buff_air":			thumb_buff_air				= JsonClassUtil.ToString(jValue);	break;
					case "thumb_buff_water":		thumb_buff_water			= JsonClassUtil.ToString(jValue);	break;
					case "thumb_debuff_all":		thumb_debuff_all			= JsonClassUtil.ToString(jValue);	break;
					case "thumb_debuff_earth":		thumb_debuff_earth			= JsonClassUtil.ToString(jValue);	break;
					case "thumb_debuff_fire":		thumb_debuff_fire			= JsonClassUtil.ToString(jValue);	break;
					case "thumb_debuff_air":		thumb_debuff_air			= JsonClassUtil.ToString(jValue);	break;
					case "thumb_debuff_water":		thumb_debuff_water			= JsonClassUtil.ToString(jValue);	break;
					// The loop_vfxg keys are read as integers, all other fields except isetsn as
					// strings, through JsonClassUtil.
					case "loop_vfxg_buff_all":		loop_vfxg_buff_all			= JsonClassUtil.ToInteger(jValue);	break;
					case "loop_vfxg_buff_earth":	loop_vfxg_buff_earth		= JsonClassUtil.ToInteger(jValue);	break;
					case "loop_vfxg_buff_fire":		loop_vfxg_buff_fire			= JsonClassUtil.ToInteger(jValue);	break;
					case "loop_vfxg_buff_air":		loop_vfxg_buff_air			= JsonClassUtil.ToInteger(jValue);	break;
					case "loop_vfxg_buff_water":	loop_vfxg_buff_water		= JsonClassUtil.ToInteger(jValue);	break;
					case "loop_vfxg_debuff_all":	loop_vfxg_debuff_all		= JsonClassUtil.ToInteger(jValue);	break;
					case "loop_vfxg_debuff_earth":	loop_vfxg_debuff_earth		= JsonClassUtil.ToInteger(jValue);	break;
					case "loop_vfxg_debuff_fire":	loop_vfxg_debuff_fire		= JsonClassUtil.ToInteger(jValue);	break;
					case "loop_vfxg_debuff_air":	loop_vfxg_debuff_air		= JsonClassUtil.ToInteger(jValue);	break;
					case "loop_vfxg_debuff_water":	loop_vfxg_debuff_water		= JsonClassUtil.ToInteger(jValue);	break;
					case "idle_animation":			idle_animation				= JsonClassUtil.ToString(jValue);	break;
					}
				}
			}

			// True here means only that the input object was not null.
			return true;
		}   // Load()

		//----------------------------------------------------------------
		public string Store()
		{
			// Compact output with no indentation; pass Formatting.Indented to the other overload
			// for readable text.
			return Store(Formatting.None);
		}   // Store()

		/// <summary>
		/// Returns null when ToJObject fails, otherwise the serialized object text.
		/// </summary>
		public string Store(Formatting formatting)
		{
			string jsonText = null;
			JObject json = ToJObject();
			if (json != null)
			{
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}   // Store()

		//----------------------------------------------------------------
		public JObject ToJObject()
		{
			// Writes isetsn as its integer value so Load's integer read and enum cast bring back
			// the same member.
			JObject json = null;

			try
			{
				json = new JObject();
				json.Add("isetsn",				(int)isetsn);
				json.Add("thumb_buff_all",		thumb_buff_all);
				json.Add("thumb_buff_earth",	thumb_buff_earth);
				json.Add("thumb_buff_fire",		thumb_buff_fire);
				json.Add("thumb_buff_air",		thumb_buff_air);
				json.Add("thumb_buff_water",	thumb_buff_water);
				json.Add("thumb_debuff_all",	thumb_debuff_all);
				json.Add("thumb_debuff_earth",	thumb_debuff_earth);
				json.Add("thumb_debuff_fire",	thumb_debuff_fire);
				json.Add("thumb_debuff_air",	thumb_debuff_air);
				json.Add("thumb_debuff_water",	thumb_debuff_water);
				json.Add("loop_vfxg_buff_all",		loop_vfxg_buff_all);
				json.Add("loop_vfxg_buff_earth",	loop_vfxg_buff_earth);
				json.Add("loop_vfxg_buff_fire",		loop_vfxg_buff_fire);
				json.Add("loop_vfxg_buff_air",		loop_vfxg_buff_air);
				json.Add("loop_vfxg_buff_water",	loop_vfxg_buff_water);
				json.Add("loop_vfxg_debuff_all",	loop_vfxg_debuff_all);
				json.Add("loop_vfxg_debuff_earth",	loop_vfxg_debuff_earth);
				json.Add("loop_vfxg_debuff_fire",	loop_vfxg_debuff_fire);
				json.Add("loop_vfxg_debuff_air",	loop_vfxg_debuff_air);
				json.Add("loop_vfxg_debuff_water",	loop_vfxg_debuff_water);
				json.Add("idle_animation",		idle_animation);
			}
			catch
			{
				// Any exception while building the object makes the whole result null rather than
				// a partial object.
				return null;
			}

			return json;
		}   // ToJObject()

		//----------------------------------------------------------------
		public bool CopyFrom(object value)
		{
			// Accepts any object; something other than this record type is rejected with false and
			// leaves the fields unchanged.
			if (value is InfoSkillEffectType == true)
			{
				return CopyFrom((InfoSkillEffectType)value);
			}
			return false;
		}   // CopyFrom()

		/// <summary>
		/// Copies field by field into this instance; the strings are assigned by reference, and a
		/// null source returns false with nothing changed.
		/// </summary>
		public bool CopyFrom(InfoSkillEffectType value)
		{
			if (value == null)
			{
				return false;
			}
			
			// The key is copied too, so after this the record may belong under a different isetsn
			// in a map than before.
			isetsn						= value.isetsn;
			thumb_buff_all				= value.thumb_buff_all;
			thumb_buff_earth			= value.thumb_buff_earth;
			thumb_buff_fire				= value.thumb_buff_fire;
			thumb_buff_air				= value.thumb_buff_air;
			thumb_buff_water			= value.thumb_buff_water;
			thumb_debuff_all			= value.thumb_debuff_all;
			thumb_debuff_earth			= value.thumb_debuff_earth;
			thumb_debuff_fire			= value.thumb_debuff_fire;
			thumb_debuff_air			= value.thumb_debuff_air;
			thumb_debuff_water			= value.thumb_debuff_water;
			loop_vfxg_buff_all			= value.loop_vfxg_buff_all;
			loop_vfxg_buff_earth		= value.loop_vfxg_buff_earth;
			loop_vfxg_buff_fire			= value.loop_vfxg_buff_fire;
			loop_vfxg_buff_air			= value.loop_vfxg_buff_air;
			loop_vfxg_buff_water		= value.loop_vfxg_buff_water;
			loop_vfxg_debuff_all		= value.loop_vfxg_debuff_all;
			loop_vfxg_debuff_earth		= value.loop_vfxg_debuff_earth;
			loop_vfxg_debuff_fire		= value.loop_vfxg_debuff_fire;
			loop_vfxg_debuff_air		= value.loop_vfxg_debuff_air;
			loop_vfxg_debuff_water		= value.loop_vfxg_debuff_water;
			idle_animation				= value.idle_animation;

			return true;
		}   // CopyFrom()

	}	// InfoSkillEffectType

	//================================================================
	public class InfoSkillEffectTypeMap : SafeDictionary<Battle.SkillEffectType, InfoSkillEffectType>, IJsonClassMap, IJsonClassMap<InfoSkillEffectType>
	{
		//============================================================
		//------------------------------------------------------------
		public InfoSkillEffectTypeMap(){}

		//------------------------------------------------------------
		public bool Load(string jsonText)
		{
			// Null, empty or "null" text returns false before any parsing is attempted.
			if (string.IsNullOrEmpty(jsonText) == true || jsonText == "null")
			{
				return false;
			}

			try
			{
				// The top-level token decides the format: an array of records or an object whose
				// property values are records; any other token, or a parse error, ends at the
				// false below.
				JToken json = JToken.Parse(jsonText);
				if(json is JArray)	{ return Load(json as JArray); }
				if(json is JObject)	{ return Load(json as JObject); }
			}
			catch
			{
				// Error
			}

			return false;
		}   // Load()
		
		//------------------------------------------------------------
		public bool Load(JArray jArray)
		{
			try
			{
				// Records already in the map stay unless a loaded record has the same isetsn,
				// which replaces them; an exception partway leaves the records added so far and
				// returns false.
				foreach (JToken jToken in jArray)
				{
					// An element that is not an object becomes null through the as cast, and Parse
					// then returns null for it.
					InfoSkillEffectType value = InfoSkillEffectType.Parse(jToken as JObject);
					// Each parsed record must pass the NullCheck bool test of its base before it
					// is stored under its own isetsn.
					if (value)
					{
						this[value.isetsn] = value;
					}
				}			
			}
			catch
			{
				// Error
				return false;
			}
			
			return true;
		}   // Load()
		
		//------------------------------------------------------------
		public bool Load(JObject jObject)
		{
			try
			{
				// The property names are not used as keys; each record is stored under the isetsn
				// read from its own body.
				foreach (JProperty jProperty in jObject.Values<JProperty>())
				{
					JToken jToken = jProperty.Value;
					InfoSkillEffectType value = InfoSkillEffectType.Parse(jToken as JObject);
					if (value)
					{
						// When two records share an isetsn, the one read later wins.
						this[value.isetsn] = value;
					}
				}
			}
			catch
			{
				// Error
				return false;
			}
			
			return true;
		}   // Load()
		
		//------------------------------------------------------------
		public bool CopyFrom(InfoSkillEffectTypeMap map)
		{
			// A null source map returns false; an empty one returns true with no change.
			if (map == null)
			{
				return false;
			}
			
			// Merges rather than replaces: entries only in this map are kept, and null entries in
			// the source are skipped.
			foreach(InfoSkillEffectType valueFrom in map.Values)
			{
				if (valueFrom == null)
				{
					continue;
				}
				
				// The existing record for the same key, if any, decides between storing the source
				// object and copying into the target.
				InfoSkillEffectType valueTo = this[valueFrom.isetsn];
				if(valueTo == null)
				{
					// Stores the source record object itself, so both maps then hold the same
					// instance for this key.
					this[valueFrom.isetsn] = valueFrom;
				}
				else
				{
					// Copies fields into the existing object, so references other code holds to it
					// see the new values.
					valueTo.CopyFrom(valueFrom);
				}
			}
			
			// Returns true whenever the source map was not null, however many entries were merged.
			return true;
		}   // CopyFrom()
		
		//------------------------------------------------------------
		public string Store()
		{
			// Compact JSON array text of all records, in the format Load(JArray) reads back.
			return Store(Formatting.None);
		}   // Store()
		
		public string Store(Formatting formatting)
		{
			string jsonText = null;
			// ToJArray never returns null, so for a map with records this always produces array
			// text, "[]" when empty.
			JArray jArray = ToJArray();
			if (jArray != null)
			{
				jsonText = jArray.ToString(formatting);
			}
			return jsonText;
		}   // Store()
		
		//------------------------------------------------------------
		public JArray ToJArray()
		{
			// Records are written as a list without their keys, since each record carries its own
			// isetsn.
			JArray jArray = new JArray();
			foreach (InfoSkillEffectType info in this.ToValueArray())
			{
				// Each element is added as the nested object from the record's ToJObject(), so
				// Load(JArray) reads each entry back.
				jArray.Add(info.ToJObject());
			}
			return jArray;
		}   // ToJArray()

		//------------------------------------------------------------
		public override string ToString()
		{
			// For a map holding five records this gives "InfoSkillEffectType[5]", a count rather
			// than the contents.
			return string.Format("InfoSkillEffectType[{0}]", Count);
		}   // ToString()

		//------------------------------------------------------------
		InfoSkillEffectType[] IJsonClassMap<InfoSkillEffectType>.ToValueArray()
		{
			// The interface's array of records is the one the base dictionary builds.
			return ToValueArray();
		}   // ToValueArray()

	}	// InfoSkillEffectTypeMap

}	// Info
