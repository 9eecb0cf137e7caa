using System;

using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Msg.Mail
{
	/// <summary>
	/// Auto generated script file. Please do not edit.
	/// Class name: AnsDeleteMailAll
	/// </summary>
	[System.Serializable()]
	public class AnsDeleteMailAll : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsDeleteMailAll";

		// Variables
		public int msgCode;
		public string msgStr;
		public int msn1;
		public int msn2;
		public int msn3;
		public int msn4;
		public int msn5;
		public int msn6;
		public int msn7;
		public int msn8;
		public int msn9;
		public int msn10;
		public int msn11;
		public int msn12;
		public int msn13;
		public int msn14;
		public int msn15;
		public int msn16;
		public int msn17;
		public int msn18;
		public int msn19;
		public int msn20;

		public string GetClassName()
		{
			return ClassName;
		}
		
		// Static methods for null check.
		public static int Get_msgCode( AnsDeleteMailAll value ) { return ( value != null ) ? value.msgCode : 0; }
		public static string Get_msgStr( AnsDeleteMailAll value ) { return ( value != null ) ? value.msgStr : null; }
		public static int Get_msn1( AnsDeleteMailAll value ) { return ( value != null ) ? value.msn1 : 0; }
		public static int Get_msn2( AnsDeleteMailAll value ) { return ( value != null ) ? value.msn2 : 0; }
		public static int Get_msn3( AnsDeleteMailAll value ) { return ( value != null ) ? value.msn3 : 0; }
		public static int Get_msn4( AnsDeleteMailAll value ) { return ( value != null ) ? value.msn4 : 0; }
		public static int Get_msn5( AnsDeleteMailAll value ) { return ( value != null ) ? value.msn5 : 0; }
		public static int Get_msn6( AnsDeleteMailAll value ) { return ( value != null ) ? value.msn6 : 0; }
		public static int Get_msn7( AnsDeleteMailAll value ) { return ( value != null ) ? value.msn7 : 0; }
		public static int Get_msn8( AnsDeleteMailAll value ) { return ( value != null ) ? value.msn8 : 0; }
		public static int Get_msn9( AnsDeleteMailAll value ) { return ( value != null ) ? value.msn9 : 0; }
		public static int Get_msn10( AnsDeleteMailAll value ) { return ( value != null ) ? value.msn10 : 0; }
		public static int Get_msn11( AnsDeleteMailAll value ) { return ( value != null ) ? value.msn11 : 0; }
		public static int Get_msn12( AnsDeleteMailAll value ) { return ( value != null ) ? value.msn12 : 0; }
		public static int Get_msn13( AnsDeleteMailAll value ) { return ( value != null ) ? value.msn13 : 0; }
		public static int Get_msn14( AnsDeleteMailAll value ) { return ( value != null ) ? value.msn14 : 0; }
		public static int Get_msn15( AnsDeleteMailAll value ) { return ( value != null ) ? value.msn15 : 0; }
		public static int Get_msn16( AnsDeleteMailAll value ) { return ( value != null ) ? value.msn16 : 0; }
		public static int Get_msn17( AnsDeleteMailAll value ) { return ( value != null ) ? value.msn17 : 0; }
		public static int Get_msn18( AnsDeleteMailAll value ) { return ( value != null ) ? value.msn18 : 0; }
		public static int Get_msn19( AnsDeleteMailAll value ) { return ( value != null ) ? value.msn19 : 0; }
		public static int Get_msn20( AnsDeleteMailAll value ) { return ( value != null ) ? value.msn20 : 0; }
		
		// Constructors.
		public AnsDeleteMailAll()
		{
			// Init all variables.
			Clear();
		}
		public AnsDeleteMailAll( int msgCode, string msgStr, int msn1, int msn2, int msn3, int msn4, int msn5, int msn6, int msn7, int msn8, int msn9, int msn10, int msn11, int msn12, int msn13, int msn14, int msn15, int msn16, int msn17, int msn18, int msn19, int msn20 )
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.msn1 = msn1;
			this.msn2 = msn2;
			this.msn3 = msn3;
			this.msn4 = msn4;
			this.msn5 = msn5;
			this.msn6 = msn6;
			this.msn7 = msn7;
			this.msn8 = msn8;
			this.msn9 = msn9;
			this.msn10 = msn10;
			this.msn11 = msn11;
			this.msn12 = msn12;
			this.msn13 = msn13;
			this.msn14 = msn14;
			this.msn15 = msn15;
			this.msn16 = msn16;
			this.msn17 = msn17;
			this.msn18 = msn18;
			this.msn19 = msn19;
			this.msn20 = msn20;
		}

		// Parse
		public static AnsDeleteMailAll Parse( string jsonText )
		{
			if ( string.IsNullOrEmpty(jsonText) || jsonText == "null" ) { return null; }

			AnsDeleteMailAll ret = new AnsDeleteMailAll();
			ret.Load( jsonText );
			return ret;
		}
		
		public static AnsDeleteMailAll Parse( JObject json )
		{
			if ( json == null ) { return null; }

			AnsDeleteMailAll ret = new AnsDeleteMailAll();
			ret.Load( json );
			return ret;
		}

		// Clear method.
		public void Clear()
		{
			// Variables
			this.msgCode = 0;
			this.msgStr = null;
			this.msn1 = 0;
			this.msn2 = 0;
			this.msn3 = 0;
			this.msn4 = 0;
			this.msn5 = 0;
			this.msn6 = 0;
			this.msn7 = 0;
			this.msn8 = 0;
			this.msn9 = 0;
			this.msn10 = 0;
			this.msn11 = 0;
			this.msn12 = 0;
			this.msn13 = 0;
			this.msn14 = 0;
			this.msn15 = 0;
			this.msn16 = 0;
			this.msn17 = 0;
			this.msn18 = 0;
			this.msn19 = 0;
			this.msn20 = 0;
		}

		// Load method.
		public bool Load( string jsonText )
		{
			if ( string.IsNullOrEmpty(jsonText) || jsonText == "null" ) { return false; }

			JObject jobject = null;
			try {
				jobject = JObject.Parse( jsonText );
			} catch ( Exception exception ) {
				this.msgCode = -7296;
				this.msgStr = JsonClassUtil.FormatScript( "COMMON_ERROR_MSG", this.msgCode );
				Debug.LogWarning(exception.ToString());
			}
			return Load( jobject );
		}
		
		public bool Load( JObject json )
		{
			if ( json == null ) { Debug.LogWarning( "AnsDeleteMailAll.Load : Cannot load JObject(null)!" ); return false; }
			
			for( JToken jtoken = json.First; jtoken != null; jtoken = jtoken.Next ) {
				if ( jtoken is JProperty ) {
					JProperty jprop = jtoken as JProperty;
					string name = jprop.Name;
					JToken item = jprop.Value;
					switch ( name ) {
						case "msgCode": this.msgCode = JsonClassUtil.ToInteger(item); break;
						case "msgStr": this.msgStr = JsonClassUtil.ToString(item); break;
						case "msn1": this.msn1 = JsonClassUtil.ToInteger(item); break;
						case "msn2": this.msn2 = JsonClassUtil.ToInteger(item); break;
						case "msn3": this.msn3 = JsonClassUtil.ToInteger(item); break;
						case "msn4": this.msn4 = JsonClassUtil.ToInteger(item); break;
						case "msn5": this.msn5 = JsonClassUtil.ToInteger(item); break;
						case "msn6": this.msn6 = JsonClassUtil.ToInteger(item); break;
						case "msn7": this.msn7 = JsonClassUtil.ToInteger(item); break;
						case "msn8": this.msn8 = JsonClassUtil.ToInteger(item); break;
						case "msn9": this.msn9 = JsonClassUtil.ToInteger(item); break;
						case "msn10": this.msn10 = JsonClassUtil.ToInteger(item); break;
						case "msn11": this.msn11 = JsonClassUtil.ToInteger(item); break;
						case "msn12": this.msn12 = JsonClassUtil.ToInteger(item); break;
						case "msn13": this.msn13 = JsonClassUtil.ToInteger(item); break;
						case "msn14": this.msn14 = JsonClassUtil.ToInteger(item); break;
						case "msn15": this.msn15 = JsonClassUtil.ToInteger(item); break;
						case "msn16": this.msn16 = JsonClassUtil.ToInteger(item); break;
						case "msn17": this.msn17 = JsonClassUtil.ToInteger(item); break;
						case "msn18": this.msn18 = JsonClassUtil.ToInteger(item); break;
						case "msn19": this.msn19 = JsonClassUtil.ToInteger(item); break;
						case "msn20": this.msn20 = JsonClassUtil.ToInteger(item); break;
					}
				}
			}
			return true;
		}
		
		// Store method
		public string Store()
		{
			return Store( Formatting.None );
		}
		public string Store( Formatting formatting )
		{
			string ret = null;
			JObject jobject = this.ToJObject();
			if ( jobject != null ) {
				ret = jobject.ToString( formatting );
			}
			return ret;
		}
		public JObject ToJObject()
		{
			JObject ret = null;
			try
			{
				ret = new JObject();
				ret.Add( "msgCode", this.msgCode );
				ret.Add( "msgStr", this.msgStr );
				ret.Add( "msn1", this.msn1 );
				ret.Add( "msn2", this.msn2 );
				ret.Add( "msn3", this.msn3 );
				ret.Add( "msn4", this.msn4 );
				ret.Add( "msn5", this.msn5 );
				ret.Add( "msn6", this.msn6 );
				ret.Add( "msn7", this.msn7 );
				ret.Add( "msn8", this.msn8 );
				ret.Add( "msn9", this.msn9 );
				ret.Add( "msn10", this.msn10 );
				ret.Add( "msn11", this.msn11 );
				ret.Add( "msn12", this.msn12 );
				ret.Add( "msn13", this.msn13 );
				ret.Add( "msn14", this.msn14 );
				ret.Add( "msn15", this.msn15 );
				ret.Add( "msn16", this.msn16 );
				ret.Add( "msn17", this.msn17 );
				ret.Add( "msn18", this.msn18 );
				ret.Add( "msn19", this.msn19 );
				ret.Add( "msn20", this.msn20 );
			}
			catch
			{
				return null;
			}
			return ret;
		}
		
		public bool CopyFrom( System.Object value )
		{
			if ( value is AnsDeleteMailAll )
				return CopyFrom( (AnsDeleteMailAll)value );
			return false;
		}

		public bool CopyFrom( AnsDeleteMailAll value )
		{
			if ( value == null )
				return false;
			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;
			this.msn1 = value.msn1;
			this.msn2 = value.msn2;
			this.msn3 = value.msn3;
			this.msn4 = value.msn4;
			this.msn5 = value.msn5;
			this.msn6 = value.msn6;
			this.msn7 = value.msn7;
			this.msn8 = value.msn8;
			this.msn9 = value.msn9;
			this.msn10 = value.msn10;
			this.msn11 = value.msn11;
			this.msn12 = value.msn12;
			this.msn13 = value.msn13;
			this.msn14 = value.msn14;
			this.msn15 = value.msn15;
			this.msn16 = value.msn16;
			this.msn17 = value.msn17;
			this.msn18 = value.msn18;
			this.msn19 = value.msn19;
			this.msn20 = value.msn20;
			return true;
		}
	}
}
