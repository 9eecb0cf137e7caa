/*
 * Holds a request with an int idsn and a string is_chest_open and moves it between fields, a
 * Newtonsoft JObject and JSON text. Parse and Load read text or a JObject into the fields.
 * ToJObject and Store write the fields back out under the same two keys, so Store followed by
 * Parse carries both values across.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
// Message Request : ReqResetDungeon
namespace Msg.Dungeon
{
	[System.Serializable]
	public class ReqResetDungeon : NullCheck, IJsonClass
	{
		public	const string	ClassName = "ReqResetDungeon";
		
		public	int 	idsn;
		public	string 	is_chest_open;

		static private Dictionary< string, int > _memberNames_ = null;
		public ReqResetDungeon()
		{
			Clear();
		}
		/// <summary>
		/// Stores both arguments as given, without calling Clear.
		/// </summary>
		public ReqResetDungeon( int idsn, string is_chest_open )
		{
			this.idsn = idsn;
			this.is_chest_open = is_chest_open;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}
		
		// safe accessor
		static public int Get_idsn( ReqResetDungeon value )
		{
			// A null request gives 0 here and null in Get_is_chest_open, the same values Clear
			// sets.
			return value != null ? value.idsn : 0; 
		}
		static public string Get_is_chest_open( ReqResetDungeon value )
		{
			return value != null ? value.is_chest_open : null; 
		}
		
		
		static public ReqResetDungeon Parse( string jsonText )
		{
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
			{
				return null;
			}
			
			var pb = new ReqResetDungeon();
			// The result of Load is ignored, so invalid JSON still returns a fresh instance with
			// idsn 0 and is_chest_open null.
			pb.Load( jsonText );
			return pb;
		}
		
		static public ReqResetDungeon Parse( JObject json )
		{
			if( json == null )
			{
				return null;
			}
			
			var pb = new ReqResetDungeon();
			pb.Load( json );
			return pb;
		}

		public	void Clear()
		{
			idsn = 0;
			is_chest_open = null;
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
				Debug.LogWarning( e.ToString() );
			}
			
			return Load( json );
		}
		
		// JSON -> Class
		public bool Load( JObject json )
		{
			if( json == null )
			{
				Debug.LogWarning( "ReqResetDungeon.Load : Cannot load JObject(null)!" );
				return false;
			}
			
			// Only idsn and is_chest_open are read and other properties are ignored. A missing key
			// keeps whatever value its field already held, so call Clear first when a full reset
			// is needed.
			foreach( var pair in json.Children() )
			{
				if( !(pair is JProperty) )
					continue;
				
				var j = pair as JProperty;
				var key = j.Name;
				var val = j.Value;
				
				switch( key )
				{
				case "idsn":
					idsn = JsonClassUtil.ToInteger( val );
					break;
				case "is_chest_open":
					is_chest_open = JsonClassUtil.ToString( val );
					break;

				}
			}

			return true;
		}
		
		// Class -> JSON Text 
		public string Store ()
		{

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
				
				json.Add( "idsn", idsn );
				// A null is_chest_open is written as a JSON null, for example
				// {"idsn":4,"is_chest_open":null}.
				json.Add( "is_chest_open", is_chest_open );
			}
			catch
			{
				return null;
			}
			
			return json;
		}
		public bool CopyFrom( object value )
		{
			// Returns false for null or any other type and leaves the fields unchanged.
			if( value is ReqResetDungeon )
				return CopyFrom( (ReqResetDungeon)value );
				
			return false;
		}
	
		public bool CopyFrom( ReqResetDungeon value )
		{
			if( value == null )
				return false;
			
			// Both fields are overwritten. The string is copied by reference.
			idsn = value.idsn;
			is_chest_open = value.is_chest_open;

			return true;
		}

	}
}
