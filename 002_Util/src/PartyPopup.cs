/*
 * Lets the player place their own heroes, and for mission and dungeon battles friends' heroes,
 * into 4 or 5 party slots, then starts the chosen battle. A Setup overload fixes the battle type,
 * slot count, stamina cost, stored party, its save delegate and the friend limit, then InitUI
 * builds every panel from that state. Clicks go from a thumbnail into m_selectedCharacter or
 * m_selectedFriend, then OnClickPosition writes the slot, updates the 3D model viewer and
 * refreshes buttons, help text, fight power and badges. The start button checks the party, stamina
 * and confirmations, sends a request for that battle type, and the answer hands off to a battle
 * manager and closes the popups. Own heroes are saved through m_saveMyParty when it is set; friend
 * picks live only in m_friendParty until the server answers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PartyPopup : PopupObject
{
	#region Enum
	/// <summary>
	/// Selects the Setup path, title, background, buttons and start request. m_battleType stays
	/// None until a Setup overload runs.
	/// </summary>
	public enum BattleType
	{
		None = 0,
		Mission,
		Dungeon,
		Guild,
		PvP,
		Infinite
	}

	/// <summary>
	/// Which list is on screen. m_currentTab starts as MyCharacter, so pressing that tab first does
	/// nothing.
	/// </summary>
	private enum Tab
	{
		None = 0,
		MyCharacter,
		Friend
	}
	#endregion

	#region SerializeField
	[SerializeField] UIImageButton m_closeBtn;
	[SerializeField] UILabel m_titleLabel;
	[SerializeField] UIGrid m_monsterObj;
	[SerializeField] GameObject m_tipObj;
	[SerializeField] UILabel m_tipLabel;
	[SerializeField] UIImageButton m_equipCardBtn;
	[SerializeField] GameObject m_badge;
	[SerializeField] GameObject m_itemBtn;
	[SerializeField] UILabel m_itemNameLabel;
	[SerializeField] UILabel m_itemCntLabel;
	[SerializeField] UITexture m_itemThumbnail;
	[SerializeField] UISprite m_itemBg;
	[SerializeField] UIImageButton m_startBtn;
	[SerializeField] UILabel m_startLabel;
	[SerializeField] GameObject m_staminaIcon;
	[SerializeField] GameObject m_guildCoinIcon;
	[SerializeField] GameObject m_storyFlag;
	[SerializeField] GameObject m_bossFlag;
	[SerializeField] GameObject m_storyBossFlag;
	[SerializeField] GameObject m_staminaObj;
	[SerializeField] UISlider m_staminaBar;
	[SerializeField] UILabel m_staminaLabel;
	[SerializeField] GameObject m_staminaChargeBtn;

	[SerializeField] GameObject m_questObj;
	[SerializeField] UITabButton m_myCharTab;
	[SerializeField] UITabButton m_friendTab;
	[SerializeField] GameObject m_friendTabBadge;
	[SerializeField] UIGrid m_charListGrid;
	/// <summary>
	/// Enabled while the two lists slide between tabs; OnTabAniEnd turns it off again.
	/// </summary>
	[SerializeField] BoxCollider m_cover;
	/// <summary>
	/// Hidden template; SetupCharList clones it once for each owned hero.
	/// </summary>
	[SerializeField] GameObject m_myHeroItem;
	[SerializeField] ScrollPanelControl m_friendListPanel;
	[SerializeField] TweenPosition m_friendListTween;
	[SerializeField] UILabel m_noFriendInfo;

	[SerializeField] GameObject m_charViewObj;
	[SerializeField] GameObject m_btns4CharObj;
	[SerializeField] GameObject m_btn5CharObj;
	/// <summary>
	/// Slot buttons for the 4-slot and 5-slot layouts, chosen by m_partySize. An array index equals
	/// the party slot it controls, and the arrow arrays use the same indices.
	/// </summary>
	[SerializeField] GameObject[] m_modelClickBtn4 = new GameObject[4];
	[SerializeField] GameObject[] m_arrowAni4 = new GameObject[4];
	[SerializeField] GameObject[] m_modelClickBtn5 = new GameObject[5];
	[SerializeField] GameObject[] m_arrowAni5 = new GameObject[5];
	[SerializeField] GameObject m_modelView;
	[SerializeField] UILabel m_fightPowerLabel;
	[SerializeField] GameObject m_friendInfoObj;
	[SerializeField] UILabel m_friendCntLabel;
	[SerializeField] GameObject m_helpObj;
	[SerializeField] UILabel m_helpLabel;
	[SerializeField] GameObject m_helpBtn;
	#endregion

	#region Private Variable
	ModelViewer m_modelViewer;
	BattleType m_battleType;
	int m_partySize;
	/// <summary>
	/// Starts on MyCharacter, so the first press of the friend tab is the first one that switches.
	/// </summary>
	Tab m_currentTab = Tab.MyCharacter;
	/// <summary>
	/// Own heroes by slot, each stored as a uhsn, with 0 meaning empty. For most types it is the
	/// shared party object from PartyUtil, so edits persist when m_saveMyParty runs.
	/// </summary>
	Data.Party m_party;
	/// <summary>
	/// Friend picks by slot, each stored as the friend's f_usn. InitUI recreates it empty, so picks
	/// do not survive a reopen.
	/// </summary>
	Data.Party m_friendParty;
	/// <summary>
	/// Stored friend party. Setup clears it, and SaveFriendData fills it with the friend hero's
	/// uhsn once the server accepts the battle. It stays null for guild, PvP and infinite.
	/// </summary>
	Data.Party m_friendCharParty;
	/// <summary>
	/// Null for PvP, so every caller checks before invoking it.
	/// </summary>
	Action m_saveMyParty;
	Action m_saveFriendParty;
	/// <summary>
	/// Stamina needed to start. Guild sets 1, which appears on the button, but only mission and
	/// dungeon compare it against stamina. PvP and infinite leave it at 0, so no cost is shown.
	/// </summary>
	int m_cost;
	/// <summary>
	/// How many own-hero entries GetCharacterArray returns and how many request fields get filled.
	/// </summary>
	int m_myCharacterLimit;
	/// <summary>
	/// Friend slots allowed: 1 for a normal mission, 0 in story mode, and from dungeon data for
	/// dungeons. Every other type keeps the default 0, which disables the friend count panel.
	/// </summary>
	int m_friendLimit;
	Info.InfoMission2 m_im;
	Info.InfoMissionDetail m_imd;
	Info.InfoStory m_is;
	bool m_isStoryMode;
	int m_order;
	Info.InfoDungeonRoom2 m_idr;
	/// <summary>
	/// Loaded model for each slot, or null. The SetModel callback fills it asynchronously.
	/// </summary>
	GameObject[] m_model;
	GameObject m_selectedCharacter;
	List<PartyMyHeroItem> m_myCharacterList = new List<PartyMyHeroItem>();
	List<Data.FriendData> m_friendCharacterList = new List<Data.FriendData>();
	Data.FriendData m_selectedFriend;
	GameObject m_parent;
	/// <summary>
	/// Battle item currently shown, or 0 when the user's item id has no info entry.
	/// </summary>
	int m_iisn;
	/// <summary>
	/// Warning created hidden by the story setup; OnOpened shows it.
	/// </summary>
	GameObject m_storyAlert;
	/// <summary>
	/// Stamina value the full-stamina effect last played for; Awake seeds it, so the effect fires
	/// only when stamina changes afterwards.
	/// </summary>
	int m_oldStamina;
	int m_oldFightPower;
	/// <summary>
	/// False until the first SetupFightPower call, which shows the total without the number
	/// animation.
	/// </summary>
	bool m_initFightPower;
	#endregion

	#region Public Variable
	/// <summary>
	/// Read-only view of setup state for collaborators, such as the quest panel that SetupQuest
	/// receives this popup as.
	/// </summary>
	public BattleType battleType
	{
		get { return m_battleType; }
	}

	public Data.Party friendParty
	{
		get { return m_friendParty; }
	}

	public Info.InfoMission2 im
	{
		get { return m_im; }
	}

	public Info.InfoMissionDetail imd
	{
		get { return m_imd; }
	}

	public bool isStoryMode
	{
		get { return m_isStoryMode; }
	}
	#endregion

	#region MonoBehaviour Methods
	/// <summary>
	/// Runs before any Setup overload, so it only wires handlers and hides parts that InitUI shows
	/// later.
	/// </summary>
	private void Awake()
	{
		m_myHeroItem.SetActive(false);
		m_noFriendInfo.gameObject.SetActive(false);
		m_friendTabBadge.SetActive(false);

		AddOnClick(m_closeBtn, OnClickClose);
		AddOnClick(m_equipCardBtn, OnClickStat);
		AddOnClick(m_itemBtn, OnClickItem);
		AddOnClick(m_startBtn, OnClickStart);
		AddOnClick(m_myCharTab, OnClickMyCharTab);
		AddOnClick(m_friendTab, OnClickFriendTab);
		AddOnClick(m_staminaChargeBtn, OnClickChargeStamina);
		// Seeds the value RefreshStamina compares against before it plays the stamina effect.
		m_oldStamina = Util.UserUtil.GetCurrentStamina();

		AddOnClick(m_helpBtn, OnClickHelp);
		
		foreach (GameObject btn in m_modelClickBtn4)
		{
			AddOnClick(btn, OnClickPosition);
		}
		foreach (GameObject btn in m_modelClickBtn5)
		{
			AddOnClick(btn, OnClickPosition);
		}
		m_modelView.SetActive(false);
		m_cover.enabled = false;
		m_friendListPanel.SetParent(gameObject);

		// Registers a 2-second timer that calls RefreshStamina, keeping the bar and recovery
		// countdown current while the popup is open.
		SetTimer(2f, false, () => RefreshStamina());

		ShowPopup();
	}

	/// <summary>
	/// Refuses to open the charge popup at full stamina. Otherwise the popup's callback redraws the
	/// bar once charging finishes.
	/// </summary>
	void OnClickChargeStamina(GameObject go)
	{
		if (Util.UserUtil.GetCurrentStamina() >= dataManager.myUser.stamina_max)
		{
			CommonOkPopup.Show(null, GetScript("STAMINA_CHARGE_MAX"), null);
			return;
		}
		StaminaChargePopup.Show((_) => RefreshStamina(), GetScript("STAMINA_CHARGE_HEADER"));
	}

	/// <summary>
	/// Does nothing unless the stamina panel is visible, which SetupStamina allows only for mission
	/// and dungeon.
	/// </summary>
	void RefreshStamina()
	{
		if (m_staminaObj.activeSelf)
		{
			// Guards the division below against a zero maximum.
			if (dataManager.myUser.stamina_max == 0)
				return;

			// Example: 30 of 100 gives slider 0.3 and label "30 / 100". With a cost of 40 the
			// label turns red, because 30 < 40.
			float stamina = Util.UserUtil.GetCurrentStamina();
			float percent = stamina / dataManager.myUser.stamina_max;

			m_staminaLabel.text = stamina + " / " + dataManager.myUser.stamina_max;
			m_staminaBar.sliderValue = percent;
			// At full stamina the blink stops and the label stays opaque white. Otherwise the
			// count shows first, then after one second the time to the next recovery.
			if ((int)stamina == dataManager.myUser.stamina_max)
			{
				m_staminaLabel.GetComponent<TweenAlpha>().enabled = false;
				m_staminaLabel.alpha = 1f;
				m_staminaLabel.color = Color.white;
			}
			else
			{
				m_staminaLabel.GetComponent<TweenAlpha>().Play(true);
				m_staminaLabel.color = ((stamina < m_cost) ? new Color(1f, 0f, 0f, m_staminaLabel.alpha) : new Color(1f, 1f, 1f, m_staminaLabel.alpha));

				SetTimeout(1f, () =>
				{
					m_staminaLabel.color = new Color(1f, 1f, 1f, m_staminaLabel.alpha);
					m_staminaLabel.text = Util.UserUtil.GetNextStaminaTimeString();
					m_staminaLabel.GetComponent<TweenAlpha>().Play(false);
				});
			}
			
			// Plays the effect once for each change of whole stamina, then remembers the new value
			// so the next timer tick does not repeat it.
			if ((int)stamina != m_oldStamina)
			{
				PrefabManager.LoadUIEffect(m_staminaBar.gameObject, PrefabManager.UIEffect.Common_StaminaFullEffect);
				m_oldStamina = (int)stamina;
			}
		}
	}
	#endregion

	/// <summary>
	/// Shows the story warning that Setup prepared, which exists only in story mode, and closes it
	/// after 3.5 seconds.
	/// </summary>
	void OnOpened()
	{
		tutorialManager.TutorialEndPause(TutorialManager.State.Step0_1, TutorialManager.State.Step0_2);
		
		if (m_storyAlert != null)
		{
			m_storyAlert.SetActive(true);
			SetTimeout(3.5f, () => 
			{
				m_storyAlert.GetComponent<PartyStoryAlert>().ClosePopup();
			});
		}

		tutorialManager.TutorialCheckStepAtParty(m_imd);
	}

	#region Setup
	/// <summary>
	/// Mission setup with 4 slots. Story mode applies only when isStoryMode is passed and
	/// infoStoryMap returns an entry for this detail's imdsn.
	/// </summary>
	public void Setup(Info.InfoMission2 im, Info.InfoMissionDetail imd, GameObject parent, int order, bool isStoryMode)
	{
		#region Mission 데이터 설정
		m_battleType = BattleType.Mission;
		m_im = im;
		m_imd = imd;
		m_order = order;

		if (isStoryMode)
		{
			m_is = infoManager.infoStoryMap[m_imd.imdsn];
			if (m_is != null)
				m_isStoryMode = true;
		}

		m_parent = parent;
		m_partySize = 4;
		m_cost = m_imd.d_stamina;
		#endregion

		if (m_isStoryMode)
		{
			#region 스토리 데이터 설정
			// m_party and m_saveMyParty must be assigned before SetStoryParty, because it clears
			// and saves through them.
			m_party = Util.PartyUtil.storyParty;
			m_myCharacterLimit = 4;
			m_saveMyParty = Util.PartyUtil.SaveStoryParty;
			string storyhCharacterList = SetStoryParty();
			#endregion
			// Story mode still binds the mission friend party, with a limit of 0, and clears and
			// saves it so picks from an earlier battle are dropped.
			m_friendCharParty = Util.PartyUtil.missionFriendParty;
			m_friendLimit = 0;
			m_saveFriendParty = Util.PartyUtil.SaveMissionFriendParty;
			m_friendCharParty.Clear(m_partySize);
			m_saveFriendParty();

			#region 스토리 전투 시작시 경고
			m_storyAlert = PrefabManager.LoadPrefab(gameObject, PrefabManager.Prefab.Party_PartyStoryAlert);
			string heroList = storyhCharacterList;
			// The hero list reads like "[A] [B]". The copy passed to GetEunNun has its closing
			// brackets removed, so it ends with the last title's final character instead of ']'.
			m_storyAlert.GetComponent<PartyStoryAlert>().SetHeroLabel(FormatScript("PARTY_STORYMODE_WARNING", heroList, Util.HangleUtil.GetEunNun(heroList.Replace("]", string.Empty))));
			m_storyAlert.transform.localPosition = new Vector3(0, 0, -50);
			m_storyAlert.SetActive(false);
			#endregion
		}
		else
		{
			#region 일반 데이터 설정
			m_party = Util.PartyUtil.missionParty;
			m_myCharacterLimit = 4;
			m_saveMyParty = Util.PartyUtil.SaveMissionParty;
			m_friendCharParty = Util.PartyUtil.missionFriendParty;
			m_friendLimit = 1;
			m_saveFriendParty = Util.PartyUtil.SaveMissionFriendParty;
			// Clears and saves the stored friend party so a previous battle's friend is not reused
			// before new picks reach the server.
			m_friendCharParty.Clear(m_partySize);
			m_saveFriendParty();
			#endregion
		}

		InitUI();
	}

	/// <summary>
	/// Dungeon setup with 5 slots. The own-hero and friend limits come from the dungeon's info
	/// entry, so their sum can differ from 5.
	/// </summary>
	public void Setup(Info.InfoDungeonRoom2 idr)
	{
		m_battleType = BattleType.Dungeon;
		m_idr = idr;
		m_partySize = 5;
		m_cost = m_idr.d_stamina;
		m_party = Util.PartyUtil.dungeonParty;
		m_myCharacterLimit = infoManager.infoDungeon2Map[m_idr.idsn].party_cnt;
		m_saveMyParty = Util.PartyUtil.SaveDungeonParty;
		m_friendCharParty = Util.PartyUtil.dungeonFriendParty;
		m_friendLimit = infoManager.infoDungeon2Map[m_idr.idsn].party_friend_cnt;
		m_saveFriendParty = Util.PartyUtil.SaveDungeonFriendParty;
		m_friendCharParty.Clear(m_partySize);
		m_saveFriendParty();

		InitUI();
	}

	/// <summary>
	/// Handles only PvP, Guild and Infinite. Mission, Dungeon or None leave the popup without
	/// InitUI ever running.
	/// </summary>
	public void Setup(BattleType battleType)
	{
		m_battleType = battleType;

		if (m_battleType == BattleType.PvP)
		{
			SetupPvP();
		}
		else if (m_battleType == BattleType.Guild)
		{
			SetupGuildBattle();
		}
		else if (m_battleType == BattleType.Infinite)
		{
			SetupInfinite();
		}
	}

	/// <summary>
	/// Guild battles use own heroes only. m_friendLimit stays 0 and m_friendCharParty stays null,
	/// which InitUI checks for.
	/// </summary>
	private void SetupGuildBattle()
	{
		m_partySize = 4;
		m_cost = 1;
		m_party = Util.PartyUtil.guardianBattleParty;
		m_myCharacterLimit = 4;
		m_saveMyParty = Util.PartyUtil.SaveGuardianBattleParty;
		InitUI();
	}

	/// <summary>
	/// Builds a fresh party from the arena party held by dataManager. With no save delegate, edits
	/// persist only when the start button sends SetArenaParty.
	/// </summary>
	private void SetupPvP()
	{
		m_partySize = 4;
		m_party = new Data.Party(m_partySize);
		m_party.char1SN = dataManager.myArenaParty.uhsn1;
		m_party.char2SN = dataManager.myArenaParty.uhsn2;
		m_party.char3SN = dataManager.myArenaParty.uhsn3;
		m_party.char4SN = dataManager.myArenaParty.uhsn4;
		m_myCharacterLimit = 4;
		InitUI();
	}

	/// <summary>
	/// Infinite dungeon uses 5 own-hero slots and no friends.
	/// </summary>
	private void SetupInfinite()
	{
		m_partySize = 5;
		m_party = Util.PartyUtil.infiniteParty;
		m_myCharacterLimit = 5;
		m_saveMyParty = Util.PartyUtil.SaveInfiniteParty;
		InitUI();
	}

	/// <summary>
	/// Rebuilds the story party from the story's four fixed character ids and returns their titles
	/// for the warning. For each id that is positive and owned, the owned hero's uhsn goes into the
	/// matching slot and "[title] " is appended. Example: owning the heroes for icsn1 and icsn3
	/// fills slots 0 and 2 and returns "[T1] [T3]" after Trim. It returns an empty string outside
	/// story mode.
	/// </summary>
	private string SetStoryParty()
	{
		string heroList = string.Empty;

		if (m_isStoryMode)
		{
			m_party.Clear(4);
			m_saveMyParty();
			if (m_is.icsn1 > 0)
			{
				if (Util.HeroUtil.GetCharacter(m_is.icsn1) != null)
				{
					m_party.char1SN = Util.HeroUtil.GetCharacter(m_is.icsn1).uhsn;
					m_saveMyParty();
					heroList += "[" + infoManager.infoHeroGroupMap[m_is.icsn1].title + "] ";
				}
			}
			if (m_is.icsn2 > 0)
			{
				if (Util.HeroUtil.GetCharacter(m_is.icsn2) != null)
				{
					m_party.char2SN = Util.HeroUtil.GetCharacter(m_is.icsn2).uhsn;
					m_saveMyParty();
					heroList += "[" + infoManager.infoHeroGroupMap[m_is.icsn2].title + "] ";
				}
			}
			if (m_is.icsn3 > 0)
			{
				if (Util.HeroUtil.GetCharacter(m_is.icsn3) != null)
				{
					m_party.char3SN = Util.HeroUtil.GetCharacter(m_is.icsn3).uhsn;
					m_saveMyParty();
					heroList += "[" + infoManager.infoHeroGroupMap[m_is.icsn3].title + "] ";
				}
			}
			if (m_is.icsn4 > 0)
			{
				if (Util.HeroUtil.GetCharacter(m_is.icsn4) != null)
				{
					m_party.char4SN = Util.HeroUtil.GetCharacter(m_is.icsn4).uhsn;
					m_saveMyParty();
					heroList += "[" + infoManager.infoHeroGroupMap[m_is.icsn4].title + "] ";
				}
			}
		}

		return heroList.Trim();
	}

	/// <summary>
	/// Builds the whole screen after a Setup overload has filled the type state. m_model and
	/// m_friendParty must exist before any later step reads them.
	/// </summary>
	private void InitUI()
	{
		m_model = new GameObject[m_partySize];
		m_friendParty = new Data.Party(m_partySize);

		// Must run before SetupFriendInfo, which only acts when this has made the friend panel
		// visible.
		InitFriendInfo();

		SetupTitle();
		SetupMonster();
		SetupTip();
		SetupButton();
		SetupQuest();
		SetupStamina();
		SetupItem(dataManager.myUser.iisn);

		m_friendParty.Clear(m_partySize);
		if (m_friendCharParty != null)
			m_friendCharParty.Clear(m_partySize);
		// Builds m_myCharacterList, which SetupFightPower below sums, so the order matters.
		SetupCharList();
		SetupFriendList();
		InitCharacterView();
		SetupHelpText(false, false, false);
		// Each slot button gets its front, back or clear label according to the loaded party.
		for (int i = 0; i < m_partySize; i++)
		{
			SetPositionButton(i);
		}
		SetPositionButtonAni();
		SetFlag();
		SetupFightPower();
		SetupFriendInfo();

		// Deferred two frames because it scans the PartyFriendItem children that SetupFriendList
		// asked the panel to show.
		SetTimeoutFrame(2, SetupFriendBadge);
	}

	private void InitFriendInfo()
	{
		if (m_friendLimit > 0)
		{
			m_friendInfoObj.SetActive(true);
			m_friendCntLabel.text = FormatScript("PARTY_FRIEND_LIMIT", m_friendLimit);
		}
		else
		{
			m_friendInfoObj.SetActive(false);
		}
	}

	private void SetupTitle()
	{
		if (m_battleType == BattleType.Mission)
		{
			m_titleLabel.text = FormatScript(Script.PARTY_MISSION_TITLE, m_im.imasn.ToString(), m_order, m_im.title);
		}
		else if (m_battleType == BattleType.Dungeon)
		{
			// Adds " - room title" only when the room has a non-empty title.
			m_titleLabel.text = infoManager.infoDungeon2Map[m_idr.idsn].title + (string.IsNullOrEmpty(m_idr.title) ? string.Empty : " - " + m_idr.title);
		}
		else if (m_battleType == BattleType.Guild)
		{
			m_titleLabel.text = GetScript("PARTY_GUILD");
		}
		else if (m_battleType == BattleType.PvP)
		{
			m_titleLabel.text = GetScript("PARTY_PVP");
		}
		else if (m_battleType == BattleType.Infinite)
		{
			m_titleLabel.text = GetScript("PARTY_INFINITE");
		}
	}

	/// <summary>
	/// Monster thumbnails appear only for mission and dungeon. The other types hide the row and
	/// raise the character view by 63 units, which assumes InitUI runs once per popup.
	/// </summary>
	private void SetupMonster()
	{
		if (m_battleType == BattleType.Guild || m_battleType == BattleType.PvP || m_battleType == BattleType.Infinite)
		{
			m_monsterObj.gameObject.SetActive(false);
			m_charViewObj.transform.localPosition += new Vector3(0f, 63f, 0f);
		}
		else
		{
			m_monsterObj.gameObject.SetActive(true);

			int bossPosition = 0;
			Dictionary<int, int> monsterList = new Dictionary<int, int>();
			if (m_battleType == BattleType.Mission)
			{
				// bossPosition is 1-based; it stays 0 for dungeons, so no dungeon thumbnail is
				// marked as boss.
				monsterList = Util.MissionUtil.GetMonsterList(m_imd, out bossPosition);
			}
			else if (m_battleType == BattleType.Dungeon)
			{
				monsterList = Util.DungeonUtil.GetMonsterList(m_idr);
			}

			List<int> keyList = new List<int>(monsterList.Keys);
			MonsterInfoPopup.MonsterInfoMode mode = MonsterInfoPopup.MonsterInfoMode.None;
			if (m_battleType == BattleType.Mission)
			{
				// Difficulty 1, 2 and 3 map to Easy, Normal and Hard; any other value keeps None.
				if (m_imd.difficulty == 1)
					mode = MonsterInfoPopup.MonsterInfoMode.Easy;
				else if (m_imd.difficulty == 2)
					mode = MonsterInfoPopup.MonsterInfoMode.Normal;
				else if (m_imd.difficulty == 3)
					mode = MonsterInfoPopup.MonsterInfoMode.Hard;
			}
			else if (m_battleType == BattleType.Dungeon)
			{
				mode = MonsterInfoPopup.MonsterInfoMode.Dungeon;
			}

			for (int i = 0; i < keyList.Count; i++)
			{
				CharacterThumbnail monsterThumb = PrefabManager.LoadPrefab(m_monsterObj.gameObject, PrefabManager.Prefab.Character_CharacterThumbnail).GetComponent<CharacterThumbnail>();
				monsterThumb.InitUI(gameObject, 0.85f);
				// Example: bossPosition 3 marks the thumbnail with i == 2, the third one.
				monsterThumb.SetMonster(keyList[i], monsterList[keyList[i]], i == bossPosition - 1, mode);
			}

			// Centring waits one frame, after the thumbnails have been added to the grid.
			SetTimeoutFrame(1, () => CenterPosition(m_monsterObj.gameObject, true, false));
		}
	}

	private void SetupTip()
	{
		List<Info.InfoTip> tipList = new List<Info.InfoTip>();

		// The tip panel is visible only for guild, PvP and infinite, but a tip text is still
		// chosen for every type.
		if (m_battleType == BattleType.Guild || m_battleType == BattleType.PvP || m_battleType == BattleType.Infinite)
		{
			m_tipObj.SetActive(true);
		}
		else
		{
			m_tipObj.SetActive(false);
		}

		foreach (Info.InfoTip info in infoManager.infoTipMap.Values)
		{
			if (m_battleType == BattleType.Mission && info.mission)
			{
				tipList.Add(info);
			}
			else if (m_battleType == BattleType.Dungeon && info.dungeon)
			{
				tipList.Add(info);
			}
			else if (m_battleType == BattleType.Guild && info.guild)
			{
				tipList.Add(info);
			}
			else if (m_battleType == BattleType.PvP && info.pvp)
			{
				tipList.Add(info);
			}
			else if (m_battleType == BattleType.Infinite && info.idungeon)
			{
				tipList.Add(info);
			}
		}

		if (tipList.Count == 0)
		{
			m_tipLabel.text = string.Empty;
			return;
		}
		// Random.Range with int bounds excludes the maximum, so the index is always between 0 and
		// Count - 1.
		m_tipLabel.text = tipList[UnityEngine.Random.Range(0, tipList.Count)].tipText;
	}

	private void SetupButton()
	{
		// Example: cost 5 gives "-5". Cost 0 gives an empty string, and Trim removes the space
		// left in the formatted text.
		string costStr = m_cost > 0 ? "-" + m_cost.ToString() : string.Empty;
		m_startLabel.text = m_battleType == BattleType.PvP ? GetScript("PARTY_SAVE_PARTY") : FormatScript("PARTY_START_BATTLE", costStr).Trim();
		m_staminaIcon.SetActive(m_battleType == BattleType.Mission || m_battleType == BattleType.Dungeon);
		m_guildCoinIcon.SetActive(m_battleType == BattleType.Guild);
		// Friend picks are allowed only in mission and dungeon battles.
		m_friendTab.isEnabled = (m_battleType == BattleType.Mission || m_battleType == BattleType.Dungeon);
	}

	private void SetupQuest()
	{
		// The quest component decides whether it has content. When hidden, its space is handed to
		// the monster row, which is shifted 128 units right.
		bool isEnableQuest = m_questObj.GetComponent<PartyPopup_Quest>().SetupQuest(this);
		if (isEnableQuest)
		{
			m_questObj.SetActive(true);
		}
		else
		{
			m_questObj.SetActive(false);
			m_monsterObj.transform.parent.localPosition = m_monsterObj.transform.parent.localPosition + new Vector3(128f, 0f, 0f);
		}
	}

	private void SetupStamina()
	{
		if (m_battleType == BattleType.Mission || m_battleType == BattleType.Dungeon)
		{
			m_staminaObj.SetActive(true);
			RefreshStamina();
		}
		else
		{
			m_staminaObj.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the battle item the user has set and writes the id back to the user data, or 0 when
	/// the item has no info entry.
	/// </summary>
	private void SetupItem(int iisn)
	{
		Info.InfoItem info = infoManager.infoItemMap[iisn];
		SetActive(m_itemThumbnail, false);
		if (info != null)
		{
			m_iisn = iisn;
			// The thumbnail stays hidden until the image callback fires, and it is then shown
			// whatever bSuccess reports.
			resourceManager.SetImage(m_itemThumbnail, info.filename, (string filename, bool bSuccess) =>
			{
				SetActive(m_itemThumbnail, true);
			});
			// Colour channels are stored as 0–255. Example: 255, 128, 0 becomes (1, 0.502, 0).
			m_itemBg.color = new Color(info.bg_red / 255f, info.bg_green / 255f, info.bg_blue / 255f, 1f);
			m_itemBg.colorPower = info.bg_cp;
			m_itemCntLabel.text = "x" + Util.ItemShopUtil.GetItemCount(iisn);
			m_itemNameLabel.text = info.title;
			dataManager.myUser.iisn = iisn;
		}
		else
		{
			m_iisn = 0;
			m_itemCntLabel.text = string.Empty;
			m_itemNameLabel.text = GetScript("PARTY_NO_ITEM");
		}
		dataManager.myUser.iisn = m_iisn;
	}

	/// <summary>
	/// Lists one item per owned hero, in the order of the sorted info list. Entries with sn above
	/// MAX_HERO_NUM, heroes not owned, and ids with no character data are skipped.
	/// </summary>
	private void SetupCharList()
	{
		List<Data.Character> myAllCharacter = new List<Data.Character>(dataManager.myCharacterMap.Values);
		myAllCharacter.Sort(Util.CharacterUtil.OrderBySN);

		List<Info.InfoCharacter> infoList = Util.CharacterUtil.GetSortedInfoCharacterList();

		m_myCharacterList.Clear();
		int i = 0;
		foreach (Info.InfoCharacter info in infoList)
		{
			if (info.sn > Util.CharacterUtil.MAX_HERO_NUM)
				continue;
			if (!Util.CharacterUtil.HasCharacter(info.sn))
				continue;
			Data.Character myCharacter = Util.CharacterUtil.GetCharacterDataByInfoSN(info.sn);
			if (myCharacter == null)
				continue;

			GameObject obj = BaseBehaviourBase.InstantiatePrefab(m_charListGrid.gameObject, m_myHeroItem);
			obj.SetActive(true);
			PartyMyHeroItem item = obj.GetComponent<PartyMyHeroItem>();
			item.Setup(myCharacter, OnClickMyCharThumb);
			// Heroes already in a slot are unselectable, so one hero cannot fill two slots.
			item.selectable = (m_party.IndexOf(myCharacter.uhsn) < 0);
			item.CheckDisable();
			item.SetSelect(false);
			// Names are numbered in list order with two digits, for example "01.Name". The
			// tutorial hooks pick entries 0 and 1 from this same list order.
			obj.name = (++i).ToString("D2") + "." + info.name;
			m_myCharacterList.Add(item);
		}
		m_charListGrid.Reposition();
	}

	/// <summary>
	/// Story mode shows its own notice before the type check. Guild, PvP and infinite leave the
	/// friend list empty.
	/// </summary>
	private void SetupFriendList()
	{
		if (m_isStoryMode)
		{
			m_noFriendInfo.gameObject.SetActive(true);
			m_noFriendInfo.text = GetScript("PARTY_FRIENDINFO_STORY");
			return;
		}
		
		if (m_battleType == BattleType.Guild || m_battleType == BattleType.PvP || m_battleType == BattleType.Infinite)
		{
			return;
		}

		// The friend limit is passed so the util can shape the list for this battle.
		List<Data.FriendData> myFriends = Util.FriendUtil.GetPartyFriendList(m_friendLimit);

		m_friendCharacterList.Clear();
		if (myFriends.Count == 0)
		{
			m_noFriendInfo.gameObject.SetActive(true);
			m_noFriendInfo.text = GetScript("PARTY_FRIENDINFO_NOFRIEND");
			return;
		}

		List<ListPanelItemDetail> itemList = new List<ListPanelItemDetail>();

		foreach (Data.FriendData fData in myFriends)
		{
			itemList.Add(new PartyFriendItemDetail(fData, OnClickFriendThumb));
			m_friendCharacterList.Add(fData);
		}

		m_friendListPanel.ShowPanel(PrefabManager.Prefab.Party_PartyFriendItem, itemList, 5, new List<ListPanelItemDetail>(), 0, 0, ScrollPanelControl.ScrollBarPosition.Top);
	}

	/// <summary>
	/// The background name is "modelbg_" plus the map, room or infinite dungeon file name; guild
	/// and PvP use fixed names.
	/// </summary>
	private void InitCharacterView()
	{
		string bgName = "modelbg_";
		if (m_battleType == BattleType.Mission)
		{
			bgName += m_im.map_filename;
		}
		else if (m_battleType == BattleType.Dungeon)
		{
			bgName += m_idr.bg_filename;
		}
		else if (m_battleType == BattleType.Guild)
		{
			bgName += "map_guildbattle_01";
		}
		else if (m_battleType == BattleType.PvP)
		{
			bgName += "map_pvp_01";
		}
		else if (m_battleType == BattleType.Infinite)
		{
			bgName += Util.DungeonUtil.GetInfiniteDungeon().filename;
		}

		// The viewer is loaded without a parent, so OnDestroy destroys it explicitly.
		m_modelViewer = PrefabManager.LoadPrefab(null, PrefabManager.Prefab.ModelViewer_ModelViewer).GetComponent<ModelViewer>();
		m_modelViewer.gameObject.name = "PartyPopupModelViewer";
		m_modelViewer.SetParent(gameObject);
		m_modelViewer.SetupPartyView(m_partySize, bgName, m_modelView);

		// Story mode always uses the 4-button layout and hides the buttons of slots the story
		// fixes. SetPositionButton then skips those hidden buttons, which keeps story heroes from
		// being removed.
		if (m_isStoryMode)
		{
			m_btns4CharObj.SetActive(true);
			m_btn5CharObj.SetActive(false);

			if (m_is.icsn1 > 0)
				m_modelClickBtn4[0].SetActive(false);
			if (m_is.icsn2 > 0)
				m_modelClickBtn4[1].SetActive(false);
			if (m_is.icsn3 > 0)
				m_modelClickBtn4[2].SetActive(false);
			if (m_is.icsn4 > 0)
				m_modelClickBtn4[3].SetActive(false);
		}
		else
		{
			if (m_partySize == 5)
			{
				m_btns4CharObj.SetActive(false);
				m_btn5CharObj.SetActive(true);
			}
			else
			{
				m_btns4CharObj.SetActive(true);
				m_btn5CharObj.SetActive(false);
			}
		}

		// Shows the saved own heroes; friend slots start empty because m_friendParty was just
		// recreated.
		for (int i = 0; i < m_partySize; i++)
		{
			SetCharInView(i, m_party[i], 0, true, 0, 0);
		}
	}

	/// <summary>
	/// charSN is a uhsn keyed into myCharacterMap for own heroes, and an info character sn for
	/// friends. A model loads only when the slot has none, so replacing a hero takes a call with 0
	/// first, as OnChangeCostume does.
	/// </summary>
	private void SetCharInView(int position, int charSN, int charLevel, bool isMyChar, int statSum, AttrType maxAttribution)
	{
		if (charSN > 0)
		{
			string modelingStr = string.Empty;
			if (isMyChar)
				modelingStr = Util.CharacterUtil.GetModelingName(dataManager.myCharacterMap[charSN]);
			else
				modelingStr = Info.InfoCharacter.Get_modeling(infoManager.infoCharacterMap[charSN]);

			if (m_model[position] == null)
			{
				m_modelViewer.SetModel(modelingStr, m_partySize, position, (model) =>
				{
					m_model[position] = model;

					int rankNumber = 0;
					if (isMyChar)
					{
						m_modelViewer.SetWeaponEffect(m_model[position], dataManager.myCharacterMap[charSN]);
					}
					else
					{
						// A friend's weapon effect uses a rank derived from level and stat sum,
						// because the friend's data is not in myCharacterMap.
						rankNumber = Util.CharacterUtil.GetDeckRankNumber(charLevel, statSum);
						m_modelViewer.SetWeaponEffect(m_model[position], charSN, rankNumber, maxAttribution);
					}
				});
			}

			m_modelViewer.SetPositionMark(position, true, isMyChar);
		}
		else
		{
			// Clearing deletes the model and hides the slot mark. Nulling the entry lets the next
			// placement load a new model.
			m_modelViewer.DeleteModel(m_model[position]);
			m_modelViewer.SetPositionMark(position, false, isMyChar);
			m_model[position] = null;
		}

		if (isMyChar == true)
			SetBadge();
	}

	/// <summary>
	/// Lights the equip badge when any own hero in the party can equip a card, stopping at the
	/// first one.
	/// </summary>
	private void SetBadge()
	{
		bool canEquip = false;
		for (int i = 0; i < m_partySize; i++)
		{
			if (m_party[i] > 0)
			{
				canEquip = Util.CharacterUtil.CanEquipCard(m_party[i]);
				if (canEquip == true)
					break;
			}
		}

		m_badge.SetActive(canEquip);
	}

	/// <summary>
	/// Chooses the help prompt. An empty party gets a looping hint that depends on isSelected. A
	/// full party, when a thumbnail is clicked with nothing selected, shows the "full" notice once.
	/// A reached friend limit on a friend click shows the friend-full text. Every other case hides
	/// help.
	/// </summary>
	private void SetupHelpText(bool isSelected, bool isMyChar, bool isFriendChar)
	{
		if (m_party.Count() == 0 && m_friendParty.Count() == 0)
		{
			StartHelpTween(UITweener.Style.Loop);

			if (isSelected)
			{
				m_helpLabel.text = GetScript("PARTY_HELP_SELECT_POSITION");
			}
			else
			{
				m_helpLabel.text = GetScript("PARTY_HELP_SELECT_HERO");
			}
		}
		else
		{
			// Example: 4 slots with 3 own heroes and 1 friend gives 3 + 1 = 4 ≥ 4, so the party
			// counts as full.
			if (m_party.Count() + m_friendParty.Count() >= m_partySize)
			{
				if (isMyChar || isFriendChar)
				{
					if (isSelected == false)
					{
						StartHelpTween(UITweener.Style.Once);
						m_helpLabel.text = GetScript("PARTY_HELP_FULL");
						return;
					}
				}
			}
			if (m_friendParty.Count() >= m_friendLimit && isFriendChar && isSelected == false)
			{
				StartHelpTween(UITweener.Style.Once);
				// Guild, PvP and infinite have no friend-full text; the help object is shown with
				// its previous label.
				if (m_battleType == BattleType.Mission)
				{
					m_helpLabel.text = FormatScript("PARTY_HELP_FRIEND_FULL_MISSION", m_friendLimit.ToString());
				}
				else if (m_battleType == BattleType.Dungeon)
				{
					m_helpLabel.text = FormatScript("PARTY_HELP_FRIEND_FULL_DUNGEON", m_friendLimit.ToString());
				}
			}
			else
			{
				m_helpObj.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Restarts every alpha tween under the help object with the given style, so a new message
	/// always fades in from the start.
	/// </summary>
	private void StartHelpTween(UITweener.Style style)
	{
		m_helpObj.SetActive(true);
		foreach (TweenAlpha tween in m_helpObj.GetComponentsInChildren<TweenAlpha>())
		{
			tween.style = style;
			tween.Reset();
			tween.Play(true);
		}
	}

	/// <summary>
	/// Relabels one slot button: slots 0 and 1 read front, later slots read back, and occupied
	/// slots show the clear label with the red sprite set.
	/// </summary>
	private void SetPositionButton(int position)
	{
		UIImageButton btn = (m_partySize == 4) ? m_modelClickBtn4[position].GetComponent<UIImageButton>() : m_modelClickBtn5[position].GetComponent<UIImageButton>();
		if (isStoryMode && btn.gameObject.activeSelf == false)
			return;

		string btnStr = (position < 2) ? GetScript("PARTY_FRONT") : GetScript("PARTY_BACK");
		string normal = "btn_typeA_off";
		string pressed = "btn_typeA_on";
		string disabled = "btn_typeA_unact";

		if (m_party[position] != 0 || m_friendParty[position] != 0)
		{
			btnStr = GetScript("PARTY_CLEAR_POSITION");
			normal = "btn_typeA_R_off";
			pressed = "btn_typeA_R_on";
			disabled = "btn_typeA_R_unact";
		}
		// The sprite names are assigned while the button is inactive, then it is activated again.
		btn.gameObject.SetActive(false);
		btn.normalSprite = normal;
		btn.hoverSprite = normal;
		btn.pressedSprite = pressed;
		btn.disabledSprite = disabled;
		btn.gameObject.SetActive(true);
		btn.GetComponentInChildren<UILabel>().text = btnStr;
	}

	/// <summary>
	/// Occupied slots stay clickable for removal with no arrow. Empty slots are clickable and show
	/// an arrow only while a hero or friend is selected.
	/// </summary>
	private void SetPositionButtonAni()
	{
		GameObject[] clickBtns = (m_partySize == 4) ? m_modelClickBtn4 : m_modelClickBtn5;
		GameObject[] arrows = (m_partySize == 4) ? m_arrowAni4 : m_arrowAni5;

		for (int i = 0; i < m_partySize; i++)
		{
			if (m_party[i] != 0 || m_friendParty[i] != 0)
			{
				clickBtns[i].GetComponent<BoxCollider>().enabled = true;
				arrows[i].SetActive(false);
			}
			else if (m_selectedCharacter == null && m_selectedFriend == null)
			{
				clickBtns[i].GetComponent<BoxCollider>().enabled = false;
				arrows[i].SetActive(false);
			}
			else
			{
				clickBtns[i].GetComponent<BoxCollider>().enabled = true;
				arrows[i].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Mission only. Boss means boss_mon_pos &gt; 0, giving story, boss or story-boss flags, and
	/// none when neither applies. Other types leave the flags as they are.
	/// </summary>
	private void SetFlag()
	{
		if (m_battleType == BattleType.Mission)
		{
			Info.InfoMissionMonster mmData = infoManager.infoMissionMonsterMap[m_imd.imdsn];
			if (mmData != null)
			{
				bool isBoss = mmData.boss_mon_pos > 0;
				m_storyFlag.SetActive(m_isStoryMode && !isBoss);
				m_bossFlag.SetActive(!m_isStoryMode && isBoss);
				m_storyBossFlag.SetActive(m_isStoryMode && isBoss); 
			}
		}
	}

	/// <summary>
	/// Own power adds each party hero's list item value. Each friend adds floor(stat_sum / 15); for
	/// example 4520 gives 301.
	/// </summary>
	private void SetupFightPower()
	{
		int fightPower = 0;

		foreach (var item in m_myCharacterList)
		{
			if (m_party.IndexOf(item.character.uhsn) >= 0)
			{
				fightPower += item.fightPower;
			}
		}

		foreach (var item in m_friendCharacterList)
		{
			if (m_friendParty.IndexOf(item.f_usn) >= 0)
			{
				fightPower += Mathf.FloorToInt(item.stat_sum / 15f);
			}
		}

		m_fightPowerLabel.text = Util.Formatter.Currency(fightPower);

		// After the first call, the label animates by the difference from the previous total.
		if (m_initFightPower)
		{
			m_fightPowerLabel.GetComponent<NumberAnimation>().Play(fightPower - m_oldFightPower);
		}
		else
		{
			m_initFightPower = true;
		}
		m_oldFightPower = fightPower;
	}

	/// <summary>
	/// While the friend panel is visible, its count label pulses once the friend limit is reached
	/// and is reset and stopped otherwise.
	/// </summary>
	private void SetupFriendInfo()
	{
		if (m_friendInfoObj.activeSelf)
		{
			if (m_friendParty.Count() >= m_friendLimit)
			{
				m_friendCntLabel.GetComponent<TweenColor>().Play(true);
			}
			else
			{
				m_friendCntLabel.GetComponent<TweenColor>().Reset();
				m_friendCntLabel.GetComponent<TweenColor>().enabled = false;
			}
		}
	}

	/// <summary>
	/// The friend tab badge shows only when the party has room, the friend limit is not reached,
	/// and at least one listed friend item is selectable.
	/// </summary>
	private void SetupFriendBadge()
	{
		bool active = false;

		if (m_party.Count() + m_friendParty.Count() >= m_partySize)
		{
			m_friendTabBadge.SetActive(active);
			return;
		}

		if (m_friendParty.Count() >= m_friendLimit)
		{
			m_friendTabBadge.SetActive(active);
			return;
		}

		PartyFriendItem[] items = m_friendListPanel.GetComponentsInChildren<PartyFriendItem>();
		foreach (var item in items)
		{
			if (item.selectable)
			{
				active = true;
				break;
			}
		}

		m_friendTabBadge.SetActive(active);
	}
	#endregion

	#region Callback
	/// <summary>
	/// Mission and dungeon closes call UpdateRecommandFDataMap(null) before destroying the popup.
	/// </summary>
	private void OnClickClose(GameObject go)
	{
		if (m_battleType == BattleType.Mission || m_battleType == BattleType.Dungeon)
		{
			Util.FriendUtil.UpdateRecommandFDataMap(null);
		}
		popupManager.DestroyPopup(this);
	}

	/// <summary>
	/// Opens card slots for the first own hero in slot order, falling back to the main character
	/// when the party is empty.
	/// </summary>
	private void OnClickStat(GameObject go)
	{
		int ihsn = 0;
		for (int i = 0; i < m_partySize; i++)
		{
			if (m_party[i] > 0)
			{
				ihsn = dataManager.myCharacterMap[m_party[i]].ihsn;
				break;
			}
		}
		if (ihsn == 0)
			ihsn = Util.CharacterUtil.GetMainCharacter().ihsn;
		popupManager.ShowCardSlotPopup(ihsn, null, null);
	}

	/// <summary>
	/// Opens the inventory in insert mode with this popup's object as the target.
	/// </summary>
	private void OnClickItem(GameObject go)
	{
		GameObject popupObj = popupManager.Show(PopupManager.Popup.Inventory_Inventory);
		popupObj.GetComponent<InventoryPopup>().SetInsertItemMode(gameObject);
	}

	/// <summary>
	/// Ignores the current item, unknown ids and non-battle items. The display changes only in
	/// OnInsertItem, after the server accepts.
	/// </summary>
	private void OnSelectItem(int iisn)
	{
		if (m_iisn == iisn) return;

		Info.InfoItem info = infoManager.infoItemMap[iisn];
		if (!info)
			return;

		if (info.itemtype != Enum.ItemType.Battle)
			return;

		Msg.Character.ReqInsertItem msgReq = new Msg.Character.ReqInsertItem(0, iisn);
		dataManager.Request<Msg.Character.ReqInsertItem>(msgReq, OnInsertItem);
	}

	private void OnInsertItem(string serverFile, Msg.Character.ReqInsertItem requestData, string answerData, string error)
	{
		Msg.Character.AnsInsertItem msgAns = Msg.Character.AnsInsertItem.Parse(answerData);
		if (msgAns.msgCode > 0)
		{
			SetupItem(requestData.iisn);
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), msgAns.msgStr, null);
		}
	}

	/// <summary>
	/// Checks run in order: an empty party, then card overflow (skipped for PvP), then the per-type
	/// checks.
	/// </summary>
	private void OnClickStart(GameObject go)
	{
		if (m_party.Count() == 0)
		{
			CommonOkPopup.Show(string.Empty, GetScript("PARTY_NONE"), null);
			return;
		}

		if (m_battleType != BattleType.PvP && Util.CardUtil.IsExceedCard())
		{
			GameObject exceedCardPopup = popupManager.Show(PopupManager.Popup.Card_ExceedCard);
			return;
		}

		// Disabled to stop repeated requests. The No buttons and the insufficient-stamina path
		// turn it back on, and the battle answers do so on failure.
		m_startBtn.isEnabled = false;

		if (m_battleType == BattleType.Mission || m_battleType == BattleType.Dungeon)
		{
			if (Util.UserUtil.GetCurrentStamina() < m_cost)
			{
				StaminaChargePopup.Show(StaminaCharge, GetScript("STAMINA_CHARGE_PARTY"));
				m_startBtn.isEnabled = true;
				return;
			}

			// Stamina is checked first, so a closed dungeon is reported only when the player could
			// otherwise pay.
			if (m_battleType == BattleType.Dungeon && Util.DungeonUtil.IsDungeonOpen(infoManager.infoDungeon2Map[m_idr.idsn]) == false)
			{
				Util.DungeonUtil.TimeOver();
				return;
			}

			// Asks first about a free friend slot, then about empty slots. Yes continues to the
			// same start method, and No re-enables the button.
			if (CheckPartyFriend())
			{
				CommonYesNoPopup.Show(string.Empty, GetScript("PARTY_START_WITH_NO_FRIEND"), GetScript("COMMON_YES"), GetScript("COMMON_NO"),
					MakeFriendCharParty,
					() => m_startBtn.isEnabled = true
				);
			}
			else if (CheckPartyNotFull())
			{
				CommonYesNoPopup.Show(string.Empty, GetScript("PARTY_START_WITH_LESS_MEMBER"), GetScript("COMMON_YES"), GetScript("COMMON_NO"),
					MakeFriendCharParty,
					() => m_startBtn.isEnabled = true
				);
			}
			else
			{
				MakeFriendCharParty();
			}
		}
		else if (m_battleType == BattleType.Guild)
		{
			if (CheckPartyFriend())
			{
				CommonYesNoPopup.Show(string.Empty, GetScript("PARTY_START_WITH_NO_FRIEND"), GetScript("COMMON_YES"), GetScript("COMMON_NO"),
					StartGuardianBattle,
					() => m_startBtn.isEnabled = true
				);
			}
			else if (CheckPartyNotFull())
			{
				CommonYesNoPopup.Show(string.Empty, GetScript("PARTY_START_WITH_LESS_MEMBER"), GetScript("COMMON_YES"), GetScript("COMMON_NO"),
					StartGuardianBattle,
					() => m_startBtn.isEnabled = true
				);
			}
			else
			{
				StartGuardianBattle();
			}
		}
		else if (m_battleType == BattleType.PvP)
		{
			// PvP does not start a battle; it sends the edited party and closes on success.
			dataManager.SetArenaParty(m_party, OnAns_SetArenaParty);
		}
		else if (m_battleType == BattleType.Infinite)
		{
			if (CheckPartyFriend())
			{
				CommonYesNoPopup.Show(string.Empty, GetScript("PARTY_START_WITH_NO_FRIEND"), GetScript("COMMON_YES"), GetScript("COMMON_NO"),
					StartInfiniteBattle,
					() => m_startBtn.isEnabled = true
				);
			}
			else if (CheckPartyNotFull())
			{
				CommonYesNoPopup.Show(string.Empty, GetScript("PARTY_START_WITH_LESS_MEMBER"), GetScript("COMMON_YES"), GetScript("COMMON_NO"),
					StartInfiniteBattle,
					() => m_startBtn.isEnabled = true
				);
			}
			else
			{
				StartInfiniteBattle();
			}
		}
	}

	/// <summary>
	/// True when the tutorial is finished, a slot is free, fewer friends than the limit are picked,
	/// and at least one listed friend passes the level check, is not already picked and is off
	/// cooldown. With a limit of 0 it is always false.
	/// </summary>
	private bool CheckPartyFriend()
	{
		if (tutorialManager.currState != TutorialManager.State.Finish)
			return false;

		bool isFullMyChar = m_party.Count() + m_friendParty.Count() >= m_partySize;

		bool isGreaterEqualFriendLevel = false;
		foreach (var item in m_friendCharacterList)
		{
			if (!Util.FriendUtil.CheckFriendLevel(item))
				continue;

			if (m_friendParty.IndexOf(item.f_usn) >= 0)
				continue;

			// The cooldown is in hours; ×3600 gives seconds. Example: 12 hours is 43200 s, so a
			// friend used at T is available again from T + 43200.
			if (item.use_time + (infoManager.infoGame.battle_friend_cooldown * 60 * 60) - Util.TimeUtil.now > 0)
				continue;

			isGreaterEqualFriendLevel = true;
			break;
		}

		bool isFullFriendChar = (m_friendParty.Count() < m_friendLimit && isGreaterEqualFriendLevel);
		return !isFullMyChar && isFullFriendChar;
	}

	/// <summary>
	/// The under-strength prompt is suppressed during the tutorial and while its step is 1 or
	/// lower.
	/// </summary>
	private bool CheckPartyNotFull()
	{
		if (tutorialManager.currState != TutorialManager.State.Finish)
			return false;

		if (dataManager.myTutorial.step <= 1)
			return false;

		bool isFullMyChar = m_party.Count() + m_friendParty.Count() >= m_partySize;

		return !isFullMyChar;
	}

	/// <summary>
	/// Callback of the charge popup opened from the start button; re-enables it and redraws the
	/// bar.
	/// </summary>
	private void StaminaCharge(GameObject go)
	{
		m_startBtn.isEnabled = true;
		RefreshStamina();
	}

	/// <summary>
	/// Dropping the selection first keeps a pick from one tab from being placed from the other. The
	/// cover blocks input while the lists slide back.
	/// </summary>
	private void OnClickMyCharTab(GameObject go)
	{
		if (m_currentTab == Tab.MyCharacter)
			return;
		
		UnselectCharacter();
		SetupHelpText(false, false, false);
		SetPositionButtonAni();

		m_cover.enabled = true;
		m_charListGrid.GetComponent<TweenPosition>().Play(false);
		m_friendListTween.Play(false);

		m_currentTab = Tab.MyCharacter;
	}

	private void OnClickFriendTab(GameObject go)
	{
		if (m_currentTab == Tab.Friend)
			return;

		UnselectCharacter();
		SetupHelpText(false, false, false);
		SetPositionButtonAni();

		m_cover.enabled = true;
		// Playing forward slides the own-hero grid out and the friend list in; the my-character
		// tab plays both in reverse.
		m_charListGrid.GetComponent<TweenPosition>().Play(true);
		m_friendListTween.Play(true);

		m_currentTab = Tab.Friend;
	}

	/// <summary>
	/// Clears the input cover set by the tab handlers.
	/// </summary>
	private void OnTabAniEnd()
	{
		m_cover.enabled = false;
	}

	/// <summary>
	/// Clears both selection fields; the friend list is redrawn only when a friend highlight needs
	/// removing.
	/// </summary>
	private void UnselectCharacter()
	{
		if (m_selectedCharacter != null)
		{
			PartyMyHeroItem item = m_selectedCharacter.GetComponent<PartyMyHeroItem>();
			if (item != null)
				item.SetSelect(false);

			m_selectedCharacter = null;
		}

		if (m_selectedFriend != null)
		{
			m_selectedFriend = null;
			RefreshFriendList();
		}
	}

	private void SelectCharacter(GameObject go)
	{
		if (go == null)
			return;

		PartyMyHeroItem item = go.GetComponent<PartyMyHeroItem>();
		if (item != null)
			item.SetSelect(true);
		
		m_selectedCharacter = go;
	}

	/// <summary>
	/// Clicking an occupied slot removes its occupant. Otherwise a selected own hero is checked
	/// before a selected friend, and with nothing selected the click changes nothing except the
	/// refresh calls at the end.
	/// </summary>
	private void OnClickPosition(GameObject go)
	{
		GameObject[] clickBtns = (m_partySize == 4) ? m_modelClickBtn4 : m_modelClickBtn5;
		// Buttons from the inactive layout give -1 and are ignored.
		int index = Array.IndexOf(clickBtns, go);
		if (index < 0)
			return;

		if (m_party[index] != 0 || m_friendParty[index] != 0)
		{
			// Remove Character
			RemoveChar(index);
			SetPositionButton(index);
		}
		else if (m_selectedCharacter != null)
		{
			PartyMyHeroItem item = m_selectedCharacter.GetComponent<PartyMyHeroItem>();
			if (item != null)
			{
				Data.Character data = item.character;

				m_party[index] = data.uhsn;
				if (m_saveMyParty != null)
					m_saveMyParty();
				AttrValueSet atkValue = Util.CharacterUtil.GetTotalAtk(data);
				SetCharInView(index, data.uhsn, data.level, true, atkValue.sumToInt, atkValue.maxAttribution);
				// Writes a per-user, per-hero-group flag, for example "Party_include_123_45" = 1,
				// to record that the hero was placed in a party.
				PlayerPrefs.SetInt(string.Format("Party_include_{0}_{1}", dataManager.GetUSN().ToString(), Util.HeroUtil.GetIHGSN(data.ihsn).ToString()), 1);

				UnselectCharacter();
				// Marks the placed hero unselectable so it cannot be placed twice.
				RefreshMyCharList(data.uhsn, true);
			}
			SetPositionButton(index);
		}
		else if (m_selectedFriend != null)
		{
			m_friendParty[index] = m_selectedFriend.f_usn;
			// The model uses the friend's hero info id, while the slot stores the friend's user
			// id.
			SetCharInView(index, m_selectedFriend.ihsn, m_selectedFriend.ihsn_level, false, m_selectedFriend.stat_sum, m_selectedFriend.atk_attrtype);

			m_selectedFriend = null;
			RefreshFriendList();
			SetPositionButton(index);
		}

		// Every path refreshes arrows, help, fight power, the friend panel and the badge so they
		// match the new slots.
		SetPositionButtonAni();
		SetupHelpText(false, false, false);
		SetupFightPower();
		SetupFriendInfo();
		SetupFriendBadge();
	}

	/// <summary>
	/// Unselectable heroes are already in the party. A full party shows the full notice. Clicking
	/// the selected hero again deselects it, and clicking another hero moves the selection.
	/// </summary>
	private void OnClickMyCharThumb(GameObject go)
	{
		if (go.GetComponent<PartyMyHeroItem>().selectable == false)
			return;

		if (m_party.Count() + m_friendParty.Count() >= m_partySize)
		{
			SetupHelpText(false, true, false);
			return;
		}

		if (m_selectedCharacter != null)
		{
			if (m_selectedCharacter == go)
			{
				UnselectCharacter();
				SetPositionButtonAni();
				SetupHelpText(false, true, false);
				return;
			}

			UnselectCharacter();
		}

		SelectCharacter(go);
		SetPositionButtonAni();
		SetupHelpText(true, true, false);
	}

	private void OnClickFriendThumb(GameObject go)
	{
		if (m_isStoryMode)
			return;

		if (go.GetComponent<PartyFriendItem>().selectable == false)
			return;

		// Blocks friend picks once the friend limit or the total slot count is reached.
		if (m_friendParty.Count() >= m_friendLimit || m_party.Count() + m_friendParty.Count() >= m_partySize)
		{
			SetupHelpText(false, false, true);
			return;
		}

		// Compares by reference to fData, so clicking the highlighted friend again toggles the
		// selection off.
		if (m_selectedFriend == go.GetComponent<PartyFriendItem>().fData)
			m_selectedFriend = null;
		else
			m_selectedFriend = go.GetComponent<PartyFriendItem>().fData;
		RefreshFriendList();
		if (m_selectedFriend != null)
		{
			SetPositionButtonAni();
			SetupHelpText(false, false, true);
		}
		else
		{
			SetPositionButtonAni();
			SetupHelpText(true, false, true);
		}
	}

	/// <summary>
	/// Saves the own-hero party once more when a save delegate exists, and removes the unparented
	/// model viewer.
	/// </summary>
	private void OnDestroy()
	{
		if (m_saveMyParty != null)
			m_saveMyParty();
		if (m_modelViewer)
			Destroy(m_modelViewer.gameObject);
	}
	#endregion

	#region Public Methods
	/// <summary>
	/// Sets selectability only for the matching hero, but rechecks the disabled state and badge of
	/// every item.
	/// </summary>
	private void RefreshMyCharList(int uhsn, bool isAdd)
	{
		foreach (var item in m_myCharacterList)
		{
			if (item.character.uhsn == uhsn)
			{
				item.selectable = !isAdd;
			}
			item.CheckDisable();
			item.ShowBadge();
		}
	}

	/// <summary>
	/// Sends the current friend pick, or an empty list, as the selection, then redraws the visible
	/// page.
	/// </summary>
	private void RefreshFriendList()
	{
		List<ListPanelItemDetail> selectedItems = new List<ListPanelItemDetail>();
		if (m_selectedFriend != null)
			selectedItems.Add(new PartyFriendItemDetail(m_selectedFriend, OnClickFriendThumb));
		m_friendListPanel.SetSelectedItem(selectedItems);

		m_friendListPanel.RefreshCurrentPage();
	}

	/// <summary>
	/// An own hero in the slot takes precedence: it is freed in the list, cleared and saved. A
	/// friend is only cleared and the list refreshed. Passing isMyChar true makes SetCharInView
	/// update the equip badge.
	/// </summary>
	private void RemoveChar(int position)
	{
		if (m_party[position] != 0)
		{
			RefreshMyCharList(m_party[position], false);
			m_party[position] = 0;
			if (m_saveMyParty != null)
				m_saveMyParty();
		}
		else if (m_friendParty[position] != 0)
		{
			m_friendParty[position] = 0;
			RefreshFriendList();
		}

		SetCharInView(position, 0, 0, true, 0, 0);
	}

	/// <summary>
	/// Finds the slot whose hero has this ihsn, reapplies the weapon effect to its loaded model,
	/// and refreshes that hero's badge and the equip badge. Nothing happens when no model is loaded
	/// for it.
	/// </summary>
	private void OnChangeCharacter(int ihsn)
	{
		Data.Character originChar = null;
		GameObject targetObject = null;
		for (int i = 0; i < m_partySize; i++)
		{
			int uhsn = m_party[i];
			originChar = dataManager.myCharacterMap[uhsn];
			if (originChar && originChar.ihsn == ihsn)
			{
				targetObject = m_model[i];
				break;
			}
		}

		if (originChar && targetObject)
		{
			m_modelViewer.SetWeaponEffect(targetObject, originChar);
			
			foreach (var item in m_myCharacterList)
			{
				if (item.character.ihsn == ihsn)
				{
					item.ShowBadge();
					break;
				}
			}

			SetBadge();
		}
	}

	/// <summary>
	/// CharacterPopup에서 코스튬 변경 시 호출 됨
	/// </summary>
	/// <param name="ihgsn">변경할 영웅의 hero_group_sn</param>
	/// <param name="ihsn">변경할 옷의 sn</param>
	public void OnChangeCostume(int ihgsn, int ihsn)
	{
		Data.Character chData = Util.CharacterUtil.GetCharacterDataByInfoSN(ihsn);
		if (chData == null)
			return;

		int position = m_party.IndexOf(chData.uhsn);

		foreach (var item in m_myCharacterList)
		{
			if (Util.HeroUtil.GetIHGSN(item.character.ihsn) == ihgsn)
			{
				item.Setup(chData, OnClickMyCharThumb);
				item.selectable = position < 0;
				item.CheckDisable();
				break;
			}
		}

		if (position >= 0)
		{
			// SetCharInView keeps an existing model, so the slot is cleared first and then
			// reloaded with the new costume.
			SetCharInView(position, 0, 0, true, 0, 0);
			AttrValueSet atkValue = Util.CharacterUtil.GetTotalAtk(chData);
			SetCharInView(position, chData.uhsn, chData.level, true, atkValue.sumToInt, atkValue.maxAttribution);
		}

	}
	#endregion

	#region Network
	/// <summary>
	/// Used only for mission and dungeon. During tutorial Step0_1 friend picks are dropped, and
	/// each remaining friend is passed to SetPartyRF before the request is sent.
	/// </summary>
	private void MakeFriendCharParty()
	{
		if (m_friendParty == null)
			return;

		if (tutorialManager.currState == TutorialManager.State.Step0_1)
		{
			m_friendParty.Clear(m_partySize);
		}

		for (int i = 0; i < m_friendParty.maxParty; i++)
		{
			if (m_friendParty[i] != 0)
			{
				Util.FriendUtil.SetPartyRF(m_friendParty[i]);
			}
		}

		if (m_battleType == BattleType.Mission)
		{
			StartMissionBattle();
		}
		else if (m_battleType == BattleType.Dungeon)
		{
			StartDungeonBattle();
		}
	}

	private void StartMissionBattle()
	{
		Msg.Mission.ReqStartMissionBattle msgReq = new Msg.Mission.ReqStartMissionBattle();
		msgReq.imdsn = m_imd.imdsn;
		// Fields are filled only up to the limit, so a limit of 4 fills uhsn1 to uhsn4.
		int[] uSnArray = Util.PartyUtil.GetCharacterArray(m_party, m_myCharacterLimit);
		if (m_myCharacterLimit > 0)
			msgReq.uhsn1 = uSnArray[0];
		if (m_myCharacterLimit > 1)
			msgReq.uhsn2 = uSnArray[1];
		if (m_myCharacterLimit > 2)
			msgReq.uhsn3 = uSnArray[2];
		if (m_myCharacterLimit > 3)
			msgReq.uhsn4 = uSnArray[3];
		// Story battles send no friend; normal missions send the first entry of the friend array,
		// since their limit is 1.
		if (!m_isStoryMode)
		{
			int[] fSnArray = Util.PartyUtil.GetCharacterArray(m_friendParty, m_friendLimit);
			msgReq.f_usn = fSnArray[0];
		}
        msgReq.is_story_replay = "N";
		dataManager.Request<Msg.Mission.ReqStartMissionBattle>(msgReq, OnAns_StartMissionBattle);
	}

	private void OnAns_StartMissionBattle(string serverFile, Msg.Mission.ReqStartMissionBattle requestData, string answerData, string error)
	{
		Msg.Mission.AnsStartMissionBattle msgAns = Msg.Mission.AnsStartMissionBattle.Parse(answerData);
		if (msgAns.msgCode > 0)
		{
			// On success, character data and stamina are updated from the answer before the friend
			// party is stored.
			Util.CharacterUtil.Load(msgAns.chDataMap);
			Util.UserUtil.ResetStamina(msgAns.c_stamina);
			SaveFriendData(requestData.f_usn, msgAns.f_hcData, msgAns.f_cDataMap, msgAns.chDataMap, msgAns.d_fp);

			if (tutorialManager.currState == TutorialManager.State.Step0_1)
			{
				// 티안' 추가
				Data.Character tianCharacter = Util.CharacterUtil.CreateCharacter(infoManager.infoCharacterMap[6], 1);
				tianCharacter.uhsn = 1;
				dataManager.otherUserCharacterMap.Clear();
				dataManager.otherUserCharacterMap.Add(tianCharacter.uhsn, tianCharacter);
				// iisn 1014 = 파이어볼
				Data.Card skillCard = Util.CardUtil.CreateCardByInfoSN(1014);
				skillCard.ucsn = 1;
				skillCard.usn = tianCharacter.uhsn;
				dataManager.otherUserCardMap.Clear();
				dataManager.otherUserCardMap.Add(skillCard.ucsn, skillCard);
				Data.CharCardSlot slotData = new Data.CharCardSlot(1, 1, 0, 0, 0, 0, 0, 6);
				dataManager.myCharCardSlotMap.Add(slotData.uhsn, slotData);

				// 파티에 티안' 추가
				Data.Party friendParty = Util.PartyUtil.missionFriendParty;
				friendParty.Clear(4);
				// char2SN is the second slot, so the tutorial hero occupies index 1 of the stored
				// mission friend party.
				friendParty.char2SN = tianCharacter.uhsn;
				Util.PartyUtil.SaveMissionFriendParty();

				// 튜토리얼 FriendPartyFull 제거
				dataManager.fDataMap.Remove(-1);
				// Moving the state to MissionBattle1 keeps this block from running again.
				tutorialManager.currState = TutorialManager.State.MissionBattle1;
			}
			missionBattleManager.StartBattle(m_im, m_imd, m_order, m_is, msgAns.pmDataMap, msgAns.mbData, true);
			// Popups are destroyed 0.35 seconds after the battle starts.
			SetTimeout(0.35f, () =>
			{
				popupManager.DestroyAllPopup();
			});
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), msgAns.msgStr, null);
			m_startBtn.isEnabled = true;
		}
	}

	private void StartDungeonBattle()
	{
		Msg.Dungeon.ReqStartDungeonBattle msgReq = new Msg.Dungeon.ReqStartDungeonBattle();
		msgReq.idrsn = m_idr.idrsn;
		int[] uSnArray = Util.PartyUtil.GetCharacterArray(m_party, m_myCharacterLimit);
		int[] fSnArray = Util.PartyUtil.GetCharacterArray(m_friendParty, m_friendLimit);
		int count = 0;
		// The post-increment walks through the array. Example: a limit of 3 fills uhsn1 to uhsn3
		// and sends 0 for uhsn4 and uhsn5.
		msgReq.uhsn1 = (count < m_myCharacterLimit) ? uSnArray[count++] : 0;
		msgReq.uhsn2 = (count < m_myCharacterLimit) ? uSnArray[count++] : 0;
		msgReq.uhsn3 = (count < m_myCharacterLimit) ? uSnArray[count++] : 0;
		msgReq.uhsn4 = (count < m_myCharacterLimit) ? uSnArray[count++] : 0;
		msgReq.uhsn5 = (count < m_myCharacterLimit) ? uSnArray[count++] : 0;

		count = 0;
		msgReq.f_usn1 = (count < m_friendLimit) ? fSnArray[count++] : 0;
		msgReq.f_usn2 = (count < m_friendLimit) ? fSnArray[count++] : 0;
		msgReq.f_usn3 = (count < m_friendLimit) ? fSnArray[count++] : 0;
		msgReq.f_usn4 = (count < m_friendLimit) ? fSnArray[count++] : 0;
		msgReq.f_usn5 = (count < m_friendLimit) ? fSnArray[count++] : 0;

		dataManager.Request<Msg.Dungeon.ReqStartDungeonBattle>(msgReq, OnAns_StartDungeonBattle);
	}

	private void OnAns_StartDungeonBattle(string serverFile, Msg.Dungeon.ReqStartDungeonBattle requestData, string answerData, string error)
	{
		Msg.Dungeon.AnsStartDungeonBattle msgAns = Msg.Dungeon.AnsStartDungeonBattle.Parse(answerData);
		if (msgAns.msgCode > 0)
		{
			Util.CharacterUtil.Load(msgAns.chDataMap);
			Util.UserUtil.ResetStamina(msgAns.c_stamina);
			// One call per friend field; SaveFriendData ignores fields whose id is 0.
			SaveFriendData(requestData.f_usn1, msgAns.f_hcData1, msgAns.f_cDataMap1, msgAns.chDataMap, msgAns.d_fp1);
			SaveFriendData(requestData.f_usn2, msgAns.f_hcData2, msgAns.f_cDataMap2, msgAns.chDataMap, msgAns.d_fp2);
			SaveFriendData(requestData.f_usn3, msgAns.f_hcData3, msgAns.f_cDataMap3, msgAns.chDataMap, msgAns.d_fp3);
			SaveFriendData(requestData.f_usn4, msgAns.f_hcData4, msgAns.f_cDataMap4, msgAns.chDataMap, msgAns.d_fp4);
			SaveFriendData(requestData.f_usn5, msgAns.f_hcData5, msgAns.f_cDataMap5, msgAns.chDataMap, msgAns.d_fp5);

			Data.Character[] myCharacters = new Data.Character[4];
			myCharacters[0] = msgAns.chData1;
			myCharacters[1] = msgAns.chData2;
			myCharacters[2] = msgAns.chData3;
			myCharacters[3] = msgAns.chData4;

			// A first visit adds a dungeon record at this room number, and a negative cleared room
			// number is reset to 0.
			if (dataManager.myDungeonMap.ContainsKey(m_idr.idsn) == false)
			{
				dataManager.myDungeonMap.Add(m_idr.idsn, new Data.UserDungeon(m_idr.idsn, m_idr.room_no, "Y", 0));
			}
			else if (dataManager.myDungeonMap[m_idr.idsn].cleared_room_no < 0)
			{
				dataManager.myDungeonMap[m_idr.idsn].cleared_room_no = 0;
			}

			dungeonBattleManager.StartBattle(m_idr, myCharacters);
			SetTimeout(0.35f, () =>
			{
				popupManager.DestroyAllPopup();
			});
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), msgAns.msgStr, null);
			m_startBtn.isEnabled = true;
		}
	}

	/// <summary>
	/// For a positive friend id, stores the friend's card slot and cards and finds the friend's
	/// hero in the returned map by usn. That hero's uhsn is written into the stored friend party at
	/// every slot where the friend was placed. It then stamps use_time, which drives the cooldown
	/// in CheckPartyFriend, and use_fp_time when fp &gt; 0.
	/// </summary>
	private void SaveFriendData(int fusn, Data.CharCardSlot fCardSlot, Data.CardMap fCardMap, Data.CharacterMap charMap, int fp)
	{
		if (fusn > 0)
		{
			dataManager.otherUserCharCardSlotMap[fCardSlot.GetPK1()] = fCardSlot;
			dataManager.otherUserCardMap.CopyFrom(fCardMap);
			Data.Character chData = charMap.Values.Where(c => c.usn == fusn).FirstOrDefault();

			for (int i = 0; i < m_friendParty.maxParty; i++)
			{
				if (m_friendParty[i] == chData.usn)
				{
					m_friendCharParty.InsertAt(i, chData.uhsn);
					m_saveFriendParty();
				}
			}
			
			Data.FriendData recommendData = dataManager.fDataMap[fusn];
			if (recommendData != null)
			{
				recommendData.use_time = Util.TimeUtil.now;
				if (fp > 0)
				{
					recommendData.use_fp_time = Util.TimeUtil.now;
				}
			}
		}
	}

	private void OnAns_SetArenaParty(Msg.Arena.AnsArenaParty ans)
	{
		if (ans.msgCode > 0)
		{
			popupManager.DestroyPopup(gameObject);
		}
		else
		{
			// On failure the title is a fixed key and the body is the numeric message code.
			string title = "Error_OnAns_SetArenaParty";
			string body = ans.msgCode.ToString();
			CommonOkPopup.Show(title, body, null);
		}
	}

	private void StartGuardianBattle()
	{
		Msg.Guild.ReqStartGuildBattle msgReq = new Msg.Guild.ReqStartGuildBattle();
		msgReq.gbsn = dataManager.myGuildBattle.gbsn;
		int[] uSnArray = Util.PartyUtil.GetCharacterArray(m_party, m_myCharacterLimit);
		int count = 0;
		msgReq.uhsn1 = (count < m_myCharacterLimit) ? uSnArray[count++] : 0;
		msgReq.uhsn2 = (count < m_myCharacterLimit) ? uSnArray[count++] : 0;
		msgReq.uhsn3 = (count < m_myCharacterLimit) ? uSnArray[count++] : 0;
		msgReq.uhsn4 = (count < m_myCharacterLimit) ? uSnArray[count++] : 0;
		dataManager.Request<Msg.Guild.ReqStartGuildBattle>(msgReq, OnEnterGuardianBattle);
	}

	private void OnEnterGuardianBattle(string serverFile, Msg.Guild.ReqStartGuildBattle requestData, string answerData, string error)
	{
		Msg.Guild.AnsStartGuildBattle msgAns = Msg.Guild.AnsStartGuildBattle.Parse(answerData);
		if (msgAns.msgCode > 0)
		{
			Util.CharacterUtil.Load(msgAns.chDataMap);

			Data.GuildUser myGuildUser = dataManager.myGuildUserMap[dataManager.GetUSN()];
			myGuildUser.gticket = msgAns.c_gticket;
			myGuildUser.gticket_extra = msgAns.c_gticket_extra;
			++myGuildUser.battle_cnt;
			uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().SubmitSystemMessage(40, true, 2, dataManager.myUser.usn.ToString(), dataManager.myUser.nick, msgAns.gbattle_usn_str, msgAns.total_battle_cnt.ToString("N0"));

			// Starts the battle one frame plus 0.35 seconds later, then closes only this popup
			// without an effect.
			SetTimeoutFrame(1, () =>
			{
				SetTimeout(0.35f, () =>
				{
					guildBattleManager.StartBattle(msgAns);
					popupManager.DestroyPopup(gameObject, PopupManager.CloseEffect.None);
				});
			});
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), msgAns.msgStr, null);
		}
		// Runs for both outcomes, unlike the mission and dungeon answers.
		m_startBtn.isEnabled = true;
	}

	private void StartInfiniteBattle()
	{
		Msg.Dungeon.ReqStartIDungeonBattle msgReq = new Msg.Dungeon.ReqStartIDungeonBattle();
		// Sends all five slots as they stand, with 0 for empty ones, and 0 for the dungeon id when
		// no infinite dungeon is found.
		msgReq.uhsn1 = m_party[0];
		msgReq.uhsn2 = m_party[1];
		msgReq.uhsn3 = m_party[2];
		msgReq.uhsn4 = m_party[3];
		msgReq.uhsn5 = m_party[4];

		Info.InfoInfiniteDungeon infiniteDungeon = Util.DungeonUtil.GetInfiniteDungeon();
		msgReq.iidsn = (infiniteDungeon != null) ? infiniteDungeon.iidsn : 0;
		dataManager.Request<Msg.Dungeon.ReqStartIDungeonBattle>(msgReq, OnEnterInfiniteDungeon);
	}

	private void OnEnterInfiniteDungeon(string serverFile, Msg.Dungeon.ReqStartIDungeonBattle requestData, string answerData, string error)
	{
		Msg.Dungeon.AnsStartIDungeonBattle msgAns = Msg.Dungeon.AnsStartIDungeonBattle.Parse(answerData);
		if (msgAns.msgCode > 0)
		{
			Util.CharacterUtil.Load(msgAns.chDataMap);
			// Records the play time before handing the answer to the infinite battle manager.
			dataManager.myIDungeon.last_play_time = Util.TimeUtil.now;

			infiniteBattleManager.StartBattle(requestData.iidsn, msgAns.uidsn, msgAns.idpmDataMap);
			SetTimeout(0.35f, () =>
			{
				popupManager.DestroyAllPopup();
			});
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), msgAns.msgStr, null);
		}
		m_startBtn.isEnabled = true;
	}
	#endregion

	#region Button Event
	void OnClickHelp(GameObject go)
	{
		GameObject helpPopupObj = popupManager.Show(PopupManager.Popup.Help_Help);
		// Help pages: 3 for PvP and infinite, 0 and 1 when the quest panel is shown, and 0 and 2
		// otherwise.
		if (m_battleType == BattleType.PvP || m_battleType == BattleType.Infinite)
		{
			helpPopupObj.GetComponent<HelpPopup>().ShowHelp(HelpPopup.HelpContent.Party, m_helpBtn, new int[] { 3 });
		}  
		else if (m_questObj.activeSelf)
		{
			helpPopupObj.GetComponent<HelpPopup>().ShowHelp(HelpPopup.HelpContent.Party, m_helpBtn, new int[] { 0, 1 });
		}
		else
		{
			helpPopupObj.GetComponent<HelpPopup>().ShowHelp(HelpPopup.HelpContent.Party, m_helpBtn, new int[] { 0, 2 });
		}
	}
	#endregion

	#region Tutorial
	void TutorialShowTutorialInfo()
	{
	}

	/// <summary>
	/// Tutorial hooks call the same handlers as player input. Entries 0 and 1 follow the order
	/// built in SetupCharList.
	/// </summary>
	void TutorialAddCharacter1()
	{
		OnClickMyCharThumb(m_myCharacterList[0].gameObject);
	}

	void TutorialAddCharacter2()
	{
		OnClickMyCharThumb(m_myCharacterList[1].gameObject);
	}

	void TutorialClickPosition1()
	{
		OnClickPosition(m_modelClickBtn4[0]);
	}

	void TutorialClickPosition2()
	{
		OnClickPosition(m_modelClickBtn4[1]);
	}

	void TutorialFriendTab()
	{
		// Marks the tab selected and clears the tutorial overlay before switching, as a real click
		// would.
		m_friendTab.isSelected = true;
		tutorialManager.ClearScreen();

		OnClickFriendTab(m_friendTab.gameObject);
	}

	void TutorialStartBattle()
	{
		tutorialManager.ClearScreen();
		// Pauses the tutorial before pressing start, then follows the normal start path.
		tutorialManager.TutorialStartPause();

		OnClickStart(m_startBtn.gameObject);
	}
	#endregion
}
