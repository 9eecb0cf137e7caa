/*
 * Defines four guild response messages, each a mutable set of public fields that is converted to
 * and from Newtonsoft JSON objects by hand. Text enters through Parse or Load(string), which
 * parses it into a JObject and passes that to Load(JObject). That method walks the properties by
 * name and overwrites only the fields it finds, so absent keys keep their current values. Output
 * goes the other way: Store formats the JObject built by ToJObject, and any failure inside
 * ToJObject yields null rather than an exception. CopyFrom copies field by field between instances
 * of the same class, and the static Get_ helpers read one field while treating a null message as
 * zero or null.
 */
namespace Msg.Guild
{
	using System;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using Msg;
	#region AnsEnterGuardianBattle
	/// <summary>
	/// Response carrying both guardian HP values, d_gc and c_gc, and a GuardianBattleUserMap; it is
	/// the only class here that mixes scalar battle values with a nested map.
	/// </summary>
	[Serializable]
		public class AnsEnterGuardianBattle : NullCheck, IJsonClass
		{	
			/// <summary>
			/// Starts from Clear, so a new instance has zero numbers, null strings and a null
			/// guardianBattleUserMap; ToJObject returns null until that map is assigned or loaded.
			/// </summary>
			public AnsEnterGuardianBattle()
			{
				Clear();
			}
			/// <summary>
			/// Stores the map reference passed in as is, so the caller and this message share the
			/// same map object.
			/// </summary>
			public AnsEnterGuardianBattle(int msgCode, int d_gc, int c_gc, int myGuardianHP, int enemyGuardianHP, Data.GuardianBattleUserMap guardianBattleUserMap, string msgStr)
			{
				this.msgCode = msgCode;
				this.d_gc = d_gc;
				this.c_gc = c_gc;
				this.myGuardianHP = myGuardianHP;
				this.enemyGuardianHP = enemyGuardianHP;
				this.guardianBattleUserMap = guardianBattleUserMap;
				this.msgStr = msgStr;
			}
			public string GetClassName() { return ClassName; }
			public const string ClassName = "AnsEnterGuardianBattle";
			public int msgCode;
			public int d_gc;
			public int c_gc;
			public int myGuardianHP;
			public int enemyGuardianHP;
			public Data.GuardianBattleUserMap guardianBattleUserMap;
			public string msgStr;
		#region JsonIO
			/// <summary>
			/// Static null-safe readers: Get_myGuardianHP(null) returns 0 and Get_msgStr(null)
			/// returns null, so these calls cannot tell a missing message from a zero or null
			/// field.
			/// </summary>
			public static int Get_msgCode(AnsEnterGuardianBattle value) { return (value != null ? value.msgCode : 0); }
			public static int Get_d_gc(AnsEnterGuardianBattle value) { return (value != null ? value.d_gc : 0); }
			public static int Get_c_gc(AnsEnterGuardianBattle value) { return (value != null ? value.c_gc : 0); }
			public static int Get_myGuardianHP(AnsEnterGuardianBattle value) { return (value != null ? value.myGuardianHP : 0); }
			public static int Get_enemyGuardianHP(AnsEnterGuardianBattle value) { return (value != null ? value.enemyGuardianHP : 0); }
			public static Data.GuardianBattleUserMap Get_guardianBattleUserMap(AnsEnterGuardianBattle value) { return (value != null ? value.guardianBattleUserMap : null); }
			public static string Get_msgStr(AnsEnterGuardianBattle value) { return (value != null ? value.msgStr : null); }

			/// <summary>
			/// Returns null only for null, empty or the literal text "null". Malformed text still
			/// yields an instance that carries the error msgCode written by Load(string), so
			/// callers should check msgCode rather than test for null.
			/// </summary>
			public static AnsEnterGuardianBattle Parse(string jsonText)
			{
				if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
					return null;
				AnsEnterGuardianBattle ret = new AnsEnterGuardianBattle();
				ret.Load(jsonText);
				return ret;
			}

