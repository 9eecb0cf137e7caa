/*
 * Reads and writes a JSON answer message holding a result code and message, a Mail2Map and three
 * integer fields. Parse creates an instance through the constructor's Clear and then Load, which
 * walks the JSON object's properties by key and overwrites only the fields whose keys appear.
 * Store serializes the JObject built by ToJObject with the same keys, and CopyFrom copies every
 * field from another instance.
 */
using UnityEngine;
using System;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
namespace Msg.ItemShop {
	[System.Serializable]
	public class AnsBuyPSItem : NullCheck, IJsonClass {
		public const string ClassName = "AnsBuyPSItem";
		public System.Int32		msgCode		= 0;
		public System.String		msgStr		= null;
		public Data.Mail2Map		mDataMap		= null;
		public System.Int32		ipssn		= 0;
		public System.Int32		ipspsn		= 0;
		public System.Int32		ipscsn		= 0;
		public AnsBuyPSItem() {
			Clear ();
		}
		//Constructors with fields
		public AnsBuyPSItem( System.Int32 msgCode, System.String msgStr, Data.Mail2Map mDataMap, System.Int32 ipssn, System.Int32 ipspsn, System.Int32 ipscsn ) {
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.mDataMap = mDataMap;
			this.ipssn = ipssn;
			this.ipspsn = ipspsn;
			this.ipscsn = ipscsn;
		}
		public string GetClassName() { return ClassName; }
		/// <summary>
		/// These static getters fall back to 0 or null for a null instance, so a caller can read a
		/// field of an absent answer without checking it first.
		/// </summary>
		public static int Get_msgCode( AnsBuyPSItem value ) { return value!=null ? value.msgCode : 0; }
		public static string Get_msgStr( AnsBuyPSItem value ) { return value!=null ? value.msgStr : null; }
		public static Data.Mail2Map Get_mDataMap( AnsBuyPSItem value ) { return value!=null ? value.mDataMap : null; }
		public static int Get_ipssn( AnsBuyPSItem value ) { return value!=null ? value.ipssn : 0; }
		public static int Get_ipspsn( AnsBuyPSItem value ) { return value!=null ? value.ipspsn : 0; }
		public static int Get_ipscsn( AnsBuyPSItem value ) { return value!=null ? value.ipscsn : 0; }
		public static AnsBuyPSItem Parse( string jsonText ) {
			// Empty text and the literal "null" give no instance at all. Load's result is ignored
			// here, so malformed text still returns an instance that carries the error code set in
			// Load.
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" ) return null;
			AnsBuyPSItem ret = new AnsBuyPSItem();
			ret.Load(jsonText);
			return ret;
		}
		public static AnsBuyPSItem Parse( JObject json ) {
			if( json==null ) return null;
			AnsBuyPSItem ret = new AnsBuyPSItem();
			ret.Load(json);
			return ret;
		}
		public void Clear() {
			msgCode		= 0;
			msgStr		= null;
			mDataMap		= null;
			ipssn		= 0;
			ipspsn		= 0;
			ipscsn		= 0;
		}
		public bool Load( string jsonText ) {
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" ) return false;
			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			} catch( System.Exception e ) {
				// On a parse failure the error code and its formatted message are kept on the
				// instance; json stays null, so the Load call below logs a warning and returns
				// false.
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript( "COMMON_ERROR_MSG", msgCode );
				UnityEngine.Debug.LogWarning( e.ToString() );
			}
			return Load(json);
		}
		//json 데이타 로딩 및 초기화
		public bool Load( JObject json ) {
			if( json==null ) {
				UnityEngine.Debug.LogWarning("AnsBuyPSItem.Load : Cannot load JObject(null)!");
				return false;
			}
			// Non-property tokens and unknown keys are skipped; if a key repeats, the last value
			// wins.
			for( JToken token=json.First; token!=null; token=token.Next ) {
				if( token is JProperty ) {
					JProperty prop = token as JProperty;
					string key = prop.Name;
					JToken val = prop.Value;
					switch( key ) {
					case "msgCode" : msgCode = JsonClassUtil.ToInteger(val); break;
					case "msgStr" : msgStr = JsonClassUtil.ToString(val); break;
					case "mDataMap" :
						// An existing map is reused, so loading into a filled instance adds to its
						// map rather than replacing it. A value that is neither an object nor an
						// array leaves the map empty or unchanged.
						if( mDataMap==null ) {
							mDataMap = new Data.Mail2Map();
						}
						if( val is JObject ) {
							mDataMap.Load( val as JObject );
						} else if( val is JArray ) {
							mDataMap.Load( val as JArray );
						}
						break;
					case "ipssn" : ipssn = JsonClassUtil.ToInteger(val); break;
					case "ipspsn" : ipspsn = JsonClassUtil.ToInteger(val); break;
					case "ipscsn" : ipscsn = JsonClassUtil.ToInteger(val); break;
					}
				}
			}
			return true;
		}
		//json 데이타 저장.
		public string Store() { return Store(Newtonsoft.Json.Formatting.None); }
		/// <summary>
		/// Returns null whenever ToJObject gives null.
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
			// Any exception while filling the object makes the result null rather than a partly
			// filled object.
			try {
				ret = new JObject();
				ret.Add( "msgCode", msgCode );
				ret.Add( "msgStr", msgStr );
				ret.Add( "mDataMap", mDataMap.Store() );
				ret.Add( "ipssn", ipssn );
				ret.Add( "ipspsn", ipspsn );
				ret.Add( "ipscsn", ipscsn );
			} catch {
				return null;
			}
			return ret;
		}
		/// <summary>
		/// An argument of any other type returns false and leaves this instance untouched.
		/// </summary>
		public bool CopyFrom( object value ) {
			if( value is AnsBuyPSItem ) {
				return CopyFrom ((AnsBuyPSItem)value);
			}
			return false;
		}
		//다른 객체로부터 복사해 오기.
		public bool CopyFrom( AnsBuyPSItem value ) {
			if( value==null ) return false;
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			// When the current map is an IJsonClass, the source map is copied into it, so this
			// instance keeps its own map. Otherwise it shares the source's map reference.
			if( mDataMap is IJsonClass ) {
				if( mDataMap==null ) {
					mDataMap = new Data.Mail2Map();
				}
				(mDataMap as IJsonClass).CopyFrom( value.mDataMap );
			} else {
				mDataMap = value.mDataMap;
			}
			ipssn = value.ipssn;
			ipspsn = value.ipspsn;
			ipscsn = value.ipscsn;
			return true;
		}
	}
}
