/*
 * Maps a JSON object to and from a flat set of public fields: integer and float counters, strings,
 * and five nested objects (three maps, an ArenaParty and a GuildJoinUser). Data enters through
 * Parse or Load, which turn text into a JObject and then copy each recognised property into its
 * field. It leaves through Store, which builds a JObject with ToJObject and renders it as text. A
 * malformed string is reported through msgCode and msgStr rather than as an exception. CopyFrom
 * moves field values between two instances, and the static Get_ helpers read a field from a
 * reference that may be null.
 */
using System;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using UnityEngine;

using Msg;
using Data;
using Data.Arena;

namespace Msg.User
{
	// Each field is public and is also handled by the initializing constructor, Clear, the Load
	// switch, ToJObject and CopyFrom. A field added here must be added to all five, or loading,
	// storing and copying will disagree about it.
	[Serializable]
	#region AnsUserHome
	public class AnsUserHome : NullCheck, IJsonClass
	{
		#region public constant

		/// <summary>
		/// Returned by GetClassName and equal to the type name.
		/// </summary>
		public const string ClassName = "AnsUserHome";

		#endregion public constant

		#region public properts

		/// <summary>
		/// Zero after Clear. Load(string) overwrites it with a fixed negative code when the text is
		/// not valid JSON; otherwise it takes the value of the msgCode property.
		/// </summary>
		public int msgCode;
		public string msgStr;						/// msgCode 에 해당하는 문자형...
		public string nick;
		/// <summary>
		/// Load fills this with JsonClassUtil.ToTimestamp, unlike the other int fields, which use
		/// ToInteger. ToJObject writes the stored int back unchanged.
		/// </summary>
		public int last_login_time;
		public int gsn;
		public string guildname;
		public int arena_rank;
		public float arena_rank_ratio;
		public int arena_score;
		public int apt_rank;
		public float apt_rank_ratio;
		public int cardcollection_cnt;
		public int main_uhsn;
		/// <summary>
		/// The four nested fields start as null and stay null until their property appears in
		/// loaded JSON, so callers must check them before use.
		/// </summary>
		public CharacterMap chDataMap; 				//map<int, CharacterData>); 
		public CharCardSlotMap chSlotDataMap; 		//map<int, CharacterCardSlotData>); 
		public ArenaParty apData; 					//class ArenaParty
		public CardMap cDataMap; 					//map<int, CardData>); 
		public int idungeon_score;
		public int idungeon_phase;
		public int idungeon_rank;

		public int igefsn;
		public int igefcsn;
		public int igebsn;
		public int igebcsn;
		public int igessn;
		public int igescsn;
		public GuildJoinUser gjuData; 				//class GuildJoinUser
		public int arena_iagsn;
		public int guild_role;

		#endregion public properts
		
		#region static properts

		#endregion static properts
		
		#region static methods

		/// <summary>
		/// Each Get_ helper reads one field from a possibly null instance and falls back to 0, 0f
		/// or null. For example, Get_msgCode(null) returns 0, the same value a freshly cleared
		/// instance holds.
		/// </summary>
		public static int Get_msgCode(AnsUserHome value)
		{
			return value != null ? value.msgCode : 0;
		}

		public static string Get_msgStr(AnsUserHome value)
		{
			return value != null ? value.msgStr : null;
		}

		public static string Get_nick(AnsUserHome value)
		{
			return value != null ? value.nick : null;
		}

		public static int Get_last_login_time(AnsUserHome value)
		{
			return value != null ? value.last_login_time : 0;
		}

		public static int Get_gsn(AnsUserHome value)
		{
			return value != null ? value.gsn : 0;
		}

		public static string Get_guildname(AnsUserHome value)
		{
			return value != null ? value.guildname : null;
		}

		public static int Get_arena_rank(AnsUserHome value)
		{
			return value != null ? value.arena_rank : 0;
		}

		public static float Get_arena_rank_ratio(AnsUserHome value)
		{
			return value != null ? value.arena_rank_ratio : 0f;
		}

		public static int Get_arena_score(AnsUserHome value)
		{
			return value != null ? value.arena_score : 0;
		}

		public static int Get_apt_rank(AnsUserHome value)
		{
			return value != null ? value.apt_rank : 0;
		}

