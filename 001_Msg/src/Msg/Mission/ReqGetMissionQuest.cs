/*
 * Request message holding one integer, usn, with the same JSON round trip as the other messages.
 * Parse makes a cleared instance and calls Load, which assigns usn when the root object has that
 * property. ToJObject or Store write it back as a JSON number.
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
	// ReqGetMissionQuest
	//================================================================

	[System.Serializable]
	public class ReqGetMissionQuest : NullCheck, IJsonClass
	{
		public const string	ClassName	= "ReqGetMissionQuest";

		//================================================================
		// member variables
		//================================================================

		public int				usn;
		new static Dictionary<string, int> s_keysMap;

		//================================================================
		// constructor/destructor
		//================================================================

		/// <summary>
		/// Initializes a new instance of class
		/// </summary>
		public ReqGetMissionQuest()
		{
			Clear();
		}

		/// <summary>
		/// Sets usn directly without calling Clear. Since usn is the only field, the result matches
		/// a cleared instance given that value.
		/// </summary>
		public ReqGetMissionQuest( int usn )
		{
			this.usn = usn;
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
		/// A null message reads as usn 0, the same value a cleared instance holds, so this getter
		/// cannot tell the two cases apart.
		/// </summary>
		public static int Get_usn( ReqGetMissionQuest value ) { return (value != null) ? value.usn : 0; }

		//================================================================
		// Functions
		//================================================================

		// -----------------------------------------------
		// Name : Parse
		// Description : Json을 파싱해서 인스턴스를 생성합니다.
		// -----------------------------------------------
		public static ReqGetMissionQuest Parse( string jsonText )
		{
			// Empty text or the literal "null" gives null. Other text gives an instance whose usn
			// stays 0 if parsing fails.
			if ( string.IsNullOrEmpty(jsonText) || "null" == jsonText )
				return null;

			ReqGetMissionQuest instance = new ReqGetMissionQuest();
			instance.Load( jsonText );

			return instance;
		}

		public static ReqGetMissionQuest Parse( JObject json )
		{
			if ( null == json )
				return null;

			ReqGetMissionQuest instance = new ReqGetMissionQuest();
			instance.Load( json );

			return instance;
		}

		public void Clear()
		{
			this.usn = 0;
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
				// A malformed string is only logged. Because json stays null, Load(json) logs a
				// second warning and returns false.
				Debug.LogWarning( x.ToString() );
			}

			return this.Load( json );
		}

		public bool Load( JObject json )
		{
			if ( null == json )
			{
				Debug.LogWarning( "ReqGetMissionQuest.Load : Cannot load JObject(null)!" );
				return false;
			}

			// Properties other than usn are skipped, and if usn is missing its current value is
			// kept.
			foreach( JToken child in json.Children() )
			{
				if( !( child is JProperty ) )
					continue;
					JProperty prop = child as JProperty;
				string propName = prop.Name;
				JToken propValue = prop.Value;

				switch( propName )
				{
				case "usn":
					this.usn = JsonClassUtil.ToInteger( propValue );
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
				json = new JObject(
					new JProperty("usn", this.usn)
				);
			}
			catch
			{
				// Any exception while building the tree yields null, which Store turns into a null
				// string.
				return null;
			}

			return json;
		}


		//================================================================
		// IJsonClass
		//================================================================

		public bool CopyFrom( System.Object value )
		{
			// Returns false for null or any other type and leaves this instance unchanged.
			if ( value is ReqGetMissionQuest )
				return CopyFrom( (ReqGetMissionQuest)value );

			return false;
		}

		public bool CopyFrom( ReqGetMissionQuest value )
		{
			if ( null == value )
				return false;

			this.usn = value.usn;

			return true;
		}

	}
}
