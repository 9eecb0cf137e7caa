/*
 * Holds the server's reply when an arena match is entered: the opponent's identifiers, nickname,
 * guild buff and ticket serial, nested data in the e_ fields, and one more character map. Load
 * walks the JSON properties into these fields, ToJObject and Store write them back out, and
 * CopyFrom copies between instances. Load does not clear the instance first, so a reused instance
 * keeps any field the JSON omits.
 */
namespace Msg.Arena
{
	using System;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using UnityEngine;


	/* !!!! CAUTION !!!! 본 스크립트는 자동 생성된 스크립트니 함부러 수정하지 마시오! !!!! CAUTION !!!! */
	[System.SerializableAttribute()]
	public class AnsEnterArena : NullCheck, IJsonClass
	{
		/// <summary>
		/// Returned by GetClassName so callers can identify this reply type by its text name.
		/// </summary>
		public const string ClassName = "AnsEnterArena";


		public int	msgCode;
		public string	msgStr;
		public int	enemy_usn;
		
		/// <summary>
		/// Replaced outright by Parse in Load, unlike the map fields below, which are reused and
		/// loaded into.
		/// </summary>
		public Data.Arena.ArenaParty		 e_apData;
		public Data.Arena.ArenaRecord		 e_arData;
		
		public Data.CharacterMap			 e_chDataMap;  /* 방어팀 캐릭터                                      */
		public Data.CharCardSlotMap			 e_chSlotDataMap;  /* 방어팀 슬롯                                        */
		public Data.CardMap			 e_cDataMap;  /* 방어팀 카드맵                                      */
		
		public int	enemyGuildBuff;
		public int	ahsn;           /* 입장권 시리얼 넘버                                 */
		public string	enemy_nick;
		public int	enemy_arena_iagsn;  /* 아레나 전용 유닛 아래스너                          */
		
		/// <summary>
		/// Read and written like the e_ maps but kept apart from e_chDataMap under its own key.
		/// </summary>
		public Data.CharacterMap			 chDataMap;  // 강림각성으로 도감에 없는 캐릭터 제외
		
		
		/// <summary>
		/// All object and map fields start as null, so ToJObject on a fresh instance writes them as null.
		/// </summary>
		public AnsEnterArena() { Clear(); }
		/// <summary>
		/// Stores each argument by reference, so maps and records passed in are shared with the
		/// caller rather than duplicated.
		/// </summary>
		public AnsEnterArena(int msgCode, string msgStr, int enemy_usn, Data.Arena.ArenaParty e_apData, Data.Arena.ArenaRecord e_arData, Data.CharacterMap e_chDataMap, Data.CharCardSlotMap e_chSlotDataMap, Data.CardMap e_cDataMap, int enemyGuildBuff, int ahsn, string enemy_nick, int enemy_arena_iagsn, Data.CharacterMap chDataMap)
		{
			// 인자값으로 멤버 초기화
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.enemy_usn = enemy_usn;
			this.e_apData = e_apData;
			this.e_arData = e_arData;
			this.e_chDataMap = e_chDataMap;
			this.e_chSlotDataMap = e_chSlotDataMap;
			this.e_cDataMap = e_cDataMap;
			this.enemyGuildBuff = enemyGuildBuff;
			this.ahsn = ahsn;
			this.enemy_nick = enemy_nick;
			this.enemy_arena_iagsn = enemy_arena_iagsn;
			this.chDataMap = chDataMap;
		}

