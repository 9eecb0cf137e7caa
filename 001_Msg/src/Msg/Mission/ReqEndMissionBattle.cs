/*
 * Carries the report sent at the end of a mission battle and converts it between JSON and fields.
 * Parse clears a new instance and hands the input to Load, which assigns the properties it
 * recognises by name and ignores the rest. Flags are read through JsonClassUtil.ToBoolean, but
 * ToJObject writes each of the seven bool fields as the string "Y" or "N" rather than as a JSON
 * boolean, so the text produced by Store carries flags as strings. CopyFrom copies all ten fields
 * from another instance.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Data;

namespace Msg.Mission
{
	//================================================================
	// ReqEndMissionBattle
	//================================================================

	[System.Serializable]
	public class ReqEndMissionBattle : NullCheck, IJsonClass
	{
		public const string	ClassName	= "ReqEndMissionBattle";

		//================================================================
		// member variables
		//================================================================

		public int				imdsn;
		public bool				is_alive1;
		public bool				is_alive2;
		public bool				is_alive3;
		public bool				is_alive4;
		public bool				clear;
		public bool				questClear;
		public bool				is_nbattle;
		public int				fpower;
		public string			bh;
		new static Dictionary<string, int> s_keysMap;

		//================================================================
		// constructor/destructor
		//================================================================

		/// <summary>
		/// Initializes a new instance of class
		/// </summary>
		public ReqEndMissionBattle()
		{
			Clear();
		}

		/// <summary>
		/// Sets all ten fields directly without calling Clear first, so every value comes from the
		/// arguments.
		/// </summary>
		public ReqEndMissionBattle( int imdsn, bool is_alive1, bool is_alive2, bool is_alive3, bool is_alive4, bool clear, bool questClear, bool is_nbattle, int fpower, string bh )
		{
			this.imdsn = imdsn;
			this.is_alive1 = is_alive1;
			this.is_alive2 = is_alive2;
			this.is_alive3 = is_alive3;
			this.is_alive4 = is_alive4;
			this.clear = clear;
			this.questClear = questClear;
			this.is_nbattle = is_nbattle;
			this.fpower = fpower;
			this.bh = bh;
		}

		// -----------------------------------------------
		// Name : GetClassName
		// Description : 클래스명 리턴
		// -----------------------------------------------
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// For a null message these getters return 0, false or null, so a field can be read without
		/// a prior null check.
		/// </summary>
		public static int Get_imdsn( ReqEndMissionBattle value ) { return (value != null) ? value.imdsn : 0; }
		public static bool Get_is_alive1( ReqEndMissionBattle value ) { return (value != null) ? value.is_alive1 : false; }
		public static bool Get_is_alive2( ReqEndMissionBattle value ) { return (value != null) ? value.is_alive2 : false; }
		public static bool Get_is_alive3( ReqEndMissionBattle value ) { return (value != null) ? value.is_alive3 : false; }
		public static bool Get_is_alive4( ReqEndMissionBattle value ) { return (value != null) ? value.is_alive4 : false; }
		public static bool Get_clear( ReqEndMissionBattle value ) { return (value != null) ? value.clear : false; }
		public static bool Get_questClear( ReqEndMissionBattle value ) { return (value != null) ? value.questClear : false; }
		public static bool Get_is_nbattle( ReqEndMissionBattle value ) { return (value != null) ? value.is_nbattle : false; }
		public static int Get_fpower( ReqEndMissionBattle value ) { return (value != null) ? value.fpower : 0; }
		public static string Get_bh( ReqEndMissionBattle value ) { return (value != null) ? value.bh : null; }

		//================================================================
		// Functions
		//================================================================

		// -----------------------------------------------
		// Name : Parse
		// Description : Json을 파싱해서 인스턴스를 생성합니다.
		// -----------------------------------------------
		public static ReqEndMissionBattle Parse( string jsonText )
		{
			// Empty text or the literal "null" yields null. Any other text yields an instance,
			// even when the text fails to parse and every field keeps its cleared value.
			if ( string.IsNullOrEmpty(jsonText) || "null" == jsonText )
				return null;

			ReqEndMissionBattle instance = new ReqEndMissionBattle();
			instance.Load( jsonText );

			return instance;
		}

		public static ReqEndMissionBattle Parse( JObject json )
		{
			if ( null == json )
				return null;

			ReqEndMissionBattle instance = new ReqEndMissionBattle();
			instance.Load( json );

			return instance;
		}

		public void Clear()
		{
			this.imdsn = 0;
			this.is_alive1 = false;
			this.is_alive2 = false;
			this.is_alive3 = false;
			this.is_alive4 = false;
			this.clear = false;
			this.questClear = false;
			this.is_nbattle = false;
			this.fpower = 0;
			this.bh = null;
		}

		public bool Load( string jsonText )
		{
			if ( string.IsNullOrEmpty(jsonText) || "null" == jsonText )
				return false;

			JObject json = null;
			try
			{
				json = JObject.Parse( jsonText );
			}
			catch( Exception x )
			{
				// A parse failure is only logged here and no error code is stored in the message.
				// Because json stays null, Load(json) then logs again and returns false.
				Debug.LogWarning( x.ToString() );
			}

			return this.Load( json );
		}

		public bool Load( JObject json )
		{
			if ( null == json )
			{
				Debug.LogWarning( "ReqEndMissionBattle.Load : Cannot load JObject(null)!" );
				return false;
			}

			// Only direct properties of the root object are read. Unknown names fall through the
			// switch without effect, and fields whose names are absent keep their earlier values.
			foreach( JToken child in json.Children() )
			{
				if( !( child is JProperty ) )
					continue;
					JProperty prop = child as JProperty;
				string propName = prop.Name;
				JToken propValue = prop.Value;

				switch( propName )
				{
				case "imdsn":
					this.imdsn = JsonClassUtil.ToInteger( propValue );
break;
				case "is_alive1":
					// Flags are read with JsonClassUtil.ToBoolean, so whether text written by
					// Store reads back the same depends on that helper accepting the "Y" and "N"
					// strings produced in ToJObject.
					this.is_alive1 = JsonClassUtil.ToBoolean( propValue );
break;
				case "is_alive2":
					this.is_alive2 = JsonClassUtil.ToBoolean( propValue );
break;
				case "is_alive3":
					this.is_alive3 = JsonClassUtil.ToBoolean( propValue );
break;
				case "is_alive4":
					this.is_alive4 = JsonClassUtil.ToBoolean( propValue );
break;
				case "clear":
					this.clear = JsonClassUtil.ToBoolean( propValue );
break;
				case "questClear":
					this.questClear = JsonClassUtil.ToBoolean( propValue );
break;
				case "is_nbattle":
					this.is_nbattle = JsonClassUtil.ToBoolean( propValue );
break;
				case "fpower":
					this.fpower = JsonClassUtil.ToInteger( propValue );
break;
				case "bh":
					this.bh = JsonClassUtil.ToString( propValue );
break;
				}
			}
			return true;
		}

		// -----------------------------------------------
		// Name : Store
		// Description : JSON 문자열로 변환합니다.
		// -----------------------------------------------
		public string Store()
		{
			return Store( Formatting.None );
		}

		public string Store( Formatting formatting )
		{
			string jsonStr = null;
			JObject json = ToJObject();

			if ( null != json )
			{
				jsonStr = json.ToString( formatting );
			}
		
			return jsonStr;
		}

		public JObject ToJObject()
		{
			JObject json = null;

			try
			{
				// Example: is_alive1 true, clear false, fpower 1200 and bh null give
				// "is_alive1":"Y", "clear":"N", "fpower":1200 and "bh":null. Integers are written
				// as JSON numbers.
				json = new JObject(
					new JProperty("imdsn", this.imdsn),
					new JProperty("is_alive1", (is_alive1 ? "Y" : "N")),
					new JProperty("is_alive2", (is_alive2 ? "Y" : "N")),
					new JProperty("is_alive3", (is_alive3 ? "Y" : "N")),
					new JProperty("is_alive4", (is_alive4 ? "Y" : "N")),
					new JProperty("clear", (clear ? "Y" : "N")),
					new JProperty("questClear", (questClear ? "Y" : "N")),
					new JProperty("is_nbattle", (is_nbattle ? "Y" : "N")),
					new JProperty("fpower", this.fpower),
					new JProperty("bh", this.bh)
				);
			}
			catch
			{
				// Any exception while building the tree returns null, and Store then returns null
				// instead of a string.
				return null;
			}

			return json;
		}


		//================================================================
		// IJsonClass
		//================================================================

		public bool CopyFrom( System.Object value )
		{
			// The is-test fails both for null and for any other type, so both cases return false
			// without changing this instance.
			if ( value is ReqEndMissionBattle )
				return CopyFrom( (ReqEndMissionBattle)value );

			return false;
		}

		public bool CopyFrom( ReqEndMissionBattle value )
		{
			if ( null == value )
				return false;

			// Every field is a value type or a string, so this copy leaves no mutable state shared
			// with the source.
			this.imdsn = value.imdsn;
			this.is_alive1 = value.is_alive1;
			this.is_alive2 = value.is_alive2;
			this.is_alive3 = value.is_alive3;
			this.is_alive4 = value.is_alive4;
			this.clear = value.clear;
			this.questClear = value.questClear;
			this.is_nbattle = value.is_nbattle;
			this.fpower = value.fpower;
			this.bh = value.bh;

			return true;
		}

	}
}