			public static AnsEnterGuardianBattle Parse(JObject json)
			{
				if(null == json)
					return null;
				AnsEnterGuardianBattle ret = new AnsEnterGuardianBattle();
				ret.Load(json);
				return ret;
			}
			public void Clear()
			{
				this.msgCode = 0;
				this.d_gc = 0;
				this.c_gc = 0;
				this.myGuardianHP = 0;
				this.enemyGuardianHP = 0;
				this.guardianBattleUserMap = null;
				this.msgStr = null;
			}
			/// <summary>
			/// On a parse failure the error code and its formatted message are written first. json
			/// then stays null, and Load(JObject) logs a warning and returns false. A JSON array
			/// such as "[1]" also lands here, because JObject.Parse accepts only an object.
			/// </summary>
			public bool Load(string jsonText)
			{
				if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
					return false;
				JObject json = null;
				try
				{
					json = JObject.Parse(jsonText);
				}
				catch (Exception ex)
				{
					msgCode = -7296;
					this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
					UnityEngine.Debug.LogWarning(ex.ToString());
				}
				return Load(json);
			}
		
			/// <summary>
			/// Does not call Clear, so loading into an instance that already holds data keeps every
			/// field the JSON omits. Call Clear first when a full replacement is wanted.
			/// </summary>
			public bool Load(JObject json)
			{
				if(null == json) 
				{
					UnityEngine.Debug.LogWarning("AnsEnterGuardianBattle.Load : Cannot load JObject(null)!");
					return false;
				}
				foreach (var token in json.Children())
				{
					// The children of a JObject are its properties; the type check only lets any
					// other token pass without a failed cast.
					if (!(token is JProperty))
						continue;
					JProperty pair = token as JProperty;
					string name = pair.Name;
					JToken value = pair.Value;
					// Keys are matched case-sensitively and unknown keys are ignored, so a key
					// spelled differently leaves the field's earlier value in place.
					switch (name)
					{
						case "msgCode":
							this.msgCode = JsonClassUtil.ToInteger(value);
							break;
						case "d_gc":
							this.d_gc = JsonClassUtil.ToInteger(value);
							break;
						case "c_gc":
							this.c_gc = JsonClassUtil.ToInteger(value);
							break;
						case "myGuardianHP":
							this.myGuardianHP = JsonClassUtil.ToInteger(value);
							break;
						case "enemyGuardianHP":
							this.enemyGuardianHP = JsonClassUtil.ToInteger(value);
							break;
						case "guardianBattleUserMap":
							// The map is created on demand and then filled from either an object
							// or an array. Any other token, such as JSON null, leaves the map
							// allocated but not loaded from that value.
							if (null == this.guardianBattleUserMap)
								this.guardianBattleUserMap = new Data.GuardianBattleUserMap();
							if (value is JObject)
								this.guardianBattleUserMap.Load(value as JObject);
							else if (value is JArray)
								this.guardianBattleUserMap.Load(value as JArray);
							break;
						case "msgStr":
							this.msgStr = JsonClassUtil.ToString(value);
							break;
					}
				}
				return true;
			}
			public string Store()
			{
				return Store(Newtonsoft.Json.Formatting.None);
			}
			/// <summary>
			/// Returns null when ToJObject fails, so callers must check the result before sending
			/// or logging the text.
			/// </summary>
			public string Store(Newtonsoft.Json.Formatting formatting)
			{
				string ret = null;
				JObject json = ToJObject();
				if(null != json)
					ret = json.ToString(formatting);
				return ret;
			}
			/// <summary>
			/// Every field is written. The nested map is added as whatever its Store() returns. If
			/// guardianBattleUserMap is null, that call throws and the catch turns the whole result
			/// into null.
			/// </summary>
			public JObject ToJObject()
			{
				JObject json = null;
				try	
				{
					json = new JObject();
					json.Add("msgCode", this.msgCode);
					json.Add("d_gc", this.d_gc);
					json.Add("c_gc", this.c_gc);
					json.Add("myGuardianHP", this.myGuardianHP);
					json.Add("enemyGuardianHP", this.enemyGuardianHP);
					json.Add("guardianBattleUserMap", this.guardianBattleUserMap.Store());
					json.Add("msgStr", this.msgStr);
				}
				catch
				{
					return null;
				}
				return json;
			}
			public bool CopyFrom(object value)
			{
				// An object of any other type, including null, returns false without touching any
				// field.
				if (value is AnsEnterGuardianBattle) return CopyFrom((AnsEnterGuardianBattle)value);			
				return false;
			}
			public bool CopyFrom(AnsEnterGuardianBattle value)
			{
				if (null == value) return false;
				this.msgCode = value.msgCode;
				this.d_gc = value.d_gc;
				this.c_gc = value.c_gc;
				this.myGuardianHP = value.myGuardianHP;
				this.enemyGuardianHP = value.enemyGuardianHP;
				// A null field fails the is-test, so the else branch runs and this instance then
				// shares the source's map reference. Only an existing map that is an IJsonClass
				// has the source contents copied into it.
				if (this.guardianBattleUserMap is IJsonClass)
				{
					if (null == this.guardianBattleUserMap)
						this.guardianBattleUserMap = new Data.GuardianBattleUserMap();
					(this.guardianBattleUserMap as IJsonClass).CopyFrom(value.guardianBattleUserMap);
				}
				else 
				{
					this.guardianBattleUserMap = value.guardianBattleUserMap;
				}
				this.msgStr = value.msgStr;
				return true;
			}
		#endregion	
		}            
	#endregion
}
namespace Msg.Guild
{
	using System;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using Msg;
	#region AnsExpelUserGuild
	/// <summary>
	/// Response holding only a code, a message string and is_news_notify, which is kept as text
	/// rather than as a bool.
	/// </summary>
	[Serializable]
		public class AnsExpelUserGuild : NullCheck, IJsonClass
		{	
			public AnsExpelUserGuild()
			{
				Clear();
			}
			public AnsExpelUserGuild(int msgCode, string msgStr, string is_news_notify)
			{
				this.msgCode = msgCode;
				this.msgStr = msgStr;
				this.is_news_notify = is_news_notify;
			}
			public string GetClassName() { return ClassName; }
			public const string ClassName = "AnsExpelUserGuild";
			public int msgCode;
			public string msgStr;
			public string is_news_notify;
		#region JsonIO
			public static int Get_msgCode(AnsExpelUserGuild value) { return (value != null ? value.msgCode : 0); }
			public static string Get_msgStr(AnsExpelUserGuild value) { return (value != null ? value.msgStr : null); }
			public static string Get_is_news_notify(AnsExpelUserGuild value) { return (value != null ? value.is_news_notify : null); }

