/*
 * Holds one login response as a single message object: a server result code and text, session
 * values, counters and many nested user-data records and maps. Parse and Load read it from JSON
 * text or a JObject key by key. Plain values go through JsonClassUtil converters, records through
 * their own Parse, and maps are created when missing and then loaded from either object or array
 * form. Store and ToJObject write it back with maps as arrays, records as objects and flags as Y/N
 * strings. CopyFrom moves every value across from another instance, and the static Get_ helpers
 * read one field without failing on a null message. Int and bool values live in SecureTypeForUnity
 * wrappers behind properties, so every read and write goes through a cast.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using Data;
namespace Msg {
	//로그인
	[Serializable]
	public class AnsLogin : NullCheck, IJsonClass, IJsonClassMapValue {
		/// <summary>
		/// Returned unchanged by GetClassName, so the instance method and the constant always
		/// agree.
		/// </summary>
		public const string ClassName = "AnsLogin";
		public string GetClassName() {
			return ClassName;
		}

		/// <summary>
		/// A fresh instance starts from Clear, so every wrapped value is set through its property
		/// and every child reference is null until Load, CopyFrom or direct assignment fills it.
		/// </summary>
		public AnsLogin() {
			Clear();
		}

		/// <summary>
		/// Takes every field in declaration order and stores each argument as given. Reference
		/// arguments are assigned, not cloned, so the caller's maps and records become this
		/// message's children.
		/// </summary>
		public AnsLogin(int msgCode, string msgStr, int usn, int ts, string k, string is_tlogin, int idmsn, int idmsn_cnt, string idmsn_is_clear, Data.User uData, Data.CardMap cDataMap, Data.CharacterMap chDataMap, Data.CharCardSlotMap chSlotDataMap, Data.CharHaveMap chHaveDataMap, Data.ItemMap iDataMap, Data.UserMissionMap mDataMap, Data.UserDungeonMap dDataMap, Data.MissionQuestMap mqDataMap, Data.FriendDataMap fDataMap, Data.FriendDataMap frDataMap, Data.FriendDataMap fwDataMap, Data.DailyMission udmData, Data.CardCollectionMap ccDataMap, Data.CardCollectionRewardMap cccDataMap, Data.CardMap tcDataMap, Data.Mail2Map umDataMap, Data.Achieve uaData, Data.AchieveCompleteMap uacDataMap, Data.Tutorial utData, Data.Guild gData, Data.Gacha ugData, Data.UserConfig ucData, bool is_coupon, Data.Arena.ArenaParty apData, Data.Arena.ArenaRecord arData, Data.UserInfiniteDungeon uidData, Data.GuildUser guData, int ilbsn, int login_month_cnt, int idgsn, int idgsn_duetime, Data.GuildJoinUserMap gjuDataMap, Data.UserPSItemMap upsDataMap, bool use_select_server, bool use_log_file, Data.UserChangeMedalMap ucmDataMap, Data.UserESItemMap uesDataMap) {
			// msgCode and the other int and bool arguments go through their property setters, so
			// they end up inside their Secure wrappers rather than stored as plain values.
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.usn = usn;
			this.ts = ts;
			this.k = k;
			this.is_tlogin = is_tlogin;
			this.idmsn = idmsn;
			this.idmsn_cnt = idmsn_cnt;
			this.idmsn_is_clear = idmsn_is_clear;
			// From here the reference children are assigned directly. Any of them may be null, and
			// ToJObject writes a null child as JSON null.
			this.uData = uData;
			this.cDataMap = cDataMap;
			this.chDataMap = chDataMap;
			this.chSlotDataMap = chSlotDataMap;
			this.chHaveDataMap = chHaveDataMap;
			this.iDataMap = iDataMap;
			this.mDataMap = mDataMap;
			this.dDataMap = dDataMap;
			this.mqDataMap = mqDataMap;
			this.fDataMap = fDataMap;
			this.frDataMap = frDataMap;
			this.fwDataMap = fwDataMap;
			this.udmData = udmData;
			this.ccDataMap = ccDataMap;
			this.cccDataMap = cccDataMap;
			this.tcDataMap = tcDataMap;
			this.umDataMap = umDataMap;
			this.uaData = uaData;
			this.uacDataMap = uacDataMap;
			this.utData = utData;
			this.gData = gData;
			this.ugData = ugData;
			this.ucData = ucData;
			// is_coupon sits among the record fields but still goes through its SecureBool
			// property like the other flags.
			this.is_coupon = is_coupon;
			this.apData = apData;
			this.arData = arData;
			this.uidData = uidData;
			this.guData = guData;
			this.ilbsn = ilbsn;
			this.login_month_cnt = login_month_cnt;
			this.idgsn = idgsn;
			this.idgsn_duetime = idgsn_duetime;
			this.gjuDataMap = gjuDataMap;
			this.upsDataMap = upsDataMap;
			this.use_select_server = use_select_server;
			this.use_log_file = use_log_file;
			this.ucmDataMap = ucmDataMap;
			this.uesDataMap = uesDataMap;
		}

		/// <summary>
		/// Backing store for msgCode. Every property built on this pattern keeps its value only
		/// inside a SecureTypeForUnity wrapper and casts explicitly on each get and set, so callers
		/// and the JSON code see a plain int.
		/// </summary>
		private SecureTypeForUnity.SecureInt m_msgCode;
		/// <summary>
		/// After a JSON parse failure in Load(string), this holds -7296.
		/// </summary>
		public int msgCode { //서버응답코드
			get { return (int)m_msgCode; }
			set { m_msgCode = (SecureTypeForUnity.SecureInt)value; }
		}

		/// <summary>
		/// After a JSON parse failure in Load(string), this holds the COMMON_ERROR_MSG script
		/// formatted with msgCode.
		/// </summary>
		public string msgStr; //서버응답메시지

		private SecureTypeForUnity.SecureInt m_usn;
		public int usn { //일련번호
			get { return (int)m_usn; }
			set { m_usn = (SecureTypeForUnity.SecureInt)value; }
		}

		/// <summary>
		/// Read with ToInteger in Load. idgsn_duetime is the one int field that is read through
		/// ToTimestamp instead.
		/// </summary>
		private SecureTypeForUnity.SecureInt m_ts;
		public int ts { //타임스탬프
			get { return (int)m_ts; }
			set { m_ts = (SecureTypeForUnity.SecureInt)value; }
		}

		/// <summary>
		/// A plain string with no wrapper, written to JSON as it stands; a null value becomes JSON
		/// null.
		/// </summary>
		public string k; //세션키
		/// <summary>
		/// Kept as a string on both load (ToString) and store, with no conversion to a number.
		/// </summary>
		public string is_tlogin; //로그인 리워드순번
		private SecureTypeForUnity.SecureInt m_idmsn;
		public int idmsn { //디폴트임무순번(튜토리얼)
			get { return (int)m_idmsn; }
			set { m_idmsn = (SecureTypeForUnity.SecureInt)value; }
		}

		private SecureTypeForUnity.SecureInt m_idmsn_cnt;
		public int idmsn_cnt { //디폴트임무카운팅(튜토리얼)
			get { return (int)m_idmsn_cnt; }
			set { m_idmsn_cnt = (SecureTypeForUnity.SecureInt)value; }
		}

		/// <summary>
		/// Kept as a string rather than a bool, so ToJObject writes whatever text it holds. The Y/N
		/// flags below are the ones that are converted.
		/// </summary>
		public string idmsn_is_clear; //디폴트임무(튜토리얼) 최종여부
		/// <summary>
		/// Records such as uData are replaced by their type's Parse result on each Load. Maps,
		/// whose names end in DataMap, are created once and then loaded in place.
		/// </summary>
		public Data.User uData; //유저 데이터
		public Data.CardMap cDataMap; //캐릭터별 카드 레벨 데이터
		public Data.CharacterMap chDataMap; //유저 캐릭터 데이터
		public Data.CharCardSlotMap chSlotDataMap; //캐릭터별 카드 슬롯 데이터
		public Data.CharHaveMap chHaveDataMap; //카드 수집 캐릭터별 소지 카드
		public Data.ItemMap iDataMap; //유저 보유 아이템 데이터
		public Data.UserMissionMap mDataMap; //스테이지별 임무진행 데이터
		public Data.UserDungeonMap dDataMap; //던전 클리어 데이터
		public Data.MissionQuestMap mqDataMap; //마스터/특별임무별 퀘스트 수행자료
		/// <summary>
		/// The three FriendDataMap fields share a type, but each is filled from its own JSON key
		/// and holds its own instance.
		/// </summary>
		public Data.FriendDataMap fDataMap; //친구 닉네임 목록
		public Data.FriendDataMap frDataMap; //친구 닉네임 목록 (나를 친구 추가한 사람들)
		public Data.FriendDataMap fwDataMap; //친구 닉네임 목록 (친구 요청 온 사람들)
		public Data.DailyMission udmData; //데일리 미션 수행여부
		public Data.CardCollectionMap ccDataMap; //카드 수집 데이터
		public Data.CardCollectionRewardMap cccDataMap; //카드 수집 보상 데이터
		/// <summary>
		/// Uses the same CardMap type as cDataMap, but has its own key and its own instance.
		/// </summary>
		public Data.CardMap tcDataMap; //PvP 익명 카드 덱
		public Data.Mail2Map umDataMap; //메일 수신함
		public Data.Achieve uaData; //업적진행 데이터
		public Data.AchieveCompleteMap uacDataMap; //레어업적별 달성확인
		public Data.Tutorial utData; //튜토리얼 데이터
		public Data.Guild gData; //길드
		public Data.Gacha ugData; //미니가챠 주사위 데이터
		public Data.UserConfig ucData; //유저 기타 설정 정보
		/// <summary>
		/// SecureBool backing for is_coupon; it follows the same wrapping pattern as the int
		/// fields.
		/// </summary>
		private SecureTypeForUnity.SecureBool m_is_coupon;
		public bool is_coupon { //쿠폰 발급 가능여부
			get { return (bool)m_is_coupon; }
			set { m_is_coupon = (SecureTypeForUnity.SecureBool)value; }
		}

		public Data.Arena.ArenaParty apData; //아레나 상대 파티정보(업데이트 불필요)
		public Data.Arena.ArenaRecord arData;
		public Data.UserInfiniteDungeon uidData; //무한의 탑 진행 데이터
		public Data.GuildUser guData; //길드원 전용데이터(업데이트 불필요)
		/// <summary>
		/// Stored like the other wrapped ints and read with ToInteger.
		/// </summary>
		private SecureTypeForUnity.SecureInt m_ilbsn;
		public int ilbsn {
			get { return (int)m_ilbsn; }
			set { m_ilbsn = (SecureTypeForUnity.SecureInt)value; }
		}

		private SecureTypeForUnity.SecureInt m_login_month_cnt;
		public int login_month_cnt { //이달의 출석 횟수
			get { return (int)m_login_month_cnt; }
			set { m_login_month_cnt = (SecureTypeForUnity.SecureInt)value; }
		}

		private SecureTypeForUnity.SecureInt m_idgsn;
		public int idgsn { // ListGuideScenarioTypeDef.PSIL_GUIDE_SCENARIO_INGAME 진행여부
			get { return (int)m_idgsn; }
			set { m_idgsn = (SecureTypeForUnity.SecureInt)value; }
		}

		/// <summary>
		/// Load fills this through JsonClassUtil.ToTimestamp rather than ToInteger, and ToJObject
		/// writes the stored int back as it is.
		/// </summary>
		private SecureTypeForUnity.SecureInt m_idgsn_duetime;
		public int idgsn_duetime { // 인게임가이드시나리오 만료일
			get { return (int)m_idgsn_duetime; }
			set { m_idgsn_duetime = (SecureTypeForUnity.SecureInt)value; }
		}

		public Data.GuildJoinUserMap gjuDataMap; //길드신청 유저 목록
		public Data.UserPSItemMap upsDataMap; //공략집 아이템 구매 데이터
		private SecureTypeForUnity.SecureBool m_use_select_server;
		/// <summary>
		/// Like the other flags, this is written to JSON as the string Y or N and read back with
		/// ToBoolean.
		/// </summary>
		public bool use_select_server { //서버 선택 플래그
			get { return (bool)m_use_select_server; }
			set { m_use_select_server = (SecureTypeForUnity.SecureBool)value; }
		}

		private SecureTypeForUnity.SecureBool m_use_log_file;
		public bool use_log_file { //진단 파일 전송 플래그
			get { return (bool)m_use_log_file; }
			set { m_use_log_file = (SecureTypeForUnity.SecureBool)value; }
		}

		public Data.UserChangeMedalMap ucmDataMap; //교환 훈장 데이터
		/// <summary>
		/// Loaded, stored and copied the same way as the other maps, even though it carries no
		/// field comment.
		/// </summary>
		public Data.UserESItemMap uesDataMap;

		#region IJsonClassFuncMethod
		/// <summary>
		/// Each static Get_ helper reads one field from a message that may be null. For a null
		/// argument it returns the type's default, so Get_usn(null) is 0, Get_msgStr(null) is null
		/// and Get_is_coupon(null) is false. The result does not show whether the message was null
		/// or the field simply held its default.
		/// </summary>
		public static int Get_msgCode(AnsLogin value) { return value != null	? value.msgCode : default(int);	} //서버응답코드
		public static string Get_msgStr(AnsLogin value) { return value != null	? value.msgStr : default(string); } //서버응답메시지
		public static int Get_usn(AnsLogin value) { return value != null	? value.usn : default(int);	} //일련번호
		public static int Get_ts(AnsLogin value) { return value != null	? value.ts : default(int);	} //타임스탬프
		public static string Get_k(AnsLogin value) { return value != null? value.k : default(string); } //세션키
		public static string Get_is_tlogin(AnsLogin value) { return value != null? value.is_tlogin : default(string); } //로그인 리워드순번
		public static int Get_idmsn(AnsLogin value) { return value != null	? value.idmsn : default(int);	} //디폴트임무순번(튜토리얼)
		public static int Get_idmsn_cnt(AnsLogin value) { return value != null ? value.idmsn_cnt : default(int); } //디폴트임무카운팅(튜토리얼)
		public static string Get_idmsn_is_clear(AnsLogin value) { return value != null ? value.idmsn_is_clear : default(string); } //디폴트임무(튜토리얼) 최종여부
		public static Data.User Get_uData(AnsLogin value) { return value != null? value.uData : default(Data.User); } //유저 데이터
		public static Data.CardMap Get_cDataMap(AnsLogin value) { return value != null? value.cDataMap : default(Data.CardMap); } //캐릭터별 카드 레벨 데이터
		public static Data.CharacterMap Get_chDataMap(AnsLogin value) { return value != null? value.chDataMap : default(Data.CharacterMap); } //유저 캐릭터 데이터
		public static Data.CharCardSlotMap Get_chSlotDataMap(AnsLogin value) { return value != null? value.chSlotDataMap : default(Data.CharCardSlotMap); } //캐릭터별 카드 슬롯 데이터
		public static Data.CharHaveMap Get_chHaveDataMap(AnsLogin value) { return value != null? value.chHaveDataMap : default(Data.CharHaveMap); } //카드 수집 캐릭터별 소지 카드
		public static Data.ItemMap Get_iDataMap(AnsLogin value) { return value != null? value.iDataMap : default(Data.ItemMap); } //유저 보유 아이템 데이터
		public static Data.UserMissionMap Get_mDataMap(AnsLogin value) { return value != null? value.mDataMap : default(Data.UserMissionMap); } //스테이지별 임무진행 데이터
		public static Data.UserDungeonMap Get_dDataMap(AnsLogin value) { return value != null? value.dDataMap : default(Data.UserDungeonMap); } //던전 클리어 데이터
		public static Data.MissionQuestMap Get_mqDataMap(AnsLogin value) { return value != null? value.mqDataMap : default(Data.MissionQuestMap); } //마스터/특별임무별 퀘스트 수행자료
		public static Data.FriendDataMap Get_fDataMap(AnsLogin value) { return value != null? value.fDataMap : default(Data.FriendDataMap); } //친구 닉네임 목록
		public static Data.FriendDataMap Get_frDataMap(AnsLogin value) { return value != null? value.frDataMap : default(Data.FriendDataMap); } //친구 닉네임 목록 (나를 친구 추가한 사람들)
		public static Data.FriendDataMap Get_fwDataMap(AnsLogin value) { return value != null? value.fwDataMap : default(Data.FriendDataMap); } //친구 닉네임 목록 (친구 요청 온 사람들)
		public static Data.DailyMission Get_udmData(AnsLogin value) { return value != null? value.udmData : default(Data.DailyMission); } //데일리 미션 수행여부
		public static Data.CardCollectionMap Get_ccDataMap(AnsLogin value) { return value != null? value.ccDataMap : default(Data.CardCollectionMap); } //카드 수집 데이터
		public static Data.CardCollectionRewardMap Get_cccDataMap(AnsLogin value) { return value != null? value.cccDataMap : default(Data.CardCollectionRewardMap); } //카드 수집 보상 데이터
		public static Data.CardMap Get_tcDataMap(AnsLogin value) { return value != null? value.tcDataMap : default(Data.CardMap); } //PvP 익명 카드 덱
		public static Data.Mail2Map Get_umDataMap(AnsLogin value) { return value != null? value.umDataMap : default(Data.Mail2Map); } //메일 수신함
		public static Data.Achieve Get_uaData(AnsLogin value) { return value != null? value.uaData : default(Data.Achieve); } //업적진행 데이터
		public static Data.AchieveCompleteMap Get_uacDataMap(AnsLogin value) { return value != null? value.uacDataMap : default(Data.AchieveCompleteMap); } //레어업적별 달성확인
		public static Data.Tutorial Get_utData(AnsLogin value) { return value != null? value.utData : default(Data.Tutorial); } //튜토리얼 데이터
		public static Data.Guild Get_gData(AnsLogin value) { return value != null? value.gData : default(Data.Guild); } //길드
		public static Data.Gacha Get_ugData(AnsLogin value) { return value != null? value.ugData : default(Data.Gacha); } //미니가챠 주사위 데이터
		public static Data.UserConfig Get_ucData(AnsLogin value) { return value != null? value.ucData : default(Data.UserConfig); } //유저 기타 설정 정보
		public static bool Get_is_coupon(AnsLogin value) { return value != null	? value.is_coupon : default(bool); } //쿠폰 발급 가능여부
		public static Data.Arena.ArenaParty Get_apData(AnsLogin value) { return value != null? value.apData : default(Data.Arena.ArenaParty); } //아레나 상대 파티정보(업데이트 불필요)
		public static Data.Arena.ArenaRecord Get_arData(AnsLogin value) { return value != null? value.arData : default(Data.Arena.ArenaRecord); }
		public static Data.UserInfiniteDungeon Get_uidData(AnsLogin value) { return value != null? value.uidData : default(Data.UserInfiniteDungeon); } //무한의 탑 진행 데이터
		public static Data.GuildUser Get_guData(AnsLogin value) { return value != null? value.guData : default(Data.GuildUser); } //길드원 전용데이터(업데이트 불필요)
		public static int Get_ilbsn(AnsLogin value) { return value != null	? value.ilbsn : default(int);	}
		public static int Get_login_month_cnt(AnsLogin value) { return value != null ? value.login_month_cnt : default(int); } //이달의 출석 횟수
		public static int Get_idgsn(AnsLogin value) { return value != null ? value.idgsn : default(int); } // ListGuideScenarioTypeDef.PSIL_GUIDE_SCENARIO_INGAME 진행여부
		public static int Get_idgsn_duetime(AnsLogin value) { return value != null ? value.idgsn_duetime : default(int); } // 인게임가이드시나리오 만료일
		public static Data.GuildJoinUserMap Get_gjuDataMap(AnsLogin value) { return value != null? value.gjuDataMap : default(Data.GuildJoinUserMap); } //길드신청 유저 목록
		public static Data.UserPSItemMap Get_upsDataMap(AnsLogin value) { return value != null? value.upsDataMap : default(Data.UserPSItemMap); } //공략집 아이템 구매 데이터
		public static bool Get_use_select_server(AnsLogin value) { return value != null? value.use_select_server : default(bool); } //서버 선택 플래그
		public static bool Get_use_log_file(AnsLogin value) { return value != null? value.use_log_file : default(bool); } //진단 파일 전송 플래그
		public static Data.UserChangeMedalMap Get_ucmDataMap(AnsLogin value) { return value != null? value.ucmDataMap : default(Data.UserChangeMedalMap); } //교환 훈장 데이터
		public static Data.UserESItemMap Get_uesDataMap(AnsLogin value) { return value != null ? value.uesDataMap : default(Data.UserESItemMap); }
		/// <summary>
		/// Null, empty or the literal text null gives a null message instead of an empty one. Any
		/// other text yields an instance even when parsing fails, because Load's bool result is
		/// discarded. For example, Parse("{") returns a message with msgCode -7296 and the error
		/// text in msgStr.
		/// </summary>
		public static AnsLogin Parse(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) == true || jsonText == "null") { return null; }
			var objAnsLogin = new AnsLogin();
			objAnsLogin.Load(jsonText);
			return objAnsLogin;
		}
		/// <summary>
		/// A null JObject gives null. Otherwise the instance starts from Clear's defaults, and Load
		/// overwrites only the keys the JSON contains.
		/// </summary>
		public static AnsLogin Parse(JObject json) {
			if (json == null) { return null; }
			var objAnsLogin = new AnsLogin();
			objAnsLogin.Load(json);
			return objAnsLogin;
		}
		#endregion

		#region IJsonClassFuncMethod
		/// <summary>
		/// Resets every field to its default. Reference children become null, which ToJObject
		/// writes as JSON null until they are set again.
		/// </summary>
		public void Clear() {
			// Goes through the property setters, so each wrapper is rebuilt from 0 or false by the
			// same conversion the setters always use.
			msgCode = default(int);
			msgStr = default(string);
			usn = default(int);
			ts = default(int);
			k = default(string);
			is_tlogin = default(string);
			idmsn = default(int);
			idmsn_cnt = default(int);
			idmsn_is_clear = default(string);
			// Children are dropped, not cleared in place, so any other holder of the old map or
			// record keeps its contents.
			uData = default(Data.User);
			cDataMap = default(Data.CardMap);
			chDataMap = default(Data.CharacterMap);
			chSlotDataMap = default(Data.CharCardSlotMap);
			chHaveDataMap = default(Data.CharHaveMap);
			iDataMap = default(Data.ItemMap);
			mDataMap = default(Data.UserMissionMap);
			dDataMap = default(Data.UserDungeonMap);
			mqDataMap = default(Data.MissionQuestMap);
			fDataMap = default(Data.FriendDataMap);
			frDataMap = default(Data.FriendDataMap);
			fwDataMap = default(Data.FriendDataMap);
			udmData = default(Data.DailyMission);
			ccDataMap = default(Data.CardCollectionMap);
			cccDataMap = default(Data.CardCollectionRewardMap);
			tcDataMap = default(Data.CardMap);
			umDataMap = default(Data.Mail2Map);
			uaData = default(Data.Achieve);
			uacDataMap = default(Data.AchieveCompleteMap);
			utData = default(Data.Tutorial);
			gData = default(Data.Guild);
			ugData = default(Data.Gacha);
			ucData = default(Data.UserConfig);
			is_coupon = default(bool);
			apData = default(Data.Arena.ArenaParty);
			arData = default(Data.Arena.ArenaRecord);
			uidData = default(Data.UserInfiniteDungeon);
			guData = default(Data.GuildUser);
			ilbsn = default(int);
			login_month_cnt = default(int);
			idgsn = default(int);
			idgsn_duetime = default(int);
			gjuDataMap = default(Data.GuildJoinUserMap);
			upsDataMap = default(Data.UserPSItemMap);
			use_select_server = default(bool);
			use_log_file = default(bool);
			ucmDataMap = default(Data.UserChangeMedalMap);
			uesDataMap = default(Data.UserESItemMap);
		}

		/// <summary>
		/// Returns false for null, empty or "null" text without touching any field.
		/// </summary>
		public bool Load(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) == true || jsonText == "null") { return false; }
			// Stays null if parsing throws. The final Load(jsonClass) call then takes its null
			// path: it logs a second warning and returns false, while msgCode and msgStr keep the
			// error set in the catch.
			JObject jsonClass = null;
			try {
				jsonClass = JObject.Parse(jsonText);
			} catch(Exception e) {
				// No other field is reset here, so a message reused for a failed parse keeps its
				// earlier data alongside the error code.
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			return Load(jsonClass);
		}

		/// <summary>
		/// Loads on top of the current state. Only keys present in the JSON are assigned, unknown
		/// keys fall through the switch, and nothing is cleared first. Call Clear beforehand if the
		/// message should reflect only this JSON.
		/// </summary>
		public bool Load(JObject json) {
			if (json == null) {UnityEngine.Debug.LogWarning("AnsLogin.Load : Cannot load JObject(null)!"); return false; }
			// Walks the object's direct children in order; each one is a property whose name
			// selects the field.
			for (JToken token = json.First; token != null; token = token.Next) {
				if (token is JProperty) {
					JProperty jProp = token as JProperty;
					string key = jProp.Name;
					JToken jValue = jProp.Value;
					// Keys are matched exactly and case-sensitively, since this is a C# string
					// switch.
					switch (key) {
					case "msgCode" : msgCode = JsonClassUtil.ToInteger(jValue); break; //서버응답코드
					case "msgStr" : msgStr = JsonClassUtil.ToString(jValue); break; //서버응답메시지
					case "usn" : usn = JsonClassUtil.ToInteger(jValue); break; //일련번호
					case "ts" : ts = JsonClassUtil.ToInteger(jValue); break; //타임스탬프
					case "k" : k = JsonClassUtil.ToString(jValue); break; //세션키
					case "is_tlogin" : is_tlogin = JsonClassUtil.ToString(jValue); break; //로그인 리워드순번
					case "idmsn" : idmsn = JsonClassUtil.ToInteger(jValue); break; //디폴트임무순번(튜토리얼)
					case "idmsn_cnt" : idmsn_cnt = JsonClassUtil.ToInteger(jValue); break; //디폴트임무카운팅(튜토리얼)
					case "idmsn_is_clear" : idmsn_is_clear = JsonClassUtil.ToString(jValue); break; //디폴트임무(튜토리얼) 최종여부
					// The as JObject cast gives null for any token that is not an object, such as
					// JSON null or an array, and that null is what Parse receives. The field is
					// then replaced by whatever Parse returns.
					case "uData" : uData = Data.User.Parse(jValue as JObject); break; //유저 데이터
					case "cDataMap" : //캐릭터별 카드 레벨 데이터
						// A map is created only when missing and is then loaded in place, so an
						// existing map keeps its identity across Load calls and anyone holding it
						// sees the new data. A value that is neither an object nor an array, such
						// as JSON null, leaves the map created but not loaded.
						if(cDataMap == null) { cDataMap = new Data.CardMap(); }
						// Both object and array forms are accepted here, but ToJObject always
						// writes the array form.
						if(jValue is JObject) { cDataMap.Load(jValue as JObject); }
						else if(jValue is JArray) { cDataMap.Load(jValue as JArray); }
						break;
					case "chDataMap" : //유저 캐릭터 데이터
						if(chDataMap == null) { chDataMap = new Data.CharacterMap(); }
						if(jValue is JObject) { chDataMap.Load(jValue as JObject); }
						else if(jValue is JArray) { chDataMap.Load(jValue as JArray); }
						break;
					case "chSlotDataMap" : //캐릭터별 카드 슬롯 데이터
						if(chSlotDataMap == null) { chSlotDataMap = new Data.CharCardSlotMap(); }
						if(jValue is JObject) { chSlotDataMap.Load(jValue as JObject); }
						else if(jValue is JArray) { chSlotDataMap.Load(jValue as JArray); }
						break;
					case "chHaveDataMap" : //카드 수집 캐릭터별 소지 카드
						if(chHaveDataMap == null) { chHaveDataMap = new Data.CharHaveMap(); }
						if(jValue is JObject) { chHaveDataMap.Load(jValue as JObject); }
						else if(jValue is JArray) { chHaveDataMap.Load(jValue as JArray); }
						break;
					case "iDataMap" : //유저 보유 아이템 데이터
						if(iDataMap == null) { iDataMap = new Data.ItemMap(); }
						if(jValue is JObject) { iDataMap.Load(jValue as JObject); }
						else if(jValue is JArray) { iDataMap.Load(jValue as JArray); }
						break;
					case "mDataMap" : //스테이지별 임무진행 데이터
						if(mDataMap == null) { mDataMap = new Data.UserMissionMap(); }
						if(jValue is JObject) { mDataMap.Load(jValue as JObject); }
						else if(jValue is JArray) { mDataMap.Load(jValue as JArray); }
						break;
					case "dDataMap" : //던전 클리어 데이터
						if(dDataMap == null) { dDataMap = new Data.UserDungeonMap(); }
						if(jValue is JObject) { dDataMap.Load(jValue as JObject); }
						else if(jValue is JArray) { dDataMap.Load(jValue as JArray); }
						break;
					case "mqDataMap" : //마스터/특별임무별 퀘스트 수행자료
						if(mqDataMap == null) { mqDataMap = new Data.MissionQuestMap(); }
						if(jValue is JObject) { mqDataMap.Load(jValue as JObject); }
						else if(jValue is JArray) { mqDataMap.Load(jValue as JArray); }
						break;
					case "fDataMap" : //친구 닉네임 목록
						if(fDataMap == null) { fDataMap = new Data.FriendDataMap(); }
						if(jValue is JObject) { fDataMap.Load(jValue as JObject); }
						else if(jValue is JArray) { fDataMap.Load(jValue as JArray); }
						break;
					case "frDataMap" : //친구 닉네임 목록 (나를 친구 추가한 사람들)
						if(frDataMap == null) { frDataMap = new Data.FriendDataMap(); }
						if(jValue is JObject) { frDataMap.Load(jValue as JObject); }
						else if(jValue is JArray) { frDataMap.Load(jValue as JArray); }
						break;
					case "fwDataMap" : //친구 닉네임 목록 (친구 요청 온 사람들)
						if(fwDataMap == null) { fwDataMap = new Data.FriendDataMap(); }
						if(jValue is JObject) { fwDataMap.Load(jValue as JObject); }
						else if(jValue is JArray) { fwDataMap.Load(jValue as JArray); }
						break;
					case "udmData" : udmData = Data.DailyMission.Parse(jValue as JObject); break; //데일리 미션 수행여부
					case "ccDataMap" : //카드 수집 데이터
						if(ccDataMap == null) { ccDataMap = new Data.CardCollectionMap(); }
						if(jValue is JObject) { ccDataMap.Load(jValue as JObject); }
						else if(jValue is JArray) { ccDataMap.Load(jValue as JArray); }
						break;
					case "cccDataMap" : //카드 수집 보상 데이터
						if(cccDataMap == null) { cccDataMap = new Data.CardCollectionRewardMap(); }
						if(jValue is JObject) { cccDataMap.Load(jValue as JObject); }
						else if(jValue is JArray) { cccDataMap.Load(jValue as JArray); }
						break;
					case "tcDataMap" : //PvP 익명 카드 덱
						if(tcDataMap == null) { tcDataMap = new Data.CardMap(); }
						if(jValue is JObject) { tcDataMap.Load(jValue as JObject); }
						else if(jValue is JArray) { tcDataMap.Load(jValue as JArray); }
						break;
					case "umDataMap" : //메일 수신함
						if(umDataMap == null) { umDataMap = new Data.Mail2Map(); }
						if(jValue is JObject) { umDataMap.Load(jValue as JObject); }
						else if(jValue is JArray) { umDataMap.Load(jValue as JArray); }
						break;
					case "uaData" : uaData = Data.Achieve.Parse(jValue as JObject); break; //업적진행 데이터
					case "uacDataMap" : //레어업적별 달성확인
						if(uacDataMap == null) { uacDataMap = new Data.AchieveCompleteMap(); }
						if(jValue is JObject) { uacDataMap.Load(jValue as JObject); }
						else if(jValue is JArray) { uacDataMap.Load(jValue as JArray); }
						break;
					case "utData" : utData = Data.Tutorial.Parse(jValue as JObject); break; //튜토리얼 데이터
					case "gData" : gData = Data.Guild.Parse(jValue as JObject); break; //길드
					case "ugData" : ugData = Data.Gacha.Parse(jValue as JObject); break; //미니가챠 주사위 데이터
					case "ucData" : ucData = Data.UserConfig.Parse(jValue as JObject); break; //유저 기타 설정 정보
					// Read with ToBoolean; ToJObject writes it back as the string Y or N.
					case "is_coupon" : is_coupon = JsonClassUtil.ToBoolean(jValue); break; //쿠폰 발급 가능여부
					case "apData" : apData = Data.Arena.ArenaParty.Parse(jValue as JObject); break; //아레나 상대 파티정보(업데이트 불필요)
					case "arData" : arData = Data.Arena.ArenaRecord.Parse(jValue as JObject); break;
					case "uidData" : uidData = Data.UserInfiniteDungeon.Parse(jValue as JObject); break; //무한의 탑 진행 데이터
					case "guData" : guData = Data.GuildUser.Parse(jValue as JObject); break; //길드원 전용데이터(업데이트 불필요)
					case "ilbsn" : ilbsn = JsonClassUtil.ToInteger(jValue); break;
					case "login_month_cnt" : login_month_cnt = JsonClassUtil.ToInteger(jValue); break; //이달의 출석 횟수
					case "idgsn" : idgsn = JsonClassUtil.ToInteger(jValue); break; // ListGuideScenarioTypeDef.PSIL_GUIDE_SCENARIO_INGAME 진행여부
					// Unlike the other int keys, this one is converted with ToTimestamp.
					case "idgsn_duetime" : idgsn_duetime = JsonClassUtil.ToTimestamp(jValue); break; // 인게임가이드시나리오 만료일
					case "gjuDataMap" : //길드신청 유저 목록
						if(gjuDataMap == null) { gjuDataMap = new Data.GuildJoinUserMap(); }
						if(jValue is JObject) { gjuDataMap.Load(jValue as JObject); }
						else if(jValue is JArray) { gjuDataMap.Load(jValue as JArray); }
						break;
					case "upsDataMap" : //공략집 아이템 구매 데이터
						if(upsDataMap == null) { upsDataMap = new Data.UserPSItemMap(); }
						if(jValue is JObject) { upsDataMap.Load(jValue as JObject); }
						else if(jValue is JArray) { upsDataMap.Load(jValue as JArray); }
						break;
					case "use_select_server" : use_select_server = JsonClassUtil.ToBoolean(jValue); break; //서버 선택 플래그
					case "use_log_file" : use_log_file = JsonClassUtil.ToBoolean(jValue); break; //진단 파일 전송 플래그
					case "ucmDataMap" : //교환 훈장 데이터
						if(ucmDataMap == null) { ucmDataMap = new Data.UserChangeMedalMap(); }
						if(jValue is JObject) { ucmDataMap.Load(jValue as JObject); }
						else if(jValue is JArray) { ucmDataMap.Load(jValue as JArray); }
						break;
					case "uesDataMap" :
						if(uesDataMap == null) { uesDataMap = new Data.UserESItemMap(); }
						if(jValue is JObject) { uesDataMap.Load(jValue as JObject); }
						else if(jValue is JArray) { uesDataMap.Load(jValue as JArray); }
						break;
					}
				}
			}
			// Reaching the end returns true even when no key matched; Load of {} changes nothing
			// and still reports success.
			return true;
		}

		/// <summary>
		/// Formatting.None gives compact JSON on one line with no indentation.
		/// </summary>
		public string Store() {
			return Store(Formatting.None);
		}

		/// <summary>
		/// Returns null whenever ToJObject returns null, so callers must check for null before
		/// using the text.
		/// </summary>
		public string Store(Formatting formatting) {
			string retStr = null;
			var json = ToJObject();
			// A null from ToJObject passes through as a null string.
			if (json != null) { retStr = json.ToString(formatting); }
			return retStr;
		}

		/// <summary>
		/// Calls ToJObject/ToJArray on every child; a null child is written as JSON null. If building
		/// otherwise fails, the exception is caught and the whole result is null, not a partial object.
		/// </summary>
		public JObject ToJObject() {
			JObject json = null;
			try{
				// Keys are added in a fixed order, so Store always lists them the same way, and
				// each key appears once.
				json = new JObject();
				// Int properties are read through their wrappers, so the JSON holds the plain
				// values.
				json.Add("msgCode", msgCode); //서버응답코드
				json.Add("msgStr", msgStr); //서버응답메시지
				json.Add("usn", usn); //일련번호
				json.Add("ts", ts); //타임스탬프
				json.Add("k", k); //세션키
				json.Add("is_tlogin", is_tlogin); //로그인 리워드순번
				json.Add("idmsn", idmsn); //디폴트임무순번(튜토리얼)
				json.Add("idmsn_cnt", idmsn_cnt); //디폴트임무카운팅(튜토리얼)
				json.Add("idmsn_is_clear", idmsn_is_clear); //디폴트임무(튜토리얼) 최종여부
				// Each child is added as its own ToJObject (a record) or ToJArray (a map), so each
				// nested object stays a nested object or array in the output.
				json.Add("uData", uData != null ? uData.ToJObject() : null); //유저 데이터
				// Maps always go out as arrays through ToJArray, even when they were loaded from
				// object form.
				json.Add("cDataMap", cDataMap != null ? cDataMap.ToJArray() : null); //캐릭터별 카드 레벨 데이터
				json.Add("chDataMap", chDataMap != null ? chDataMap.ToJArray() : null); //유저 캐릭터 데이터
				json.Add("chSlotDataMap", chSlotDataMap != null ? chSlotDataMap.ToJArray() : null); //캐릭터별 카드 슬롯 데이터
				json.Add("chHaveDataMap", chHaveDataMap != null ? chHaveDataMap.ToJArray() : null); //카드 수집 캐릭터별 소지 카드
				json.Add("iDataMap", iDataMap != null ? iDataMap.ToJArray() : null); //유저 보유 아이템 데이터
				json.Add("mDataMap", mDataMap != null ? mDataMap.ToJArray() : null); //스테이지별 임무진행 데이터
				json.Add("dDataMap", dDataMap != null ? dDataMap.ToJArray() : null); //던전 클리어 데이터
				json.Add("mqDataMap", mqDataMap != null ? mqDataMap.ToJArray() : null); //마스터/특별임무별 퀘스트 수행자료
				json.Add("fDataMap", fDataMap != null ? fDataMap.ToJArray() : null); //친구 닉네임 목록
				json.Add("frDataMap", frDataMap != null ? frDataMap.ToJArray() : null); //친구 닉네임 목록 (나를 친구 추가한 사람들)
				json.Add("fwDataMap", fwDataMap != null ? fwDataMap.ToJArray() : null); //친구 닉네임 목록 (친구 요청 온 사람들)
				json.Add("udmData", udmData != null ? udmData.ToJObject() : null); //데일리 미션 수행여부
				json.Add("ccDataMap", ccDataMap != null ? ccDataMap.ToJArray() : null); //카드 수집 데이터
				json.Add("cccDataMap", cccDataMap != null ? cccDataMap.ToJArray() : null); //카드 수집 보상 데이터
				json.Add("tcDataMap", tcDataMap != null ? tcDataMap.ToJArray() : null); //PvP 익명 카드 덱
				json.Add("umDataMap", umDataMap != null ? umDataMap.ToJArray() : null); //메일 수신함
				json.Add("uaData", uaData != null ? uaData.ToJObject() : null); //업적진행 데이터
				json.Add("uacDataMap", uacDataMap != null ? uacDataMap.ToJArray() : null); //레어업적별 달성확인
				json.Add("utData", utData != null ? utData.ToJObject() : null); //튜토리얼 데이터
				json.Add("gData", gData != null ? gData.ToJObject() : null); //길드
				json.Add("ugData", ugData != null ? ugData.ToJObject() : null); //미니가챠 주사위 데이터
				json.Add("ucData", ucData != null ? ucData.ToJObject() : null); //유저 기타 설정 정보
				// Booleans become the strings Y and N, not JSON true or false.
				json.Add("is_coupon", is_coupon ? "Y" : "N"); //쿠폰 발급 가능여부
				json.Add("apData", apData != null ? apData.ToJObject() : null); //아레나 상대 파티정보(업데이트 불필요)
				json.Add("arData", arData != null ? arData.ToJObject() : null);
				json.Add("uidData", uidData != null ? uidData.ToJObject() : null); //무한의 탑 진행 데이터
				json.Add("guData", guData != null ? guData.ToJObject() : null); //길드원 전용데이터(업데이트 불필요)
				json.Add("ilbsn", ilbsn);
				json.Add("login_month_cnt", login_month_cnt); //이달의 출석 횟수
				json.Add("idgsn", idgsn); // ListGuideScenarioTypeDef.PSIL_GUIDE_SCENARIO_INGAME 진행여부
				// Written as the stored int, with no conversion back through ToTimestamp.
				json.Add("idgsn_duetime", idgsn_duetime); // 인게임가이드시나리오 만료일
				json.Add("gjuDataMap", gjuDataMap != null ? gjuDataMap.ToJArray() : null); //길드신청 유저 목록
				json.Add("upsDataMap", upsDataMap != null ? upsDataMap.ToJArray() : null); //공략집 아이템 구매 데이터
				// Same Y/N encoding as is_coupon, applied to both of these flags.
				json.Add("use_select_server", use_select_server ? "Y" : "N"); //서버 선택 플래그
				json.Add("use_log_file", use_log_file ? "Y" : "N"); //진단 파일 전송 플래그
				json.Add("ucmDataMap", ucmDataMap != null ? ucmDataMap.ToJArray() : null); //교환 훈장 데이터
				json.Add("uesDataMap", uesDataMap != null ? uesDataMap.ToJArray() : null);
			}
			catch { return null; }
			// Reached only when every Add succeeded; any exception has already returned null
			// instead.
			return json;
		}
		#endregion

		#region Comparer
		//==================================================================================================
		public bool CopyFrom(object value) {
			// Only another AnsLogin is accepted. Any other type, including null, returns false and
			// changes nothing.
			if(value is AnsLogin) { return CopyFrom((AnsLogin)value); }
			return false;
		}

		/// <summary>
		/// Copies every field from value into this instance and returns true. A null source returns
		/// false and changes nothing.
		/// </summary>
		public bool CopyFrom(AnsLogin value) {
			if(value == null) { return false; }

			// Wrapped ints and bools are copied by value through their properties, and strings
			// take the source's reference.
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			usn = value.usn;
			ts = value.ts;
			k = value.k;
			is_tlogin = value.is_tlogin;
			idmsn = value.idmsn;
			idmsn_cnt = value.idmsn_cnt;
			idmsn_is_clear = value.idmsn_is_clear;
			// If this field already holds an object, the source's child is copied into it through
			// IJsonClass.CopyFrom, so this instance keeps its own object. If the field is null, it
			// takes the source's reference, so both messages then share that child and later
			// changes to it show in both.
			if(uData is IJsonClass) {
				if(uData == null) { uData = new Data.User(); }
				((IJsonClass)uData).CopyFrom(value.uData);
			} else { uData = value.uData; }
			// Maps follow the same rule as records: the source is copied into an existing map, and
			// the reference is shared when this side had none.
			if(cDataMap is IJsonClass) {
				if(cDataMap == null) { cDataMap = new Data.CardMap(); }
				(cDataMap as IJsonClass).CopyFrom(value.cDataMap);
			} else { cDataMap = value.cDataMap; }
			if(chDataMap is IJsonClass) {
				if(chDataMap == null) { chDataMap = new Data.CharacterMap(); }
				(chDataMap as IJsonClass).CopyFrom(value.chDataMap);
			} else { chDataMap = value.chDataMap; }
			if(chSlotDataMap is IJsonClass) {
				if(chSlotDataMap == null) { chSlotDataMap = new Data.CharCardSlotMap(); }
				(chSlotDataMap as IJsonClass).CopyFrom(value.chSlotDataMap);
			} else { chSlotDataMap = value.chSlotDataMap; }
			if(chHaveDataMap is IJsonClass) {
				if(chHaveDataMap == null) { chHaveDataMap = new Data.CharHaveMap(); }
				(chHaveDataMap as IJsonClass).CopyFrom(value.chHaveDataMap);
			} else { chHaveDataMap = value.chHaveDataMap; }
			if(iDataMap is IJsonClass) {
				if(iDataMap == null) { iDataMap = new Data.ItemMap(); }
				(iDataMap as IJsonClass).CopyFrom(value.iDataMap);
			} else { iDataMap = value.iDataMap; }
			if(mDataMap is IJsonClass) {
				if(mDataMap == null) { mDataMap = new Data.UserMissionMap(); }
				(mDataMap as IJsonClass).CopyFrom(value.mDataMap);
			} else { mDataMap = value.mDataMap; }
			if(dDataMap is IJsonClass) {
				if(dDataMap == null) { dDataMap = new Data.UserDungeonMap(); }
				(dDataMap as IJsonClass).CopyFrom(value.dDataMap);
			} else { dDataMap = value.dDataMap; }
			if(mqDataMap is IJsonClass) {
				if(mqDataMap == null) { mqDataMap = new Data.MissionQuestMap(); }
				(mqDataMap as IJsonClass).CopyFrom(value.mqDataMap);
			} else { mqDataMap = value.mqDataMap; }
			if(fDataMap is IJsonClass) {
				if(fDataMap == null) { fDataMap = new Data.FriendDataMap(); }
				(fDataMap as IJsonClass).CopyFrom(value.fDataMap);
			} else { fDataMap = value.fDataMap; }
			if(frDataMap is IJsonClass) {
				if(frDataMap == null) { frDataMap = new Data.FriendDataMap(); }
				(frDataMap as IJsonClass).CopyFrom(value.frDataMap);
			} else { frDataMap = value.frDataMap; }
			if(fwDataMap is IJsonClass) {
				if(fwDataMap == null) { fwDataMap = new Data.FriendDataMap(); }
				(fwDataMap as IJsonClass).CopyFrom(value.fwDataMap);
			} else { fwDataMap = value.fwDataMap; }
			if(udmData is IJsonClass) {
				if(udmData == null) { udmData = new Data.DailyMission(); }
				((IJsonClass)udmData).CopyFrom(value.udmData);
			} else { udmData = value.udmData; }
			if(ccDataMap is IJsonClass) {
				if(ccDataMap == null) { ccDataMap = new Data.CardCollectionMap(); }
				(ccDataMap as IJsonClass).CopyFrom(value.ccDataMap);
			} else { ccDataMap = value.ccDataMap; }
			if(cccDataMap is IJsonClass) {
				if(cccDataMap == null) { cccDataMap = new Data.CardCollectionRewardMap(); }
				(cccDataMap as IJsonClass).CopyFrom(value.cccDataMap);
			} else { cccDataMap = value.cccDataMap; }
			if(tcDataMap is IJsonClass) {
				if(tcDataMap == null) { tcDataMap = new Data.CardMap(); }
				(tcDataMap as IJsonClass).CopyFrom(value.tcDataMap);
			} else { tcDataMap = value.tcDataMap; }
			if(umDataMap is IJsonClass) {
				if(umDataMap == null) { umDataMap = new Data.Mail2Map(); }
				(umDataMap as IJsonClass).CopyFrom(value.umDataMap);
			} else { umDataMap = value.umDataMap; }
			if(uaData is IJsonClass) {
				if(uaData == null) { uaData = new Data.Achieve(); }
				((IJsonClass)uaData).CopyFrom(value.uaData);
			} else { uaData = value.uaData; }
			if(uacDataMap is IJsonClass) {
				if(uacDataMap == null) { uacDataMap = new Data.AchieveCompleteMap(); }
				(uacDataMap as IJsonClass).CopyFrom(value.uacDataMap);
			} else { uacDataMap = value.uacDataMap; }
			if(utData is IJsonClass) {
				if(utData == null) { utData = new Data.Tutorial(); }
				((IJsonClass)utData).CopyFrom(value.utData);
			} else { utData = value.utData; }
			if(gData is IJsonClass) {
				if(gData == null) { gData = new Data.Guild(); }
				((IJsonClass)gData).CopyFrom(value.gData);
			} else { gData = value.gData; }
			if(ugData is IJsonClass) {
				if(ugData == null) { ugData = new Data.Gacha(); }
				((IJsonClass)ugData).CopyFrom(value.ugData);
			} else { ugData = value.ugData; }
			if(ucData is IJsonClass) {
				if(ucData == null) { ucData = new Data.UserConfig(); }
				((IJsonClass)ucData).CopyFrom(value.ucData);
			} else { ucData = value.ucData; }
			// Copied as a plain value through the SecureBool property.
			is_coupon = value.is_coupon;
			if(apData is IJsonClass) {
				if(apData == null) { apData = new Data.Arena.ArenaParty(); }
				((IJsonClass)apData).CopyFrom(value.apData);
			} else { apData = value.apData; }
			if(arData is IJsonClass) {
				if(arData == null) { arData = new Data.Arena.ArenaRecord(); }
				((IJsonClass)arData).CopyFrom(value.arData);
			} else { arData = value.arData; }
			if(uidData is IJsonClass) {
				if(uidData == null) { uidData = new Data.UserInfiniteDungeon(); }
				((IJsonClass)uidData).CopyFrom(value.uidData);
			} else { uidData = value.uidData; }
			if(guData is IJsonClass) {
				if(guData == null) { guData = new Data.GuildUser(); }
				((IJsonClass)guData).CopyFrom(value.guData);
			} else { guData = value.guData; }
			// These four ints are copied by value, and idgsn_duetime takes the stored int as it
			// is.
			ilbsn = value.ilbsn;
			login_month_cnt = value.login_month_cnt;
			idgsn = value.idgsn;
			idgsn_duetime = value.idgsn_duetime;
			if(gjuDataMap is IJsonClass) {
				if(gjuDataMap == null) { gjuDataMap = new Data.GuildJoinUserMap(); }
				(gjuDataMap as IJsonClass).CopyFrom(value.gjuDataMap);
			} else { gjuDataMap = value.gjuDataMap; }
			if(upsDataMap is IJsonClass) {
				if(upsDataMap == null) { upsDataMap = new Data.UserPSItemMap(); }
				(upsDataMap as IJsonClass).CopyFrom(value.upsDataMap);
			} else { upsDataMap = value.upsDataMap; }
			// Both flags are copied as plain values through their properties.
			use_select_server = value.use_select_server;
			use_log_file = value.use_log_file;
			if(ucmDataMap is IJsonClass) {
				if(ucmDataMap == null) { ucmDataMap = new Data.UserChangeMedalMap(); }
				(ucmDataMap as IJsonClass).CopyFrom(value.ucmDataMap);
			} else { ucmDataMap = value.ucmDataMap; }
			if(uesDataMap is IJsonClass) {
				if(uesDataMap == null) { uesDataMap = new Data.UserESItemMap(); }
				(uesDataMap as IJsonClass).CopyFrom(value.uesDataMap);
			} else { uesDataMap = value.uesDataMap; }
			// Returns true once every field has been visited; the results of the nested CopyFrom
			// calls are not checked.
			return true;
		}
		#endregion
	}
}
