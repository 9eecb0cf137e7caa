/*
 * Holds the server's reply to the end of an arena battle and converts it between JSON and plain
 * fields. Parse and Load walk a JObject's properties and fill the matching fields, Store and
 * ToJObject write every field back out, and CopyFrom copies one instance into another. Load does
 * not clear the instance first, so a reused instance keeps any field the JSON omits; only the
 * constructors and Clear reset everything. The static Get_ accessors let callers read one field
 * from a reply that may be null without checking it first.
 */
namespace Msg.Arena
{
	using System;
	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;
	using UnityEngine;


	/* !!!! CAUTION !!!! 본 스크립트는 자동 생성된 스크립트니 함부러 수정하지 마시오! !!!! CAUTION !!!! */
	[System.SerializableAttribute()]
	public class AnsEndArenaBattle : NullCheck, IJsonClass
	{
		/// <summary>
		/// Returned by GetClassName so callers can identify this reply type by its text name.
		/// </summary>
		public const string ClassName = "AnsEndArenaBattle";


		/// <summary>
		/// Result code of the reply. Load(string) also writes its own error code here when the text
		/// is not valid JSON, together with msgStr.
		/// </summary>
		public int	msgCode;
		public string	msgStr;
		public int	d_gold;           /* 보상 골드                                          */
		public int	d_boost_gold;     /* 덱번호 파워별 보상 추가 골드                       */
		public int	c_gold;           /* 현재 골드                                          */
		/// <summary>
		/// Kept as the raw JSON string rather than a bool, so any check against it must match the
		/// exact text the server sends.
		/// </summary>
		public string	is_win;           /* 승패                                               */
		public string	is_tutorial_end;  /* 튜토리얼 최초참여인지                              */
		
		public Data.CharacterMap			 chDataMap;  /* 고블린 격파로 획득한 캐릭터                        */
		public Data.CharGainExpMap		 chExpDataMap;  /* 획득한 경험치                                      */
		public Data.Arena.ArenaRecord		 arData;   /* 승급여부, 연승여부, 멱번호별 승/패                 */
		public Data.Item			 iData;    /* 보유 마나/수정                                     */
		
		public int	idmsn;            /* 미션 ID                                            */
		public int	idmsn_cnt;        /* 해당 미션 클리어 카운트                            */
		public string	idmsn_is_clear;   /* 해당 미션 완료 여부                                */
		public int	d_score;          /* 클리어 보상 점수                                   */
		public int	c_score;          /* 현재 점수                                          */

		public Data.AchieveDataMap		 aDataMap;  /* 달성한 업적 정보                                   */
		public Data.Mail2Map		 mDataMap;  /* 업적으로 인해 새로 도착한 우편함 정보              */
        public Data.Dungeon.DungeonRanking drankData; /* 현재유저 랭킹 정보 */
        public int pre_enemy_rank; /* 이전 상대 랭킹 */
        public int d_stamina; /* 보상 스태미나 */
        public int c_stamina; /* 현재 스태미나 */
		
		public string	AchievementID;
		public int	AchievementType;
		public int	AchievementVal;
		
		/// <summary>
		/// Starts from Clear, so numbers are zero and strings, maps and records are null until Load
		/// or CopyFrom fills them.
		/// </summary>
		public AnsEndArenaBattle() { Clear(); }
		/// <summary>
		/// Stores each argument by reference, so the maps and records passed in are shared with the
		/// caller rather than duplicated.
		/// </summary>
		public AnsEndArenaBattle(int msgCode, string msgStr, int d_gold, int d_boost_gold, int c_gold, string is_win, string is_tutorial_end, Data.CharacterMap chDataMap, Data.CharGainExpMap chExpDataMap, Data.Arena.ArenaRecord arData, Data.Item iData, int idmsn, int idmsn_cnt, string idmsn_is_clear, int d_score, int c_score, Data.AchieveDataMap aDataMap, Data.Mail2Map mDataMap, Data.Dungeon.DungeonRanking drankData, int pre_enemy_rank, int d_stamina, int c_stamina, string AchievementID, int AchievementType, int AchievementVal)
		{
			// 인자값으로 멤버 초기화
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.d_gold = d_gold;
			this.d_boost_gold = d_boost_gold;
			this.c_gold = c_gold;
			this.is_win = is_win;
			this.is_tutorial_end = is_tutorial_end;
			this.chDataMap = chDataMap;
			this.chExpDataMap = chExpDataMap;
			this.arData = arData;
			this.iData = iData;
			this.idmsn = idmsn;
			this.idmsn_cnt = idmsn_cnt;
			this.idmsn_is_clear = idmsn_is_clear;
			this.d_score = d_score;
			this.c_score = c_score;
			this.aDataMap = aDataMap;
			this.mDataMap = mDataMap;
			this.drankData = drankData;
            this.pre_enemy_rank = pre_enemy_rank;
            this.d_stamina = d_stamina;
            this.c_stamina = c_stamina;
			this.AchievementID = AchievementID;
			this.AchievementType = AchievementType;
			this.AchievementVal = AchievementVal;
		}

