/*
 * Represents a request of eleven int fields (idrsn, uhsn1 to uhsn5 and f_usn1 to f_usn5) and
 * converts it between fields, a Newtonsoft JObject and JSON text. Load(string) parses text to a
 * JObject and delegates to Load(JObject), which assigns each recognized property through
 * JsonClassUtil.ToInteger. Parse wraps these calls around a fresh instance. ToJObject builds the
 * object that Store serializes, so Store followed by Parse carries every value across.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
// Message Request : ReqStartDungeonBattle
namespace Msg.Dungeon
{
	[System.Serializable]
	public class ReqStartDungeonBattle : NullCheck, IJsonClass
	{
		public	const string	ClassName = "ReqStartDungeonBattle";
		
		public	int 	idrsn;
		public	int 	uhsn1;
		public	int 	uhsn2;
		public	int 	uhsn3;
		public	int 	uhsn4;
		public	int 	uhsn5;
		public	int 	f_usn1;
		public	int 	f_usn2;
		public	int 	f_usn3;
		public	int 	f_usn4;
		public	int 	f_usn5;

		static private Dictionary< string, int > _memberNames_ = null;
		public ReqStartDungeonBattle()
		{
			Clear();
		}
		/// <summary>
		/// Argument order must match the field order shown here. Every parameter is int, so the
		/// compiler cannot catch a swapped uhsn and f_usn value.
		/// </summary>
		public ReqStartDungeonBattle( int idrsn, int uhsn1, int uhsn2, int uhsn3, int uhsn4, int uhsn5, int f_usn1, int f_usn2, int f_usn3, int f_usn4, int f_usn5 )
		{
			this.idrsn = idrsn;
			this.uhsn1 = uhsn1;
			this.uhsn2 = uhsn2;
			this.uhsn3 = uhsn3;
			this.uhsn4 = uhsn4;
			this.uhsn5 = uhsn5;
			this.f_usn1 = f_usn1;
			this.f_usn2 = f_usn2;
			this.f_usn3 = f_usn3;
			this.f_usn4 = f_usn4;
			this.f_usn5 = f_usn5;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}
		
		// safe accessor
		static public int Get_idrsn( ReqStartDungeonBattle value )
		{
			// A null request gives 0, the same as an unset field.
			return value != null ? value.idrsn : 0; 
		}
		static public int Get_uhsn1( ReqStartDungeonBattle value )
		{
			return value != null ? value.uhsn1 : 0; 
		}
		static public int Get_uhsn2( ReqStartDungeonBattle value )
		{
			return value != null ? value.uhsn2 : 0; 
		}
		static public int Get_uhsn3( ReqStartDungeonBattle value )
		{
			return value != null ? value.uhsn3 : 0; 
		}
		static public int Get_uhsn4( ReqStartDungeonBattle value )
		{
			return value != null ? value.uhsn4 : 0; 
		}
		static public int Get_uhsn5( ReqStartDungeonBattle value )
		{
			return value != null ? value.uhsn5 : 0; 
		}
		static public int Get_f_usn1( ReqStartDungeonBattle value )
		{
			return value != null ? value.f_usn1 : 0; 
		}
		static public int Get_f_usn2( ReqStartDungeonBattle value )
		{
			return value != null ? value.f_usn2 : 0; 
		}
		static public int Get_f_usn3( ReqStartDungeonBattle value )
		{
			return value != null ? value.f_usn3 : 0; 
		}
		static public int Get_f_usn4( ReqStartDungeonBattle value )
		{
			return value != null ? value.f_usn4 : 0; 
		}
		static public int Get_f_usn5( ReqStartDungeonBattle value )
		{
			return value != null ? value.f_usn5 : 0; 
		}
		
		
		static public ReqStartDungeonBattle Parse( string jsonText )
		{
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
			{
				return null;
			}
			
			// The Load result is discarded, so the caller gets an instance even for malformed
			// text. Call Load directly when success matters.
			var pb = new ReqStartDungeonBattle();
			pb.Load( jsonText );
			return pb;
		}
		
		static public ReqStartDungeonBattle Parse( JObject json )
		{
			if( json == null )
			{
				return null;
			}
			
			var pb = new ReqStartDungeonBattle();
			pb.Load( json );
			return pb;
		}

		public	void Clear()
		{
			// Every field resets to 0. There are no string fields in this message, so nothing
			// becomes null.
			idrsn = 0;
			uhsn1 = 0;
			uhsn2 = 0;
			uhsn3 = 0;
			uhsn4 = 0;
			uhsn5 = 0;
			f_usn1 = 0;
			f_usn2 = 0;
			f_usn3 = 0;
			f_usn4 = 0;
			f_usn5 = 0;
		}
		
		// JSON Text -> Class
		public bool Load( string jsonText )
		{
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
			{
				return false;
			}
			
			JObject json = null;
			try
			{
				json = JObject.Parse( jsonText );
			}
			catch( System.Exception e )
			{
				// The parse exception is logged, and execution continues with json null.
				Debug.LogWarning( e.ToString() );
			}
			
			return Load( json );
		}
		
		// JSON -> Class
		public bool Load( JObject json )
		{
			if( json == null )
			{
				Debug.LogWarning( "ReqStartDungeonBattle.Load : Cannot load JObject(null)!" );
				return false;
			}
			
			// Each child that is a property with one of the eleven names sets that field. Other
			// names are skipped, and missing names leave their fields as they were. For example,
			// {"uhsn2":9} on a fresh instance changes only uhsn2 and leaves the other ten at 0.
			foreach( var pair in json.Children() )
			{
				if( !(pair is JProperty) )
					continue;
				
				var j = pair as JProperty;
				var key = j.Name;
				var val = j.Value;
				
				switch( key )
				{
				case "idrsn":
					idrsn = JsonClassUtil.ToInteger( val );
					break;
				case "uhsn1":
					uhsn1 = JsonClassUtil.ToInteger( val );
					break;
				case "uhsn2":
					uhsn2 = JsonClassUtil.ToInteger( val );
					break;
				case "uhsn3":
					uhsn3 = JsonClassUtil.ToInteger( val );
					break;
				case "uhsn4":
					uhsn4 = JsonClassUtil.ToInteger( val );
					break;
				case "uhsn5":
					uhsn5 = JsonClassUtil.ToInteger( val );
					break;
				// The f_usn keys are separate from the uhsn keys, so f_usn1 never writes uhsn1.
				case "f_usn1":
					f_usn1 = JsonClassUtil.ToInteger( val );
					break;
				case "f_usn2":
					f_usn2 = JsonClassUtil.ToInteger( val );
					break;
				case "f_usn3":
					f_usn3 = JsonClassUtil.ToInteger( val );
					break;
				case "f_usn4":
					f_usn4 = JsonClassUtil.ToInteger( val );
					break;
				case "f_usn5":
					f_usn5 = JsonClassUtil.ToInteger( val );
					break;

				}
			}

			// Returns true once the loop ends, however many keys matched.
			return true;
		}
		
		// Class -> JSON Text 
		public string Store ()
		{

			// Delegates with Formatting.None to produce compact text.
			return Store( Formatting.None );
		}
		
		public string Store ( Formatting formatting )
		{
			
			string text = null;
			var json = ToJObject();
			if( json != null )
			{
				text = json.ToString( formatting );
			}
			
			return text;
		}

		// Class -> JSON
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				
				// Writes all eleven keys every time, zeros included. A fresh instance with only
				// idrsn set to 2 gives "idrsn":2 followed by ten keys valued 0.
				json.Add( "idrsn", idrsn );
				json.Add( "uhsn1", uhsn1 );
				json.Add( "uhsn2", uhsn2 );
				json.Add( "uhsn3", uhsn3 );
				json.Add( "uhsn4", uhsn4 );
				json.Add( "uhsn5", uhsn5 );
				json.Add( "f_usn1", f_usn1 );
				json.Add( "f_usn2", f_usn2 );
				json.Add( "f_usn3", f_usn3 );
				json.Add( "f_usn4", f_usn4 );
				json.Add( "f_usn5", f_usn5 );
			}
			catch
			{
				// On an exception the method returns null, and Store then returns null instead of
				// text.
				return null;
			}
			
			return json;
		}
		public bool CopyFrom( object value )
		{
			// Only an actual ReqStartDungeonBattle is copied; null and other types return false.
			if( value is ReqStartDungeonBattle )
				return CopyFrom( (ReqStartDungeonBattle)value );
				
			return false;
		}
	
		public bool CopyFrom( ReqStartDungeonBattle value )
		{
			if( value == null )
				return false;
			
			// Copies all eleven ints, overwriting every field of this instance.
			idrsn = value.idrsn;
			uhsn1 = value.uhsn1;
			uhsn2 = value.uhsn2;
			uhsn3 = value.uhsn3;
			uhsn4 = value.uhsn4;
			uhsn5 = value.uhsn5;
			f_usn1 = value.f_usn1;
			f_usn2 = value.f_usn2;
			f_usn3 = value.f_usn3;
			f_usn4 = value.f_usn4;
			f_usn5 = value.f_usn5;

			return true;
		}

	}
}
