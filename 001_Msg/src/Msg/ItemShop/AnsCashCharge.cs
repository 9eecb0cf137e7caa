/*
 * Reads and writes a JSON answer message holding a result code, a message and two integer fields,
 * d_cash and c_cash. Parse creates a cleared instance and fills it through Load, which walks the
 * JSON object's properties and sets each field whose key appears. ToJObject and Store write the
 * same four keys back, and CopyFrom copies every field from another instance.
 */
using UnityEngine;
using System;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
namespace Msg.ItemShop {
	[System.Serializable]
	public class AnsCashCharge : NullCheck, IJsonClass {
		public const string ClassName = "AnsCashCharge";
		public System.Int32		msgCode		= 0;
		public System.String		msgStr		= null;
		public System.Int32		d_cash		= 0;
		public System.Int32		c_cash		= 0;
		public AnsCashCharge() {
			Clear ();
		}
		//Constructors with fields
		public AnsCashCharge( System.Int32 msgCode, System.String msgStr, System.Int32 d_cash, System.Int32 c_cash ) {
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.d_cash = d_cash;
			this.c_cash = c_cash;
		}
		public string GetClassName() { return ClassName; }
		/// <summary>
		/// These static getters return 0 or null for a null instance instead of throwing.
		/// </summary>
		public static int Get_msgCode( AnsCashCharge value ) { return value!=null ? value.msgCode : 0; }
		public static string Get_msgStr( AnsCashCharge value ) { return value!=null ? value.msgStr : null; }
		public static int Get_d_cash( AnsCashCharge value ) { return value!=null ? value.d_cash : 0; }
		public static int Get_c_cash( AnsCashCharge value ) { return value!=null ? value.c_cash : 0; }
		public static AnsCashCharge Parse( string jsonText ) {
			// Empty text or "null" yields no instance, while malformed text yields an instance
			// carrying the error code, because Load's result is not checked.
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" ) return null;
			AnsCashCharge ret = new AnsCashCharge();
			ret.Load(jsonText);
			return ret;
		}
		public static AnsCashCharge Parse( JObject json ) {
			if( json==null ) return null;
			AnsCashCharge ret = new AnsCashCharge();
			ret.Load(json);
			return ret;
		}
		public void Clear() {
			msgCode		= 0;
			msgStr		= null;
			d_cash		= 0;
			c_cash		= 0;
		}
		public bool Load( string jsonText ) {
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" ) return false;
			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			} catch( System.Exception e ) {
				// The error code and formatted message stay on the instance after a parse failure;
				// with json still null, the call below logs and returns false.
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript( "COMMON_ERROR_MSG", msgCode );
				UnityEngine.Debug.LogWarning( e.ToString() );
			}
			return Load(json);
		}
		//json 데이타 로딩 및 초기화
		public bool Load( JObject json ) {
			if( json==null ) {
				UnityEngine.Debug.LogWarning("AnsCashCharge.Load : Cannot load JObject(null)!");
				return false;
			}
			// Only properties with a known key change a field, and a repeated key keeps its last
			// value.
			for( JToken token=json.First; token!=null; token=token.Next ) {
				if( token is JProperty ) {
					JProperty prop = token as JProperty;
					string key = prop.Name;
					JToken val = prop.Value;
					switch( key ) {
					case "msgCode" : msgCode = JsonClassUtil.ToInteger(val); break;
					case "msgStr" : msgStr = JsonClassUtil.ToString(val); break;
					case "d_cash" : d_cash = JsonClassUtil.ToInteger(val); break;
					case "c_cash" : c_cash = JsonClassUtil.ToInteger(val); break;
					}
				}
			}
			return true;
		}
		//json 데이타 저장.
		public string Store() { return Store(Newtonsoft.Json.Formatting.None); }
		/// <summary>
		/// The result is null when ToJObject fails, and otherwise compact or indented text as the
		/// formatting asks.
		/// </summary>
		public string Store( Newtonsoft.Json.Formatting formatting ) {
			string ret = null;
			JObject json = ToJObject ();
			if( json!=null ) {
				ret = json.ToString(formatting);
			}
			return ret;
		}
		public JObject ToJObject() {
			JObject ret = null;
			// An exception while adding a key makes the whole result null.
			try {
				ret = new JObject();
				ret.Add( "msgCode", msgCode );
				ret.Add( "msgStr", msgStr );
				ret.Add( "d_cash", d_cash );
				ret.Add( "c_cash", c_cash );
			} catch {
				return null;
			}
			return ret;
		}
		/// <summary>
		/// Returns false for any argument that is not an AnsCashCharge.
		/// </summary>
		public bool CopyFrom( object value ) {
			if( value is AnsCashCharge ) {
				return CopyFrom ((AnsCashCharge)value);
			}
			return false;
		}
		//다른 객체로부터 복사해 오기.
		public bool CopyFrom( AnsCashCharge value ) {
			// A null source returns false and changes nothing.
			if( value==null ) return false;
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			d_cash = value.d_cash;
			c_cash = value.c_cash;
			return true;
		}
	}
}
