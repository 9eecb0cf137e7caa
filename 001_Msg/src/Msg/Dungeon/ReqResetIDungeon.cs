/*
 * Wraps a single int usn as a JSON request message and converts it between the field, a Newtonsoft
 * JObject and JSON text. Reading goes from Parse or Load(string) to Load(JObject), and writing
 * goes from ToJObject to Store.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
// Message Request : ReqResetIDungeon
namespace Msg.Dungeon
{
	[System.Serializable]
	public class ReqResetIDungeon : NullCheck, IJsonClass
	{
		public	const string	ClassName = "ReqResetIDungeon";
		
		public	int 	usn;

		static private Dictionary< string, int > _memberNames_ = null;
		public ReqResetIDungeon()
		{
			Clear();
		}
		/// <summary>
		/// Assigns usn directly; Clear is not called.
		/// </summary>
		public ReqResetIDungeon( int usn )
		{
			this.usn = usn;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}
		
		// safe accessor
		static public int Get_usn( ReqResetIDungeon value )
		{
			// Yields 0 for a null message, which looks the same as a usn of 0.
			return value != null ? value.usn : 0; 
		}
		
		
		static public ReqResetIDungeon Parse( string jsonText )
		{
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
			{
				return null;
			}
			
			var pb = new ReqResetIDungeon();
			// Returns an instance for any non-empty text other than "null", even if loading fails;
			// in that case usn stays 0.
			pb.Load( jsonText );
			return pb;
		}
		
		static public ReqResetIDungeon Parse( JObject json )
		{
			if( json == null )
			{
				return null;
			}
			
			var pb = new ReqResetIDungeon();
			pb.Load( json );
			return pb;
		}

		public	void Clear()
		{
			usn = 0;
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
			
			// This line is reached with json null after a parse failure, and that makes the call
			// return false.
			return Load( json );
		}
		
		// JSON -> Class
		public bool Load( JObject json )
		{
			if( json == null )
			{
				Debug.LogWarning( "ReqResetIDungeon.Load : Cannot load JObject(null)!" );
				return false;
			}
			
			foreach( var pair in json.Children() )
			{
				if( !(pair is JProperty) )
					continue;
				
				var j = pair as JProperty;
				var key = j.Name;
				var val = j.Value;
				
				switch( key )
				{
				// Only the exact key "usn" is read. Without it, usn keeps its previous value.
				case "usn":
					usn = JsonClassUtil.ToInteger( val );
					break;

				}
			}

			// True means only that the object was non-null, not that usn was present.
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
				
				// A usn of 12 becomes {"usn":12} through Store().
				json.Add( "usn", usn );
			}
			catch
			{
				return null;
			}
			
			return json;
		}
		public bool CopyFrom( object value )
		{
			if( value is ReqResetIDungeon )
				return CopyFrom( (ReqResetIDungeon)value );
				
			return false;
		}
	
		public bool CopyFrom( ReqResetIDungeon value )
		{
			if( value == null )
				return false;
			
			// Overwrites usn; a null source has already returned false above.
			usn = value.usn;

			return true;
		}

	}
}
