/*
 * Two message classes are mapped field by field to and from Newtonsoft JSON objects. Text enters
 * through Parse or Load(string), which parses it into a JObject and hands it to Load(JObject),
 * where a switch on each property name fills the matching public field and ignores any other name.
 * Output runs the other way: Store calls ToJObject and renders the result, and a null object gives
 * null text. CopyFrom moves every field over from another instance. The static Get_ accessors read
 * one field from a possibly null instance and fall back to zero or null.
 */
using System;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;
using SecureTypeForUnity;
using Newtonsoft.Json;

namespace Msg
{
	namespace Dungeon
	{
		/// <summary>
		/// Holds one message as public fields. Each field name matches the JSON key read in Load
		/// and written in ToJObject, so a field renamed without changing both string keys no longer
		/// round-trips.
		/// </summary>
		[Serializable]
		public class AnsEndIDungeonBattle : NullCheck, IJsonClass
		{
			/// <summary>
			/// GetClassName returns this constant, so callers get the type name as a fixed string.
			/// </summary>
			public const string ClassName = "AnsEndIDungeonBattle";
			
			/// <summary>
			/// Besides the value read from JSON, msgCode and msgStr receive a fixed negative code
			/// and its formatted text when Load(string) cannot parse its input.
			/// </summary>
			public int msgCode;
			public string msgStr;
			public int pre_rank;
			public int rank;
			public int pre_frank;
			public int frank;
			public int d_gold;
			public int d_boost_gold;
			public int c_gold;
			public Data.Dungeon.DungeonRanking drankData;
			public Data.UserInfiniteDungeon uidData;
			public Data.CharacterMap chDataMap;
			public Data.CharGainExpMap chExpDataMap;
			public int d_stamina;
			public int c_stamina;
			public string AchievementID;
			public int AchievementType;
			public int AchievementVal;
			
			/// <summary>
			/// Starts from the same zero and null values that Clear sets, so a new instance and a
			/// cleared one look alike.
			/// </summary>
			public AnsEndIDungeonBattle()
			{
				this.Clear();
			}
			
			/// <summary>
			/// Stores each argument as given, so reference members such as drankData and the two
			/// maps are shared with the caller, not copied.
			/// </summary>
			public AnsEndIDungeonBattle( int msgCode, string msgStr, int pre_rank, int rank, int pre_frank, int frank, int d_gold, int d_boost_gold, int c_gold, Data.Dungeon.DungeonRanking drankData, Data.UserInfiniteDungeon uidData, Data.CharacterMap chDataMap, Data.CharGainExpMap chExpDataMap, int d_stamina, int c_stamina, string AchievementID, int AchievementType, int AchievementVal)
			{
				this.msgCode = msgCode;
				this.msgStr = msgStr;
				this.pre_rank = pre_rank;
				this.rank = rank;
				this.pre_frank = pre_frank;
				this.frank = frank;
				this.d_gold = d_gold;
				this.d_boost_gold = d_boost_gold;
				this.c_gold = c_gold;
				this.drankData = drankData;
				this.uidData = uidData;
				this.chDataMap = chDataMap;
				this.chExpDataMap = chExpDataMap;
				this.d_stamina = d_stamina;
				this.c_stamina = c_stamina;
				this.AchievementID = AchievementID;
				this.AchievementType = AchievementType;
				this.AchievementVal = AchievementVal;
			}
			
