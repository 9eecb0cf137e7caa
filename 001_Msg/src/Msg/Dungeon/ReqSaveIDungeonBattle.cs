/*
 * Carries an eleven-field request: uidsn, phase, remain_turn_cnt, five int values uhsn_hp1 to
 * uhsn_hp5, and three strings last_mon_pos1 to last_mon_pos3. Parse and Load read text or a
 * Newtonsoft JObject into the fields, and ToJObject and Store render them back as JSON under the
 * same key names. Text-parsing errors are logged with Debug.LogWarning and reported as false or
 * null rather than thrown. CopyFrom copies all eleven fields from another instance.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
// Message Request : ReqSaveIDungeonBattle
namespace Msg.Dungeon
{
	[System.Serializable]
	public class ReqSaveIDungeonBattle : NullCheck, IJsonClass
	{
		public	const string	ClassName = "ReqSaveIDungeonBattle";
		
		public	int 	uidsn;
		public	int 	phase;
		public	int 	remain_turn_cnt;
		public	int 	uhsn_hp1;
		public	int 	uhsn_hp2;
		public	int 	uhsn_hp3;
		public	int 	uhsn_hp4;
		public	int 	uhsn_hp5;
		public	string 	last_mon_pos1;
		public	string 	last_mon_pos2;
		public	string 	last_mon_pos3;

		static private Dictionary< string, int > _memberNames_ = null;
		public ReqSaveIDungeonBattle()
		{
			Clear();
		}
		/// <summary>
		/// Assigns every field from its argument in declaration order without calling Clear first.
		/// Every field still ends up set, because each one has a parameter.
		/// </summary>
		public ReqSaveIDungeonBattle( int uidsn, int phase, int remain_turn_cnt, int uhsn_hp1, int uhsn_hp2, int uhsn_hp3, int uhsn_hp4, int uhsn_hp5, string last_mon_pos1, string last_mon_pos2, string last_mon_pos3 )
		{
			this.uidsn = uidsn;
			this.phase = phase;
			this.remain_turn_cnt = remain_turn_cnt;
			this.uhsn_hp1 = uhsn_hp1;
			this.uhsn_hp2 = uhsn_hp2;
			this.uhsn_hp3 = uhsn_hp3;
			this.uhsn_hp4 = uhsn_hp4;
			this.uhsn_hp5 = uhsn_hp5;
			this.last_mon_pos1 = last_mon_pos1;
			this.last_mon_pos2 = last_mon_pos2;
			this.last_mon_pos3 = last_mon_pos3;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}
		
		// safe accessor
		static public int Get_uidsn( ReqSaveIDungeonBattle value )
		{
			// Each Get_ accessor returns 0 for a null message, or null for the string fields,
			// matching the values Clear assigns.
			return value != null ? value.uidsn : 0; 
		}
		static public int Get_phase( ReqSaveIDungeonBattle value )
		{
			return value != null ? value.phase : 0; 
		}
		static public int Get_remain_turn_cnt( ReqSaveIDungeonBattle value )
		{
			return value != null ? value.remain_turn_cnt : 0; 
		}
		static public int Get_uhsn_hp1( ReqSaveIDungeonBattle value )
		{
			return value != null ? value.uhsn_hp1 : 0; 
		}
		static public int Get_uhsn_hp2( ReqSaveIDungeonBattle value )
		{
			return value != null ? value.uhsn_hp2 : 0; 
		}
		static public int Get_uhsn_hp3( ReqSaveIDungeonBattle value )
		{
			return value != null ? value.uhsn_hp3 : 0; 
		}
		static public int Get_uhsn_hp4( ReqSaveIDungeonBattle value )
		{
			return value != null ? value.uhsn_hp4 : 0; 
		}
		static public int Get_uhsn_hp5( ReqSaveIDungeonBattle value )
		{
			return value != null ? value.uhsn_hp5 : 0; 
		}
		static public string Get_last_mon_pos1( ReqSaveIDungeonBattle value )
		{
			return value != null ? value.last_mon_pos1 : null; 
		}
		static public string Get_last_mon_pos2( ReqSaveIDungeonBattle value )
		{
			return value != null ? value.last_mon_pos2 : null; 
		}
		static public string Get_last_mon_pos3( ReqSaveIDungeonBattle value )
		{
			return value != null ? value.last_mon_pos3 : null; 
		}
		
		
		/// <summary>
		/// Null, empty or "null" text returns null. Any other text returns a new instance whether
		/// or not Load succeeds.
		/// </summary>
		static public ReqSaveIDungeonBattle Parse( string jsonText )
		{
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
			{
				return null;
			}
			
			var pb = new ReqSaveIDungeonBattle();
			pb.Load( jsonText );
			return pb;
		}
		
		static public ReqSaveIDungeonBattle Parse( JObject json )
		{
			if( json == null )
			{
				return null;
			}
			
			var pb = new ReqSaveIDungeonBattle();
			pb.Load( json );
			return pb;
		}

		public	void Clear()
		{
			// Resets to the same defaults the accessors return for a null message.
			uidsn = 0;
			phase = 0;
			remain_turn_cnt = 0;
			uhsn_hp1 = 0;
			uhsn_hp2 = 0;
			uhsn_hp3 = 0;
			uhsn_hp4 = 0;
			uhsn_hp5 = 0;
			last_mon_pos1 = null;
			last_mon_pos2 = null;
			last_mon_pos3 = null;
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
				// Malformed text throws here. The exception is logged and swallowed, which leaves
				// json null for the overload below.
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
				Debug.LogWarning( "ReqSaveIDungeonBattle.Load : Cannot load JObject(null)!" );
				return false;
			}
			
			// Properties are matched by exact, case-sensitive name, so a key "Phase" would be
			// ignored. Children that are not properties, or have unmatched names, are skipped.
			// Fields with no key in the JSON keep their current values.
			foreach( var pair in json.Children() )
			{
				if( !(pair is JProperty) )
					continue;
				
				var j = pair as JProperty;
				var key = j.Name;
				var val = j.Value;
				
				switch( key )
				{
				case "uidsn":
					uidsn = JsonClassUtil.ToInteger( val );
					break;
				case "phase":
					phase = JsonClassUtil.ToInteger( val );
					break;
				case "remain_turn_cnt":
					remain_turn_cnt = JsonClassUtil.ToInteger( val );
					break;
				// Each uhsn_hp key is handled on its own, so JSON containing only uhsn_hp3 changes
				// just that field.
				case "uhsn_hp1":
					uhsn_hp1 = JsonClassUtil.ToInteger( val );
					break;
				case "uhsn_hp2":
					uhsn_hp2 = JsonClassUtil.ToInteger( val );
					break;
				case "uhsn_hp3":
					uhsn_hp3 = JsonClassUtil.ToInteger( val );
					break;
				case "uhsn_hp4":
					uhsn_hp4 = JsonClassUtil.ToInteger( val );
					break;
				case "uhsn_hp5":
					uhsn_hp5 = JsonClassUtil.ToInteger( val );
					break;
				// The last_mon_pos values are kept as strings via JsonClassUtil.ToString, and
				// their content is not parsed further here.
				case "last_mon_pos1":
					last_mon_pos1 = JsonClassUtil.ToString( val );
					break;
				case "last_mon_pos2":
					last_mon_pos2 = JsonClassUtil.ToString( val );
					break;
				case "last_mon_pos3":
					last_mon_pos3 = JsonClassUtil.ToString( val );
					break;

				}
			}

			// True means the object was non-null, not that any field was present.
			return true;
		}
		
		// Class -> JSON Text 
		public string Store ()
		{

			// Produces compact output with no indentation. Pass Formatting.Indented to the
			// overload for readable text.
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
				
				// All eleven keys are always written in declaration order, even when a value is 0
				// or null. A null last_mon_pos is written as JSON null.
				json.Add( "uidsn", uidsn );
				json.Add( "phase", phase );
				json.Add( "remain_turn_cnt", remain_turn_cnt );
				json.Add( "uhsn_hp1", uhsn_hp1 );
				json.Add( "uhsn_hp2", uhsn_hp2 );
				json.Add( "uhsn_hp3", uhsn_hp3 );
				json.Add( "uhsn_hp4", uhsn_hp4 );
				json.Add( "uhsn_hp5", uhsn_hp5 );
				json.Add( "last_mon_pos1", last_mon_pos1 );
				json.Add( "last_mon_pos2", last_mon_pos2 );
				json.Add( "last_mon_pos3", last_mon_pos3 );
			}
			catch
			{
				// Any exception here discards the partly built object and returns null, and Store
				// passes that on as null text.
				return null;
			}
			
			return json;
		}
		public bool CopyFrom( object value )
		{
			// Non-matching types and null both fall through to false.
			if( value is ReqSaveIDungeonBattle )
				return CopyFrom( (ReqSaveIDungeonBattle)value );
				
			return false;
		}
	
		public bool CopyFrom( ReqSaveIDungeonBattle value )
		{
			if( value == null )
				return false;
			
			// The ints are copied by value and the three strings by reference.
			uidsn = value.uidsn;
			phase = value.phase;
			remain_turn_cnt = value.remain_turn_cnt;
			uhsn_hp1 = value.uhsn_hp1;
			uhsn_hp2 = value.uhsn_hp2;
			uhsn_hp3 = value.uhsn_hp3;
			uhsn_hp4 = value.uhsn_hp4;
			uhsn_hp5 = value.uhsn_hp5;
			last_mon_pos1 = value.last_mon_pos1;
			last_mon_pos2 = value.last_mon_pos2;
			last_mon_pos3 = value.last_mon_pos3;

			return true;
		}

	}
}
