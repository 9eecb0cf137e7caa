using System;

using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Msg.Mail
{
	/// <summary>
	/// Auto generated script file. Please do not edit.
	/// Class name: AnsMailCheckNew
	/// </summary>
	[System.Serializable()]
	public class AnsMailCheckNew : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsMailCheckNew";

		// Variables
		public int msgCode;
		public string msgStr;
		public int new_cnt;

		public string GetClassName()
		{
			return ClassName;
		}
		
		// Static methods for null check.
		public static int Get_msgCode( AnsMailCheckNew value ) { return ( value != null ) ? value.msgCode : 0; }
		public static string Get_msgStr( AnsMailCheckNew value ) { return ( value != null ) ? value.msgStr : null; }
		public static int Get_new_cnt( AnsMailCheckNew value ) { return ( value != null ) ? value.new_cnt : 0; }
		
		// Constructors.
		public AnsMailCheckNew()
		{
			// Init all variables.
			Clear();
		}
		public AnsMailCheckNew( int msgCode, string msgStr, int new_cnt )
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.new_cnt = new_cnt;
		}

		// Parse
		public static AnsMailCheckNew Parse( string jsonText )
		{
			if ( string.IsNullOrEmpty(jsonText) || jsonText == "null" ) { return null; }

			AnsMailCheckNew ret = new AnsMailCheckNew();
			ret.Load( jsonText );
			return ret;
		}
		
		public static AnsMailCheckNew Parse( JObject json )
		{
			if ( json == null ) { return null; }

			AnsMailCheckNew ret = new AnsMailCheckNew();
			ret.Load( json );
			return ret;
		}

		// Clear method.
		public void Clear()
		{
			// Variables
			this.msgCode = 0;
			this.msgStr = null;
			this.new_cnt = 0;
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
			if ( json == null ) { Debug.LogWarning( "AnsMailCheckNew.Load : Cannot load JObject(null)!" ); return false; }
			
			for( JToken jtoken = json.First; jtoken != null; jtoken = jtoken.Next ) {
				if ( jtoken is JProperty ) {
					JProperty jprop = jtoken as JProperty;
					string name = jprop.Name;
					JToken item = jprop.Value;
					switch ( name ) {
						case "msgCode": this.msgCode = JsonClassUtil.ToInteger(item); break;
						case "msgStr": this.msgStr = JsonClassUtil.ToString(item); break;
						case "new_cnt": this.new_cnt = JsonClassUtil.ToInteger(item); break;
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
				ret.Add( "new_cnt", this.new_cnt );
			}
			catch
			{
				return null;
			}
			return ret;
		}
		
		public bool CopyFrom( System.Object value )
		{
			if ( value is AnsMailCheckNew )
				return CopyFrom( (AnsMailCheckNew)value );
			return false;
		}

		public bool CopyFrom( AnsMailCheckNew value )
		{
			if ( value == null )
				return false;
			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;
			this.new_cnt = value.new_cnt;
			return true;
		}
	}
}