			public string GetClassName() {
				return ClassName;
			}
			/// <summary>
			/// Each static accessor accepts a null instance: Get_rank(null) returns 0 and
			/// Get_msgStr(null) returns null, so callers can read from a response that may be
			/// missing without checking it first.
			/// </summary>
			public static int Get_msgCode( AnsEndIDungeonBattle value ) { return ( value != null ) ? value.msgCode : 0; }
			public static string Get_msgStr( AnsEndIDungeonBattle value ) { return ( value != null ) ? value.msgStr : null; }
			public static int Get_pre_rank( AnsEndIDungeonBattle value ) { return ( value != null ) ? value.pre_rank : 0; }
			public static int Get_rank( AnsEndIDungeonBattle value ) { return ( value != null ) ? value.rank : 0; }
			public static int Get_pre_frank( AnsEndIDungeonBattle value ) { return ( value != null ) ? value.pre_frank : 0; }
			public static int Get_frank( AnsEndIDungeonBattle value ) { return ( value != null ) ? value.frank : 0; }
			public static int Get_d_gold( AnsEndIDungeonBattle value ) { return ( value != null ) ? value.d_gold : 0; }
			public static int Get_d_boost_gold( AnsEndIDungeonBattle value ) { return ( value != null ) ? value.d_boost_gold : 0; }
			public static int Get_c_gold( AnsEndIDungeonBattle value ) { return ( value != null ) ? value.c_gold : 0; }
			public static Data.Dungeon.DungeonRanking Get_drankData( AnsEndIDungeonBattle value ) { return ( value != null ) ? value.drankData : null; }
			public static Data.UserInfiniteDungeon Get_uidData( AnsEndIDungeonBattle value ) { return ( value != null ) ? value.uidData : null; }
			public static Data.CharacterMap Get_chDataMap( AnsEndIDungeonBattle value ) { return ( value != null ) ? value.chDataMap : null; }
			public static Data.CharGainExpMap Get_chExpDataMap( AnsEndIDungeonBattle value ) { return ( value != null ) ? value.chExpDataMap : null; }
			public static int Get_d_stamina( AnsEndIDungeonBattle value ) { return ( value != null ) ? value.d_stamina : 0; }
			public static int Get_c_stamina( AnsEndIDungeonBattle value ) { return ( value != null ) ? value.c_stamina : 0; }
			public static string Get_AchievementID( AnsEndIDungeonBattle value ) { return ( value != null ) ? value.AchievementID : null; }
			public static int Get_AchievementType( AnsEndIDungeonBattle value ) { return ( value != null ) ? value.AchievementType : 0; }
			public static int Get_AchievementVal( AnsEndIDungeonBattle value ) { return ( value != null ) ? value.AchievementVal : 0; }
			
			/// <summary>
			/// Empty input and the literal text null both yield a null instance. Any other text
			/// yields an instance even when parsing fails, with msgCode left at the error code, so
			/// callers have to check msgCode rather than test for null.
			/// </summary>
			public static AnsEndIDungeonBattle Parse(string jsonText) {
				if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
					return null;
				
				AnsEndIDungeonBattle instance = new AnsEndIDungeonBattle();
				instance.Load(jsonText);
				return instance;
			}
			/// <summary>
			/// Returns null only for a null JObject. Otherwise a newly cleared instance is filled
			/// from the object's properties.
			/// </summary>
			public static AnsEndIDungeonBattle Parse(JObject json) {
				if (null == json)
					return null;
				
				AnsEndIDungeonBattle instance = new AnsEndIDungeonBattle();
				instance.Load(json);
				return instance;
			}
			
			/// <summary>
			/// Resets every field to zero or null. Nested objects are dropped, not cleared in
			/// place.
			/// </summary>
			public void Clear() {
				msgCode = 0;
				msgStr = null;
				pre_rank = 0;
				rank = 0;
				pre_frank = 0;
				frank = 0;
				d_gold = 0;
				d_boost_gold = 0;
				c_gold = 0;
				drankData = null;
				uidData = null;
				chDataMap = null;
				chExpDataMap = null;
				d_stamina = 0;
				c_stamina = 0;
				AchievementID = null;
				AchievementType = 0;
				AchievementVal = 0;
			}
			
			/// <summary>
			/// Returns false for empty input or the text null, and no field is changed.
			/// </summary>
			public bool Load(string jsonText) {
				if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
					return false;
				
				JObject json = null;
				try {
					json = JObject.Parse(jsonText);
				} catch (Exception e) {
					// On malformed text the error code and message are stored and json stays null.
					// The call below then logs a second warning and returns false.
					msgCode = -7296;
					msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
					UnityEngine.Debug.LogWarning(e.ToString());
				}
				return Load(json);
			}
			
