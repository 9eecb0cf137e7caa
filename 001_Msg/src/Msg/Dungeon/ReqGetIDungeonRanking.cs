/*
 * Carries one request's four values (iidsn, offset, count, is_first) and converts them between
 * fields, a Newtonsoft JObject and JSON text. Incoming text goes through Parse or Load(string)
 * into JObject.Parse, and Load(JObject) then copies the matching properties into fields. Outgoing
 * data goes through ToJObject, and Store renders the result as text. Failures come back as null or
 * false with a Unity warning rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
// Message Request : ReqGetIDungeonRanking
namespace Msg.Dungeon
{
	[System.Serializable]
	public class ReqGetIDungeonRanking : NullCheck, IJsonClass
	{
		public	const string	ClassName = "ReqGetIDungeonRanking";
		
		public	int 	iidsn;
		public	int 	offset;
		public	int 	count;
		public	string 	is_first;

		static private Dictionary< string, int > _memberNames_ = null;
		public ReqGetIDungeonRanking()
		{
			Clear();
		}
		/// <summary>
		/// Unlike the parameterless constructor, this one skips Clear and stores each argument
		/// exactly as passed, including a null is_first.
		/// </summary>
		public ReqGetIDungeonRanking( int iidsn, int offset, int count, string is_first )
		{
			this.iidsn = iidsn;
			this.offset = offset;
			this.count = count;
			this.is_first = is_first;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}
		
		// safe accessor
		static public int Get_iidsn( ReqGetIDungeonRanking value )
		{
			// A null request reads as 0, so a caller cannot tell a missing request from one whose
			// iidsn is 0.
			return value != null ? value.iidsn : 0; 
		}
		static public int Get_offset( ReqGetIDungeonRanking value )
		{
			return value != null ? value.offset : 0; 
		}
		static public int Get_count( ReqGetIDungeonRanking value )
		{
			return value != null ? value.count : 0; 
		}
		static public string Get_is_first( ReqGetIDungeonRanking value )
		{
			return value != null ? value.is_first : null; 
		}
		
		
		/// <summary>
		/// Returns null only for null, empty or literal "null" text. Any other text yields an
		/// instance, and malformed JSON leaves that instance with the zero and null values set by
		/// Clear.
		/// </summary>
		static public ReqGetIDungeonRanking Parse( string jsonText )
		{
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
			{
				return null;
			}
			
			var pb = new ReqGetIDungeonRanking();
			pb.Load( jsonText );
			return pb;
		}
		
		static public ReqGetIDungeonRanking Parse( JObject json )
		{
			if( json == null )
			{
				return null;
			}
			
			var pb = new ReqGetIDungeonRanking();
			pb.Load( json );
			return pb;
		}

		public	void Clear()
		{
			iidsn = 0;
			offset = 0;
			count = 0;
			is_first = null;
		}
		
		// JSON Text -> Class
		public bool Load( string jsonText )
		{
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
			{
				return false;
			}
			
			JObject json = null;
			// A parse error is only logged. json stays null, so the call below logs a second
			// warning and returns false.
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
				Debug.LogWarning( "ReqGetIDungeonRanking.Load : Cannot load JObject(null)!" );
				return false;
			}
			
			// Key matching is exact and case-sensitive, and unknown keys are skipped. A key absent
			// from the JSON leaves its field untouched, so loading into a used instance merges
			// values instead of resetting them.
			foreach( var pair in json.Children() )
			{
				if( !(pair is JProperty) )
					continue;
				
				var j = pair as JProperty;
				var key = j.Name;
				var val = j.Value;
				
				switch( key )
				{
				case "iidsn":
					iidsn = JsonClassUtil.ToInteger( val );
					break;
				case "offset":
					offset = JsonClassUtil.ToInteger( val );
					break;
				case "count":
					count = JsonClassUtil.ToInteger( val );
					break;
				case "is_first":
					is_first = JsonClassUtil.ToString( val );
					break;

				}
			}

			// Reports true even when no key matched, such as for {}.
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
				
				// With iidsn 7, offset 0, count 20 and is_first null, Store() produces
				// {"iidsn":7,"offset":0,"count":20,"is_first":null}.
				json.Add( "iidsn", iidsn );
				json.Add( "offset", offset );
				json.Add( "count", count );
				json.Add( "is_first", is_first );
			}
			catch
			{
				// Any exception discards the partial object, and Store then returns null text.
				return null;
			}
			
			return json;
		}
		public bool CopyFrom( object value )
		{
			// A null argument or one of another type fails the is test and returns false without
			// touching any field.
			if( value is ReqGetIDungeonRanking )
				return CopyFrom( (ReqGetIDungeonRanking)value );
				
			return false;
		}
	
		public bool CopyFrom( ReqGetIDungeonRanking value )
		{
			if( value == null )
				return false;
			
			iidsn = value.iidsn;
			offset = value.offset;
			count = value.count;
			is_first = value.is_first;

			return true;
		}

	}
}
