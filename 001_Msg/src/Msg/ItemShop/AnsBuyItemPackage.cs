/*
 * Holds the server's answer to buying an item package. It carries a result code and message, four
 * gold and cash integers, an ItemMap and a Mail2Map, achievement fields, and reward gold and cash.
 * Parse and Load fill the fields from JSON, loading "iDataMap" and "mDataMap" into their map types
 * from an object or array. ToJObject and Store write every field back, using each map's Store
 * output. CopyFrom copies the scalars and handles each map separately.
 */
using UnityEngine;
using System;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
namespace Msg.ItemShop {
	[System.Serializable]
	public class AnsBuyItemPackage : NullCheck, IJsonClass {
		public const string ClassName = "AnsBuyItemPackage";
		public System.Int32		msgCode		= 0;
		public System.String		msgStr		= null;
		public System.Int32		d_gold		= 0;
		public System.Int32		c_gold		= 0;
		public System.Int32		d_cash		= 0;
		public System.Int32		c_cash		= 0;
		/// <summary>
		/// Filled from "iDataMap" in the same way that mDataMap is filled from "mDataMap".
		/// </summary>
		public Data.ItemMap		iDataMap		= null;
		public Data.Mail2Map		mDataMap		= null;
		public string		AchievementID		= null;
		public System.Int32		AchievementType		= 0;
		public System.Int32		AchievementVal		= 0;
		/// <summary>
		/// Read from "reward_gold" and "reward_cash". They are handled like the other integer
		/// fields and default to 0.
		/// </summary>
		public System.Int32		reward_gold		= 0;
		public System.Int32		reward_cash		= 0;
		public AnsBuyItemPackage() {
			// Starts from Clear, so both maps are null and every number is 0.
			Clear ();
		}
		//Constructors with fields
		public AnsBuyItemPackage( System.Int32 msgCode, System.String msgStr, System.Int32 d_gold, System.Int32 c_gold, System.Int32 d_cash, System.Int32 c_cash, Data.ItemMap iDataMap, Data.Mail2Map mDataMap, string AchievementID, System.Int32 AchievementType, System.Int32 AchievementVal, System.Int32 reward_gold, System.Int32 reward_cash ) {
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.d_gold = d_gold;
			this.c_gold = c_gold;
			this.d_cash = d_cash;
			this.c_cash = c_cash;
			this.iDataMap = iDataMap;
			this.mDataMap = mDataMap;
			this.AchievementID = AchievementID;
			this.AchievementType = AchievementType;
			this.AchievementVal = AchievementVal;
			this.reward_gold = reward_gold;
			this.reward_cash = reward_cash;
		}
		public string GetClassName() { return ClassName; }
		/// <summary>
		/// Each getter maps a null answer to 0 or null, so callers can read a field from a reply
		/// that never arrived.
		/// </summary>
		public static int Get_msgCode( AnsBuyItemPackage value ) { return value!=null ? value.msgCode : 0; }
		public static string Get_msgStr( AnsBuyItemPackage value ) { return value!=null ? value.msgStr : null; }
		public static int Get_d_gold( AnsBuyItemPackage value ) { return value!=null ? value.d_gold : 0; }
		public static int Get_c_gold( AnsBuyItemPackage value ) { return value!=null ? value.c_gold : 0; }
		public static int Get_d_cash( AnsBuyItemPackage value ) { return value!=null ? value.d_cash : 0; }
		public static int Get_c_cash( AnsBuyItemPackage value ) { return value!=null ? value.c_cash : 0; }
		public static Data.ItemMap Get_iDataMap( AnsBuyItemPackage value ) { return value!=null ? value.iDataMap : null; }
		public static Data.Mail2Map Get_mDataMap( AnsBuyItemPackage value ) { return value!=null ? value.mDataMap : null; }
		public static string Get_AchievementID( AnsBuyItemPackage value ) { return value!=null ? value.AchievementID : null; }
		public static int Get_AchievementType( AnsBuyItemPackage value ) { return value!=null ? value.AchievementType : 0; }
		public static int Get_AchievementVal( AnsBuyItemPackage value ) { return value!=null ? value.AchievementVal : 0; }
		public static int Get_reward_gold( AnsBuyItemPackage value ) { return value!=null ? value.reward_gold : 0; }
		public static int Get_reward_cash( AnsBuyItemPackage value ) { return value!=null ? value.reward_cash : 0; }
		public static AnsBuyItemPackage Parse( string jsonText ) {
			// Only empty text and "null" return null. Malformed JSON still returns an instance,
			// marked through msgCode.
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" ) return null;
			AnsBuyItemPackage ret = new AnsBuyItemPackage();
			ret.Load(jsonText);
			return ret;
		}
		public static AnsBuyItemPackage Parse( JObject json ) {
			if( json==null ) return null;
			AnsBuyItemPackage ret = new AnsBuyItemPackage();
			ret.Load(json);
			return ret;
		}
		public void Clear() {
			msgCode		= 0;
			msgStr		= null;
			d_gold		= 0;
			c_gold		= 0;
			d_cash		= 0;
			c_cash		= 0;
			iDataMap		= null;
			mDataMap		= null;
			AchievementID		= null;
			AchievementType		= 0;
			AchievementVal		= 0;
			reward_gold		= 0;
			reward_cash		= 0;
		}
		public bool Load( string jsonText ) {
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" ) return false;
			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			} catch( System.Exception e ) {
				// A parse failure stores an error code in msgCode and a formatted COMMON_ERROR_MSG
				// in msgStr. A caller that checks only msgCode, and not Load's return value, still
				// sees the failure.
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript( "COMMON_ERROR_MSG", msgCode );
				UnityEngine.Debug.LogWarning( e.ToString() );
			}
			// After a failure json is null, so this returns false with a second warning. The error
			// fields set above remain.
			return Load(json);
		}
		//json 데이타 로딩 및 초기화
		public bool Load( JObject json ) {
			if( json==null ) {
				UnityEngine.Debug.LogWarning("AnsBuyItemPackage.Load : Cannot load JObject(null)!");
				return false;
			}
			// Known keys are matched by exact name and unknown ones skipped. A key missing from
			// the payload leaves its field unchanged, because nothing is cleared first.
			for( JToken token=json.First; token!=null; token=token.Next ) {
				if( token is JProperty ) {
					JProperty prop = token as JProperty;
					string key = prop.Name;
					JToken val = prop.Value;
					switch( key ) {
					case "msgCode" : msgCode = JsonClassUtil.ToInteger(val); break;
					case "msgStr" : msgStr = JsonClassUtil.ToString(val); break;
					case "d_gold" : d_gold = JsonClassUtil.ToInteger(val); break;
					case "c_gold" : c_gold = JsonClassUtil.ToInteger(val); break;
					case "d_cash" : d_cash = JsonClassUtil.ToInteger(val); break;
					case "c_cash" : c_cash = JsonClassUtil.ToInteger(val); break;
					case "iDataMap" :
						// The item map is created on first use and reused afterwards, so repeated
						// loads go into the same ItemMap instance.
						if( iDataMap==null ) {
							iDataMap = new Data.ItemMap();
						}
						// Only an object or an array reaches ItemMap.Load. Any other token kind
						// leaves the map, which may be new and unloaded, as it is.
						if( val is JObject ) {
							iDataMap.Load( val as JObject );
						} else if( val is JArray ) {
							iDataMap.Load( val as JArray );
						}
						break;
					case "mDataMap" :
						// The mail map follows the same create-then-load rule as the item map
						// above.
						if( mDataMap==null ) {
							mDataMap = new Data.Mail2Map();
						}
						if( val is JObject ) {
							mDataMap.Load( val as JObject );
						} else if( val is JArray ) {
							mDataMap.Load( val as JArray );
						}
						break;
					case "AchievementID" : AchievementID = JsonClassUtil.ToString(val); break;
					case "AchievementType" : AchievementType = JsonClassUtil.ToInteger(val); break;
					case "AchievementVal" : AchievementVal = JsonClassUtil.ToInteger(val); break;
					// The reward values are read with ToInteger, like the other integer fields.
					case "reward_gold" : reward_gold = JsonClassUtil.ToInteger(val); break;
					case "reward_cash" : reward_cash = JsonClassUtil.ToInteger(val); break;
					}
				}
			}
			return true;
		}
		//json 데이타 저장.
		public string Store() { return Store(Newtonsoft.Json.Formatting.None); }
		public string Store( Newtonsoft.Json.Formatting formatting ) {
			string ret = null;
			// If ToJObject fails it returns null, and Store then returns null.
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
				ret.Add( "d_gold", d_gold );
				ret.Add( "c_gold", c_gold );
				ret.Add( "d_cash", d_cash );
				ret.Add( "c_cash", c_cash );
				// Both maps must be non-null here. If either is null, its Store call throws inside
				// the try, and the whole ToJObject returns null rather than a partial object.
				ret.Add( "iDataMap", iDataMap.Store() );
				ret.Add( "mDataMap", mDataMap.Store() );
				ret.Add( "AchievementID", AchievementID );
				ret.Add( "AchievementType", AchievementType );
				ret.Add( "AchievementVal", AchievementVal );
				ret.Add( "reward_gold", reward_gold );
				ret.Add( "reward_cash", reward_cash );
			} catch {
				return null;
			}
			return ret;
		}
		public bool CopyFrom( object value ) {
			// Only another AnsBuyItemPackage is accepted; null and other types give false.
			if( value is AnsBuyItemPackage ) {
				return CopyFrom ((AnsBuyItemPackage)value);
			}
			return false;
		}
		//다른 객체로부터 복사해 오기.
		public bool CopyFrom( AnsBuyItemPackage value ) {
			if( value==null ) return false;
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			d_gold = value.d_gold;
			c_gold = value.c_gold;
			d_cash = value.d_cash;
			c_cash = value.c_cash;
			// With a current iDataMap that is an IJsonClass, the source's item map is copied into
			// it. Otherwise the source reference is taken, so the two answers share one ItemMap.
			if( iDataMap is IJsonClass ) {
				if( iDataMap==null ) {
					iDataMap = new Data.ItemMap();
				}
				(iDataMap as IJsonClass).CopyFrom( value.iDataMap );
			} else {
				iDataMap = value.iDataMap;
			}
			// The mail map follows the same rule: copy into an existing IJsonClass map, or else
			// share the source's Mail2Map reference.
			if( mDataMap is IJsonClass ) {
				if( mDataMap==null ) {
					mDataMap = new Data.Mail2Map();
				}
				(mDataMap as IJsonClass).CopyFrom( value.mDataMap );
			} else {
				mDataMap = value.mDataMap;
			}
			AchievementID = value.AchievementID;
			AchievementType = value.AchievementType;
			AchievementVal = value.AchievementVal;
			// The reward fields are copied last as plain integers, and the method returns true for
			// any non-null source.
			reward_gold = value.reward_gold;
			reward_cash = value.reward_cash;
			return true;
		}
	}
}
