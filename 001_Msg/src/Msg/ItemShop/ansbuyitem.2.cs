using UnityEngine;
using System;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
namespace Msg.ItemShop {
	/// <summary>
	/// Reply to buying an item with medals. Every ItemShop reply follows the same pattern: Parse or
	/// Load reads the server JSON, Store writes it back, and CopyFrom copies from another instance.
	/// </summary>
	[System.Serializable]
	public class AnsBuyItemByMedal : NullCheck, IJsonClass {
		public const string ClassName = "AnsBuyItemByMedal";
		public System.Int32		msgCode		= 0;
		public System.String		msgStr		= null;
		public System.Int32		d_cnt		= 0;
		public System.Int32		c_cnt		= 0;
		public Data.Mail2Map		mDataMap		= null;
		public string		AchievementID		= null;
		public System.Int32		AchievementType		= 0;
		public System.Int32		AchievementVal		= 0;
		public AnsBuyItemByMedal() {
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
		public static int Get_msgCode( AnsBuyItemByMedal value ) { return value!=null ? value.msgCode : 0; }
		public static string Get_msgStr( AnsBuyItemByMedal value ) { return value!=null ? value.msgStr : null; }
		public static int Get_d_cnt( AnsBuyItemByMedal value ) { return value!=null ? value.d_cnt : 0; }
		public static int Get_c_cnt( AnsBuyItemByMedal value ) { return value!=null ? value.c_cnt : 0; }
		public static Data.Mail2Map Get_mDataMap( AnsBuyItemByMedal value ) { return value!=null ? value.mDataMap : null; }
		public static string Get_AchievementID( AnsBuyItemByMedal value ) { return value!=null ? value.AchievementID : null; }
		public static int Get_AchievementType( AnsBuyItemByMedal value ) { return value!=null ? value.AchievementType : 0; }
		public static int Get_AchievementVal( AnsBuyItemByMedal value ) { return value!=null ? value.AchievementVal : 0; }
		/// <summary>
		/// Returns null only for null, empty or the literal text "null". Text that fails to parse
		/// still returns an object; its msgCode is -7296 and its msgStr is set from the
		/// COMMON_ERROR_MSG script, so callers should check msgCode rather than test for null.
		/// </summary>
		public static AnsBuyItemByMedal Parse( string jsonText ) {
			// The check for the literal "null" keeps a JSON null reply from reaching
			// JObject.Parse, which would throw on it.
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" ) return null;
			AnsBuyItemByMedal ret = new AnsBuyItemByMedal();
			ret.Load(jsonText);
			return ret;
		}
		/// <summary>
		/// Returns null only for a null JObject. Otherwise it returns a new instance loaded from
		/// the object.
		/// </summary>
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
		/// <summary>
		/// Returns false for empty input, for the literal "null", and when parsing fails. On a
		/// parse failure msgCode and msgStr are still overwritten with the error, and the other
		/// fields keep whatever they held before.
		/// </summary>
		public bool Load( string jsonText ) {
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" ) return false;
			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			} catch( System.Exception e ) {
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript( "COMMON_ERROR_MSG", msgCode );
				UnityEngine.Debug.LogWarning( e.ToString() );
			}
			// This call is reached even after a parse failure. It sees json as null and returns
			// false without touching the fields again.
			return Load(json);
		}
		//json 데이타 로딩 및 초기화
		public bool Load( JObject json ) {
			if( json==null ) {
				UnityEngine.Debug.LogWarning("AnsBuyItemByMedal.Load : Cannot load JObject(null)!");
				return false;
			}
			// Only JProperty children are read. The walk follows document order, so later keys
			// overwrite earlier ones.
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
						// An existing map is reused and loaded into, not replaced. Whether old
						// entries survive depends on Mail2Map.Load.
						if( mDataMap==null ) {
							mDataMap = new Data.Mail2Map();
						}
						// A map value that is neither an object nor an array, such as null, still
						// leaves a new empty map in place of a null one.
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
		/// <summary>
		/// Returns null if any step throws. That happens when mDataMap is null, because Store() is
		/// then called on null. Store then returns null as well.
		/// </summary>
		public JObject ToJObject() {
			JObject ret = null;
			try {
				ret = new JObject();
				ret.Add( "msgCode", msgCode );
				ret.Add( "msgStr", msgStr );
				ret.Add( "d_cnt", d_cnt );
				ret.Add( "c_cnt", c_cnt );
				// The map is written as the string Store() returns, not as a nested JSON object.
				ret.Add( "mDataMap", mDataMap.Store() );
				ret.Add( "AchievementID", AchievementID );
				ret.Add( "AchievementType", AchievementType );
				ret.Add( "AchievementVal", AchievementVal );
			} catch {
				return null;
			}
			return ret;
		}
		/// <summary>
		/// Returns false for null or for any other type, and leaves the fields unchanged.
		/// </summary>
		public bool CopyFrom( object value ) {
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
			// A null field fails the "is" test and takes the source's reference, so both instances
			// share one map. A non-null field copies the source map into its own existing map. The
			// inner null check can never be true at this point.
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
			return true;
		}
	}
	/// <summary>
	/// Reply to buying an item package. It carries gold and cash amounts, item and mail maps,
	/// achievement data and package rewards.
	/// </summary>
	[System.Serializable]
	public class AnsBuyItemPackage : NullCheck, IJsonClass {
		public const string ClassName = "AnsBuyItemPackage";
		public System.Int32		msgCode		= 0;
		public System.String		msgStr		= null;
		public System.Int32		d_gold		= 0;
		public System.Int32		c_gold		= 0;
		public System.Int32		d_cash		= 0;
		public System.Int32		c_cash		= 0;
		public Data.ItemMap		iDataMap		= null;
		public Data.Mail2Map		mDataMap		= null;
		public string		AchievementID		= null;
		public System.Int32		AchievementType		= 0;
		public System.Int32		AchievementVal		= 0;
		public System.Int32		reward_gold		= 0;
		public System.Int32		reward_cash		= 0;
		public AnsBuyItemPackage() {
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
		/// <summary>
		/// Same rules as AnsBuyItemByMedal.Parse. Unparsable text yields an object with msgCode
		/// -7296, not null.
		/// </summary>
		public static AnsBuyItemPackage Parse( string jsonText ) {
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
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript( "COMMON_ERROR_MSG", msgCode );
				UnityEngine.Debug.LogWarning( e.ToString() );
			}
			return Load(json);
		}
		//json 데이타 로딩 및 초기화
		public bool Load( JObject json ) {
			if( json==null ) {
				UnityEngine.Debug.LogWarning("AnsBuyItemPackage.Load : Cannot load JObject(null)!");
				return false;
			}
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
						// The item map is created before the value type is known, so a null or
						// scalar value still leaves a new empty ItemMap.
						if( iDataMap==null ) {
							iDataMap = new Data.ItemMap();
						}
						if( val is JObject ) {
							iDataMap.Load( val as JObject );
						} else if( val is JArray ) {
							iDataMap.Load( val as JArray );
						}
						break;
					case "mDataMap" :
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
			JObject json = ToJObject ();
			if( json!=null ) {
				ret = json.ToString(formatting);
			}
			return ret;
		}
		/// <summary>
		/// Both maps must be non-null. If either is null, Store() throws, this returns null, and
		/// Store returns null too.
		/// </summary>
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
			// The same copy rule applies to each map on its own. A null field takes the source
			// reference, and a non-null field copies into its existing map.
			if( iDataMap is IJsonClass ) {
				if( iDataMap==null ) {
					iDataMap = new Data.ItemMap();
				}
				(iDataMap as IJsonClass).CopyFrom( value.iDataMap );
			} else {
				iDataMap = value.iDataMap;
			}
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
			reward_gold = value.reward_gold;
			reward_cash = value.reward_cash;
			return true;
		}
	}
	/// <summary>
	/// Reply to buying a special item. It carries the mail map and the ipssn, ipspsn and ipscsn
	/// values as the server sends them.
	/// </summary>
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
		public static int Get_msgCode( AnsBuyPSItem value ) { return value!=null ? value.msgCode : 0; }
		public static string Get_msgStr( AnsBuyPSItem value ) { return value!=null ? value.msgStr : null; }
		public static Data.Mail2Map Get_mDataMap( AnsBuyPSItem value ) { return value!=null ? value.mDataMap : null; }
		public static int Get_ipssn( AnsBuyPSItem value ) { return value!=null ? value.ipssn : 0; }
		public static int Get_ipspsn( AnsBuyPSItem value ) { return value!=null ? value.ipspsn : 0; }
		public static int Get_ipscsn( AnsBuyPSItem value ) { return value!=null ? value.ipscsn : 0; }
		/// <summary>
		/// Same rules as AnsBuyItemByMedal.Parse. A parse failure yields an object holding the
		/// -7296 error code.
		/// </summary>
		public static AnsBuyPSItem Parse( string jsonText ) {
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
			for( JToken token=json.First; token!=null; token=token.Next ) {
				if( token is JProperty ) {
					JProperty prop = token as JProperty;
					string key = prop.Name;
					JToken val = prop.Value;
					switch( key ) {
					case "msgCode" : msgCode = JsonClassUtil.ToInteger(val); break;
					case "msgStr" : msgStr = JsonClassUtil.ToString(val); break;
					case "mDataMap" :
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
		public string Store( Newtonsoft.Json.Formatting formatting ) {
			string ret = null;
			JObject json = ToJObject ();
			if( json!=null ) {
				ret = json.ToString(formatting);
			}
			return ret;
		}
		/// <summary>
		/// Returns null when mDataMap is null, so a reply built without a map cannot be stored.
		/// </summary>
		public JObject ToJObject() {
			JObject ret = null;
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
			// A null mDataMap takes the source's reference. A non-null one copies the source into
			// itself.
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
	/// <summary>
	/// Reply to a premium currency top-up. It holds only value fields, so copying it never shares
	/// state.
	/// </summary>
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
		public static int Get_msgCode( AnsCashCharge value ) { return value!=null ? value.msgCode : 0; }
		public static string Get_msgStr( AnsCashCharge value ) { return value!=null ? value.msgStr : null; }
		public static int Get_d_cash( AnsCashCharge value ) { return value!=null ? value.d_cash : 0; }
		public static int Get_c_cash( AnsCashCharge value ) { return value!=null ? value.c_cash : 0; }
		/// <summary>
		/// Same rules as AnsBuyItemByMedal.Parse. Unparsable text returns an object with msgCode
		/// -7296.
		/// </summary>
		public static AnsCashCharge Parse( string jsonText ) {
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
		public string Store( Newtonsoft.Json.Formatting formatting ) {
			string ret = null;
			JObject json = ToJObject ();
			if( json!=null ) {
				ret = json.ToString(formatting);
			}
			return ret;
		}
		/// <summary>
		/// This type has no map fields, so with Json.NET's JObject.Add on fresh keys this
		/// effectively always returns an object.
		/// </summary>
		public JObject ToJObject() {
			JObject ret = null;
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
		public bool CopyFrom( object value ) {
			if( value is AnsCashCharge ) {
				return CopyFrom ((AnsCashCharge)value);
			}
			return false;
		}
		//다른 객체로부터 복사해 오기.
		public bool CopyFrom( AnsCashCharge value ) {
			if( value==null ) return false;
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			d_cash = value.d_cash;
			c_cash = value.c_cash;
			return true;
		}
	}
}