		public string GetClassName()
		{
			return ClassName;
		}
		/// <summary>
		/// Each static Get_ accessor returns the field of the given reply, or the type default when
		/// the reply itself is null. For example, Get_d_gold(null) gives 0 and Get_msgStr(null)
		/// gives null.
		/// </summary>
		public static int Get_msgCode(AnsEndArenaBattle value)
		{
			return value != null ? value.msgCode : default(int);
		}
		public static string Get_msgStr(AnsEndArenaBattle value)
		{
			return value != null ? value.msgStr : default(string);
		}
		public static int Get_d_gold(AnsEndArenaBattle value)
		{
			return value != null ? value.d_gold : default(int);
		}
		public static int Get_d_boost_gold(AnsEndArenaBattle value)
		{
			return value != null ? value.d_boost_gold : default(int);
		}
		public static int Get_c_gold(AnsEndArenaBattle value)
		{
			return value != null ? value.c_gold : default(int);
		}
		public static string Get_is_win(AnsEndArenaBattle value)
		{
			return value != null ? value.is_win : default(string);
		}
		public static string Get_is_tutorial_end(AnsEndArenaBattle value)
		{
			return value != null ? value.is_tutorial_end : default(string);
		}
		public static Data.CharacterMap Get_chDataMap(AnsEndArenaBattle value)
		{
			return value != null ? value.chDataMap : default(Data.CharacterMap);
		}
		public static Data.CharGainExpMap Get_chExpDataMap(AnsEndArenaBattle value)
		{
			return value != null ? value.chExpDataMap : default(Data.CharGainExpMap);
		}
		public static Data.Arena.ArenaRecord Get_arData(AnsEndArenaBattle value)
		{
			return value != null ? value.arData : default(Data.Arena.ArenaRecord);
		}
		public static Data.Item Get_iData(AnsEndArenaBattle value)
		{
			return value != null ? value.iData : default(Data.Item);
		}
		public static int Get_idmsn(AnsEndArenaBattle value)
		{
			return value != null ? value.idmsn : default(int);
		}
		public static int Get_idmsn_cnt(AnsEndArenaBattle value)
		{
			return value != null ? value.idmsn_cnt : default(int);
		}
		public static string Get_idmsn_is_clear(AnsEndArenaBattle value)
		{
			return value != null ? value.idmsn_is_clear : default(string);
		}
		public static int Get_d_score(AnsEndArenaBattle value)
		{
			return value != null ? value.d_score : default(int);
		}
		public static int Get_c_score(AnsEndArenaBattle value)
		{
			return value != null ? value.c_score : default(int);
		}
		public static Data.AchieveDataMap Get_aDataMap(AnsEndArenaBattle value)
		{
			return value != null ? value.aDataMap : default(Data.AchieveDataMap);
		}
		public static Data.Mail2Map Get_mDataMap(AnsEndArenaBattle value)
		{
			return value != null ? value.mDataMap : default(Data.Mail2Map);
		}
		public static Data.Dungeon.DungeonRanking Get_drankData(AnsEndArenaBattle value)
		{
			return value != null ? value.drankData : default(Data.Dungeon.DungeonRanking);
		}
		public static int Get_pre_enemy_rank(AnsEndArenaBattle value)
		{
			return value != null ? value.pre_enemy_rank : default(int);
		}
		public static int Get_d_stamina(AnsEndArenaBattle value)
		{
			return value != null ? value.d_stamina : default(int);
		}
		public static int Get_c_stamina(AnsEndArenaBattle value)
		{
			return value != null ? value.c_stamina : default(int);
		}
		public static string Get_AchievementID(AnsEndArenaBattle value)
		{
			return value != null ? value.AchievementID : default(string);
		}
		public static int Get_AchievementType(AnsEndArenaBattle value)
		{
			return value != null ? value.AchievementType : default(int);
		}
		public static int Get_AchievementVal(AnsEndArenaBattle value)
		{
			return value != null ? value.AchievementVal : default(int);
		}


