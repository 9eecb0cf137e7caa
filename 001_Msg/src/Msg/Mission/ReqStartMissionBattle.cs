/*
 * Request message for starting a mission battle, holding seven fields: the integers imdsn, uhsn1
 * to uhsn4 and f_usn, and the string is_story_replay. It converts between JSON and fields in the
 * same way as the other messages. Parse clears a new instance and passes input to Load, which
 * assigns recognised properties by name, and ToJObject writes every field back out. Unlike the
 * flags in ReqEndMissionBattle, is_story_replay is a string on both sides: it is read with
 * JsonClassUtil.ToString and written as given, with no "Y"/"N" conversion.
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
	// ReqStartMissionBattle
	//================================================================

	[System.Serializable]
	public class ReqStartMissionBattle : NullCheck, IJsonClass
	{
		public const string	ClassName	= "ReqStartMissionBattle";

		//================================================================
		// member variables
		//================================================================

		public int				imdsn;
		public int				uhsn1;
		public int				uhsn2;
		public int				uhsn3;
		public int				uhsn4;
		public int				f_usn;
		public string			is_story_replay;
		new static Dictionary<string, int> s_keysMap;

		//================================================================
		// constructor/destructor
		//================================================================

		/// <summary>
		/// Initializes a new instance of class
		/// </summary>
		public ReqStartMissionBattle()
		{
			Clear();
		}

		/// <summary>
		/// Assigns all seven fields straight from the arguments; Clear is not called because each
		/// field is set here.
		/// </summary>
		public ReqStartMissionBattle( int imdsn, int uhsn1, int uhsn2, int uhsn3, int uhsn4, int f_usn, string is_story_replay )
		{
			this.imdsn = imdsn;
			this.uhsn1 = uhsn1;
			this.uhsn2 = uhsn2;
			this.uhsn3 = uhsn3;
			this.uhsn4 = uhsn4;
			this.f_usn = f_usn;
			this.is_story_replay = is_story_replay;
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
		/// A null message gives 0 for each integer getter and null for is_story_replay, matching a
		/// cleared instance.
		/// </summary>
		public static int Get_imdsn( ReqStartMissionBattle value ) { return (value != null) ? value.imdsn : 0; }
		public static int Get_uhsn1( ReqStartMissionBattle value ) { return (value != null) ? value.uhsn1 : 0; }
		public static int Get_uhsn2( ReqStartMissionBattle value ) { return (value != null) ? value.uhsn2 : 0; }
		public static int Get_uhsn3( ReqStartMissionBattle value ) { return (value != null) ? value.uhsn3 : 0; }
		public static int Get_uhsn4( ReqStartMissionBattle value ) { return (value != null) ? value.uhsn4 : 0; }
		public static int Get_f_usn( ReqStartMissionBattle value ) { return (value != null) ? value.f_usn : 0; }
		public static string Get_is_story_replay( ReqStartMissionBattle value ) { return (value != null) ? value.is_story_replay : null; }

		//================================================================
		// Functions
		//================================================================

		// -----------------------------------------------
		// Name : Parse
		// Description : Json을 파싱해서 인스턴스를 생성합니다.
		// -----------------------------------------------
		public static ReqStartMissionBattle Parse( string jsonText )
		{
			// Empty text and the literal "null" give null. Any other text gives an instance, which
			// keeps its cleared values if the JSON cannot be parsed.
			if ( string.IsNullOrEmpty(jsonText) || "null" == jsonText )
				return null;

			ReqStartMissionBattle instance = new ReqStartMissionBattle();
			instance.Load( jsonText );

			return instance;
		}

		public static ReqStartMissionBattle Parse( JObject json )
		{
			if ( null == json )
				return null;

			ReqStartMissionBattle instance = new ReqStartMissionBattle();
			instance.Load( json );

			return instance;
		}

		public void Clear()
		{
			this.imdsn = 0;
			this.uhsn1 = 0;
			this.uhsn2 = 0;
			this.uhsn3 = 0;
			this.uhsn4 = 0;
			this.f_usn = 0;
			this.is_story_replay = null;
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
				// Only the exception text is logged and the message holds no error code.
				// Load(json) below returns false because json is still null.
				Debug.LogWarning( x.ToString() );
			}

			return this.Load( json );
		}

		public bool Load( JObject json )
		{
			if ( null == json )
			{
				Debug.LogWarning( "ReqStartMissionBattle.Load : Cannot load JObject(null)!" );
				return false;
			}

			// Only direct properties of the root object are considered, and other token kinds and
			// unknown names are skipped. Fields whose names are missing keep their prior values.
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
				case "uhsn1":
					this.uhsn1 = JsonClassUtil.ToInteger( propValue );
break;
				case "uhsn2":
					this.uhsn2 = JsonClassUtil.ToInteger( propValue );
break;
				case "uhsn3":
					this.uhsn3 = JsonClassUtil.ToInteger( propValue );
break;
				case "uhsn4":
					this.uhsn4 = JsonClassUtil.ToInteger( propValue );
break;
				case "f_usn":
					this.f_usn = JsonClassUtil.ToInteger( propValue );
break;
				case "is_story_replay":
					this.is_story_replay = JsonClassUtil.ToString( propValue );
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
				// Example: imdsn 10, uhsn1 5, the other slots 0, f_usn 0 and is_story_replay null
				// produce
				// {"imdsn":10,"uhsn1":5,"uhsn2":0,"uhsn3":0,"uhsn4":0,"f_usn":0,"is_story_replay":null}
				// with Formatting.None. Slots holding 0 are still written out.
				json = new JObject(
					new JProperty("imdsn", this.imdsn),
					new JProperty("uhsn1", this.uhsn1),
					new JProperty("uhsn2", this.uhsn2),
					new JProperty("uhsn3", this.uhsn3),
					new JProperty("uhsn4", this.uhsn4),
					new JProperty("f_usn", this.f_usn),
					new JProperty("is_story_replay", this.is_story_replay)
				);
			}
			catch
			{
				// Any exception during construction returns null, and Store then returns null.
				return null;
			}

			return json;
		}


		//================================================================
		// IJsonClass
		//================================================================

		public bool CopyFrom( System.Object value )
		{
			// Null and other types make this overload return false without touching the fields.
			if ( value is ReqStartMissionBattle )
				return CopyFrom( (ReqStartMissionBattle)value );

			return false;
		}

		public bool CopyFrom( ReqStartMissionBattle value )
		{
			if ( null == value )
				return false;

			// All fields are integers or a string, so after copying nothing mutable is shared with
			// the source.
			this.imdsn = value.imdsn;
			this.uhsn1 = value.uhsn1;
			this.uhsn2 = value.uhsn2;
			this.uhsn3 = value.uhsn3;
			this.uhsn4 = value.uhsn4;
			this.f_usn = value.f_usn;
			this.is_story_replay = value.is_story_replay;

			return true;
		}
	}
}