			/// <summary>
			/// Fields whose keys are absent from json keep their current values, because Load does
			/// not call Clear first. For example, loading {"rank":5,"extra":1} sets rank to 5,
			/// ignores extra and leaves every other field unchanged.
			/// </summary>
			public bool Load(JObject json) {
				if (null == json) {
					UnityEngine.Debug.LogWarning("AnsEndIDungeonBattle.Load : Cannot load JObject(null)!");
					return false;
				}
				
				// Walks the object's children in order and handles only JProperty tokens.
				for (JToken jToken=json.First; jToken != null; jToken=jToken.Next) {
					if (jToken is JProperty) {
						JProperty jProperty = jToken as JProperty;
						string jName = jProperty.Name;
						JToken jValue = jProperty.Value;
						
						// Each case string must match the key that ToJObject writes. A property
						// name that matches no case is skipped without any warning.
						switch (jName) {
						case "msgCode":
							msgCode = JsonClassUtil.ToInteger(jValue);
							break;
						case "msgStr":
							msgStr = JsonClassUtil.ToString(jValue);
							break;
						case "pre_rank":
							pre_rank = JsonClassUtil.ToInteger(jValue);
							break;
						case "rank":
							rank = JsonClassUtil.ToInteger(jValue);
							break;
						case "pre_frank":
							pre_frank = JsonClassUtil.ToInteger(jValue);
							break;
						case "frank":
							frank = JsonClassUtil.ToInteger(jValue);
							break;
						case "d_gold":
							d_gold = JsonClassUtil.ToInteger(jValue);
							break;
						case "d_boost_gold":
							d_boost_gold = JsonClassUtil.ToInteger(jValue);
							break;
						case "c_gold":
							c_gold = JsonClassUtil.ToInteger(jValue);
							break;
						// A token that is not a JObject reaches the nested Parse as null, because
						// of the as cast.
						case "drankData":
							drankData = Data.Dungeon.DungeonRanking.Parse(jValue as JObject);
							break;
						case "uidData":
							uidData = Data.UserInfiniteDungeon.Parse(jValue as JObject);
							break;
						// The map is created on first use and then loaded from either an object or
						// an array. Any other token, such as a JSON null, leaves the map created
						// but not loaded.
						case "chDataMap":
							if (null == chDataMap)
								chDataMap = new Data.CharacterMap();
							
							if (jValue is JObject) {
								chDataMap.Load(jValue as JObject);
							} else if (jValue is JArray) {
								chDataMap.Load(jValue as JArray);
							}
							break;
						case "chExpDataMap":
							if (null == chExpDataMap)
								chExpDataMap = new Data.CharGainExpMap();
							
							if (jValue is JObject) {
								chExpDataMap.Load(jValue as JObject);
							} else if (jValue is JArray) {
								chExpDataMap.Load(jValue as JArray);
							}
							break;
						case "d_stamina":
							d_stamina = JsonClassUtil.ToInteger(jValue);
							break;
						case "c_stamina":
							c_stamina = JsonClassUtil.ToInteger(jValue);
							break;
						case "AchievementID":
							AchievementID = JsonClassUtil.ToString(jValue);
							break;
						case "AchievementType":
							AchievementType = JsonClassUtil.ToInteger(jValue);
							break;
						case "AchievementVal":
							AchievementVal = JsonClassUtil.ToInteger(jValue);
							break;
						}
					}
				}
				
				return true;
			}
			
			/// <summary>
			/// Produces compact text with no indentation or line breaks.
			/// </summary>
			public string Store() {
				return this.Store(Newtonsoft.Json.Formatting.None);
			}
			
			/// <summary>
			/// Returns null when ToJObject returns null, so a failed conversion shows up as null
			/// text rather than as an exception.
			/// </summary>
			public string Store(Newtonsoft.Json.Formatting formatting) {
				string jsonText = null;
				JObject json = ToJObject();
				if (null != json) {
					jsonText = json.ToString(formatting);
				}
				return jsonText;
			}
			
			/// <summary>
			/// Any exception while building the object, including a null nested member whose
			/// ToJObject/ToJArray is called, makes the whole result null rather than a partial object.
			/// </summary>
			public JObject ToJObject() {
				JObject json = null;
				try {
					json = new JObject();
					
					// Plain fields are written under the same keys that Load reads, so a Store
					// followed by Parse restores them.
					json.Add("msgCode", this.msgCode);
					json.Add("msgStr", this.msgStr);
					json.Add("pre_rank", this.pre_rank);
					json.Add("rank", this.rank);
					json.Add("pre_frank", this.pre_frank);
					json.Add("frank", this.frank);
					json.Add("d_gold", this.d_gold);
					json.Add("d_boost_gold", this.d_boost_gold);
					json.Add("c_gold", this.c_gold);
					// Nested members are added as their ToJObject or ToJArray, so they
					// appear as embedded objects in the output.
					json.Add("drankData", this.drankData.ToJObject());
					json.Add("uidData", this.uidData.ToJObject());
					json.Add("chDataMap", this.chDataMap.ToJArray());
					json.Add("chExpDataMap", this.chExpDataMap.ToJArray());
					json.Add("d_stamina", this.d_stamina);
					json.Add("c_stamina", this.c_stamina);
					json.Add("AchievementID", this.AchievementID);
					json.Add("AchievementType", this.AchievementType);
					json.Add("AchievementVal", this.AchievementVal);
				} catch {
					return null;
				}
				return json;
			}