			/// <summary>
			/// Follows the same null rules as the other Parse methods here; a non-null result built
			/// from malformed text carries the error code set in Load(string).
			/// </summary>
			public static AnsExpelUserGuild Parse(string jsonText)
			{
				if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
					return null;
				AnsExpelUserGuild ret = new AnsExpelUserGuild();
				ret.Load(jsonText);
				return ret;
			}

			public static AnsExpelUserGuild Parse(JObject json)
			{
				if(null == json)
					return null;
				AnsExpelUserGuild ret = new AnsExpelUserGuild();
				ret.Load(json);
				return ret;
			}
			public void Clear()
			{
				this.msgCode = 0;
				this.msgStr = null;
				this.is_news_notify = null;
			}
			public bool Load(string jsonText)
			{
				if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
					return false;
				JObject json = null;
				try
				{
					json = JObject.Parse(jsonText);
				}
				catch (Exception ex)
				{
					// The error code is assigned before FormatScript runs, because the message is
					// formatted from msgCode. Execution then falls through to Load(null), which
					// returns false.
					msgCode = -7296;
					this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
					UnityEngine.Debug.LogWarning(ex.ToString());
				}
				return Load(json);
			}
		
			/// <summary>
			/// Fields absent from the JSON keep their prior values. An instance created by Parse
			/// starts cleared, so there they stay 0 or null.
			/// </summary>
			public bool Load(JObject json)
			{
				if(null == json) 
				{
					UnityEngine.Debug.LogWarning("AnsExpelUserGuild.Load : Cannot load JObject(null)!");
					return false;
				}
				foreach (var token in json.Children())
				{
					if (!(token is JProperty))
						continue;
					JProperty pair = token as JProperty;
					string name = pair.Name;
					JToken value = pair.Value;
					switch (name)
					{
						case "msgCode":
							this.msgCode = JsonClassUtil.ToInteger(value);
							break;
						case "msgStr":
							this.msgStr = JsonClassUtil.ToString(value);
							break;
						// This flag is read through the same string helper as msgStr, so it is
						// kept as text and is not converted to a bool.
						case "is_news_notify":
							this.is_news_notify = JsonClassUtil.ToString(value);
							break;
					}
				}
				return true;
			}
			public string Store()
			{
				return Store(Newtonsoft.Json.Formatting.None);
			}
			public string Store(Newtonsoft.Json.Formatting formatting)
			{
				string ret = null;
				JObject json = ToJObject();
				if(null != json)
					ret = json.ToString(formatting);
				return ret;
			}
			public JObject ToJObject()
			{
				JObject json = null;
				try	
				{
					json = new JObject();
					json.Add("msgCode", this.msgCode);
					json.Add("msgStr", this.msgStr);
					json.Add("is_news_notify", this.is_news_notify);
				}
				catch
				{
					return null;
				}
				return json;
			}
			public bool CopyFrom(object value)
			{
				if (value is AnsExpelUserGuild) return CopyFrom((AnsExpelUserGuild)value);			
				return false;
			}
			/// <summary>
			/// All three fields are ints or strings, and strings are immutable, so plain assignment
			/// gives an independent copy.
			/// </summary>
			public bool CopyFrom(AnsExpelUserGuild value)
			{
				if (null == value) return false;
				this.msgCode = value.msgCode;
				this.msgStr = value.msgStr;
				this.is_news_notify = value.is_news_notify;
				return true;
			}
		#endregion	
		}            
	#endregion
}
namespace Msg.Guild
{
	using System;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using Msg;
	#region AnsGetBoardGuild
	/// <summary>
	/// Response carrying a GuildPostMap in gbDataMap plus total_cnt, which is read from its own
	/// key.
	/// </summary>
	[Serializable]
		public class AnsGetBoardGuild : NullCheck, IJsonClass
		{	
			public AnsGetBoardGuild()
			{
				Clear();
			}
			/// <summary>
			/// As in the other full constructors, the map is stored by reference, not copied.
			/// </summary>
			public AnsGetBoardGuild(int msgCode, string msgStr, Data.GuildPostMap gbDataMap, int total_cnt)
			{
				this.msgCode = msgCode;
				this.msgStr = msgStr;
				this.gbDataMap = gbDataMap;
				this.total_cnt = total_cnt;
			}
			public string GetClassName() { return ClassName; }
			public const string ClassName = "AnsGetBoardGuild";
			public int msgCode;
			public string msgStr;
			public Data.GuildPostMap gbDataMap;
			public int total_cnt;
		#region JsonIO
			public static int Get_msgCode(AnsGetBoardGuild value) { return (value != null ? value.msgCode : 0); }
			public static string Get_msgStr(AnsGetBoardGuild value) { return (value != null ? value.msgStr : null); }
			public static Data.GuildPostMap Get_gbDataMap(AnsGetBoardGuild value) { return (value != null ? value.gbDataMap : null); }
			public static int Get_total_cnt(AnsGetBoardGuild value) { return (value != null ? value.total_cnt : 0); }

