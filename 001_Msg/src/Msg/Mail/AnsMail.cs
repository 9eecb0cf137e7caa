using System;

using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Data;

namespace Msg.Mail
{
	/// <summary>
	/// Auto generated script file. Please do not edit.
	/// Class name: AnsMail
	/// </summary>
	[System.Serializable()]
	public class AnsMail : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsMail";

		// Variables
		public int msgCode;
		public string msgStr;
		public Mail2Map umDataMap;

		public string GetClassName()
		{
			return ClassName;
		}
		
		// Static methods for null check.
		public static int Get_msgCode( AnsMail value ) { return ( value != null ) ? value.msgCode : 0; }
		public static string Get_msgStr( AnsMail value ) { return ( value != null ) ? value.msgStr : null; }
		public static Mail2Map Get_umDataMap( AnsMail value ) { return ( value != null ) ? value.umDataMap : null; }
		
		// Constructors.
		public AnsMail()
		{
			// Init all variables.
			Clear();
		}
		public AnsMail( int msgCode, string msgStr, Mail2Map umDataMap )
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.umDataMap = umDataMap;
		}

		// Parse
		public static AnsMail Parse( string jsonText )
		{
			if ( string.IsNullOrEmpty(jsonText) || jsonText == "null" ) { return null; }

			AnsMail ret = new AnsMail();
			ret.Load( jsonText );
			return ret;
		}
		
		public static AnsMail Parse( JObject json )
		{
			if ( json == null ) { return null; }

			AnsMail ret = new AnsMail();
			ret.Load( json );
			return ret;
		}

		// Clear method.
		public void Clear()
		{
			// Variables
			this.msgCode = 0;
			this.msgStr = null;
			this.umDataMap = null;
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
			if ( json == null ) { Debug.LogWarning( "AnsMail.Load : Cannot load JObject(null)!" ); return false; }
			
			for( JToken jtoken = json.First; jtoken != null; jtoken = jtoken.Next ) {
				if ( jtoken is JProperty ) {
					JProperty jprop = jtoken as JProperty;
					string name = jprop.Name;
					JToken item = jprop.Value;
					switch ( name ) {
						case "msgCode": this.msgCode = JsonClassUtil.ToInteger(item); break;
						case "msgStr": this.msgStr = JsonClassUtil.ToString(item); break;
						case "umDataMap":
							if ( this.umDataMap == null ) {
								this.umDataMap = new Mail2Map();
							}
							if ( item is JObject ) {
								this.umDataMap.Load( item as JObject );
							} else if ( item is JArray ) {
								this.umDataMap.Load( item as JArray );
							}
							break;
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
				ret.Add( "umDataMap", this.umDataMap.Store() );
			}
			catch
			{
				return null;
			}
			return ret;
		}
		
		public bool CopyFrom( System.Object value )
		{
			if ( value is AnsMail )
				return CopyFrom( (AnsMail)value );
			return false;
		}

		public bool CopyFrom( AnsMail value )
		{
			if ( value == null )
				return false;
			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;
			if ( this.umDataMap is IJsonClass ) {
				if ( this.umDataMap == null ) {
					this.umDataMap = new Mail2Map();
				}
				(this.umDataMap as IJsonClass).CopyFrom( value.umDataMap );
			} else {
				this.umDataMap = value.umDataMap;
			}
			return true;
		}
	}
}