		public static float Get_apt_rank_ratio(AnsUserHome value)
		{
			return value != null ? value.apt_rank_ratio : 0f;
		}

		public static int Get_cardcollection_cnt(AnsUserHome value)
		{
			return value != null ? value.cardcollection_cnt : 0;
		}

		public static int Get_main_uhsn(AnsUserHome value)
		{
			return value != null ? value.main_uhsn : 0;
		}

		/// <summary>
		/// Returns the stored map reference itself, so edits made through it change this instance.
		/// </summary>
		public static CharacterMap Get_chDataMap(AnsUserHome value)
		{
			return value != null ? value.chDataMap : null;
		}

		public static CharCardSlotMap Get_chSlotDataMap(AnsUserHome value)
		{
			return value != null ? value.chSlotDataMap : null;
		}

		public static ArenaParty Get_apData(AnsUserHome value)
		{
			return value != null ? value.apData : null;
		}

		public static CardMap Get_cDataMap(AnsUserHome value)
		{
			return value != null ? value.cDataMap : null;
		}

		public static int Get_idungeon_score(AnsUserHome value)
		{
			return value != null ? value.idungeon_score : 0;
		}

		public static int Get_idungeon_phase(AnsUserHome value)
		{
			return value != null ? value.idungeon_phase : 0;
		}

		public static int Get_idungeon_rank(AnsUserHome value)
		{
			return value != null ? value.idungeon_rank : 0;
		}

		public static int Get_igefsn(AnsUserHome value)
		{
			return value != null ? value.igefsn : 0;
		}

		public static int Get_igefcsn(AnsUserHome value)
		{
			return value != null ? value.igefcsn : 0;
		}

		public static int Get_igebsn(AnsUserHome value)
		{
			return value != null ? value.igebsn : 0;
		}

		public static int Get_igebcsn(AnsUserHome value)
		{
			return value != null ? value.igebcsn : 0;
		}

		public static int Get_igessn(AnsUserHome value)
		{
			return value != null ? value.igessn : 0;
		}

		public static int Get_igescsn(AnsUserHome value)
		{
			return value != null ? value.igescsn : 0;
		}

		public static GuildJoinUser Get_gjuData(AnsUserHome value)
		{
			return value != null ? value.gjuData : null;
		}

		public static int Get_arena_iagsn(AnsUserHome value)
		{
			return value != null ? value.arena_iagsn : 0;
		}

		public static int Get_guild_role(AnsUserHome value)
		{
			return value != null ? value.guild_role : 0;
		}

		/// <summary>
		/// JSON 문자열로부터 개체를 생성.
		/// </summary>
		public static AnsUserHome Parse(string jsonText)
		{
			// The literal text "null" is treated like an empty string and yields null. Any other
			// text yields a new instance even if Load fails, so for malformed JSON the caller gets
			// an object whose msgCode and msgStr describe the parse failure, not a null.
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			AnsUserHome result = new AnsUserHome();
			result.Load(jsonText);
			return result;
		}

		/// <summary>
		/// JSON 객체로부터 개체를 생성.
		/// </summary>
		public static AnsUserHome Parse(JObject json)
		{
			// A null JObject yields null. Otherwise Load's boolean result is discarded and the new
			// instance is returned.
			if (json == null)
				return null;

			AnsUserHome result = new AnsUserHome();
			result.Load(json);
			return result;
		}

		#endregion static methods
		
		#region public methods
		
		/// <summary>
		/// 생성자.
		/// </summary>
		public AnsUserHome()
		{
			// Clear sets every field to its default, so a new instance and a cleared one are in
			// the same state.
			Clear();
		}