			/// <summary>
			/// Returns false for null and for an object of any other type, since the is test fails
			/// in both cases.
			/// </summary>
			public bool CopyFrom(object value)
			{
				if (value is AnsEndIDungeonBattle)
					return CopyFrom((AnsEndIDungeonBattle)value);
				return false;
			}
			
			/// <summary>
			/// Copies value fields by plain assignment. A nested member is copied in place through
			/// its own CopyFrom when this instance already holds a non-null IJsonClass object
			/// there. Otherwise the reference from value is taken over and shared.
			/// </summary>
			public bool CopyFrom(AnsEndIDungeonBattle value) {
				if (null == value) return false;
				this.msgCode = value.msgCode;
				this.msgStr = value.msgStr;
				this.pre_rank = value.pre_rank;
				this.rank = value.rank;
				this.pre_frank = value.pre_frank;
				this.frank = value.frank;
				this.d_gold = value.d_gold;
				this.d_boost_gold = value.d_boost_gold;
				this.c_gold = value.c_gold;
				if (this.drankData is IJsonClass) {
					if (null == drankData)
						this.drankData = new Data.Dungeon.DungeonRanking();
					
					this.drankData.CopyFrom(value.drankData);
				} else {
					this.drankData = value.drankData;
				}
				
				if (this.uidData is IJsonClass) {
					if (null == uidData)
						this.uidData = new Data.UserInfiniteDungeon();
					
					this.uidData.CopyFrom(value.uidData);
				} else {
					this.uidData = value.uidData;
				}
				
				if (this.chDataMap is IJsonClass) {
					if (null == this.chDataMap)
						this.chDataMap = new Data.CharacterMap();
					
					this.chDataMap.CopyFrom(value.chDataMap);
				} else {
					this.chDataMap = value.chDataMap;
				}
				
				if (this.chExpDataMap is IJsonClass) {
					if (null == this.chExpDataMap)
						this.chExpDataMap = new Data.CharGainExpMap();
					
					this.chExpDataMap.CopyFrom(value.chExpDataMap);
				} else {
					this.chExpDataMap = value.chExpDataMap;
				}
				// The remaining fields are plain numbers and strings, so they are copied by
				// assignment after the nested members.
				this.d_stamina = value.d_stamina;
				this.c_stamina = value.c_stamina;
				this.AchievementID = value.AchievementID;
				this.AchievementType = value.AchievementType;
				this.AchievementVal = value.AchievementVal;
				return true;
			}
		}
	}
	namespace Dungeon
	{
		/// <summary>
		/// Follows the same pattern as the class above, with three maps, one nested result object,
		/// an integer rank and a float ratio.
		/// </summary>
		[Serializable]
		public class AnsGetIDungeonRanking : NullCheck, IJsonClass
		{
			public const string ClassName = "AnsGetIDungeonRanking";
			
			public int msgCode;
			public string msgStr;
			public Data.Dungeon.DungeonRankingMap drankDataMap;
			public Data.Mail2Map umDataMap;
			public Data.Dungeon.iDungeonSeasonResult dresultData;
            public Data.Dungeon.DungeonRankingMap dfrankDataMap;
            public int rank;
            /// <summary>
            /// This is the only floating-point field. Load reads it with ToFloat, and it defaults
            /// to 0f in Clear and in Get_rank_ratio.
            /// </summary>
            public float rank_ratio;
			
			public AnsGetIDungeonRanking()
			{
				this.Clear();
			}
			
			public AnsGetIDungeonRanking( int msgCode, string msgStr, Data.Dungeon.DungeonRankingMap drankDataMap, Data.Mail2Map umDataMap, Data.Dungeon.iDungeonSeasonResult dresultData, Data.Dungeon.DungeonRankingMap dfrankDataMap, int rank, float rank_ratio)
			{
				this.msgCode = msgCode;
				this.msgStr = msgStr;
				this.drankDataMap = drankDataMap;
				this.umDataMap = umDataMap;
				this.dresultData = dresultData;
				this.dfrankDataMap = dfrankDataMap;
				this.rank = rank;
				this.rank_ratio = rank_ratio;
			}
			
