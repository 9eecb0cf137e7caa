using System;

using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Msg.Mail
{
	/// <summary>
	/// Auto generated script file. Please do not edit.
	/// Class name: ReqAcceptMail
	/// </summary>
	[System.Serializable()]
	public class ReqAcceptMail : NullCheck, IJsonClass
	{
		public const string ClassName = "ReqAcceptMail";

		// Variables
		public int msn;

		public string GetClassName()
		{
			return ClassName;
		}
		
		// Static methods for null check.
		public static int Get_msn( ReqAcceptMail value ) { return ( value != null ) ? value.msn : 0; }
		
		// Constructors.
		public ReqAcceptMail()
		{
			// Init all variables.
			Clear();
		}
		public ReqAcceptMail( int msn )
		{
			this.msn = msn;
		}

		// Parse
		public static ReqAcceptMail Parse( string jsonText )
		{
			if ( string.IsNullOrEmpty(jsonText) || jsonText == "null" ) { return null; }

			ReqAcceptMail ret = new ReqAcceptMail();
			ret.Load( jsonText );
			return ret;
		}
		
		public static ReqAcceptMail Parse( JObject json )
		{
			if ( json == null ) { return null; }

			ReqAcceptMail ret = new ReqAcceptMail();
			ret.Load( json );
			return ret;
		}

		// Clear method.
		public void Clear()
		{
			// Variables
			this.msn = 0;
		}

		// Load method.
		public bool Load( string jsonText )
		{
			if ( string.IsNullOrEmpty(jsonText) || jsonText == "null" ) { return false; }

			JObject jobject = null;
			try {
				jobject = JObject.Parse( jsonText );
			} catch ( Exception exception ) {
				Debug.LogWarning(exception.ToString());
			}
			return Load( jobject );
		}
		
		public bool Load( JObject json )
		{
			if ( json == null ) { Debug.LogWarning( "ReqAcceptMail.Load : Cannot load JObject(null)!" ); return false; }
			
			for( JToken jtoken = json.First; jtoken != null; jtoken = jtoken.Next ) {
				if ( jtoken is JProperty ) {
					JProperty jprop = jtoken as JProperty;
					string name = jprop.Name;
					JToken item = jprop.Value;
					switch ( name ) {
						case "msn": this.msn = JsonClassUtil.ToInteger(item); break;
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
				ret.Add( "msn", this.msn );
			}
			catch
			{
				return null;
			}
			return ret;
		}
		
		public bool CopyFrom( System.Object value )
		{
			if ( value is ReqAcceptMail )
				return CopyFrom( (ReqAcceptMail)value );
			return false;
		}

		public bool CopyFrom( ReqAcceptMail value )
		{
			if ( value == null )
				return false;
			this.msn = value.msn;
			return true;
		}
	}
}