		/// <summary>
		/// 초기화 생성자.
		/// </summary>
		public AnsUserHome(int msgCode, string msgStr, string nick, int last_login_time, int gsn, string guildname, int arena_rank, float arena_rank_ratio, int arena_score, int apt_rank, float apt_rank_ratio, int cardcollection_cnt, int main_uhsn, CharacterMap chDataMap, CharCardSlotMap chSlotDataMap, ArenaParty apData, CardMap cDataMap, int idungeon_score, int idungeon_phase, int idungeon_rank, int igefsn, int igefcsn, int igebsn, int igebcsn, int igessn, int igescsn, GuildJoinUser gjuData, int arena_iagsn, int guild_role)
		{
			// Sets every field directly, so Clear is not needed here. Reference arguments are
			// stored as given.
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.nick = nick;
			this.last_login_time = last_login_time;
			this.gsn = gsn;
			this.guildname = guildname;
			this.arena_rank = arena_rank;
			this.arena_rank_ratio = arena_rank_ratio;
			this.arena_score = arena_score;
			this.apt_rank = apt_rank;
			this.apt_rank_ratio = apt_rank_ratio;
			this.cardcollection_cnt = cardcollection_cnt;
			this.main_uhsn = main_uhsn;
			this.chDataMap = chDataMap;
			this.chSlotDataMap = chSlotDataMap;
			this.apData = apData;
			this.cDataMap = cDataMap;
			this.idungeon_score = idungeon_score;
			this.idungeon_phase = idungeon_phase;
			this.idungeon_rank = idungeon_rank;
			this.igefsn = igefsn;
			this.igefcsn = igefcsn;
			this.igebsn = igebsn;
			this.igebcsn = igebcsn;
			this.igessn = igessn;
			this.igescsn = igescsn;
			this.gjuData = gjuData;
			this.arena_iagsn = arena_iagsn;
			this.guild_role = guild_role;
		}
		
		/// <summary>
		/// 클래스명을 반환.
		/// </summary>
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// 데이터 초기화.
		/// </summary>
		public void Clear()
		{
			msgCode = 0;
			msgStr = null;
			nick = null;
			last_login_time = 0;
			gsn = 0;
			guildname = null;
			arena_rank = 0;
			arena_rank_ratio = 0f;
			arena_score = 0;
			apt_rank = 0;
			apt_rank_ratio = 0f;
			cardcollection_cnt = 0;
			main_uhsn = 0;
			chDataMap = null;
			chSlotDataMap = null;
			apData = null;
			cDataMap = null;
			idungeon_score = 0;
			idungeon_phase = 0;
			idungeon_rank = 0;
			igefsn = 0;
			igefcsn = 0;
			igebsn = 0;
			igebcsn = 0;
			igessn = 0;
			igescsn = 0;
			gjuData = null;
			arena_iagsn = 0;
			guild_role = 0;
		}
		
		/// <summary>
		/// JSON 문자열로부터 데이터를 읽어온다.
		/// </summary>
		public bool Load(string jsonText)
		{
			// Null, empty or "null" text returns false without touching any field.
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			
			JObject json = null;
			// If parsing throws, json stays null. msgCode and msgStr record the failure, the
			// exception is logged as a warning, and the Load(json) call below then logs again and
			// returns false.
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
				Debug.LogWarning(ex.ToString());
			}
			
			return Load(json);
		}
		