			public string GetClassName() {
				return ClassName;
			}
			/// <summary>
			/// Uses the same null-tolerant accessor pattern; for example, Get_rank_ratio(null)
			/// returns 0f.
			/// </summary>
			public static int Get_msgCode( AnsGetIDungeonRanking value ) { return ( value != null ) ? value.msgCode : 0; }
			public static string Get_msgStr( AnsGetIDungeonRanking value ) { return ( value != null ) ? value.msgStr : null; }
			public static Data.Dungeon.DungeonRankingMap Get_drankDataMap( AnsGetIDungeonRanking value ) { return ( value != null ) ? value.drankDataMap : null; }
			public static Data.Mail2Map Get_umDataMap( AnsGetIDungeonRanking value ) { return ( value != null ) ? value.umDataMap : null; }
			public static Data.Dungeon.iDungeonSeasonResult Get_dresultData( AnsGetIDungeonRanking value ) { return ( value != null ) ? value.dresultData : null; }
			public static Data.Dungeon.DungeonRankingMap Get_dfrankDataMap( AnsGetIDungeonRanking value ) { return ( value != null ) ? value.dfrankDataMap : null; }
			public static int Get_rank( AnsGetIDungeonRanking value ) { return ( value != null ) ? value.rank : 0; }
			public static float Get_rank_ratio( AnsGetIDungeonRanking value ) { return ( value != null ) ? value.rank_ratio : 0f; }
			
			/// <summary>
			/// As in the first class, a parse failure still returns an instance whose msgCode holds
			/// the error code.
			/// </summary>
			public static AnsGetIDungeonRanking Parse(string jsonText) {
				if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
					return null;
				
				AnsGetIDungeonRanking instance = new AnsGetIDungeonRanking();
				instance.Load(jsonText);
				return instance;
			}
			public static AnsGetIDungeonRanking Parse(JObject json) {
				if (null == json)
					return null;
				
				AnsGetIDungeonRanking instance = new AnsGetIDungeonRanking();
				instance.Load(json);
				return instance;
			}
			
			public void Clear() {
				msgCode = 0;
				msgStr = null;
				drankDataMap = null;
				umDataMap = null;
				dresultData = null;
				dfrankDataMap = null;
				rank = 0;
				rank_ratio = 0f;
			}
			
			/// <summary>
			/// Returns false for empty text or the text null. Parse errors fall through to
			/// Load(JObject) with a null argument, which logs a warning and returns false.
			/// </summary>
			public bool Load(string jsonText) {
				if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
					return false;
				
				JObject json = null;
				try {
					json = JObject.Parse(jsonText);
				} catch (Exception e) {
					msgCode = -7296;
					msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
					UnityEngine.Debug.LogWarning(e.ToString());
				}
				return Load(json);
			}
			
			/// <summary>
			/// Unknown property names are skipped, and missing ones leave existing values in place
			/// because nothing is cleared first.
			/// </summary>
			public bool Load(JObject json) {
				if (null == json) {
					UnityEngine.Debug.LogWarning("AnsGetIDungeonRanking.Load : Cannot load JObject(null)!");
					return false;
				}
				
				for (JToken jToken=json.First; jToken != null; jToken=jToken.Next) {
					if (jToken is JProperty) {
						JProperty jProperty = jToken as JProperty;
						string jName = jProperty.Name;
						JToken jValue = jProperty.Value;
						
						switch (jName) {
						case "msgCode":
							msgCode = JsonClassUtil.ToInteger(jValue);
							break;
						case "msgStr":
							msgStr = JsonClassUtil.ToString(jValue);
							break;
						// An existing map is reused, so loading into an instance that already
						// holds drankDataMap calls Load on that same map object.
						case "drankDataMap":
							if (null == drankDataMap)
								drankDataMap = new Data.Dungeon.DungeonRankingMap();
							
							if (jValue is JObject) {
								drankDataMap.Load(jValue as JObject);
							} else if (jValue is JArray) {
								drankDataMap.Load(jValue as JArray);
							}
							break;
						case "umDataMap":
							if (null == umDataMap)
								umDataMap = new Data.Mail2Map();
							
							if (jValue is JObject) {
								umDataMap.Load(jValue as JObject);
							} else if (jValue is JArray) {
								umDataMap.Load(jValue as JArray);
							}
							break;
						case "dresultData":
							// This receives null when the token is not a JObject.
							dresultData = Data.Dungeon.iDungeonSeasonResult.Parse(jValue as JObject);
							break;
						case "dfrankDataMap":
							if (null == dfrankDataMap)
								dfrankDataMap = new Data.Dungeon.DungeonRankingMap();
							
							if (jValue is JObject) {
								dfrankDataMap.Load(jValue as JObject);
							} else if (jValue is JArray) {
								dfrankDataMap.Load(jValue as JArray);
							}
							break;
						case "rank":
							rank = JsonClassUtil.ToInteger(jValue);
							break;
						case "rank_ratio":
							rank_ratio = JsonClassUtil.ToFloat(jValue);
							break;
						}
					}
				}
				
				return true;
			}
			