			public static AnsGetBoardGuild Parse(string jsonText)
			{
				if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
					return null;
				AnsGetBoardGuild ret = new AnsGetBoardGuild();
				ret.Load(jsonText);
				return ret;
			}

			/// <summary>
			/// Returns null only for a null JObject. Otherwise Load(JObject) cannot fail on its
			/// input, so the result is always a populated instance.
			/// </summary>
			public static AnsGetBoardGuild Parse(JObject json)
			{
				if(null == json)
					return null;
				AnsGetBoardGuild ret = new AnsGetBoardGuild();
				ret.Load(json);
				return ret;
			}
			public void Clear()
			{
				this.msgCode = 0;
				this.msgStr = null;
				this.gbDataMap = null;
				this.total_cnt = 0;
			}
			public bool Load(string jsonText)
			{
				if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
					return false;
				JObject json = null;
				try
				{
					json = JObject.Parse(jsonText);
				}
				catch (Exception ex)
				{
					msgCode = -7296;
					this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
					UnityEngine.Debug.LogWarning(ex.ToString());
				}
				return Load(json);
			}
		
			public bool Load(JObject json)
			{
				if(null == json) 
				{
					UnityEngine.Debug.LogWarning("AnsGetBoardGuild.Load : Cannot load JObject(null)!");
					return false;
				}
				foreach (var token in json.Children())
				{
					if (!(token is JProperty))
						continue;
					JProperty pair = token as JProperty;
					string name = pair.Name;
					JToken value = pair.Value;
					switch (name)
					{
						case "msgCode":
							this.msgCode = JsonClassUtil.ToInteger(value);
							break;
						case "msgStr":
							this.msgStr = JsonClassUtil.ToString(value);
							break;
						// gbDataMap follows the same rule as the guardian map: it is created if
						// null and then loaded from an object or an array token.
						case "gbDataMap":
							if (null == this.gbDataMap)
								this.gbDataMap = new Data.GuildPostMap();
							if (value is JObject)
								this.gbDataMap.Load(value as JObject);
							else if (value is JArray)
								this.gbDataMap.Load(value as JArray);
							break;
						// total_cnt comes from its own key and is not derived from or checked
						// against the contents of gbDataMap.
						case "total_cnt":
							this.total_cnt = JsonClassUtil.ToInteger(value);
							break;
					}
				}
				return true;
			}
			public string Store()
			{
				return Store(Newtonsoft.Json.Formatting.None);
			}
			public string Store(Newtonsoft.Json.Formatting formatting)
			{
				string ret = null;
				JObject json = ToJObject();
				if(null != json)
					ret = json.ToString(formatting);
				return ret;
			}
			/// <summary>
			/// If gbDataMap is null, as after Clear or after a Load whose JSON lacked that key, its
			/// Store call throws inside the try. The method then returns null, so Store() on such a
			/// message also returns null.
			/// </summary>
			public JObject ToJObject()
			{
				JObject json = null;
				try	
				{
					json = new JObject();
					json.Add("msgCode", this.msgCode);
					json.Add("msgStr", this.msgStr);
					json.Add("gbDataMap", this.gbDataMap.Store());
					json.Add("total_cnt", this.total_cnt);
				}
				catch
				{
					return null;
				}
				return json;
			}
			public bool CopyFrom(object value)
			{
				if (value is AnsGetBoardGuild) return CopyFrom((AnsGetBoardGuild)value);			
				return false;
			}
			public bool CopyFrom(AnsGetBoardGuild value)
			{
				if (null == value) return false;
				this.msgCode = value.msgCode;
				this.msgStr = value.msgStr;
				// Same copy rule as before: a null gbDataMap here ends up sharing the source's
				// map, while an existing IJsonClass map receives the source contents instead.
				if (this.gbDataMap is IJsonClass)
				{
					if (null == this.gbDataMap)
						this.gbDataMap = new Data.GuildPostMap();
					(this.gbDataMap as IJsonClass).CopyFrom(value.gbDataMap);
				}
				else 
				{
					this.gbDataMap = value.gbDataMap;
				}
				this.total_cnt = value.total_cnt;
				return true;
			}
		#endregion	
		}            
	#endregion
}
namespace Msg.Guild
{
	using System;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using Msg;
	#region AnsGetCurGuardianHP
	/// <summary>
	/// Response with both guardian HP values and the usual code and message, matching the HP fields
	/// of AnsEnterGuardianBattle but without a map.
	/// </summary>
	[Serializable]
		public class AnsGetCurGuardianHP : NullCheck, IJsonClass
		{	
			public AnsGetCurGuardianHP()
			{
				Clear();
			}
			public AnsGetCurGuardianHP(int msgCode, string msgStr, int myGuardianHP, int enemyGuardianHP)
			{
				this.msgCode = msgCode;
				this.msgStr = msgStr;
				this.myGuardianHP = myGuardianHP;
				this.enemyGuardianHP = enemyGuardianHP;
			}
			public string GetClassName() { return ClassName; }
			public const string ClassName = "AnsGetCurGuardianHP";
			public int msgCode;
			public string msgStr;
			public int myGuardianHP;
			public int enemyGuardianHP;
		#region JsonIO
			public static int Get_msgCode(AnsGetCurGuardianHP value) { return (value != null ? value.msgCode : 0); }
			public static string Get_msgStr(AnsGetCurGuardianHP value) { return (value != null ? value.msgStr : null); }
			public static int Get_myGuardianHP(AnsGetCurGuardianHP value) { return (value != null ? value.myGuardianHP : 0); }
			public static int Get_enemyGuardianHP(AnsGetCurGuardianHP value) { return (value != null ? value.enemyGuardianHP : 0); }

