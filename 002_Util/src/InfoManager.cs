/*
 * Loads the game's data tables and the language script by comparing server versions with locally
 * cached files and downloading only what is missing. Start registers every table map under a name.
 * LoadInfoData sends those names to info.php. OnGetInfoVersionCoroutine loads each table whose
 * cached version exists and gathers the rest into a second request, which OnGetInfoCoroutine
 * caches and loads. Both paths end in OnLoadInfoData, which builds derived lookup dictionaries
 * from the raw maps, applies the language script and raises onLoadInfoData. Start must run before
 * LoadInfoData, because the request's name list comes from the registry Start fills.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Info;
using Msg;
using Newtonsoft.Json.Linq;
using Util;
using Battle;

/// <summary>
/// Other code reads the tables directly through the public fields. Fields prefixed m_ hold raw
/// tables that are reached only through a property or through a dictionary rebuilt from them in
/// OnLoadInfoData.
/// </summary>
public class InfoManager : ManagerBase<InfoManager>
{
	public const int IMSN_CASH = 1; 
	public const int IMSN_GOLD = 2;
	public const int IMSN_FP = 3;
	public const int IMSN_GBCOIN = 7; // 길드 보너스 코인
	public const int IMSN_SS = 9; // 슈퍼스톤

	/// <summary>
	/// Used with GetLangPath, so the script's cache path is lang/&lt;language&gt;/&lt;encoded file
	/// name&gt;, independent of m_infoType.
	/// </summary>
	public const string LANG_FILENAME = "script.txt";

	//info 
	public InfoGame infoGame = null;
	/// <summary>
	/// Raw game table, registered as "InfoGame"; after loading, infoGame is set to the last of its
	/// values, or null when the table is empty.
	/// </summary>
	InfoGameMap m_infoGameMap = new InfoGameMap();
	InfoBattleMap	m_infoBattleMap = new InfoBattleMap();
	/// <summary>
	/// Scans the battle seasons on each read and returns the first whose window contains the
	/// current server time, with both ends inclusive. With seasonStartTime 100 and seasonEndTime
	/// 200, now = 200 still matches. Overlapping seasons resolve to whichever the map enumerates
	/// first, and null is returned when no season is active.
	/// </summary>
	public InfoBattle infoBattle
	{	
		get 
		{
			InfoBattle ret = null;
			int now = TimeUtil.now;
			foreach( InfoBattle value in m_infoBattleMap.Values ) {
				if( value.seasonStartTime <= now && now <= value.seasonEndTime ) {
					ret = value;
					break;
				}
			}
			return ret;
		}
	}
	public InfoLanguageCatMap infoLanguageCatMap = new InfoLanguageCatMap();
	
	public InfoCharacterMap infoCharacterMap = new InfoCharacterMap();	
	public InfoCharacterLevelMap infoCharacterLevelMap = new InfoCharacterLevelMap();
	public InfoCharAniSfxMap infoCharAniSfxMap = new InfoCharAniSfxMap();
	public InfoHeroGroupMap infoHeroGroupMap = new InfoHeroGroupMap();//legacy
	public InfoHero2Map infoHeroMap = new InfoHero2Map();
	/// <summary>
	/// Derived index filled in OnLoadInfoData from infoHeroMap, keyed by ihgsn and then slot_num.
	/// </summary>
	public MultiKeyDictionary<int,int,InfoHero2> infoHeroMap2 = new MultiKeyDictionary<int, int, InfoHero2>();
	public InfoMoneyMap infoMoneyMap = new InfoMoneyMap();
	public InfoInventoryExpandMap infoInventoryExpandMap = new InfoInventoryExpandMap();
	/// <summary>
	/// Raw AI rows as loaded; OnLoadInfoData regroups them into infoMonsterAIMap by aigroup.
	/// </summary>
	InfoMonsterAIMap m_infoMonsterAIMap = new InfoMonsterAIMap();
	/// <summary>
	/// Derived grouping from aigroup to that group's rows keyed by imaisn. A missing group reads as
	/// null, which OnLoadInfoData relies on when it creates groups.
	/// </summary>
	public SafeDictionary<int, InfoMonsterAIMap> infoMonsterAIMap = new SafeDictionary<int, InfoMonsterAIMap>();
	public InfoCardMap infoCardMap = new InfoCardMap();
	public InfoCardLevelMap infoCardLevelMap = new InfoCardLevelMap();
	public InfoCardCollectionMap infoCardCollectionMap = new InfoCardCollectionMap();
	public InfoCardAwakeningMap infoCardAwakeningMap = new InfoCardAwakeningMap();
	public InfoCardAwakeningMaterialMap infoCardAwakeningMaterialMap = new InfoCardAwakeningMaterialMap();
	/// <summary>
	/// Still registered in Start, so it is requested and loaded like any other table despite the
	/// attribute.
	/// </summary>
	[System.Obsolete]
    public InfoCardMaxLevelMap infoCardMaxLevelMap = new InfoCardMaxLevelMap();
	[System.Obsolete]
	public InfoEvolutionExpenseMap infoEvolutionExpenseMap = new InfoEvolutionExpenseMap();
	public InfoGachaMap infoGachaMap = new InfoGachaMap();
	public InfoSkillMap infoSkillMap = new InfoSkillMap();
	public InfoSkillEffectMap infoSkillEffectMap = new InfoSkillEffectMap();
	public InfoSkillEffectTypeMap infoSkillEffectTypeMap = new InfoSkillEffectTypeMap();
	/// <summary>
	/// Raw resist rows. Only their resist_ratio values are copied into infoSkillEffectResMap, keyed
	/// by icsn and then isesn.
	/// </summary>
	InfoSkillEffectResMap m_infoSkillEffectResMap = new InfoSkillEffectResMap();
	public MultiKeyDictionary<int,SkillEffectType,int> infoSkillEffectResMap = new MultiKeyDictionary<int, SkillEffectType, int>();

	/// <summary>
	/// Derived index from a card's issn to the card, holding only cards whose issn also has an
	/// entry in infoSkillMap.
	/// </summary>
	public SafeDictionary<int, InfoCard> infoCardMapByISSN = new SafeDictionary<int, InfoCard>();

	/// <summary>
	/// Raw hero card slots, indexed twice in OnLoadInfoData: by ihsn and slot_num in
	/// infoHeroCardSlotMap, and by ihsn and skilltype in infoHeroCardSlotMap2.
	/// </summary>
	InfoHeroCardSlotMap m_infoHeroCardSlotMap = new InfoHeroCardSlotMap();
	public MultiKeyDictionary<int, int, InfoHeroCardSlot> infoHeroCardSlotMap = new MultiKeyDictionary<int, int,  InfoHeroCardSlot>();
	public MultiKeyDictionary<int, SkillType, InfoHeroCardSlot> infoHeroCardSlotMap2 = new MultiKeyDictionary<int, SkillType, InfoHeroCardSlot>();

	public InfoStrengthenExpenseMap infoStrengthenExpenseMap = new InfoStrengthenExpenseMap();
	public InfoCardGrowthGoldMap infoCardGrowthGoldMap = new InfoCardGrowthGoldMap();
	public InfoArenaMap infoArenaMap = new InfoArenaMap();
	public InfoArenaGradeMap infoArenaGradeMap = new InfoArenaGradeMap();
	public InfoArenaRankingRewardMap infoArenaRankingRewardMap = new InfoArenaRankingRewardMap();
	public InfoItemMap infoItemMap = new InfoItemMap();
	public InfoShopMap infoShopMap = new InfoShopMap();
	public InfoMedalShopMap infoMedalShopMap = new InfoMedalShopMap();
	public InfoChargeMap infoChargeMap = new InfoChargeMap();
	public InfoGoldChargeMap infoGoldChargeMap = new InfoGoldChargeMap();
	public InfoGuildGuardianMap infoGuildGuardianMap = new InfoGuildGuardianMap();
	public InfoGuildGuardianLevelMap infoGuardianLevelMap = new InfoGuildGuardianLevelMap();
	public InfoGuardianBattleMap infoGuardianBattleMap = new InfoGuardianBattleMap();
	public InfoGuildShopMap infoGuildShopMap = new InfoGuildShopMap();
	public InfoGuildNewsMap infoGuildNewsMap = new InfoGuildNewsMap();
	public InfoGuildLoginMap infoGuildLoginMap = new InfoGuildLoginMap();
	public InfoGuildBattleMap infoGuildBattleMap = new InfoGuildBattleMap();
	public InfoGuildBattleComboMap infoGuildBattleComboMap = new InfoGuildBattleComboMap();
	public InfoGuildBattleSeasonRewardMap infoGuildBattleSeasonRewardMap = new InfoGuildBattleSeasonRewardMap();
	public InfoGuildBattleRewardMap infoGuildBattleRewardMap = new InfoGuildBattleRewardMap();
	public InfoGuildBattleGuardianMap infoGuildBattleGuardianMap = new InfoGuildBattleGuardianMap();
	public InfoGuildSpiritDonateMap infoGuildSpiritDonateMap = new InfoGuildSpiritDonateMap();
	public InfoGuildGoldDonateMap infoGuildGoldDonateMap = new InfoGuildGoldDonateMap();
	public InfoGuildGuardianEvolMap infoGuildGuardianEvolMap = new InfoGuildGuardianEvolMap();
	public InfoGuildBattleEndScriptMap infoGuildBattleEndScriptMap = new InfoGuildBattleEndScriptMap();
	public InfoGuildBattleTicketMap infoGuildBattleTicketMap = new InfoGuildBattleTicketMap();
	public InfoGuildEmblemFlagMap infoGuildEmblemFlagMap = new InfoGuildEmblemFlagMap();
	public InfoGuildEmblemFlagColorMap infoGuildEmblemFlagColorMap = new InfoGuildEmblemFlagColorMap();
	public InfoGuildEmblemBGMap infoGuildEmblemBGMap = new InfoGuildEmblemBGMap();
	public InfoGuildEmblemBGColorMap infoGuildEmblemBGColorMap = new InfoGuildEmblemBGColorMap();
	public InfoGuildEmblemSymMap infoGuildEmblemSymMap = new InfoGuildEmblemSymMap();
	public InfoGuildEmblemSymColorMap infoGuildEmblemSymColorMap = new InfoGuildEmblemSymColorMap();
	public InfoChatChannelMap infoChatChannelMap = new InfoChatChannelMap();
	public InfoChatMsgMap infoChatMsgMap = new InfoChatMsgMap();
	public InfoChatNGWordMap infoChatNGWordMap = new InfoChatNGWordMap();
	/// <summary>
	/// Derived index over m_infoBattleVFXMap, keyed by group and then sn.
	/// </summary>
	public MultiKeyDictionary<int, int, InfoBattleVFX> infoBattleVFXMap = new MultiKeyDictionary<int, int, InfoBattleVFX>();
	InfoBattleVFXMap m_infoBattleVFXMap = new InfoBattleVFXMap();
	public InfoTreasurePkgCardMap infoTreasurePkgCardMap = new InfoTreasurePkgCardMap();
	public InfoNPCScriptMap infoNPCScriptMap = new InfoNPCScriptMap();
	public InfoNPCScriptDetailMap infoNPCScriptDetailMap = new InfoNPCScriptDetailMap();
	public InfoMissionQuestMap infoMissionQuestMap = new InfoMissionQuestMap();
	public InfoHeroSetEffectMap infoHeroSetEffectMap = new InfoHeroSetEffectMap();
	public InfoAchievementMap infoAchievementMap = new InfoAchievementMap();
	public InfoAchievementCategoryMap infoAchievementCategoryMap = new InfoAchievementCategoryMap();
	public InfoMailMap infoMailMap = new InfoMailMap();
	public InfoItemPackageMap infoItemPackageMap = new InfoItemPackageMap();
	public InfoItemPackageDetailMap infoItemPackageDetailMap = new InfoItemPackageDetailMap();
	InfoCharWeaponEffectMap m_infoCharWeaponEffectMap = new InfoCharWeaponEffectMap();
	/// <summary>
	/// Derived index over m_infoCharWeaponEffectMap, keyed by icsn and then deck_rank.
	/// </summary>
	public MultiKeyDictionary<int, int, InfoCharWeaponEffect> infoCharWeaponEffectMap = new MultiKeyDictionary<int, int, InfoCharWeaponEffect>();
	public InfoWeaponEffectMap infoWeaponEffectMap = new InfoWeaponEffectMap();
	


	public InfoDeckRankMap infoDeckRankMap = new InfoDeckRankMap();
	public InfoCharacterGrowthRateMap infoCharacterGrowthRateMap = new InfoCharacterGrowthRateMap();

	/// <summary>
	/// Registry from table name to map. The keys are the names sent to the server and matched
	/// against the names in its answers, and LoadInfoDataFromCache uses it to find the map to fill.
	/// </summary>
	Dictionary<string, IJsonClassMap> m_infoMapByName = new Dictionary<string, IJsonClassMap>();

	public InfoTipMap infoTipMap = new InfoTipMap();
	public InfoLoadingMap infoLoadingMap = new InfoLoadingMap();
	public InfoCardRecipeMap infoCardRecipeMap = new InfoCardRecipeMap();
	public InfoCardGrowthRateMap infoCardGrowthRateMap = new InfoCardGrowthRateMap();
	public InfoDailyMissionMap infoDailyMissionMap = new InfoDailyMissionMap();
	public InfoDailyMissionCompleteMap infoDailyMissionCompleteMap = new InfoDailyMissionCompleteMap();
	public InfoWeekBuffMap infoWeekBuffMap = new InfoWeekBuffMap();
	public InfoWeekBuffDetailMap infoWeekBuffDetailMap = new InfoWeekBuffDetailMap();
    public InfoCardMaxStrengthenMap infoCardMaxStrengthenMap = new InfoCardMaxStrengthenMap();
    public InfoCardStrengthenChanceMap infoCardStrengthenChanceMap = new InfoCardStrengthenChanceMap();
	public InfoCardStrengthenReqGoldMap infoCardStrengthenReqGoldMap = new InfoCardStrengthenReqGoldMap();
	public InfoCardEvolutionReqGoldMap infoCardEvolutionReqGoldMap = new InfoCardEvolutionReqGoldMap();

    // STORY_NEW_INFO
	public InfoMissionWorldMap infoMissionWorldMap = new InfoMissionWorldMap();
	public InfoMissionArea2Map infoMissionArea2Map = new InfoMissionArea2Map();
	/// <summary>
	/// Derived index of mission areas by imasn, filled after the mission loop in OnLoadInfoData.
	/// </summary>
	public SafeDictionary<int, InfoMissionArea2> infoMissionArea2Map_raw = new SafeDictionary<int, InfoMissionArea2>();
	InfoMission2Map m_infoMissionMap = new InfoMission2Map();
	public InfoMission2Map infoMissionMap_raw { get { return m_infoMissionMap; } }
	/// <summary>
	/// Missions keyed by world, area sort and mission sort. Missions with imsn of 10000 or more go
	/// under world 0, area 0.
	/// </summary>
	public MultiKeyDictionary<int, int, int, InfoMission2> infoMission2Map = new MultiKeyDictionary<int, int, int, InfoMission2>();
	public InfoMissionDetailMap infoMissionDetailMap = new InfoMissionDetailMap();
	/// <summary>
	/// Derived index of mission details by imdsn.
	/// </summary>
	public SafeDictionary<int, InfoMissionDetail> infoMissionDetailMap_raw = new SafeDictionary<int, InfoMissionDetail>();
	public InfoMissionMonsterMap infoMissionMonsterMap = new InfoMissionMonsterMap();
	public InfoMissionFirstRewardMap infoMissionFirstRewardMap = new InfoMissionFirstRewardMap();
	public InfoMissionRewardMap infoMissionRewardMap = new InfoMissionRewardMap();
	public InfoDungeon2Map infoDungeon2Map = new InfoDungeon2Map();
	public InfoDungeonRoom2Map infoDungeonRoom2Map = new InfoDungeonRoom2Map();
	public InfoDungeonRewardChest2Map infoDungeonRewardChest2Map = new InfoDungeonRewardChest2Map();
	public InfoChargeDKeyMap infoChargeDKeyMap = new InfoChargeDKeyMap();
	public InfoDungeonTimeTableMap infoDungeonTimeTableMap = new InfoDungeonTimeTableMap();
	// STORY
	public InfoTutorialMap infoTutorialMap = new InfoTutorialMap();
	public InfoTutorialStepMap infoTutorialStepMap = new InfoTutorialStepMap();
	public InfoNPCMap infoNPCMap = new InfoNPCMap();
	public InfoStoryMap infoStoryMap = new InfoStoryMap();
	public InfoStoryGroupMap infoStoryGroupMap = new InfoStoryGroupMap();
	public InfoStoryScriptMap infoStoryScriptMap = new InfoStoryScriptMap();
	public InfoStoryBattleMap infoStoryBattleMap = new InfoStoryBattleMap();
	public InfoStoryBattleDetailMap infoStoryBattleDetailMap = new InfoStoryBattleDetailMap();
	public InfoMenuMap infoMenuMap = new InfoMenuMap();
	public InfoInfiniteDungeonMap infoInfiniteDungeonMap = new InfoInfiniteDungeonMap();
	public InfoInfiniteDungeonPhaseMap infoInfiniteDungeonPhaseMap = new InfoInfiniteDungeonPhaseMap();
	public InfoInfiniteDungeonRankingMap infoInfiniteDungeonRankingMap = new InfoInfiniteDungeonRankingMap();
	public InfoRouletteMap infoRouletteMap = new InfoRouletteMap();
	public InfoRouletteDetailMap infoRouletteDetailMap = new InfoRouletteDetailMap();
	public InfoLoginBonusMap infoLoginBonusMap = new InfoLoginBonusMap();
	public InfoLoginBonusDetailMap infoLoginBonusDetailMap = new InfoLoginBonusDetailMap();
	/// <summary>
	/// Built in code on first access instead of from the server, then registered in Start under
	/// "InfoServerZone" like the downloaded tables.
	/// </summary>
	InfoServerZoneMap m_infoServerZoneMap = null;
	public InfoServerZoneMap infoServerZoneMap
	{
		get
		{
			// Created once. Each zone is stored under its GetPK1 key through the indexer, so two
			// zones with the same key would leave only the later one.
			if( m_infoServerZoneMap == null ) {
				InfoServerZone KR = new InfoServerZone( (int)MsgHandler.Zone.KOREA, 	"KR", 		9,	"kr.server.example/" );
				InfoServerZone JP = new InfoServerZone( (int)MsgHandler.Zone.JAPAN, 	"JP", 		9,	"jp.server.example/" );
				InfoServerZone CN = new InfoServerZone( (int)MsgHandler.Zone.CHINA,		"CN",		9,	"cn.server.example/" );
				InfoServerZone GL = new InfoServerZone( (int)MsgHandler.Zone.GLOBAL, 	"GL",		-8, 	"gl.server.example/" );


				m_infoServerZoneMap = new InfoServerZoneMap();
				m_infoServerZoneMap[KR.GetPK1()] = KR;
				m_infoServerZoneMap[JP.GetPK1()] = JP;
				m_infoServerZoneMap[CN.GetPK1()] = CN;
				m_infoServerZoneMap[GL.GetPK1()] = GL;
			}
			return m_infoServerZoneMap;
		}
	}
	InfoHTTPSRequestMap m_infoHTTPSRequestMap = null;
	/// <summary>
	/// Built lazily with two request entries added by Add, which runs only once because of the null
	/// check.
	/// </summary>
	public InfoHTTPSRequestMap infoHTTPSRequestMap
	{
		get 
		{
			if( m_infoHTTPSRequestMap == null ) {
				m_infoHTTPSRequestMap = new InfoHTTPSRequestMap();
				InfoHTTPSRequest infoHTTPSRequest = new InfoHTTPSRequest( "ReqGetInfo" );
				m_infoHTTPSRequestMap.Add(infoHTTPSRequest.GetPK1(), infoHTTPSRequest );
				
				infoHTTPSRequest = new InfoHTTPSRequest( "ReqGetInfoVersion" );
				m_infoHTTPSRequestMap.Add(infoHTTPSRequest.GetPK1(), infoHTTPSRequest );
			}
			return m_infoHTTPSRequestMap;			
		}
	}
	public InfoPopupShopMap infoPopupShopMap = new InfoPopupShopMap();
	public InfoPopupShopPackageMap infoPopupShopPackageMap = new InfoPopupShopPackageMap();
	public InfoPopupShopItemMap infoPopupShopItemMap = new InfoPopupShopItemMap();
	public InfoPopupShopChargeMap infoPopupShopChargeMap = new InfoPopupShopChargeMap();
	public InfoEventShopMap infoEventShopMap = new InfoEventShopMap();
	public InfoEventShopItemMap infoEventShopItemMap = new InfoEventShopItemMap();
	public InfoDynamicFontFixMap infoDynamicFontFixMap = new InfoDynamicFontFixMap();
	public InfoCreditMap infoCreditMap = new InfoCreditMap();
	public InfoCreditCardMap infoCreditCardMap = new InfoCreditCardMap();

	/// <summary>
	/// Defaults kept until a successful version answer. cafe_url is then always replaced, while the
	/// two store links are replaced only by non-empty values.
	/// </summary>
	public string cafe_url = "http://community.example/game";
	public string ios_url = "https://store.example/app/id0000000";
	public string android_url = "market://details?id=com.example.game";

	/// <summary>
	/// Set in the Inspector. A non-empty value adds a subfolder to every table cache path and is
	/// sent as the request type to the server.
	/// </summary>
	[SerializeField]
	string m_infoType = string.Empty;
	/// <summary>
	/// True only after a completed load whose error string was null or empty.
	/// </summary>
	public bool isInfoLoaded { get { return m_isInfoLoaded; } }
	bool m_isInfoLoaded = false;

	/// <summary>
	/// Progress callbacks receive the number of tables handled so far and the total count. They
	/// fire only when a coroutine yields a frame, so not every count is reported.
	/// </summary>
	public System.Action<int, int> onProgressCheckInfoVersion;
	public System.Action<int, int> onProgressUpdateInfoData;
	public System.Action<string, string> onLoadInfoData;
	/// <summary>
	/// Language script state stored by OnLoadLangData and handed to Localization only at the end of
	/// OnLoadInfoData.
	/// </summary>
	int m_lang_version;
	string m_lang_str = string.Empty;
	string m_lang = string.Empty;

	/// <summary>
	/// Fills the name registry. LoadInfoData builds its request from these keys, so any table
	/// missing here is never requested, cached or loaded.
	/// </summary>
	void Start()
	{
		RuntimeDebugger.Log("InfoPath : " + GetInfoPath(string.Empty, string.Empty));

		m_infoMapByName["InfoGame"] = m_infoGameMap;
		m_infoMapByName["InfoBattle"] = m_infoBattleMap;
		m_infoMapByName["InfoLanguageCat"] = infoLanguageCatMap;
		m_infoMapByName["InfoCharacter"] = infoCharacterMap;
		m_infoMapByName["InfoCharacterLevel"] = infoCharacterLevelMap;
		m_infoMapByName["InfoCharAniSfx"] = infoCharAniSfxMap;
		m_infoMapByName["InfoHeroGroup"] = infoHeroGroupMap;
		m_infoMapByName["InfoHero2"] = infoHeroMap;
		m_infoMapByName["InfoMoney"] = infoMoneyMap;
		m_infoMapByName["InfoInventoryExpand"] = infoInventoryExpandMap;
		m_infoMapByName["InfoMonsterAI"] = m_infoMonsterAIMap;
		m_infoMapByName["InfoCard"] = infoCardMap;
		m_infoMapByName["InfoCardLevel"] = infoCardLevelMap;
        m_infoMapByName["InfoCardCollection"] = infoCardCollectionMap;
		m_infoMapByName["InfoEvolutionExpense"] = infoEvolutionExpenseMap;
		m_infoMapByName["InfoCardMaxLevel"] = infoCardMaxLevelMap;
		m_infoMapByName["InfoCardAwakening"] = infoCardAwakeningMap;
		m_infoMapByName["InfoCardAwakeningMaterial"] = infoCardAwakeningMaterialMap;
		m_infoMapByName["InfoGacha"] = infoGachaMap;
		m_infoMapByName["InfoSkill"] = infoSkillMap;
		m_infoMapByName["InfoSkillEffect"] = infoSkillEffectMap;
		m_infoMapByName["InfoSkillEffectType"] = infoSkillEffectTypeMap;
		m_infoMapByName["InfoSkillEffectRes"] = m_infoSkillEffectResMap;
		m_infoMapByName["InfoHeroCardSlot"] = m_infoHeroCardSlotMap;
		m_infoMapByName["InfoStrengthenExpense"] = infoStrengthenExpenseMap;
		m_infoMapByName["InfoCardGrowthGold"] = infoCardGrowthGoldMap;
		m_infoMapByName["InfoArena"] = infoArenaMap;
		m_infoMapByName["InfoArenaGrade"] = infoArenaGradeMap;
		m_infoMapByName["InfoArenaRankingReward"] = infoArenaRankingRewardMap;
		m_infoMapByName["InfoItem"] = infoItemMap;
		m_infoMapByName["InfoShop"] = infoShopMap;
		m_infoMapByName["InfoMedalShop"] = infoMedalShopMap;
		m_infoMapByName["InfoCharge"] = infoChargeMap;
		m_infoMapByName["InfoGoldCharge"] = infoGoldChargeMap;
		m_infoMapByName["InfoGuildGuardian"] = infoGuildGuardianMap;
		m_infoMapByName["InfoGuildGuardianLevel"] = infoGuardianLevelMap;
		m_infoMapByName["InfoGuardianBattle"] = infoGuardianBattleMap;
		m_infoMapByName["InfoGuildShop"] = infoGuildShopMap;
		m_infoMapByName["InfoGuildNews"] = infoGuildNewsMap;
		m_infoMapByName["InfoGuildLogin"] = infoGuildLoginMap;
		m_infoMapByName["InfoGuildBattle"] = infoGuildBattleMap;
		m_infoMapByName["InfoGuildBattleCombo"] = infoGuildBattleComboMap;
		m_infoMapByName["InfoGuildBattleSeasonReward"] = infoGuildBattleSeasonRewardMap;
		m_infoMapByName["InfoGuildBattleReward"] = infoGuildBattleRewardMap;
		m_infoMapByName["InfoGuildBattleGuardian"] = infoGuildBattleGuardianMap;
		m_infoMapByName["InfoGuildSpiritDonate"] = infoGuildSpiritDonateMap;
		m_infoMapByName["InfoGuildGoldDonate"] = infoGuildGoldDonateMap;
		m_infoMapByName["InfoGuildGuardianEvol"] = infoGuildGuardianEvolMap;
		m_infoMapByName["InfoGuildBattleEndScript"] = infoGuildBattleEndScriptMap;
		m_infoMapByName["InfoGuildBattleTicket"] = infoGuildBattleTicketMap;
		m_infoMapByName["InfoGuildEmblemFlag"] = infoGuildEmblemFlagMap;
		m_infoMapByName["InfoGuildEmblemFlagColor"] = infoGuildEmblemFlagColorMap;
		m_infoMapByName["InfoGuildEmblemBG"] = infoGuildEmblemBGMap;
		m_infoMapByName["InfoGuildEmblemBGColor"] = infoGuildEmblemBGColorMap;
		m_infoMapByName["InfoGuildEmblemSym"] = infoGuildEmblemSymMap;
		m_infoMapByName["InfoGuildEmblemSymColor"] = infoGuildEmblemSymColorMap;
		m_infoMapByName["InfoChatChannel"] = infoChatChannelMap;
		m_infoMapByName["InfoChatMsg"] = infoChatMsgMap;
		m_infoMapByName["InfoChatNGWord"] = infoChatNGWordMap;
		m_infoMapByName["InfoBattleVFX"] = m_infoBattleVFXMap;
		m_infoMapByName["InfoAchievement"] = infoAchievementMap;
		m_infoMapByName["InfoAchievementCategory"] = infoAchievementCategoryMap;
		m_infoMapByName["InfoMail"] = infoMailMap;
		m_infoMapByName["InfoTreasurePkgCard"] = infoTreasurePkgCardMap;
		m_infoMapByName["InfoNPCScript"] = infoNPCScriptMap;
		m_infoMapByName["InfoNPCScriptDetail"] = infoNPCScriptDetailMap;
		m_infoMapByName["InfoMissionQuest"] = infoMissionQuestMap;
		m_infoMapByName["InfoHeroSetEffect"] = infoHeroSetEffectMap;
		m_infoMapByName["InfoItemPackage"] = infoItemPackageMap;
		m_infoMapByName["InfoItemPackageDetail"] = infoItemPackageDetailMap;
		m_infoMapByName["InfoCharWeaponEffect"] = m_infoCharWeaponEffectMap;
		m_infoMapByName["InfoWeaponEffect"] = infoWeaponEffectMap;
		m_infoMapByName["InfoDeckRank"] = infoDeckRankMap;
		m_infoMapByName["InfoCharacterGrowthRate"] = infoCharacterGrowthRateMap;
		m_infoMapByName["InfoTip"] = infoTipMap;
		m_infoMapByName["InfoLoading"] = infoLoadingMap;
		m_infoMapByName["InfoCardRecipe"] = infoCardRecipeMap;
		m_infoMapByName["InfoCardGrowthRate"] = infoCardGrowthRateMap;
		m_infoMapByName["InfoDailyMission"] = infoDailyMissionMap;
		m_infoMapByName["InfoDailyMissionComplete"] = infoDailyMissionCompleteMap;
		m_infoMapByName["InfoWeekBuff"] = infoWeekBuffMap;
		m_infoMapByName["InfoWeekBuffDetail"] = infoWeekBuffDetailMap;
		m_infoMapByName["InfoCardMaxStrengthen"] = infoCardMaxStrengthenMap;
		m_infoMapByName["InfoCardStrengthenChance"] = infoCardStrengthenChanceMap;
		m_infoMapByName["InfoCardStrengthenReqGold"] = infoCardStrengthenReqGoldMap;
		m_infoMapByName["InfoCardEvolutionReqGold"] = infoCardEvolutionReqGoldMap;
		
		m_infoMapByName["InfoMissionWorld"] = infoMissionWorldMap;
		m_infoMapByName["InfoMissionArea2"] = infoMissionArea2Map;
		m_infoMapByName["InfoMission2"] = m_infoMissionMap;
		m_infoMapByName["InfoMissionDetail"] = infoMissionDetailMap;
		m_infoMapByName["InfoMissionMonster"] = infoMissionMonsterMap;
		m_infoMapByName["InfoMissionFirstReward"] = infoMissionFirstRewardMap;
		m_infoMapByName["InfoMissionReward"] = infoMissionRewardMap;
		m_infoMapByName["InfoDungeon2"] = infoDungeon2Map;
		m_infoMapByName["InfoDungeonRoom2"] = infoDungeonRoom2Map;
		m_infoMapByName["InfoDungeonRewardChest2"] = infoDungeonRewardChest2Map;
		m_infoMapByName["InfoChargeDKey"] = infoChargeDKeyMap;
		m_infoMapByName["InfoDungeonTimeTable"] = infoDungeonTimeTableMap;
		m_infoMapByName["InfoTutorial"] = infoTutorialMap;
		m_infoMapByName["InfoTutorialStep"] = infoTutorialStepMap;
		m_infoMapByName["InfoNPC"] = infoNPCMap;
		m_infoMapByName["InfoStory"] = infoStoryMap;
		m_infoMapByName["InfoStoryGroup"] = infoStoryGroupMap;
		m_infoMapByName["InfoStoryScript"] = infoStoryScriptMap;
		m_infoMapByName["InfoStoryBattle"] = infoStoryBattleMap;
		m_infoMapByName["InfoStoryBattleDetail"] = infoStoryBattleDetailMap;
		m_infoMapByName["InfoMenu"] = infoMenuMap;
		m_infoMapByName["InfoInfiniteDungeon"] = infoInfiniteDungeonMap;
		m_infoMapByName["InfoInfiniteDungeonPhase"] = infoInfiniteDungeonPhaseMap;
		m_infoMapByName["InfoInfiniteDungeonRanking"] = infoInfiniteDungeonRankingMap;
		m_infoMapByName["InfoRoulette"] = infoRouletteMap;
		m_infoMapByName["InfoRouletteDetail"] = infoRouletteDetailMap;
		m_infoMapByName["InfoLoginBonus"] = infoLoginBonusMap;
		m_infoMapByName["InfoLoginBonusDetail"] = infoLoginBonusDetailMap;
		// Reading the property here builds the zone and request maps before registration, so these
		// entries never hold null.
		m_infoMapByName["InfoServerZone"] = infoServerZoneMap;
		m_infoMapByName["InfoHTTPSRequest"] = infoHTTPSRequestMap;
		m_infoMapByName["InfoPopupShop"] = infoPopupShopMap;
		m_infoMapByName["InfoPopupShopPackage"] = infoPopupShopPackageMap;
		m_infoMapByName["InfoPopupShopItem"] = infoPopupShopItemMap;
		m_infoMapByName["InfoPopupShopCharge"] = infoPopupShopChargeMap;
		m_infoMapByName["InfoDynamicFontFix"] = infoDynamicFontFixMap;
		m_infoMapByName["InfoCredit"] = infoCreditMap;
		m_infoMapByName["InfoCreditCard"] = infoCreditCardMap;
		m_infoMapByName["InfoEventShop"] = infoEventShopMap;		
		m_infoMapByName["InfoEventShopItem"] = infoEventShopItemMap;		
	}
	/// <summary>
	/// Builds the cache path of one table. The name is passed through ToBase64String before use as
	/// a file name. With m_infoType empty and lang "en" the result is info/en/&lt;encoded name&gt;;
	/// with m_infoType "test" it becomes info/test/en/&lt;encoded name&gt;.
	/// </summary>
	public string GetInfoPath(string infoName, string lang)
	{
		infoName = infoName.ToBase64String();
		string infoPath = null;
		if( string.IsNullOrEmpty( m_infoType ) ) {
			infoPath = string.Format( "info/{0}/{1}", lang, infoName );
		} else {
			infoPath = string.Format( "info/{0}/{1}/{2}", m_infoType, lang, infoName );
		}
		return infoPath;
	}
	/// <summary>
	/// Same layout as the other overload without the file name, giving only the language folder.
	/// </summary>
	public string GetInfoPath(string lang)
	{
		string infoPath = null;
		if( string.IsNullOrEmpty( m_infoType ) ) {
			infoPath = string.Format( "info/{0}", lang );
		} else {
			infoPath = string.Format( "info/{0}/{1}", m_infoType, lang );
		}
		return infoPath;
	}
	public string GetLangPath(string lang, string infoName)
	{
		infoName = infoName.ToBase64String();
		return string.Format( "lang/{0}/{1}", lang, infoName );
	}

	/// <summary>
	/// Only stores the script text, its language and version; nothing is applied until
	/// OnLoadInfoData passes the text to Localization.
	/// </summary>
	public void OnLoadLangData(string lang, string str, int version)
	{
		m_lang_str = str;
		m_lang_version = version;
		m_lang = lang;
	}

	public void LoadInfoData(System.Action<string, string> onLoadData)
	{
		LoadInfoData( onLoadData, null, null );
	}

	/// <summary>
	/// Starts a load. Only the version request is sent here, and the server's answer drives every
	/// later step.
	/// </summary>
	public void LoadInfoData( System.Action<string, string> onLoadData, System.Action<int, int> onProgressCheckVersion, System.Action<int, int> onProgressUpdateData )
	{
		ReqGetInfoVersion req = new ReqGetInfoVersion();
		req.type = m_infoType;
		req.is_install = "N";
		// The language sent here may be changed by the server; the answer's language is what later
		// paths and requests use.
		string language = gameManager.getLangCode(true);
		req.language = language;
		var infoNames = new JArray();
		// The request lists every registered table name, so the answer can cover all of them.
		foreach( var entry in m_infoMapByName ) {
			var infoName = entry.Key;
			infoNames.Add(infoName);
		}
		req.infoNames = infoNames;

		// Each handler is removed before being added, so repeated loads with the same handler
		// leave one subscription; a null handler leaves the delegate unchanged.
		onProgressCheckInfoVersion -= onProgressCheckVersion;
		onProgressCheckInfoVersion += onProgressCheckVersion;
		onProgressUpdateInfoData -= onProgressUpdateData;
		onProgressUpdateInfoData += onProgressUpdateData;

		onLoadInfoData -= onLoadData;
		onLoadInfoData += onLoadData;

		dataManager.Request("info.php", req, OnGetInfoVersion );
	}

	/// <summary>
	/// Runs the version handling as a coroutine so the loop can yield frames while it reads many
	/// cached files.
	/// </summary>
	void OnGetInfoVersion( string serverFile, ReqGetInfoVersion requestData, string answerData, string error )
	{
		StartCoroutine( OnGetInfoVersionCoroutine( serverFile, requestData, answerData, error ) );
	}
	/// <summary>
	/// Handles the version answer. Tables whose cached file matches the server version are loaded
	/// at once; the rest are gathered into one ReqGetInfo. When nothing is missing, loading
	/// completes without a second request.
	/// </summary>
	IEnumerator OnGetInfoVersionCoroutine( string serverFile, ReqGetInfoVersion requestData, string answerData, string error )
	{
		string msg = null;
		var ans = new AnsGetInfoVersion();
		ReqGetInfo reqGetInfo = null;
		ans.Load(answerData);
		// Success is decided by msgCode alone. On failure OnLoadInfoData still runs, with no
		// message, and rebuilds the indexes from whatever the maps already hold.
		if( ans.msgCode > 0 ) {
			// Applies the server-chosen language, CPI flag and server time before any table is
			// handled. The same ans.language is used for every cache path and for the second
			// request.
			gameManager.setLangCode(ans.language);
			gameManager.SetCPI(ans.is_cpi);
			
			TimeUtil.SetServerTime( ans.server_time, ans.server_time_zone );
			
			cafe_url = ans.cafe_url;
			if( ans.ios_url != string.Empty ) {
				ios_url = ans.ios_url;
			}
			if( ans.android_url != string.Empty ) {
				android_url = ans.android_url;
			}
			// Both flags are set only by the exact value "Y"; any other value turns them off.
			OpeningPopup.OpeningAvailable = ans.is_opening == "Y";
			OptionPopup.s_isCreditAvailable = ans.is_maker == "Y";

			float sTime = Time.realtimeSinceStartup;
			int infoVersionCheckCount = 0;
			int infoVersionCount = ans.infoVersions.Count;
			// check version
			foreach( var pair in ans.infoVersions ) {
				// Names are trimmed so they match the registry keys and produce the same cache
				// path as when the file was written.
				var infoName = pair.Key.Trim();
				var infoVersion = (int)pair.Value;
				var path = GetInfoPath(infoName, ans.language);
				// A cached file counts only for this exact version, so a newer server version
				// forces a download even when an older copy exists.
				if( FileManager.ExistsFile(path, infoVersion) ) {
					var count = LoadInfoDataFromCache( infoName, infoVersion, ans.language );
				} else {
					// The second request is created on the first stale table and shared by all
					// later ones. Its langVersion starts at 0 and is raised only by the script
					// check below.
					if( reqGetInfo == null ) {
						reqGetInfo = new ReqGetInfo();
						reqGetInfo.infoNames = new JArray();
						reqGetInfo.langVersion = 0;
						reqGetInfo.type = m_infoType;
					}
					reqGetInfo.infoNames.Add( infoName );
					// The version number is turned into a server date only for the warning text.
					var infoVersionTime = TimeUtil.GetServerDateTime(infoVersion);
					msg = string.Format( "{0} needs update to ver. {1}", infoName, infoVersionTime.ToString("yyyy.MM.dd HH:mm:ss") );
					RuntimeDebugger.LogWarning( msg );
				}

				infoVersionCheckCount++;
				var time = Time.realtimeSinceStartup;
				var dTime = time - sTime;
				// Yields a frame after more than 20 ms of real time since the last yield. With
				// fast cache hits many tables are handled per frame and the progress callback is
				// called only at those points.
				if( dTime > 0.02f ) { // 창이 바인딩된 상태에서 계속 업데이트했더니 창이 멈춘다.
					sTime = time;
					if( onProgressCheckInfoVersion != null ) {
						onProgressCheckInfoVersion(infoVersionCheckCount, infoVersionCount);
					}
					yield return ConstWaitForEndOfFrame;
				}
			}

			// check lang version
			var lang_path = GetLangPath( ans.language, LANG_FILENAME );
			// A langVersion of 0 or less skips the script. The text stored earlier, if any, is
			// then what Localization receives at the end.
			if( ans.langVersion > 0 ) {
				if( FileManager.ExistsFile( lang_path, ans.langVersion )	) {
					// The script is cached in compressed form and decompressed on every read.
					var langData = FileManager.GetFileText( lang_path, ans.langVersion );
					langData = GZipUtil.Decompress( langData );
					OnLoadLangData( ans.language, langData, ans.langVersion );
				}else {
					if( reqGetInfo == null ) {
						reqGetInfo = new ReqGetInfo();
					}
					// Setting 1 instead of 0 asks the server to include the script, whether or not
					// any table is also being requested.
					reqGetInfo.langVersion = 1;
					msg = string.Format( "[LANG]{0} needs update to ver. {1}", LANG_FILENAME, ans.langVersion );
					RuntimeDebugger.LogWarning(msg );
				}
			}

			if( reqGetInfo != null ) {
				reqGetInfo.language = ans.language;
				reqGetInfo.compress = true;
				// Compression is requested, matching the decompression applied when cached tables
				// are read.
				dataManager.Request( "info.php", reqGetInfo, OnGetInfo );
			} else {
				msg = "All info data caches are latest.";
				RuntimeDebugger.Log( msg );
				OnLoadInfoData( msg, error );
			}
		} else {
			OnLoadInfoData( null, error );
		}
	}

	/// <summary>
	/// Reads the cached file for this name and version, decompresses it and loads it into the
	/// registered map. It returns the map's entry count, or 0 with a warning when the name has no
	/// registered map.
	/// </summary>
	int LoadInfoDataFromCache(string infoName, int infoVersion, string lang)
	{
		int count = 0;
		IJsonClassMap infoMap;
		if( m_infoMapByName.TryGetValue( infoName, out infoMap ) ) {
			var path = GetInfoPath( infoName, lang );
			var data = FileManager.GetFileText( path, infoVersion );
			data = GZipUtil.Decompress(data);
			infoMap.Load( data );
			count = infoMap.Count;
		} else {
			RuntimeDebugger.LogWarning( string.Format( "{0}Map is not found!", infoName ) );
		}
		return count;		
	}

	void UpdateInspectorData()
	{
	}
		
	/// <summary>
	/// Like OnGetInfoVersion, runs the download handling as a coroutine so saving and parsing can
	/// yield frames.
	/// </summary>
	void OnGetInfo( string serverFile, ReqGetInfo requestData, string answerData, string error )
	{
		StartCoroutine( OnGetInfoCoroutine( serverFile, requestData, answerData, error ) );
	}
	/// <summary>
	/// Writes each downloaded table to the cache unless that version is already there, then loads
	/// it back through LoadInfoDataFromCache. The downloaded and cached paths therefore parse the
	/// same stored text.
	/// </summary>
	IEnumerator OnGetInfoCoroutine( string serverFile, ReqGetInfo requestData, string answerData, string error )
	{
		string msg = null;
		var ans = new AnsGetInfo();
		// When the answer fails to parse or is an error answer, no tables are loaded, but completion
		// is still reported with the error.
		if( ans.Load( answerData ) && ans.msgCode > 0 ) {
			float sTime = Time.realtimeSinceStartup;
			int infoLoadCount = 0;
			int infoNameCount = ans.infoData.Count;
			foreach( var pair in ans.infoData ) {
				var infoName = pair.Key;
				// The version is taken from the answer's version list under the same name as the
				// data entry, so it names the cache file the data is written to.
				var infoVersion = (int)ans.infoVersions[infoName];
				var path = GetInfoPath(infoName, requestData.language);
				if( FileManager.ExistsFile(path, infoVersion) == false ) {
					var infoValue = pair.Value;
					FileManager.SetFileText( path, infoVersion, infoValue.ToString() );
				}

				// These three names are written to the cache but never loaded into a map. The
				// progress count skips them, so it can end below the total.
				if( infoName == "Dungeon" || infoName == "DungeonRoom" || infoName == "DungeonReward" )
					continue;
				var count = LoadInfoDataFromCache( infoName, infoVersion, requestData.language );

				infoLoadCount++;
				var time = Time.realtimeSinceStartup;
				var dTime = time - sTime;
				if( dTime > 0.02f ) { // 창이 바인딩된 상태에서 계속 업데이트했더니 창이 멈춘다.
					sTime = time;
					if( onProgressUpdateInfoData != null ){
						onProgressUpdateInfoData(infoLoadCount, infoNameCount);
					}
					yield return ConstWaitForEndOfFrame;
				}
			}
			// The script path uses the language from the request, which was copied from the
			// version answer.
			var lang_path = GetLangPath( requestData.language, LANG_FILENAME );
			if( ans.langVersion > 0 ) {
				// The script is cached as downloaded and decompressed for use, like the tables, so a
				// later cache hit decompresses it the same way.
				if( FileManager.ExistsFile( lang_path, ans.langVersion ) == false ) {						
					var langData = ans.langDataStr;
					FileManager.SetFileText( lang_path, ans.langVersion, langData );
					langData = GZipUtil.Decompress( langData );
					OnLoadLangData( requestData.language, langData, ans.langVersion );
				}
			}
		}

		// msg is still null here; callers learn the outcome from error.
		OnLoadInfoData( msg, error );
	}

	/// <summary>
	/// Runs after both success and failure. It rebuilds every derived lookup from the raw maps,
	/// sets isInfoLoaded, applies the language script and finally raises onLoadInfoData. Entries
	/// are assigned by key, so a repeated load overwrites entries that have the same keys.
	/// </summary>
	void OnLoadInfoData( string msg, string error )
	{
		infoGame = m_infoGameMap.Values.LastOrDefault();

		foreach( var infoCard in infoCardMap.Values ) {
			// Cards whose issn has no entry in infoSkillMap are not indexed. When two cards share
			// an issn, the one enumerated last is kept.
			if( infoSkillMap[infoCard.issn] == null ) {
				continue;
			}
			infoCardMapByISSN[infoCard.issn] = infoCard;
		}

		foreach( var infoHero2 in infoHeroMap.Values ) {
			// Each hero entry is placed under its ihgsn and slot_num; a duplicate pair keeps the
			// later entry.
			infoHeroMap2[infoHero2.ihgsn][infoHero2.slot_num] = infoHero2;
		}

		foreach( var infoHeroCardSlot in m_infoHeroCardSlotMap.Values ) {
			if( infoHeroCardSlot == null ) {
				continue;
			}

			infoHeroCardSlotMap[infoHeroCardSlot.ihsn][infoHeroCardSlot.slot_num] = infoHeroCardSlot;
			infoHeroCardSlotMap2[infoHeroCardSlot.ihsn][infoHeroCardSlot.skilltype] = infoHeroCardSlot;
		}

		foreach( var infoBattleVFX in m_infoBattleVFXMap.Values ) {
			if( infoBattleVFX == null ) {
				continue;
			}
			infoBattleVFXMap[infoBattleVFX.group][infoBattleVFX.sn] = infoBattleVFX;
		}

        foreach (var infoCharWeaponEffect in m_infoCharWeaponEffectMap.Values)
        {
            if (infoCharWeaponEffect == null)
            {
                continue;
            }
            infoCharWeaponEffectMap[infoCharWeaponEffect.icsn][infoCharWeaponEffect.deck_rank] = infoCharWeaponEffect;
        }

		foreach( var infoMission in m_infoMissionMap.Values ) {
			if( infoMission == null ) {
				continue;
			}
			// Missions at 10000 or above skip the area lookup. For example, imsn 10003 with sort 2
			// is stored at infoMission2Map[0][0][2].
			if( infoMission.imsn >= 10000 ) {
				infoMission2Map[0][0][infoMission.sort] = infoMission;
			} else {
				// For missions below 10000, the area supplies the outer keys. When no area is
				// found, the imasn is logged and the mission is left out of the index.
				InfoMissionArea2 IMA = MissionUtil.GetInfoMissionAreaByInfoSN(infoMission.imasn);
				if( IMA == null ) {
					RuntimeDebugger.Log( infoMission.imasn );
				} else {
					infoMission2Map[IMA.imwsn][IMA.sort][infoMission.sort] = infoMission;
				}
			}
		}
		foreach( var InfoMD in infoMissionDetailMap.ToValueArray() ) {
			infoMissionDetailMap_raw[InfoMD.imdsn] = InfoMD;
		}
		foreach( var IMA in infoMissionArea2Map.ToValueArray() ) {
            infoMissionArea2Map_raw[IMA.imasn] = IMA;
		}

		foreach( var infoMonsterAI in m_infoMonsterAIMap.ToValueArray() ) {
			// Groups are created on first use. The first row with aigroup 5 creates that group's
			// map, and later rows with aigroup 5 are added to it under their imaisn.
			InfoMonsterAIMap _infoMonsterAIMap = infoMonsterAIMap[infoMonsterAI.aigroup];
			if( _infoMonsterAIMap == null ) {
				_infoMonsterAIMap = new InfoMonsterAIMap();
				infoMonsterAIMap[infoMonsterAI.aigroup] = _infoMonsterAIMap;
			}
			_infoMonsterAIMap[infoMonsterAI.imaisn] = infoMonsterAI;
		}

		foreach( var infoSkillEffectRes in m_infoSkillEffectResMap.Values ) {
			infoSkillEffectResMap[infoSkillEffectRes.icsn][infoSkillEffectRes.isesn] = infoSkillEffectRes.resist_ratio;
		}

		{
			// The device model is trimmed before the lookup, so keys in infoDynamicFontFixMap must
			// match the trimmed model exactly. The result sets a UIPanel flag.
			var deviceModel = GameManager.appInfoBridge.getDeviceModel().Trim();
			UIPanel.FixDynamicFontBug = infoDynamicFontFixMap.ContainsKey(deviceModel);
		}


		// Depends only on the error string, not on msgCode or on how many tables loaded.
		m_isInfoLoaded = string.IsNullOrEmpty( error );

		UpdateInspectorData();

		// Localization is fed only when a script text was stored during this or an earlier load,
		// using the language stored with it.
		if( string.IsNullOrEmpty( m_lang_str ) == false ) {
			Localization.instance.LoadFromStr( m_lang, m_lang_str );
		}

		if( onLoadInfoData != null ) {
			onLoadInfoData(msg, error );
		}
	}
}