			public string Store() {
				return this.Store(Newtonsoft.Json.Formatting.None);
			}
			
			public string Store(Newtonsoft.Json.Formatting formatting) {
				string jsonText = null;
				JObject json = ToJObject();
				if (null != json) {
					jsonText = json.ToString(formatting);
				}
				return jsonText;
			}
			
			/// <summary>
			/// If any of the four nested members is null, its ToJObject or ToJArray call throws and
			/// the whole method returns null.
			/// </summary>
			public JObject ToJObject() {
				JObject json = null;
				try {
					json = new JObject();
					
					json.Add("msgCode", this.msgCode);
					json.Add("msgStr", this.msgStr);
					json.Add("drankDataMap", this.drankDataMap.ToJArray());
					json.Add("umDataMap", this.umDataMap.ToJArray());
					json.Add("dresultData", this.dresultData.ToJObject());
					json.Add("dfrankDataMap", this.dfrankDataMap.ToJArray());
					json.Add("rank", this.rank);
					// The float is written as a JSON number, which Load reads back through
					// ToFloat.
					json.Add("rank_ratio", this.rank_ratio);
				} catch {
					return null;
				}
				return json;
			}

			/// <summary>
			/// Accepts any object but forwards only AnsGetIDungeonRanking instances. Everything
			/// else returns false.
			/// </summary>
			public bool CopyFrom(object value)
			{
				if (value is AnsGetIDungeonRanking)
					return CopyFrom((AnsGetIDungeonRanking)value);
				return false;
			}
			
			/// <summary>
			/// Returns false and leaves this instance unchanged when value is null.
			/// </summary>
			public bool CopyFrom(AnsGetIDungeonRanking value) {
				if (null == value) return false;
				this.msgCode = value.msgCode;
				this.msgStr = value.msgStr;
				// As in the first class, a non-null IJsonClass member is updated in place, and a
				// null one takes over the reference held by value.
				if (this.drankDataMap is IJsonClass) {
					if (null == this.drankDataMap)
						this.drankDataMap = new Data.Dungeon.DungeonRankingMap();
					
					this.drankDataMap.CopyFrom(value.drankDataMap);
				} else {
					this.drankDataMap = value.drankDataMap;
				}
				
				if (this.umDataMap is IJsonClass) {
					if (null == this.umDataMap)
						this.umDataMap = new Data.Mail2Map();
					
					this.umDataMap.CopyFrom(value.umDataMap);
				} else {
					this.umDataMap = value.umDataMap;
				}
				
				if (this.dresultData is IJsonClass) {
					if (null == dresultData)
						this.dresultData = new Data.Dungeon.iDungeonSeasonResult();
					
					this.dresultData.CopyFrom(value.dresultData);
				} else {
					this.dresultData = value.dresultData;
				}
				
				if (this.dfrankDataMap is IJsonClass) {
					if (null == this.dfrankDataMap)
						this.dfrankDataMap = new Data.Dungeon.DungeonRankingMap();
					
					this.dfrankDataMap.CopyFrom(value.dfrankDataMap);
				} else {
					this.dfrankDataMap = value.dfrankDataMap;
				}
				// rank and rank_ratio are plain values and are copied last, after the nested
				// members.
				this.rank = value.rank;
				this.rank_ratio = value.rank_ratio;
				return true;
			}
		}
	}
}
