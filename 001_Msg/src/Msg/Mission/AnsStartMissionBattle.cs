/*
 * Holds the server's answer to a mission battle start and moves it between JSON text, Newtonsoft
 * JObject trees and plain fields. Parse creates an instance that the constructor has already
 * cleared and passes the input to Load. Load walks the top-level properties and assigns only the
 * names it knows, so unknown keys are ignored and absent keys keep whatever value the instance
 * held before. Integer and string fields go through JsonClassUtil conversions, single nested
 * objects are parsed fresh, and the three map fields are created on demand and filled from either
 * a JSON object or array. ToJObject and Store write the fields back out, and CopyFrom takes the
 * values of another instance.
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
	// AnsStartMissionBattle
	//================================================================

	[System.Serializable]
	public class AnsStartMissionBattle : NullCheck, IJsonClass
	{
		public const string	ClassName	= "AnsStartMissionBattle";

		//================================================================
		// member variables
		//================================================================

		public int				msgCode;
		public string			msgStr;
		public CharCardSlot		f_hcData;
		public CardMap			f_cDataMap;
		public int				c_stamina;
		public MissionPhaseMonMap	pmDataMap;
		public MissionBreakIn	mbData;
		public int				d_fp;
		public CharacterMap		chDataMap;
		new static Dictionary<string, int> s_keysMap;

		//================================================================
		// constructor/destructor
		//================================================================

		/// <summary>
		/// Initializes a new instance of class
		/// </summary>
		public AnsStartMissionBattle()
		{
			// Starting from Clear gives every field its default: 0 for integers and null for the
			// string and nested members.
			Clear();
		}

		/// <summary>
		/// Assigns all nine fields directly from the arguments and does not call Clear, so every
		/// value comes from the caller.
		/// </summary>
		public AnsStartMissionBattle( int msgCode, string msgStr, CharCardSlot f_hcData, CardMap f_cDataMap, int c_stamina, MissionPhaseMonMap pmDataMap, MissionBreakIn mbData, int d_fp, CharacterMap chDataMap )
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.f_hcData = f_hcData;
			this.f_cDataMap = f_cDataMap;
			this.c_stamina = c_stamina;
			this.pmDataMap = pmDataMap;
			this.mbData = mbData;
			this.d_fp = d_fp;
			this.chDataMap = chDataMap;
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
		/// Each static getter accepts a null message and then returns the type's default (0 for
		/// integers, null for strings and nested objects), so a caller can read a field without
		/// checking the message first.
		/// </summary>
		public static int Get_msgCode( AnsStartMissionBattle value ) { return (value != null) ? value.msgCode : 0; }
		public static string Get_msgStr( AnsStartMissionBattle value ) { return (value != null) ? value.msgStr : null; }
		public static CharCardSlot Get_f_hcData( AnsStartMissionBattle value ) { return (value != null) ? value.f_hcData : null; }
		public static CardMap Get_f_cDataMap( AnsStartMissionBattle value ) { return (value != null) ? value.f_cDataMap : null; }
		public static int Get_c_stamina( AnsStartMissionBattle value ) { return (value != null) ? value.c_stamina : 0; }
		public static MissionPhaseMonMap Get_pmDataMap( AnsStartMissionBattle value ) { return (value != null) ? value.pmDataMap : null; }
		public static MissionBreakIn Get_mbData( AnsStartMissionBattle value ) { return (value != null) ? value.mbData : null; }
		public static int Get_d_fp( AnsStartMissionBattle value ) { return (value != null) ? value.d_fp : 0; }
		public static CharacterMap Get_chDataMap( AnsStartMissionBattle value ) { return (value != null) ? value.chDataMap : null; }

		//================================================================
		// Functions
		//================================================================

		// -----------------------------------------------
		// Name : Parse
		// Description : Json을 파싱해서 인스턴스를 생성합니다.
		// -----------------------------------------------
		public static AnsStartMissionBattle Parse( string jsonText )
		{
			// Empty text and the literal string "null" mean no message and give null. Any other
			// text gives an instance even when Load fails, so a non-null result does not by itself
			// mean the text parsed.
			if ( string.IsNullOrEmpty(jsonText) || "null" == jsonText )
				return null;

			AnsStartMissionBattle instance = new AnsStartMissionBattle();
			instance.Load( jsonText );

			return instance;
		}

		public static AnsStartMissionBattle Parse( JObject json )
		{
			if ( null == json )
				return null;

			AnsStartMissionBattle instance = new AnsStartMissionBattle();
			instance.Load( json );

			return instance;
		}

		public void Clear()
		{
			this.msgCode = 0;
			this.msgStr = null;
			this.f_hcData = null;
			this.f_cDataMap = null;
			this.c_stamina = 0;
			this.pmDataMap = null;
			this.mbData = null;
			this.d_fp = 0;
			this.chDataMap = null;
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
				// When the text is not valid JSON, the failure is recorded in the message itself:
				// msgCode gets this fixed negative code and msgStr the formatted common error
				// script. Because json stays null, the following Load(json) logs a warning and
				// returns false.
				this.msgCode = -7296;
				this.msgStr = JsonClassUtil.FormatScript( "COMMON_ERROR_MSG", this.msgCode );
				Debug.LogWarning( x.ToString() );
			}

			return this.Load( json );
		}

		public bool Load( JObject json )
		{
			if ( null == json )
			{
				Debug.LogWarning( "AnsStartMissionBattle.Load : Cannot load JObject(null)!" );
				return false;
			}

			// Only direct properties of the root object are read. Tokens that are not properties
			// are skipped, and a name not listed in the switch has no effect.
			foreach( JToken child in json.Children() )
			{
				if( !( child is JProperty ) )
					continue;
					JProperty prop = child as JProperty;
				string propName = prop.Name;
				JToken propValue = prop.Value;

				switch( propName )
				{
				case "msgCode":
					this.msgCode = JsonClassUtil.ToInteger( propValue );
break;
				case "msgStr":
					this.msgStr = JsonClassUtil.ToString( propValue );
break;
				case "f_hcData":
					// The as-cast turns a value that is not a JSON object, such as a JSON null,
					// into null before it reaches CharCardSlot.Parse; the same holds for mbData
					// below.
					this.f_hcData = CharCardSlot.Parse( propValue as JObject );
break;
				case "f_cDataMap":
					// An existing map is reused and loaded again rather than replaced, and a new
					// one is made only when the field is null. If the value is neither an object
					// nor an array, for example a JSON null, the map is still created but left
					// unloaded, so the field ends up non-null.
					if ( null == this.f_cDataMap )
						this.f_cDataMap = new CardMap();

					if ( propValue is JObject )
						this.f_cDataMap.Load( propValue as JObject );
					else
					if ( propValue is JArray )
						this.f_cDataMap.Load( propValue as JArray );
break;
				case "c_stamina":
					this.c_stamina = JsonClassUtil.ToInteger( propValue );
break;
				case "pmDataMap":
					if ( null == this.pmDataMap )
						this.pmDataMap = new MissionPhaseMonMap();

					if ( propValue is JObject )
						this.pmDataMap.Load( propValue as JObject );
					else
					if ( propValue is JArray )
						this.pmDataMap.Load( propValue as JArray );
break;
				case "mbData":
					this.mbData = MissionBreakIn.Parse( propValue as JObject );
break;
				case "d_fp":
					this.d_fp = JsonClassUtil.ToInteger( propValue );
break;
				case "chDataMap":
					if ( null == this.chDataMap )
						this.chDataMap = new CharacterMap();

					if ( propValue is JObject )
						this.chDataMap.Load( propValue as JObject );
					else
					if ( propValue is JArray )
						this.chDataMap.Load( propValue as JArray );
break;
				}
			}
			// True means only that a JObject was present; it does not report whether any known
			// property was found.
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

		/// <summary>
		/// Nested members are stored with their own Store(), so they appear as JSON strings inside
		/// this object, not as nested objects. A nested member that is null is stored as a JSON
		/// null.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;

			try
			{
				json = new JObject(
					new JProperty("msgCode", this.msgCode),
					new JProperty("msgStr", this.msgStr),
					new JProperty("f_hcData", (null != this.f_hcData) ? this.f_hcData.Store() : null),
					new JProperty("f_cDataMap", (null != this.f_cDataMap) ? this.f_cDataMap.Store() : null),
					new JProperty("c_stamina", this.c_stamina),
					new JProperty("pmDataMap", (null != this.pmDataMap) ? this.pmDataMap.Store() : null),
					new JProperty("mbData", (null != this.mbData) ? this.mbData.Store() : null),
					new JProperty("d_fp", this.d_fp),
					new JProperty("chDataMap", (null != this.chDataMap) ? this.chDataMap.Store() : null)
				);
			}
			catch
			{
				// Any exception while building the tree gives null here, and Store then returns a
				// null string rather than throwing.
				return null;
			}

			return json;
		}


		//================================================================
		// IJsonClass
		//================================================================

		public bool CopyFrom( System.Object value )
		{
			if ( value is AnsStartMissionBattle )
				return CopyFrom( (AnsStartMissionBattle)value );

			return false;
		}

		public bool CopyFrom( AnsStartMissionBattle value )
		{
			if ( null == value )
				return false;

			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;
			// The as-cast tests this instance's own field, not the source's. When the field
			// already holds an object implementing IJsonClass, the source's data is copied into
			// that object in place; otherwise the field takes the source's reference. Example:
			// after Clear every nested field is null, so CopyFrom makes this instance share the
			// source's f_hcData, f_cDataMap, pmDataMap, mbData and chDataMap objects.
			if ( this.f_hcData as IJsonClass != null )
			{
				if ( null == this.f_hcData )
					this.f_hcData = new CharCardSlot();

				(this.f_hcData as IJsonClass).CopyFrom( value.f_hcData );
			}
			else
			{
				this.f_hcData = value.f_hcData;
			}
			if ( this.f_cDataMap as IJsonClass != null )
			{
				if ( null == this.f_cDataMap )
					this.f_cDataMap = new CardMap();

				(this.f_cDataMap as IJsonClass).CopyFrom( value.f_cDataMap );
			}
			else
			{
				this.f_cDataMap = value.f_cDataMap;
			}
			this.c_stamina = value.c_stamina;
			if ( this.pmDataMap as IJsonClass != null )
			{
				if ( null == this.pmDataMap )
					this.pmDataMap = new MissionPhaseMonMap();

				(this.pmDataMap as IJsonClass).CopyFrom( value.pmDataMap );
			}
			else
			{
				this.pmDataMap = value.pmDataMap;
			}
			if ( this.mbData as IJsonClass != null )
			{
				if ( null == this.mbData )
					this.mbData = new MissionBreakIn();

				(this.mbData as IJsonClass).CopyFrom( value.mbData );
			}
			else
			{
				this.mbData = value.mbData;
			}
			this.d_fp = value.d_fp;
			if ( this.chDataMap as IJsonClass != null )
			{
				if ( null == this.chDataMap )
					this.chDataMap = new CharacterMap();

				(this.chDataMap as IJsonClass).CopyFrom( value.chDataMap );
			}
			else
			{
				this.chDataMap = value.chDataMap;
			}

			return true;
		}

	}
}