			/// <summary>
			/// Example: Parse("{\"myGuardianHP\":120}") gives myGuardianHP 120 and leaves
			/// enemyGuardianHP at 0, msgCode at 0 and msgStr at null from Clear.
			/// </summary>
			public static AnsGetCurGuardianHP Parse(string jsonText)
			{
				if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
					return null;
				AnsGetCurGuardianHP ret = new AnsGetCurGuardianHP();
				ret.Load(jsonText);
				return ret;
			}

			public static AnsGetCurGuardianHP Parse(JObject json)
			{
				if(null == json)
					return null;
				AnsGetCurGuardianHP ret = new AnsGetCurGuardianHP();
				ret.Load(json);
				return ret;
			}
			public void Clear()
			{
				this.msgCode = 0;
				this.msgStr = null;
				this.myGuardianHP = 0;
				this.enemyGuardianHP = 0;
			}
			/// <summary>
			/// Returns false for null, empty or "null" text without changing any field. Malformed
			/// text, by contrast, overwrites msgCode and msgStr before returning false.
			/// </summary>
			public bool Load(string jsonText)
			{
				if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
					return false;
				JObject json = null;
				try
				{
					json = JObject.Parse(jsonText);
				}
				catch (Exception ex)
				{
					msgCode = -7296;
					this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
					UnityEngine.Debug.LogWarning(ex.ToString());
				}
				return Load(json);
			}
		
