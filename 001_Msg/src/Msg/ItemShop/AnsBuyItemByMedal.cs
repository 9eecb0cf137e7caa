/*
 * Holds the server's answer to buying an item with medals: a result code and message, two integer
 * counts, a Mail2Map and achievement fields. Parse and Load fill the fields from JSON, and a
 * nested "mDataMap" object or array is loaded into a Mail2Map. ToJObject and Store serialize every
 * field, including the map's own Store output. CopyFrom copies the scalars and either copies into
 * the existing map or takes the source's map reference.
 */
using UnityEngine;
using System;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
namespace Msg.ItemShop {
	[System.Serializable]
	public class AnsBuyItemByMedal : NullCheck, IJsonClass {
		public const string ClassName = "AnsBuyItemByMedal";
		/// <summary>
		/// Stays 0 unless the payload or a failed text parse sets it.
		/// </summary>
		public System.Int32		msgCode		= 0;
		public System.String		msgStr		= null;
		public System.Int32		d_cnt		= 0;
		public System.Int32		c_cnt		= 0;
		public Data.Mail2Map		mDataMap		= null;
		public string		AchievementID		= null;
		public System.Int32		AchievementType		= 0;
		public System.Int32		AchievementVal		= 0;
		public AnsBuyItemByMedal() {
			// Resets every field, leaving mDataMap null until a payload supplies one.
			Clear ();
		}
		//Constructors with fields
		public AnsBuyItemByMedal( System.Int32 msgCode, System.String msgStr, System.Int32 d_cnt, System.Int32 c_cnt, Data.Mail2Map mDataMap, string AchievementID, System.Int32 AchievementType, System.Int32 AchievementVal ) {
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.d_cnt = d_cnt;
			this.c_cnt = c_cnt;
			this.mDataMap = mDataMap;
			this.AchievementID = AchievementID;
			this.AchievementType = AchievementType;
			this.AchievementVal = AchievementVal;
		}
		public string GetClassName() { return ClassName; }
		/// <summary>
		/// These getters return 0 or null for a null answer, so a missing reply reads like an empty
		/// one.
		/// </summary>
		public static int Get_msgCode( AnsBuyItemByMedal value ) { return value!=null ? value.msgCode : 0; }
		public static string Get_msgStr( AnsBuyItemByMedal value ) { return value!=null ? value.msgStr : null; }
		public static int Get_d_cnt( AnsBuyItemByMedal value ) { return value!=null ? value.d_cnt : 0; }
		public static int Get_c_cnt( AnsBuyItemByMedal value ) { return value!=null ? value.c_cnt : 0; }
		public static Data.Mail2Map Get_mDataMap( AnsBuyItemByMedal value ) { return value!=null ? value.mDataMap : null; }
		public static string Get_AchievementID( AnsBuyItemByMedal value ) { return value!=null ? value.AchievementID : null; }
		public static int Get_AchievementType( AnsBuyItemByMedal value ) { return value!=null ? value.AchievementType : 0; }
		public static int Get_AchievementVal( AnsBuyItemByMedal value ) { return value!=null ? value.AchievementVal : 0; }
		public static AnsBuyItemByMedal Parse( string jsonText ) {
			// Empty text and "null" give null. Other text always gives an instance, which may
			// carry the parse-error code.
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" ) return null;
			AnsBuyItemByMedal ret = new AnsBuyItemByMedal();
			ret.Load(jsonText);
			return ret;
		}
		public static AnsBuyItemByMedal Parse( JObject json ) {
			if( json==null ) return null;
			AnsBuyItemByMedal ret = new AnsBuyItemByMedal();
			ret.Load(json);
			return ret;
		}
		public void Clear() {
			msgCode		= 0;
			msgStr		= null;
			d_cnt		= 0;
			c_cnt		= 0;
			mDataMap		= null;
			AchievementID		= null;
			AchievementType		= 0;
			AchievementVal		= 0;
		}
		public bool Load( string jsonText ) {
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" ) return false;
			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			} catch( System.Exception e ) {
				// On unparsable text, msgCode and msgStr are set to an error code and the
				// formatted common error message. Callers reading msgCode see the failure even
				// though Load returns false.
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript( "COMMON_ERROR_MSG", msgCode );
				UnityEngine.Debug.LogWarning( e.ToString() );
			}
			// json is null after a parse failure, so this call warns and returns false, leaving
			// the error fields as set above.
			return Load(json);
		}
		//json 데이타 로딩 및 초기화
		public bool Load( JObject json ) {
			if( json==null ) {
				UnityEngine.Debug.LogWarning("AnsBuyItemByMedal.Load : Cannot load JObject(null)!");
				return false;
			}
			// Each known key overwrites its field, and unknown keys are ignored. Fields whose key
			// is missing keep their earlier values, since Load does not call Clear.
			for( JToken token=json.First; token!=null; token=token.Next ) {
				if( token is JProperty ) {
					JProperty prop = token as JProperty;
					string key = prop.Name;
					JToken val = prop.Value;
					switch( key ) {
					case "msgCode" : msgCode = JsonClassUtil.ToInteger(val); break;
					case "msgStr" : msgStr = JsonClassUtil.ToString(val); break;
					case "d_cnt" : d_cnt = JsonClassUtil.ToInteger(val); break;
					case "c_cnt" : c_cnt = JsonClassUtil.ToInteger(val); break;
					case "mDataMap" :
						// A new map is created only when none exists; otherwise the payload is
						// loaded into the map already held.
						if( mDataMap==null ) {
							mDataMap = new Data.Mail2Map();
						}
						// An object or an array is passed to the matching Mail2Map.Load. Any other
						// token, such as a JSON null, leaves the map as it is, which may be a
						// freshly created one.
						if( val is JObject ) {
							mDataMap.Load( val as JObject );
						} else if( val is JArray ) {
							mDataMap.Load( val as JArray );
						}
						break;
					case "AchievementID" : AchievementID = JsonClassUtil.ToString(val); break;
					case "AchievementType" : AchievementType = JsonClassUtil.ToInteger(val); break;
					case "AchievementVal" : AchievementVal = JsonClassUtil.ToInteger(val); break;
					}
				}
			}
			return true;
		}
		//json 데이타 저장.
		public string Store() { return Store(Newtonsoft.Json.Formatting.None); }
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
			try {
				ret = new JObject();
				ret.Add( "msgCode", msgCode );
				ret.Add( "msgStr", msgStr );
				ret.Add( "d_cnt", d_cnt );
				ret.Add( "c_cnt", c_cnt );
				// ToJObject needs a non-null mDataMap. A null map throws inside the try, ToJObject
				// returns null, and Store then returns null.
				ret.Add( "mDataMap", mDataMap.Store() );
				ret.Add( "AchievementID", AchievementID );
				ret.Add( "AchievementType", AchievementType );
				ret.Add( "AchievementVal", AchievementVal );
			} catch {
				return null;
			}
			return ret;
		}
		public bool CopyFrom( object value ) {
			// Any other type, or null, gives false.
			if( value is AnsBuyItemByMedal ) {
				return CopyFrom ((AnsBuyItemByMedal)value);
			}
			return false;
		}
		//다른 객체로부터 복사해 오기.
		public bool CopyFrom( AnsBuyItemByMedal value ) {
			if( value==null ) return false;
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			d_cnt = value.d_cnt;
			c_cnt = value.c_cnt;
			// If the current map exists and is an IJsonClass, the source map is copied into it.
			// Otherwise this answer takes the source's map reference, so both answers share one
			// map.
			if( mDataMap is IJsonClass ) {
				if( mDataMap==null ) {
					mDataMap = new Data.Mail2Map();
				}
				(mDataMap as IJsonClass).CopyFrom( value.mDataMap );
			} else {
				mDataMap = value.mDataMap;
			}
			// The remaining fields are plain values or strings and are assigned directly.
			AchievementID = value.AchievementID;
			AchievementType = value.AchievementType;
			AchievementVal = value.AchievementVal;
			return true;
		}
	}
}