		/// <summary>
		/// JSON 문자열로부터 데이터를 읽어온다.
		/// </summary>
		public bool Load(JObject json)
		{
			// A null object logs a warning and returns false, leaving every field as it was.
			if(json == null)
			{
				Debug.LogWarning("AnsUserHome.Load : Cannot load JObject(null)!");
				return false;
			}
				
			
			// Only JProperty children are handled, and unknown names fall through the switch with
			// no effect. A field whose property is absent keeps its current value, so loading into
			// an instance that already holds data merges the two. For example, loading
			// {"nick":"a"} after a full load changes only nick.
			foreach (JToken token in json.Children())
			{
				if (token is JProperty)
				{
					JProperty jproperty = token as JProperty;
					string name = jproperty.Name;
					JToken value = jproperty.Value;
					
					
					switch(name)
					{
					case "msgCode":
						{
							msgCode = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "msgStr":
						{
							msgStr = JsonClassUtil.ToString(value);
						}
						break;
						
					case "nick":
						{
							nick = JsonClassUtil.ToString(value);
						}
						break;
						
					case "last_login_time":
						{
							last_login_time = JsonClassUtil.ToTimestamp(value);
						}
						break;
						
					case "gsn":
						{
							gsn = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "guildname":
						{
							guildname = JsonClassUtil.ToString(value);
						}
						break;
						
					case "arena_rank":
						{
							arena_rank = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "arena_rank_ratio":
						{
							arena_rank_ratio = JsonClassUtil.ToFloat(value);
						}
						break;
						
					case "arena_score":
						{
							arena_score = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "apt_rank":
						{
							apt_rank = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "apt_rank_ratio":
						{
							apt_rank_ratio = JsonClassUtil.ToFloat(value);
						}
						break;
						
					case "cardcollection_cnt":
						{
							cardcollection_cnt = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "main_uhsn":
						{
							main_uhsn = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "chDataMap":
						{
							// An existing map is reused and loaded into rather than replaced. A
							// value that is neither a JObject nor a JArray, such as JSON null,
							// still leaves a newly allocated but unloaded map in the field.
							if(chDataMap == null)
								chDataMap = new CharacterMap();
							if(value is JObject)
								chDataMap.Load(value as JObject);
							else if(value is JArray)
								chDataMap.Load(value as JArray);
						}
						break;
						
					case "chSlotDataMap":
						{
							if(chSlotDataMap == null)
								chSlotDataMap = new CharCardSlotMap();
							if(value is JObject)
								chSlotDataMap.Load(value as JObject);
							else if(value is JArray)
								chSlotDataMap.Load(value as JArray);
						}
						break;
						
					case "apData":
						{
							// Unlike the maps, apData is replaced on every occurrence. A value
							// that is not a JObject reaches Parse as null.
							apData = ArenaParty.Parse(value as JObject);
						}
						break;
						
					case "cDataMap":
						{
							if(cDataMap == null)
								cDataMap = new CardMap();
							if(value is JObject)
								cDataMap.Load(value as JObject);
							else if(value is JArray)
								cDataMap.Load(value as JArray);
						}
						break;
						
					case "idungeon_score":
						{
							idungeon_score = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "idungeon_phase":
						{
							idungeon_phase = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "idungeon_rank":
						{
							idungeon_rank = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "igefsn":
						{
							igefsn = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "igefcsn":
						{
							igefcsn = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "igebsn":
						{
							igebsn = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "igebcsn":
						{
							igebcsn = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "igessn":
						{
							igessn = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "igescsn":
						{
							igescsn = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "gjuData":
						{
							// Replaced the same way as apData, with non-object values passed as
							// null.
							gjuData = GuildJoinUser.Parse(value as JObject);
						}
						break;
						
					case "arena_iagsn":
						{
							arena_iagsn = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "guild_role":
						{
							guild_role = JsonClassUtil.ToInteger(value);
						}
						break;
						
					}
				}
			}
			// Returns true even when no property matched, for example for {}.
			return true;
		}



		/// <summary>
		/// 데이터를 JSON 문자열로 변환.
		/// </summary>
		public string Store()
		{
			return Store(Formatting.None);
		}
		
		/// <summary>
		/// 데이터를 JSON 문자열로 변환.
		/// </summary>
		public string Store(Formatting formatting)
		{
			// Returns null when ToJObject returned null; otherwise returns the text of the built
			// object in the requested formatting.
			string jsonText = null;
			
			JObject json = ToJObject();
			if (json != null)
			{
				// The empty converter array means only the default JSON conversion is used.
				JsonConverter[] converters = {};
				jsonText = json.ToString(formatting, converters);
			}
			return jsonText;
		}
		
		/// <summary>
		/// JSON 객체로 변환.
		/// </summary>
		public JObject ToJObject()
		{
			// Writes every field under the same name Load reads; null strings become JSON null.
			// Nested parts are written from their own Store() result, or as JSON null when absent.
			// Any exception while building discards the partial object and returns null.
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("msgCode", msgCode);
				json.Add("msgStr", msgStr);
				json.Add("nick", nick);
				json.Add("last_login_time", last_login_time);
				json.Add("gsn", gsn);
				json.Add("guildname", guildname);
				json.Add("arena_rank", arena_rank);
				json.Add("arena_rank_ratio", arena_rank_ratio);
				json.Add("arena_score", arena_score);
				json.Add("apt_rank", apt_rank);
				json.Add("apt_rank_ratio", apt_rank_ratio);
				json.Add("cardcollection_cnt", cardcollection_cnt);
				json.Add("main_uhsn", main_uhsn);
				json.Add("chDataMap", chDataMap != null ? chDataMap.Store() : null);
				json.Add("chSlotDataMap", chSlotDataMap != null ? chSlotDataMap.Store() : null);
				json.Add("apData", apData != null ? apData.Store() : null);
				json.Add("cDataMap", cDataMap != null ? cDataMap.Store() : null);
				json.Add("idungeon_score", idungeon_score);
				json.Add("idungeon_phase", idungeon_phase);
				json.Add("idungeon_rank", idungeon_rank);
				json.Add("igefsn", igefsn);
				json.Add("igefcsn", igefcsn);
				json.Add("igebsn", igebsn);
				json.Add("igebcsn", igebcsn);
				json.Add("igessn", igessn);
				json.Add("igescsn", igescsn);
				json.Add("gjuData", gjuData != null ? gjuData.Store() : null);
				json.Add("arena_iagsn", arena_iagsn);
				json.Add("guild_role", guild_role);
			}
			catch
			{
				return null;
			}
			return json;
		}
		
		/// <summary>
		/// 다른 개체로부터 데이터 복사.
		/// </summary>
		public bool CopyFrom(object value)
		{
			// Returns false for null or for any object that is not an AnsUserHome, leaving this
			// instance unchanged.
			if (value is AnsUserHome)
				return CopyFrom((AnsUserHome) value);
			return false;
		}
		
		public bool CopyFrom(AnsUserHome value)
		{
			if (value == null)
				return false;
			// Scalars are copied by value. Strings end up as the same immutable instances in both
			// objects.
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			nick = value.nick;
			last_login_time = value.last_login_time;
			gsn = value.gsn;
			guildname = value.guildname;
			arena_rank = value.arena_rank;
			arena_rank_ratio = value.arena_rank_ratio;
			arena_score = value.arena_score;
			apt_rank = value.apt_rank;
			apt_rank_ratio = value.apt_rank_ratio;
			cardcollection_cnt = value.cardcollection_cnt;
			main_uhsn = value.main_uhsn;
			// A nested field is copied into, through its own CopyFrom, only when this instance
			// already holds a non-null IJsonClass there. When the field is null the is-test is
			// false and the else branch runs, so this instance takes the source's reference and
			// both instances then share one object. The same pattern repeats for the other three
			// nested fields below.
			if(chDataMap is IJsonClass)
			{
				if(chDataMap == null)
					chDataMap = new CharacterMap();	
				(chDataMap as IJsonClass).CopyFrom(value.chDataMap);
			}
			else
				chDataMap = value.chDataMap;
			if(chSlotDataMap is IJsonClass)
			{
				if(chSlotDataMap == null)
					chSlotDataMap = new CharCardSlotMap();	
				(chSlotDataMap as IJsonClass).CopyFrom(value.chSlotDataMap);
			}
			else
				chSlotDataMap = value.chSlotDataMap;
			if(apData is IJsonClass)
			{
				if(apData == null)
					apData = new ArenaParty();	
				(apData as IJsonClass).CopyFrom(value.apData);
			}
			else
				apData = value.apData;
			if(cDataMap is IJsonClass)
			{
				if(cDataMap == null)
					cDataMap = new CardMap();	
				(cDataMap as IJsonClass).CopyFrom(value.cDataMap);
			}
			else
				cDataMap = value.cDataMap;
			idungeon_score = value.idungeon_score;
			idungeon_phase = value.idungeon_phase;
			idungeon_rank = value.idungeon_rank;
			igefsn = value.igefsn;
			igefcsn = value.igefcsn;
			igebsn = value.igebsn;
			igebcsn = value.igebcsn;
			igessn = value.igessn;
			igescsn = value.igescsn;
			if(gjuData is IJsonClass)
			{
				if(gjuData == null)
					gjuData = new GuildJoinUser();	
				(gjuData as IJsonClass).CopyFrom(value.gjuData);
			}
			else
				gjuData = value.gjuData;
			arena_iagsn = value.arena_iagsn;
			guild_role = value.guild_role;
			// Returns true once all fields are assigned, whatever the nested CopyFrom calls
			// returned.
			return true;
		}
		
	
		#endregion public methods
		
		#region private methods
		
		
		#endregion private methods
	}
	#endregion AnsUserHome
}