		public string GetClassName()
		{
			return ClassName;
		}
		/// <summary>
		/// Each static Get_ accessor returns the field of the given reply, or the type default when
		/// the reply is null. For example, Get_enemy_usn(null) gives 0 and Get_e_cDataMap(null)
		/// gives null.
		/// </summary>
		public static int Get_msgCode(AnsEnterArena value)
		{
			return value != null ? value.msgCode : default(int);
		}
		public static string Get_msgStr(AnsEnterArena value)
		{
			return value != null ? value.msgStr : default(string);
		}
		public static int Get_enemy_usn(AnsEnterArena value)
		{
			return value != null ? value.enemy_usn : default(int);
		}
		public static Data.Arena.ArenaParty Get_e_apData(AnsEnterArena value)
		{
			return value != null ? value.e_apData : default(Data.Arena.ArenaParty);
		}
		public static Data.Arena.ArenaRecord Get_e_arData(AnsEnterArena value)
		{
			return value != null ? value.e_arData : default(Data.Arena.ArenaRecord);
		}
		public static Data.CharacterMap Get_e_chDataMap(AnsEnterArena value)
		{
			return value != null ? value.e_chDataMap : default(Data.CharacterMap);
		}
		public static Data.CharCardSlotMap Get_e_chSlotDataMap(AnsEnterArena value)
		{
			return value != null ? value.e_chSlotDataMap : default(Data.CharCardSlotMap);
		}
		public static Data.CardMap Get_e_cDataMap(AnsEnterArena value)
		{
			return value != null ? value.e_cDataMap : default(Data.CardMap);
		}
		public static int Get_enemyGuildBuff(AnsEnterArena value)
		{
			return value != null ? value.enemyGuildBuff : default(int);
		}
		public static int Get_ahsn(AnsEnterArena value)
		{
			return value != null ? value.ahsn : default(int);
		}
		public static string Get_enemy_nick(AnsEnterArena value)
		{
			return value != null ? value.enemy_nick : default(string);
		}
		public static int Get_enemy_arena_iagsn(AnsEnterArena value)
		{
			return value != null ? value.enemy_arena_iagsn : default(int);
		}
		public static Data.CharacterMap Get_chDataMap(AnsEnterArena value)
		{
			return value != null ? value.chDataMap : default(Data.CharacterMap);
		}


