/*
 * Request message carrying an integer usn and a string sdata, converted between JSON text, JObject
 * and fields. Parse builds a cleared instance and calls Load, which assigns the two properties by
 * name. ToJObject writes both back, and a null sdata becomes a JSON null. CopyFrom copies both
 * fields from another instance of the same type.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg
{
	//================================================================
	// ReqChkHack
	//================================================================

	[System.Serializable]
	public class ReqChkHack : NullCheck, IJsonClass
	{
		public const string	ClassName	= "ReqChkHack";

		//================================================================
		// member variables
		//================================================================

		public int				usn;
		public string			sdata;
		new static Dictionary<string, int> s_keysMap;

		//================================================================
		// constructor/destructor
		//================================================================

		/// <summary>
		/// Initializes a new instance of class
		/// </summary>
		public ReqChkHack()
		{
			Clear();
		}

		/// <summary>
		/// Sets both fields from the arguments without calling Clear.
		/// </summary>
		public ReqChkHack( int usn, string sdata )
		{
			this.usn = usn;
			this.sdata = sdata;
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
		/// On a null message these return 0 and null, the same values Clear sets.
		/// </summary>
		public static int Get_usn( ReqChkHack value ) { return (value != null) ? value.usn : 0; }
		public static string Get_sdata( ReqChkHack value ) { return (value != null) ? value.sdata : null; }

		//================================================================
		// Functions
		//================================================================

		// -----------------------------------------------
		// Name : Parse
		// Description : Json을 파싱해서 인스턴스를 생성합니다.
		// -----------------------------------------------
		public static ReqChkHack Parse( string jsonText )
		{
			// Empty text and the literal "null" mean no message and return null. Other text always
			// returns an instance, even if it fails to parse.
			if ( string.IsNullOrEmpty(jsonText) || "null" == jsonText )
				return null;

			ReqChkHack instance = new ReqChkHack();
			instance.Load( jsonText );

			return instance;
		}

		public static ReqChkHack Parse( JObject json )
		{
			if ( null == json )
				return null;

			ReqChkHack instance = new ReqChkHack();
			instance.Load( json );

			return instance;
		}

		public void Clear()
		{
			this.usn = 0;
			this.sdata = null;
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
				// A parse error is only logged, so usn and sdata keep their current values and
				// Load(json) returns false.
				Debug.LogWarning( x.ToString() );
			}

			return this.Load( json );
		}

		public bool Load( JObject json )
		{
			if ( null == json )
			{
				Debug.LogWarning( "ReqChkHack.Load : Cannot load JObject(null)!" );
				return false;
			}

			// Only root-level properties named usn or sdata are read. Others are ignored, and
			// absent ones leave the field as it was.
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
				case "sdata":
					this.sdata = JsonClassUtil.ToString( propValue );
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
					new JProperty("usn", this.usn),
					new JProperty("sdata", this.sdata)
				);
			}
			catch
			{
				// An exception while building the tree yields null, and Store then returns null.
				return null;
			}

			return json;
		}


		//================================================================
		// IJsonClass
		//================================================================

		public bool CopyFrom( System.Object value )
		{
			// Null and other types return false and leave this instance unchanged.
			if ( value is ReqChkHack )
				return CopyFrom( (ReqChkHack)value );

			return false;
		}

		public bool CopyFrom( ReqChkHack value )
		{
			if ( null == value )
				return false;

			// Both fields are copied by value; sdata is a string, so the shared reference cannot
			// be changed through the source.
			this.usn = value.usn;
			this.sdata = value.sdata;

			return true;
		}

	}
}