			/// <summary>
			/// Fields are matched by key rather than by position, so the order of properties in the
			/// incoming JSON does not matter.
			/// </summary>
			public bool Load(JObject json)
			{
				if(null == json) 
				{
					UnityEngine.Debug.LogWarning("AnsGetCurGuardianHP.Load : Cannot load JObject(null)!");
					return false;
				}
				foreach (var token in json.Children())
				{
					if (!(token is JProperty))
						continue;
					JProperty pair = token as JProperty;
					string name = pair.Name;
					JToken value = pair.Value;
					switch (name)
					{
						case "msgCode":
							this.msgCode = JsonClassUtil.ToInteger(value);
							break;
						case "msgStr":
							this.msgStr = JsonClassUtil.ToString(value);
							break;
						case "myGuardianHP":
							this.myGuardianHP = JsonClassUtil.ToInteger(value);
							break;
						case "enemyGuardianHP":
							this.enemyGuardianHP = JsonClassUtil.ToInteger(value);
							break;
					}
				}
				return true;
			}
			public string Store()
			{
				return Store(Newtonsoft.Json.Formatting.None);
			}
			public string Store(Newtonsoft.Json.Formatting formatting)
			{
				string ret = null;
				JObject json = ToJObject();
				if(null != json)
					ret = json.ToString(formatting);
				return ret;
			}
			/// <summary>
			/// JObject keeps insertion order, so these Add calls fix the key order of the Store()
			/// output: msgCode, msgStr, myGuardianHP, enemyGuardianHP.
			/// </summary>
			public JObject ToJObject()
			{
				JObject json = null;
				try	
				{
					json = new JObject();
					json.Add("msgCode", this.msgCode);
					json.Add("msgStr", this.msgStr);
					json.Add("myGuardianHP", this.myGuardianHP);
					json.Add("enemyGuardianHP", this.enemyGuardianHP);
				}
				catch
				{
					return null;
				}
				return json;
			}
			public bool CopyFrom(object value)
			{
				if (value is AnsGetCurGuardianHP) return CopyFrom((AnsGetCurGuardianHP)value);			
				return false;
			}
			/// <summary>
			/// Every field is an int or a string, so plain assignment is enough and no mutable
			/// object ends up shared with the source.
			/// </summary>
			public bool CopyFrom(AnsGetCurGuardianHP value)
			{
				if (null == value) return false;
				this.msgCode = value.msgCode;
				this.msgStr = value.msgStr;
				this.myGuardianHP = value.myGuardianHP;
				this.enemyGuardianHP = value.enemyGuardianHP;
				return true;
			}
		#endregion	
		}            
	#endregion
}