		/// <summary>
		/// Returns null for null, empty or the literal text null. Any other text always yields an
		/// instance, even when parsing fails: Parse("{bad") returns an instance whose msgCode is
		/// -7296 and whose msgStr is the formatted error, not null.
		/// </summary>
		public static AnsEndArenaBattle Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) == true) { return null; }
			if (jsonText == "null") { return null; }

			var instance = new AnsEndArenaBattle();
			instance.Load(jsonText);
			return instance;
		}
		/// <summary>
		/// Returns null only for a null JObject; otherwise it returns a fresh instance filled by
		/// Load, and any field absent from the JSON stays at its default.
		/// </summary>
		public static AnsEndArenaBattle Parse(JObject json)
		{
			if (json == null) { return null; }

			var instance = new AnsEndArenaBattle();
			instance.Load(json);
			return instance;
		}
		/// <summary>
		/// Resets every field. Nested maps and records become null rather than empty, and Load
		/// creates the maps again only when their keys appear.
		/// </summary>
		public void Clear()
		{
			msgCode = default(int);
			msgStr = default(string);
			d_gold = default(int);
			d_boost_gold = default(int);
			c_gold = default(int);
			is_win = default(string);
			is_tutorial_end = default(string);
			chDataMap = default(Data.CharacterMap);
			chExpDataMap = default(Data.CharGainExpMap);
			arData = default(Data.Arena.ArenaRecord);
			iData = default(Data.Item);
			idmsn = default(int);
			idmsn_cnt = default(int);
			idmsn_is_clear = default(string);
			d_score = default(int);
			c_score = default(int);
			aDataMap = default(Data.AchieveDataMap);
			mDataMap = default(Data.Mail2Map);
			drankData = default(Data.Dungeon.DungeonRanking);
            pre_enemy_rank = default(int);
            d_stamina = default(int);
            c_stamina = default(int);
			AchievementID = default(string);
			AchievementType = default(int);
			AchievementVal = default(int);
		}
		/// <summary>
		/// Empty text and the literal null return false without touching any field. Invalid JSON is
		/// caught here: msgCode and msgStr are set to an error, and the null JObject is passed on,
		/// so the call logs a second warning and returns false while the error fields remain.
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
				// Fixed error code for reply text that cannot be parsed; msgStr is built from it
				// through the common error message script.
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
				Debug.LogWarning(ex.ToString());
			}

			// After a parse failure this receives null, which makes the overall result false.
			return Load(_json);
		}
		/// <summary>
		/// Returns false only for a null JObject. Any object returns true, including one with no
		/// recognised keys, and fields the JSON leaves out keep their current values.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("AnsEndArenaBattle.Load : Cannot load JObject(null)!");
				return false;
			}

			// Walks the object's children in order. When a key repeats, a later scalar, arData,
			// iData or drankData value replaces the earlier one, while a repeated map key loads a
			// second time into the same map.
			for (JToken token = json.First; token != null; token = token.Next)
			{
				// Only named properties are matched. Unknown names fall to the default case and
				// are ignored, so extra server keys do no harm.
				if(token is JProperty)
				{
					JProperty jp = token as JProperty;
					string jpName = jp.Name;
					JToken jpValue = jp.Value;
					switch(jpName)
					{
						case     "msgCode" :	msgCode = JsonClassUtil.ToInteger(jpValue);	break;
						case      "msgStr" :	msgStr = JsonClassUtil.ToString(jpValue);	break;
						case       "d_gold" :	d_gold = JsonClassUtil.ToInteger(jpValue);	break;
						case "d_boost_gold" :	d_boost_gold = JsonClassUtil.ToInteger(jpValue);	break;
						case       "c_gold" :	c_gold = JsonClassUtil.ToInteger(jpValue);	break;
						case       "is_win" :	is_win = JsonClassUtil.ToString(jpValue);	break;
						case "is_tutorial_end" :	is_tutorial_end = JsonClassUtil.ToString(jpValue);	break;
						
						// Map fields reuse the existing map and create one only when it is null,
						// then load from either an object or an array. Any other token, such as a
						// string or a JSON null, leaves the map as it was, which is empty if the
						// map was only just created.
						case "chDataMap" :
							if(chDataMap == null) chDataMap = new Data.CharacterMap();
							if(jpValue is JObject)	{ chDataMap.Load(jpValue as JObject); }
							else if(jpValue is JArray)	{ chDataMap.Load(jpValue as JArray); }
							break;
						case "chExpDataMap" :
							if(chExpDataMap == null) chExpDataMap = new Data.CharGainExpMap();
							if(jpValue is JObject)	{ chExpDataMap.Load(jpValue as JObject); }
							else if(jpValue is JArray)	{ chExpDataMap.Load(jpValue as JArray); }
							break;
						// Record fields are replaced outright by the result of Parse. A value that
						// is not a JObject reaches Parse as null because of the as cast.
						case     "arData" :	arData = Data.Arena.ArenaRecord.Parse(jpValue as JObject);	break;
						case     "iData" :	iData = Data.Item.Parse(jpValue as JObject);	break;
						
						case      "idmsn" :	idmsn = JsonClassUtil.ToInteger(jpValue);	break;
						case  "idmsn_cnt" :	idmsn_cnt = JsonClassUtil.ToInteger(jpValue);	break;
						case "idmsn_is_clear" :	idmsn_is_clear = JsonClassUtil.ToString(jpValue);	break;
						case    "d_score" :	d_score = JsonClassUtil.ToInteger(jpValue);	break;
						case    "c_score" :	c_score = JsonClassUtil.ToInteger(jpValue);	break;
						
						case "aDataMap" :
							if(aDataMap == null) aDataMap = new Data.AchieveDataMap();
							if(jpValue is JObject)	{ aDataMap.Load(jpValue as JObject); }
							else if(jpValue is JArray)	{ aDataMap.Load(jpValue as JArray); }
							break;
						case "mDataMap" :
							if(mDataMap == null) mDataMap = new Data.Mail2Map();
							if(jpValue is JObject)	{ mDataMap.Load(jpValue as JObject); }
							else if(jpValue is JArray)	{ mDataMap.Load(jpValue as JArray); }
							break;
						// Handled like arData and iData: replaced by Parse rather than loaded into
						// an existing object.
						case "drankData" :
							drankData = Data.Dungeon.DungeonRanking.Parse(jpValue as JObject);
							break;
						case "pre_enemy_rank" :	pre_enemy_rank = JsonClassUtil.ToInteger(jpValue);	break;
                        case "d_stamina": d_stamina = JsonClassUtil.ToInteger(jpValue); break;
                        case "c_stamina": c_stamina = JsonClassUtil.ToInteger(jpValue); break;
						
						case "AchievementID" :	AchievementID = JsonClassUtil.ToString(jpValue);	break;
						case "AchievementType" :	AchievementType = JsonClassUtil.ToInteger(jpValue);	break;
						case "AchievementVal" :	AchievementVal = JsonClassUtil.ToInteger(jpValue);	break;
						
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
			// ToJObject returns null when building fails, and that null becomes the result here
			// unchanged.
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
				// Every field is written under the same key that Load reads. A nested value that
				// is unset is written as JSON null, not left out.
				result = new JObject();
				result.Add("msgCode", msgCode);
				result.Add("msgStr", msgStr);
				result.Add("d_gold", d_gold);
				result.Add("d_boost_gold", d_boost_gold);
				result.Add("c_gold", c_gold);
				result.Add("is_win", is_win);
				result.Add("is_tutorial_end", is_tutorial_end);
				// Nested maps and records go in as whatever their own Store returns, and as null
				// when the field is unset.
				result.Add("chDataMap", chDataMap != null ? chDataMap.Store() : null);
				result.Add("chExpDataMap", chExpDataMap != null ? chExpDataMap.Store() : null);
				result.Add("arData", arData != null ? arData.Store() : null);
				result.Add("iData", iData != null ? iData.Store() : null);
				result.Add("idmsn", idmsn);
				result.Add("idmsn_cnt", idmsn_cnt);
				result.Add("idmsn_is_clear", idmsn_is_clear);
				result.Add("d_score", d_score);
				result.Add("c_score", c_score);
				result.Add("aDataMap", aDataMap != null ? aDataMap.Store() : null);
				result.Add("mDataMap", mDataMap != null ? mDataMap.Store() : null);
				result.Add("drankData", drankData != null ? drankData.Store() : null);
				result.Add("pre_enemy_rank", pre_enemy_rank);
				result.Add("d_stamina", d_stamina);
				result.Add("c_stamina", c_stamina);
				result.Add("AchievementID", AchievementID);
				result.Add("AchievementType", AchievementType);
				result.Add("AchievementVal", AchievementVal);
			}
			catch
			{
				// Any exception while adding makes the whole result null, so callers never receive
				// a partly built object.
				return null;
			}
			return result;
		}
		
		
		/// <summary>
		/// Accepts any object but copies only from an AnsEndArenaBattle. Anything else, including
		/// null, returns false and leaves this instance unchanged.
		/// </summary>
		public bool	CopyFrom(object value)
		{
			if(value is AnsEndArenaBattle)
			{
				return CopyFrom((AnsEndArenaBattle)value);
			}
			return false;
		}
		/// <summary>
		/// Copies scalars and strings directly. For each nested field, if this instance already
		/// holds an object that implements IJsonClass, the source's data is copied into that object
		/// through its CopyFrom. Otherwise the field takes the source's reference, and both replies
		/// then share the same object.
		/// </summary>
		public bool	CopyFrom(AnsEndArenaBattle value)
		{
			if(value == null) return false;
			
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			d_gold = value.d_gold;
			d_boost_gold = value.d_boost_gold;
			c_gold = value.c_gold;
			is_win = value.is_win;
			is_tutorial_end = value.is_tutorial_end;
			
			if(chDataMap is IJsonClass)
			{
				if(chDataMap == null) chDataMap = new Data.CharacterMap();
				(chDataMap as IJsonClass).CopyFrom(value.chDataMap);
			}
			else { chDataMap = value.chDataMap; }
			
			if(chExpDataMap is IJsonClass)
			{
				if(chExpDataMap == null) chExpDataMap = new Data.CharGainExpMap();
				(chExpDataMap as IJsonClass).CopyFrom(value.chExpDataMap);
			}
			else { chExpDataMap = value.chExpDataMap; }
			
			if(arData is IJsonClass)
			{
				if(arData == null) arData = new Data.Arena.ArenaRecord();
				(arData as IJsonClass).CopyFrom(value.arData);
			}
			else { arData = value.arData; }
			
			if(iData is IJsonClass)
			{
				if(iData == null) iData = new Data.Item();
				(iData as IJsonClass).CopyFrom(value.iData);
			}
			else { iData = value.iData; }
			
			idmsn = value.idmsn;
			idmsn_cnt = value.idmsn_cnt;
			idmsn_is_clear = value.idmsn_is_clear;
			d_score = value.d_score;
			c_score = value.c_score;
			
			if(aDataMap is IJsonClass)
			{
				if(aDataMap == null) aDataMap = new Data.AchieveDataMap();
				(aDataMap as IJsonClass).CopyFrom(value.aDataMap);
			}
			else { aDataMap = value.aDataMap; }
			
			if(mDataMap is IJsonClass)
			{
				if(mDataMap == null) mDataMap = new Data.Mail2Map();
				(mDataMap as IJsonClass).CopyFrom(value.mDataMap);
			}
			else { mDataMap = value.mDataMap; }
			
			if(drankData is IJsonClass)
			{
				if(drankData == null) drankData = new Data.Dungeon.DungeonRanking();
				(drankData as IJsonClass).CopyFrom(value.drankData);
			}
			else { drankData = value.drankData; }
			
			pre_enemy_rank = value.pre_enemy_rank;
			d_stamina = value.d_stamina;
			c_stamina = value.c_stamina;
			AchievementID = value.AchievementID;
			AchievementType = value.AchievementType;
			AchievementVal = value.AchievementVal;
			
			// Returns true whenever value is non-null; the results of the nested CopyFrom calls
			// are not checked.
			return true;
		}
	}
}