		/// <summary>
		/// Returns null for null, empty or the literal text null. Otherwise it always returns an
		/// instance; for invalid JSON, that instance carries the error msgCode and msgStr set by
		/// Load(string).
		/// </summary>
		public static AnsEnterArena Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) == true) { return null; }
			if (jsonText == "null") { return null; }

			var instance = new AnsEnterArena();
			instance.Load(jsonText);
			return instance;
		}
		/// <summary>
		/// Returns null only for a null JObject; otherwise it returns a fresh instance whose fields
		/// absent from the JSON stay at their defaults.
		/// </summary>
		public static AnsEnterArena Parse(JObject json)
		{
			if (json == null) { return null; }

			var instance = new AnsEnterArena();
			instance.Load(json);
			return instance;
		}
		/// <summary>
		/// Resets every field, and the maps and records become null rather than empty.
		/// </summary>
		public void Clear()
		{
			msgCode = default(int);
			msgStr = default(string);
			enemy_usn = default(int);
			e_apData = default(Data.Arena.ArenaParty);
			e_arData = default(Data.Arena.ArenaRecord);
			e_chDataMap = default(Data.CharacterMap);
			e_chSlotDataMap = default(Data.CharCardSlotMap);
			e_cDataMap = default(Data.CardMap);
			enemyGuildBuff = default(int);
			ahsn = default(int);
			enemy_nick = default(string);
			enemy_arena_iagsn = default(int);
			chDataMap = default(Data.CharacterMap);
		}
		/// <summary>
		/// Empty text and the literal null return false and change nothing. Invalid JSON sets
		/// msgCode to the fixed error code and msgStr to its formatted message, then passes null
		/// on, which logs a warning and returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) == true) { return false; }
			if (jsonText == "null") { return false; }

			JObject _json = null;
			try
			{
				_json = JObject.Parse(jsonText);
			}
			catch(Exception ex)
			{
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
				Debug.LogWarning(ex.ToString());
			}

			return Load(_json);
		}
		/// <summary>
		/// Returns false only for a null JObject; any object returns true. Fields whose keys are
		/// missing keep their current values.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("AnsEnterArena.Load : Cannot load JObject(null)!");
				return false;
			}

			// Walks properties in order, so a later duplicate scalar or record key replaces the
			// earlier value.
			for (JToken token = json.First; token != null; token = token.Next)
			{
				if(token is JProperty)
				{
					JProperty jp = token as JProperty;
					string jpName = jp.Name;
					JToken jpValue = jp.Value;
					switch(jpName)
					{
						case       "msgCode" :	msgCode = JsonClassUtil.ToInteger(jpValue);	break;
						case        "msgStr" :	msgStr = JsonClassUtil.ToString(jpValue);	break;
						case     "enemy_usn" :	enemy_usn = JsonClassUtil.ToInteger(jpValue);	break;
						
						// A value that is not a JObject reaches Parse as null because of the as
						// cast.
						case      "e_apData" :	e_apData = Data.Arena.ArenaParty.Parse(jpValue as JObject);	break;
						case      "e_arData" :	e_arData = Data.Arena.ArenaRecord.Parse(jpValue as JObject);	break;
						
						// The map is created only when null, then loaded from an object or an
						// array. Any other token leaves it unchanged, which means empty if it was
						// just created.
						case   "e_chDataMap" :
							if(e_chDataMap == null) e_chDataMap = new Data.CharacterMap();
							if(jpValue is JObject)	{ e_chDataMap.Load(jpValue as JObject); }
							else if(jpValue is JArray)	{ e_chDataMap.Load(jpValue as JArray); }
							break;
						case  "e_chSlotDataMap" :
							if(e_chSlotDataMap == null) e_chSlotDataMap = new Data.CharCardSlotMap();
							if(jpValue is JObject)	{ e_chSlotDataMap.Load(jpValue as JObject); }
							else if(jpValue is JArray)	{ e_chSlotDataMap.Load(jpValue as JArray); }
							break;
						case     "e_cDataMap" :
							if(e_cDataMap == null) e_cDataMap = new Data.CardMap();
							if(jpValue is JObject)	{ e_cDataMap.Load(jpValue as JObject); }
							else if(jpValue is JArray)	{ e_cDataMap.Load(jpValue as JArray); }
							break;
						
						case   "enemyGuildBuff" :	enemyGuildBuff = JsonClassUtil.ToInteger(jpValue);	break;
						case            "ahsn" :	ahsn = JsonClassUtil.ToInteger(jpValue);	break;
						case      "enemy_nick" :	enemy_nick = JsonClassUtil.ToString(jpValue);	break;
						case "enemy_arena_iagsn" :	enemy_arena_iagsn = JsonClassUtil.ToInteger(jpValue);	break;
						
						case       "chDataMap" :
							if(chDataMap == null) chDataMap = new Data.CharacterMap();
							if(jpValue is JObject)	{ chDataMap.Load(jpValue as JObject); }
							else if(jpValue is JArray)	{ chDataMap.Load(jpValue as JArray); }
							break;
						
						// Unknown keys are ignored.
						default :
							break;
					}	
				}
			}

			return true;
		}
		
		
		
		/// <summary>원시 데이터를 답긴 스트링을 반환합니다. 실패하면 null을 반환합니다.</summary>
		public string	Store()
		{
			// Produces compact single-line output; callers who want indentation use the overload
			// that takes a Formatting value.
			return Store(Formatting.None);
		}
		/// <summary>원시 데이터를 답긴 스트링을 반환합니다. 실패하면 null을 반환합니다.</summary>
		public string	Store(Formatting formatting)
		{
			string result = null;
			// A failed build in ToJObject comes back as null and is returned unchanged.
			JObject root = ToJObject();
			if(root != null)
			{
				result = root.ToString(formatting);
			}
			return result;
		}
		
		
		/// <summary>원시 데이터를 답긴 JObject 인스턴스를 반환합니다. 실패하면 null을 반환합니다.</summary>
		public JObject ToJObject()
		{
			JObject result = null;
			try
			{
				// Keys match the ones Load reads, so the output can be loaded again by this class.
				result = new JObject();
				result.Add("msgCode", msgCode);
				result.Add("msgStr", msgStr);
				result.Add("enemy_usn", enemy_usn);
				// Nested data goes in as its ToJObject or ToJArray, or null when unset.
				result.Add("e_apData", e_apData != null ? e_apData.ToJObject() : null);
				result.Add("e_arData", e_arData != null ? e_arData.ToJObject() : null);
				result.Add("e_chDataMap", e_chDataMap != null ? e_chDataMap.ToJArray() : null);
				result.Add("e_chSlotDataMap", e_chSlotDataMap != null ? e_chSlotDataMap.ToJArray() : null);
				result.Add("e_cDataMap", e_cDataMap != null ? e_cDataMap.ToJArray() : null);
				result.Add("enemyGuildBuff", enemyGuildBuff);
				result.Add("ahsn", ahsn);
				result.Add("enemy_nick", enemy_nick);
				result.Add("enemy_arena_iagsn", enemy_arena_iagsn);
				result.Add("chDataMap", chDataMap != null ? chDataMap.ToJArray() : null);
			}
			catch
			{
				// Any exception while adding gives a null result instead of a partly built object.
				return null;
			}
			return result;
		}
		
		
		/// <summary>
		/// Copies only from an AnsEnterArena. Any other object, or null, returns false and leaves
		/// this instance unchanged.
		/// </summary>
		public bool	CopyFrom(object value)
		{
			if(value is AnsEnterArena)
			{
				return CopyFrom((AnsEnterArena)value);
			}
			return false;
		}
		/// <summary>
		/// Copies scalars and strings directly. For each nested field, if this instance already
		/// holds an object that implements IJsonClass, the source's data is copied into it through
		/// its CopyFrom. Otherwise the field takes the source's reference, so both replies then
		/// share that object.
		/// </summary>
		public bool	CopyFrom(AnsEnterArena value)
		{
			if(value == null) return false;
			
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			enemy_usn = value.enemy_usn;
			
			if(e_apData is IJsonClass)
			{
				if(e_apData == null) e_apData = new Data.Arena.ArenaParty();
				(e_apData as IJsonClass).CopyFrom(value.e_apData);
			}
			else { e_apData = value.e_apData; }
			
			if(e_arData is IJsonClass)
			{
				if(e_arData == null) e_arData = new Data.Arena.ArenaRecord();
				(e_arData as IJsonClass).CopyFrom(value.e_arData);
			}
			else { e_arData = value.e_arData; }
			
			if(e_chDataMap is IJsonClass)
			{
				if(e_chDataMap == null) e_chDataMap = new Data.CharacterMap();
				(e_chDataMap as IJsonClass).CopyFrom(value.e_chDataMap);
			}
			else { e_chDataMap = value.e_chDataMap; }
			
			if(e_chSlotDataMap is IJsonClass)
			{
				if(e_chSlotDataMap == null) e_chSlotDataMap = new Data.CharCardSlotMap();
				(e_chSlotDataMap as IJsonClass).CopyFrom(value.e_chSlotDataMap);
			}
			else { e_chSlotDataMap = value.e_chSlotDataMap; }
			
			if(e_cDataMap is IJsonClass)
			{
				if(e_cDataMap == null) e_cDataMap = new Data.CardMap();
				(e_cDataMap as IJsonClass).CopyFrom(value.e_cDataMap);
			}
			else { e_cDataMap = value.e_cDataMap; }
			
			enemyGuildBuff = value.enemyGuildBuff;
			ahsn = value.ahsn;
			enemy_nick = value.enemy_nick;
			enemy_arena_iagsn = value.enemy_arena_iagsn;
			
			if(chDataMap is IJsonClass)
			{
				if(chDataMap == null) chDataMap = new Data.CharacterMap();
				(chDataMap as IJsonClass).CopyFrom(value.chDataMap);
			}
			else { chDataMap = value.chDataMap; }
			
			// Returns true for any non-null source; the results of the nested CopyFrom calls are
			// not checked.
			return true;
		}
	}
}
