/*
 * Runs a turn-based battle between a player side and an enemy side of up to five slots each, and
 * leaves the battle-type rules to subclasses through virtual hooks. StartBattle opens the battle
 * UI. OnLoadUI then builds the battlefield, binds controllers and data, and starts a serial effect
 * preloader; the UI is shown once the preload queue drains. OnShowUI plays the start animation and
 * then starts the turn loop. Each turn runs ProcessTurnCoroutine, SetTurn, RunCommand, the command
 * presentation, OnEndCommandEffect and UseSkill, which resolves the result at once and schedules
 * the hit frames; OnEndCommand handles follow-up effects and GoNextTurn decides between another
 * turn, the next wave, a win or a loss. The slot arrays, the null-free side lists derived from
 * them, the resource cache, the statistics and history, and the static currentInstance are shared
 * by all these steps.
 */
using UnityEngine;
using System;
using System.Text;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Info;
using Data;
using Enum;
using Util;
using Msg.ItemShop;
using Msg.Character;

namespace Battle {
	/// <summary>
	/// Abstract base for the battle-type managers. Subclasses supply battleType and may override
	/// the phase, continue, auto, fast and end hooks; everything else runs the shared turn loop.
	/// </summary>
	public abstract class BattleManager : BaseBehaviour {
		/// <summary>
		/// Written by OnEnable, StartBattle and ProcessTurn, so it points at whichever manager was
		/// last enabled or last ran a turn.
		/// </summary>
		public static BattleManager currentInstance { get; private set; }

		/// <summary>
		/// Unity's overloaded bool test treats a destroyed manager as false, so a stale reference
		/// is skipped rather than cleaned.
		/// </summary>
		public static void CleanupCurrentInstance() {
			if (currentInstance) currentInstance.Cleanup();
		}

		/// <summary>
		/// Releases the field, UI and resource cache of every battle-type manager that currently
		/// exists, including the caller. StartBattle runs this first, so state left by an earlier
		/// battle of any type is dropped before the new field is loaded and the cache is refilled
		/// by preloading.
		/// </summary>
		public static void CleanupAll() {
			if (ArenaBattleManager.hasInstance) arenaBattleManager.Cleanup();
			if (DungeonBattleManager.hasInstance) dungeonBattleManager.Cleanup();
			if (FriendBattleManager.hasInstance) friendBattleManager.Cleanup();
			if (GuildBattleManager.hasInstance) guildBattleManager.Cleanup();
			if (MissionBattleManager.hasInstance) missionBattleManager.Cleanup();
			if (StoryBattleManager.hasInstance) storyBattleManager.Cleanup();
			if (InfiniteBattleManager.hasInstance) infiniteBattleManager.Cleanup();
		}

		/// <summary>
		/// Destroying the objects also runs each manager's OnDestroy, which puts Time.timeScale
		/// back to 1.
		/// </summary>
		public static void DestroyAllManager() {
			if (ArenaBattleManager.hasInstance) Destroy(arenaBattleManager.gameObject);
			if (DungeonBattleManager.hasInstance) Destroy(dungeonBattleManager.gameObject);
			if (FriendBattleManager.hasInstance) Destroy(friendBattleManager.gameObject);
			if (GuildBattleManager.hasInstance) Destroy(guildBattleManager.gameObject);
			if (MissionBattleManager.hasInstance) Destroy(missionBattleManager.gameObject);
			if (StoryBattleManager.hasInstance) Destroy(storyBattleManager.gameObject);
			if (InfiniteBattleManager.hasInstance) Destroy(infiniteBattleManager.gameObject);
		}

		/// <summary>
		/// Number of slots per side. Every slot array is sized with it and the per-slot loops run
		/// from 0 to MaxParty - 1. IsFrontRow treats slots 0 and 1 as the front row.
		/// </summary>
		public const int MaxParty = 5;
		public abstract BattleType battleType { get; }

		protected BattleField m_battleField;
		public BattleField battleField { get { return m_battleField; } }
		protected BattleUI m_battleUI;
		/// <summary>
		/// Looked up lazily from uiManager. ClearBattleUI nulls the field, so the next access
		/// fetches the UI again. During LoadBattleField the field is still unset, and
		/// SetBattleCharData reaches the UI through this getter.
		/// </summary>
		public BattleUI battleUI {
			get {
				if (!m_battleUI) m_battleUI = uiManager.GetUI<BattleUI>();
				return m_battleUI;
			}
		}

		/// <summary>
		/// Parallel arrays indexed by slot. Index i of the data and guild-buff arrays pairs with
		/// the controller at index i of the matching controller array in SetupBattleCharCtrls and
		/// SetNextBattle.
		/// </summary>
		protected Data.Character[] m_playerCharData = new Data.Character[MaxParty];
		protected InfoSkill[] m_playerGuildBuffSkills = new InfoSkill[MaxParty];
		protected Data.Character[] m_enemyCharData = new Data.Character[MaxParty];
		protected InfoSkill[] m_enemyGuildBuffSkills = new InfoSkill[MaxParty];

		/// <summary>
		/// Mirror the battlefield's slot arrays and can hold nulls for empty slots. The list fields
		/// below are null-free copies built from them.
		/// </summary>
		protected BattleCharCtrl[] m_playerCharCtrls = new BattleCharCtrl[MaxParty];
		protected BattleCharCtrl[] m_enemyCharCtrls = new BattleCharCtrl[MaxParty];

		/// <summary>
		/// Player controllers first, then enemies, with nulls removed. OnLoadUI hands this list to
		/// the turn controller, and the logs walk it in this order.
		/// </summary>
		protected List<BattleCharCtrl> m_allCharCtrls = new List<BattleCharCtrl>();
		public List<BattleCharCtrl> allCharCtrls { get { return m_allCharCtrls; } }
		/// <summary>
		/// A lazy iterator, so each enumeration reflects the current setup state. It skips
		/// destroyed and not-yet-set-up controllers, which lets callers use status without further
		/// checks.
		/// </summary>
		public IEnumerable<BattleCharCtrl> setupedCharCtrls_all {
			get {
				foreach (BattleCharCtrl battleCharCtrl in m_allCharCtrls) {
					if (!battleCharCtrl) continue;
					if (!battleCharCtrl.isSetup) continue;
					yield return battleCharCtrl;
				}
			}
		}
		/// <summary>
		/// Null-free player-side controllers, rebuilt from m_playerCharCtrls. IsPlayerParty decides
		/// a character's side by membership in this list, not by owner.
		/// </summary>
		protected List<BattleCharCtrl> m_allPartyCharCtrls = new List<BattleCharCtrl>();
		public List<BattleCharCtrl> allPartyCharCtrls { get { return m_allPartyCharCtrls; } }
		public IEnumerable<BattleCharCtrl> setupedCharCtrls_player {
			get {
				foreach (BattleCharCtrl battleCharCtrl in m_allPartyCharCtrls) {
					if (!battleCharCtrl) continue;
					if (!battleCharCtrl.isSetup) continue;
					yield return battleCharCtrl;
				}
			}
		}
		/// <summary>
		/// Null-free enemy-side controllers. SetNextBattle clears and rebuilds them for each new
		/// wave.
		/// </summary>
		protected List<BattleCharCtrl> m_allEnemyCharCtrls = new List<BattleCharCtrl>();
		public List<BattleCharCtrl> allEnemyCharCtrls { get { return m_allEnemyCharCtrls; } }
		public IEnumerable<BattleCharCtrl> setupedCharCtrls_enemy {
			get {
				foreach (BattleCharCtrl battleCharCtrl in m_allEnemyCharCtrls) {
					if (!battleCharCtrl) continue;
					if (!battleCharCtrl.isSetup) continue;
					yield return battleCharCtrl;
				}
			}
		}

		/// <summary>
		/// UseSkill compares the command target with this to add 3.5 seconds of wait when that
		/// target is about to die.
		/// </summary>
		protected BattleCharCtrl m_enemyBoss = null;
		public BattleCharCtrl enemyBoss { get { return m_enemyBoss; } }

		private int m_battlePhase = 0;
		/// <summary>
		/// Setting the same value does nothing. A real change refreshes the phase display and
		/// raises m_isPhaseChanged, which ProcessTurnCoroutine consumes at the next turn start to
		/// fire LastPhase passive skills.
		/// </summary>
		public int battlePhase {
			get { return m_battlePhase; }
			set {
				if (m_battlePhase == value) return;
				m_battlePhase = value;
				if (battleUI) battleUI.SetPhase(m_battlePhase, maxBattlePhase);
				m_isPhaseChanged = true;
			}
		}
		/// <summary>
		/// The defaults describe a single-phase battle that is never the last phase and has no
		/// follow-up wave. Multi-wave subclasses override these, and GoNextTurn reads hasNextBattle
		/// when the enemy side is wiped.
		/// </summary>
		public virtual int maxBattlePhase { get { return 1; } }
		public virtual bool isLastPhase { get { return false; } }
		private bool m_isPhaseChanged = false;
		public bool isPhaseStart { get { return m_isPhaseChanged; } }
		public virtual bool hasNextBattle { get { return false; } }

		/// <summary>
		/// Bound to the manager, turn UI and combined list in OnLoadUI. currentCharacter reads
		/// through it, so it is only meaningful after that binding.
		/// </summary>
		protected BattleTurnCtrl m_turnCtrl = new BattleTurnCtrl();
		public BattleTurnCtrl turnCtrl { get { return m_turnCtrl; } }
		public BattleCharCtrl currentCharacter { get { return turnCtrl.currentTurnChar; } }
		protected UnityEngine.GameObject m_battleStartAniGO = null;
		protected BattleUI_Turn m_turnUI;
		protected BattleStartAni m_battleStartAni;
		/// <summary>
		/// True only while a manual player command is pending. ProcessTurnCoroutine, AutoTurn and
		/// RunCommand clear it, and the autoMode setter reads it to take over a pending turn.
		/// </summary>
		private bool m_waitForCommand = false;
		public bool waitForCommand { get { return m_waitForCommand; } }
		protected Command m_command;
		public Command GetCommand() { return m_command; }
		protected BattleCharCtrl m_commandTarget;
		/// <summary>
		/// Blocks a second target tap while an item request is in flight. It is reset at the start
		/// of every turn and when the item request fails.
		/// </summary>
		private bool m_ignoreSelectChar = false;

		/// <summary>
		/// LoadData resets the bonus to 1.0 and turnCount to 1. turnCount then rises by one per
		/// action, not per round of turns.
		/// </summary>
		protected float m_damageBonusRatio = 1.0f;
		public float damageBonusRatio { get { return m_damageBonusRatio; } }
		protected int m_turnCount = 0;
		public int turnCount { get { return m_turnCount; } }
		/// <summary>
		/// Runs from 0 to 1 across the hit frames of the current action. UseSkill resets it, the
		/// first hit sets it to that frame's ratio, later hits add their ratio clamped to 1, and
		/// the last hit forces 1.
		/// </summary>
		protected float m_turnProgress = 0;
		public float turnProgress { get { return m_turnProgress; } }
		protected bool m_isContinued = false;
		public bool isContinued { get { return m_isContinued; } }
		protected bool m_battleStarted = false;
		public bool battleStarted { get { return m_battleStarted; } }

		protected BattleHistory m_battleHistory = new BattleHistory();
		public BattleHistory battleHistory { get { return m_battleHistory; } }
		protected BattleStatistics m_battleStatistics = new BattleStatistics();
		public BattleStatistics battleStatistics { get { return m_battleStatistics; } }
		/// <summary>
		/// Thin wrappers over m_battleStatistics, so subclasses and skills can record counters
		/// through the manager.
		/// </summary>
		public int GetStatistics(BattleStatistics.Type type) { return m_battleStatistics.Get(type); }
		public void SetStatistics(BattleStatistics.Type type, int value) { m_battleStatistics.Set(type, value); }
		public void AddStatistics(BattleStatistics.Type type) { m_battleStatistics.Add(type, 1); }
		public void AddStatistics(BattleStatistics.Type type, int value) { m_battleStatistics.Add(type, value); }
		public void AddStatistics(BattleStatistics.Type type, int condition, int value) { m_battleStatistics.Add(type, condition, value); }
		/// <summary>
		/// Subscribed to battleStatistics.onChanged in Start. Subclasses override it to react to
		/// counter changes.
		/// </summary>
		protected virtual void OnBattleStatisticsChanged(BattleStatistics.Type type, int prevValue, int newValue) { }

		/// <summary>
		/// The base setter discards the value. When a subclass returns true, ProcessEnemyTurn skips
		/// enemy actions after 0.5 seconds.
		/// </summary>
		public virtual bool canSkipEnemyTurn { get { return false; } set { } }

		private bool m_autoMode = false;
		private bool m_fastMode = false;

		/// <summary>
		/// Static, so every manager instance shares it. SelectRandomTarget rerolls it for each
		/// selection with more than one candidate, and SortCadidates_spell reads it to decide
		/// whether the front row is preferred.
		/// </summary>
		private static bool s_selectFromFrontRow = true;

		public virtual bool canAutoPlay { get { return true; } }
		/// <summary>
		/// Order matters here. The value is stored before the button and the remembered auto target
		/// are refreshed and the speed is recomputed. If auto is switched on while the battle runs
		/// and the player's command is pending, AutoTurn takes that turn immediately so it does not
		/// stay waiting for input.
		/// </summary>
		public bool autoMode {
			get { return m_autoMode; }
			set {
				m_autoMode = value;
				if (battleUI) SetButtonChecked(battleUI.autoButton, m_autoMode);
				if (BattleCharCtrl.autoModeTarget) BattleCharCtrl.autoModeTarget.RefreshAutoMode();
				ResetBattleSpeed();
				if (m_battleStarted && m_autoMode && isPlayerTurn && waitForCommand) AutoTurn();
			}
		}

		/// <summary>
		/// Null when no accelerator item is in use, and GetInfoBattleAccelerator then returns null
		/// as well.
		/// </summary>
		private Data.Item GetBattleAccelerator() {
			return ItemShopUtil.GetUsingItem(ItemSubType.BattleAccelerator);
		}

		private Info.InfoItem GetInfoBattleAccelerator() {
			Data.Item item = GetBattleAccelerator();
			if (!item) return null;
			return infoManager.infoItemMap[item.iisn];
		}

		public virtual bool canFastMode { get { return true; } }
		/// <summary>
		/// Virtual so a subclass can veto or extend fast mode. The base setter syncs the button and
		/// recomputes Time.timeScale.
		/// </summary>
		public virtual bool fastMode {
			get { return m_fastMode; }
			set {
				m_fastMode = value;
				if (battleUI) SetButtonChecked(battleUI.fastButton, m_fastMode);
				ResetBattleSpeed();
			}
		}

		/// <summary>
		/// Time.timeScale is global, so scaled-time waits such as the WaitForSeconds in
		/// ProcessTurnCoroutine speed up with it.
		/// </summary>
		public void ResetBattleSpeed() {
			Time.timeScale = GetBattleSpeed();
		}

		/// <summary>
		/// Priority: 1 while the UI is changing, then the accelerator item's value in fast mode,
		/// then the fast speed, then the auto speed, else the default. Anything below 0.01 falls
		/// back to 1; for example, an item whose value is 0 gives speed 1 rather than freezing the
		/// game.
		/// </summary>
		public float GetBattleSpeed() {
			if (uiManager.isChangingUI) return 1;
			float speed = infoManager.infoBattle.default_speed;
			if (m_fastMode) {
				InfoItem infoItem = GetInfoBattleAccelerator();
				if (infoItem) speed = infoItem.itemeffect_val;	// top priority
				else speed = infoManager.infoBattle.fast_mode_speed;
			} else if (m_autoMode) speed = infoManager.infoBattle.auto_mode_speed;
			if (speed < 0.01f) speed = 1;
			return speed;
		}

		public virtual bool canContinue { get { return true; } }

		/// <summary>
		/// Outside debug mode the getter is always true and the setter ignores writes. Only debug
		/// builds can switch monsters to the weighted default AI in GetRandomCommand_monster.
		/// </summary>
		private bool m_useMonsterAI = true;
		public bool useMonsterAI {
			get {
				if (!gameManager.isDebugMode) return true;
				return m_useMonsterAI;
			}
			set {
				if (!gameManager.isDebugMode) return;
				m_useMonsterAI = value;
			}
		}

		/// <summary>
		/// Connects statistics changes to the virtual hook once, when the component starts.
		/// </summary>
		private void Start() {
			battleStatistics.onChanged += OnBattleStatisticsChanged;
		}

		/// <summary>
		/// A re-enabled manager becomes the current one, even before StartBattle runs.
		/// </summary>
		private void OnEnable() {
			currentInstance = this;
		}

		/// <summary>
		/// Restores normal game speed so a destroyed manager does not leave the game running at
		/// battle speed.
		/// </summary>
		private void OnDestroy() {
			Time.timeScale = 1.0f;
		}

		/// <summary>
		/// When the app is paused during a started battle, and only after the tutorial has
		/// finished, the option popup is opened through the UI's click handler, so the player comes
		/// back to a paused menu.
		/// </summary>
		private void OnApplicationPause(bool pauseStatus) {
			if (pauseStatus && battleUI && tutorialManager.currState == TutorialManager.State.Finish && m_battleStarted) battleUI.SendMessage("OnClick_optionButton", gameObject);
		}

		/// <summary>
		/// Claims currentInstance, then runs CleanupAll, which also cleans this manager and empties
		/// its cache, then marks the battle started. OnLoadUI runs when the battle UI has loaded
		/// and OnShowUI when it is shown.
		/// </summary>
		protected virtual bool StartBattle() {
			currentInstance = this;
			CleanupAll();
			m_battleStarted = true;
			uiManager.OpenUI(UIManager.State.Battle, UIManager.Effect.PreviewCard, OnLoadUI, OnShowUI);
			return true;
		}

		/// <summary>
		/// The field is loaded before UI setup because SetCharacterStats needs the slot
		/// controllers. The turn controller is bound only once turnUI exists. If the field fails to
		/// load, the method stops before any of that. PreloadResources may call ShowUI at once when
		/// nothing needs loading.
		/// </summary>
		protected virtual void OnLoadUI(GameObject go) {
			if (!LoadBattleField()) return;
			m_battleUI = go.GetComponent<BattleUI>();
			m_battleUI.Setup(this);
			m_battleUI.SetCharacterStats(m_playerCharCtrls[0], m_playerCharCtrls[1], m_playerCharCtrls[2], m_playerCharCtrls[3], m_playerCharCtrls[4], m_enemyCharCtrls[0], m_enemyCharCtrls[1], m_enemyCharCtrls[2], m_enemyCharCtrls[3], m_enemyCharCtrls[4]);

			m_battleUI.SetPhase(battlePhase, maxBattlePhase);
			m_turnUI = m_battleUI.turnUI;
			m_turnCtrl.Set(this, m_turnUI, m_allCharCtrls);

			if (gameManager.isDebugMode) m_battleUI.AddAddon(BattleUI.AddonType.Debug);
			LoadData();
			PreloadResources();
			PlayBGM();
		}

		/// <summary>
		/// Default battle music. Subclasses override it per battle type.
		/// </summary>
		protected virtual void PlayBGM() {
			audioManager.PlayBGM(AudioManager.BGM_SOUND.bgm_dungeonbattle);
		}

		/// <summary>
		/// Hook that ShowUI runs just before the battle UI is revealed, once every queued effect
		/// has loaded.
		/// </summary>
		protected virtual void OnEndPreload() {
		}

		protected virtual void OnShowUI(GameObject go) {
			ShowBattleStartAni();
		}

		/// <summary>
		/// Plays the start sound and animation, passing the guild buff only when GuildUtil reports
		/// one available. The turn loop starts after the effect's duration, or at once if the
		/// effect or its component could not be created.
		/// </summary>
		protected virtual void ShowBattleStartAni() {
			audioManager.PlaySE(AudioManager.SE_SOUND.sfx_battlestart);
			m_battleStartAniGO = PrefabManager.LoadUIEffect(m_battleUI.effectPanel, PrefabManager.UIEffect.Battle_UI_BattleStartAni1st);
			if (m_battleStartAniGO) m_battleStartAni = m_battleStartAniGO.GetComponent<BattleStartAni>();
			if (m_battleStartAni) {
				InfoSkill infoGuildBuff = GuildUtil.GuildBuffAvailable() ? infoManager.infoSkillMap[dataManager.myGuild.buff_issn] : null;
				m_battleStartAni.SetGuildBuff(infoGuildBuff);
				SetTimeout(PrefabManager.GetEffectDuration(m_battleStartAniGO), OnEnd_CloseStartEffect);
			} else OnEnd_CloseStartEffect();
		}

		protected string m_battleFieldName;
		/// <summary>
		/// Loads "Map/" + m_battleFieldName. A missing prefab or a prefab without a BattleField
		/// component shows a popup, logs a warning and returns false. On success it binds both
		/// sides' slots, rebuilds the combined list player-first, applies character data and routes
		/// field clicks to OnSelectBattleCharCtrl.
		/// </summary>
		protected virtual bool LoadBattleField() {
			string path = "Map/" + m_battleFieldName;
			UnityEngine.GameObject resource = Resources.Load(path) as UnityEngine.GameObject;
			if (!resource) {
				string message = string.Format("Resources [{0}] is not exist!", path);
				CommonOkPopup.Show(message);
				Debug.LogWarning(message);
				return false;
			}
			UnityEngine.GameObject go = Instantiate(resource) as UnityEngine.GameObject;
			if (!go) return false;
			go.SetActive(true);
			m_battleField = go.GetComponent<BattleField>();
			if (!m_battleField) {
				string message = string.Format("Not exists [BattleField] in [{0}]!", path);
				CommonOkPopup.Show(message);
				Debug.LogWarning(message);
				return false;
			}

			SetupMyCharCtrl();
			SetupEnemyCharCtrl();

			m_allCharCtrls.Clear();
			m_allCharCtrls.AddRange(m_allPartyCharCtrls);
			m_allCharCtrls.AddRange(m_allEnemyCharCtrls);
			RemoveNull(m_allCharCtrls);

			SetupBattleCharCtrls();

			m_battleField.onSelectCharacter = OnSelectBattleCharCtrl;

			return true;
		}

		/// <summary>
		/// Copies the field's enemy slots and rebuilds the null-free list. SetNextBattle reuses it
		/// to rebind a new wave.
		/// </summary>
		protected virtual void SetupEnemyCharCtrl() {
			for (int i = 0; i < MaxParty; ++i) {
				m_enemyCharCtrls[i] = battleField.enemyCharCtrls[i];
			}
			m_allEnemyCharCtrls.Clear();
			m_allEnemyCharCtrls.AddRange(m_enemyCharCtrls);
			RemoveNull(m_allEnemyCharCtrls);
		}

		/// <summary>
		/// Player-side counterpart of SetupEnemyCharCtrl, used by LoadBattleField before the
		/// combined list is rebuilt.
		/// </summary>
		protected virtual void SetupMyCharCtrl() {
			for (int i = 0; i < MaxParty; ++i) {
				m_playerCharCtrls[i] = battleField.playerCharCtrls[i];
			}
			m_allPartyCharCtrls.Clear();
			m_allPartyCharCtrls.AddRange(m_playerCharCtrls);
			RemoveNull(m_allPartyCharCtrls);
		}

		/// <summary>
		/// Rebinds both sides and the combined list in one pass, with the same result as
		/// SetupMyCharCtrl and SetupEnemyCharCtrl followed by the rebuild in LoadBattleField.
		/// </summary>
		private void SetBattleCharCtrls() {
			for (int i = 0; i < MaxParty; ++i) {
				m_playerCharCtrls[i] = battleField.playerCharCtrls[i];
				m_enemyCharCtrls[i] = battleField.enemyCharCtrls[i];
			}

			m_allPartyCharCtrls.Clear();
			m_allPartyCharCtrls.AddRange(m_playerCharCtrls);
			RemoveNull(m_allPartyCharCtrls);

			m_allEnemyCharCtrls.Clear();
			m_allEnemyCharCtrls.AddRange(m_enemyCharCtrls);
			RemoveNull(m_allEnemyCharCtrls);

			m_allCharCtrls.Clear();
			m_allCharCtrls.AddRange(m_allPartyCharCtrls);
			m_allCharCtrls.AddRange(m_allEnemyCharCtrls);
			RemoveNull(m_allCharCtrls);
		}

		/// <summary>
		/// Each controller gets its slot index as battlePosition, so positions run 0 to 4 on both
		/// sides.
		/// </summary>
		private void SetupBattleCharCtrls() {
			for (int i = 0; i < MaxParty; ++i) {
				SetBattleCharData(m_playerCharCtrls[i], m_playerCharData[i], m_playerGuildBuffSkills[i], i);
				SetBattleCharData(m_enemyCharCtrls[i], m_enemyCharData[i], m_enemyGuildBuffSkills[i], i);
			}
		}

		private bool SetBattleCharData(BattleCharCtrl battleCharCtrl, Data.Character character, InfoSkill guildBuff, int battlePosition) {
			return SetBattleCharData(battleCharCtrl, character, guildBuff, battlePosition, false);
		}

		/// <summary>
		/// Returns false for an empty slot and leaves it untouched. isBreakIn is passed through to
		/// the controller's Set, and the slot's status panel is made visible.
		/// </summary>
		private bool SetBattleCharData(BattleCharCtrl battleCharCtrl, Data.Character character, InfoSkill guildBuff, int battlePosition, bool isBreakIn) {
			if (!battleCharCtrl) return false;
			battleCharCtrl.Set(character, guildBuff, m_battleField.rimColor, isBreakIn);
			battleCharCtrl.battlePosition = battlePosition;

			BattleUI_StatusUI statusUI = battleUI.GetStatusUI(battleCharCtrl);
			if (statusUI) statusUI.show = true;

			return true;
		}

		/// <summary>
		/// Hides fixed child panels by path plus the quest addon, skipping any FindChild result
		/// that is null. It then plays every TweenPosition under this manager with forward set to
		/// false.
		/// </summary>
		public virtual void HideBattleUI() {
			List<GameObject> gos = new List<GameObject>();
			gos.Add(battleUI.FindChild("BattleAddon_Mission"));
			gos.Add(battleUI.FindChild("CharacterStats"));
			gos.Add(battleUI.FindChild("EffectPanel"));
			gos.Add(battleUI.FindChild("Commands"));
			gos.Add(battleUI.FindChild("Left/FastButton"));
			BattleUI_QuestAddon questAddon = battleUI.GetAddon<BattleUI_QuestAddon>();
			if (questAddon) gos.Add(questAddon.gameObject);

			foreach (var go in gos) {
				if (go != null) go.SetActive(false);
			}

			var tps = GetComponentsInChildren<TweenPosition>();
			foreach (var tp in tps) {
				if (tp != null) tp.Play(false);
			}
		}

		/// <summary>
		/// Per-battle counters start here: the first turn is 1 and the damage bonus is neutral.
		/// </summary>
		private void LoadData() {
			m_turnCount = 1;
			m_damageBonusRatio = 1.0f;
		}

		/// <summary>
		/// Name of the one effect currently loading. Together with m_preloadQueue it forms a serial
		/// loader, and isPreloading stays true until both are empty.
		/// </summary>
		private string m_preloadingResource;
		public bool isPreloading { get { return !string.IsNullOrEmpty(m_preloadingResource) || m_preloadQueue.Count > 0; } }
		/// <summary>
		/// The two map prefabs are loaded synchronously; map_ultimate is the cut-in that
		/// ShowUltimateCommandEffect instantiates. If no effect needed loading (empty names or
		/// cache hits), the UI is shown here; otherwise OnLoadEffectPrefab shows it when the queue
		/// drains.
		/// </summary>
		private void PreloadResources() {
			// Preload
			Resources.Load("Map/map_ultimate");
			Resources.Load("Map/map_boss_start");
			PreloadEffect();

			if (!isPreloading) ShowUI();
		}

		/// <summary>
		/// setupedCharCtrls_all already filters out unset controllers, so the checks in the loop
		/// are repeats. The fixed names are the shared revive, kill, break-in and card cut-in
		/// effects.
		/// </summary>
		protected virtual void PreloadEffect() {
			foreach (BattleCharCtrl battleCharCtrl in setupedCharCtrls_all) {
				if (!battleCharCtrl) continue;
				if (!battleCharCtrl.isSetup) continue;
				PreloadEffect(battleCharCtrl);
			}
			PreloadEffect("vfx_revival");
			PreloadEffect("vfx_boss_kill");
			PreloadEffect("vfx_breakin");
			PreloadEffect("vfx_skill_cut_hit_earth");
			PreloadEffect("vfx_skill_cut_hit_fire");
			PreloadEffect("vfx_skill_cut_hit_air");
			PreloadEffect("vfx_skill_cut_hit_water");
			PreloadEffect("vfx_skill_cut_wing_earth_2");
			PreloadEffect("vfx_skill_cut_wing_earth_3");
			PreloadEffect("vfx_skill_cut_wing_fire_2");
			PreloadEffect("vfx_skill_cut_wing_fire_3");
			PreloadEffect("vfx_skill_cut_wing_air_2");
			PreloadEffect("vfx_skill_cut_wing_air_3");
			PreloadEffect("vfx_skill_cut_wing_water_2");
			PreloadEffect("vfx_skill_cut_wing_water_3");
			PreloadEffect("vfx_skill_cut_wing_ultimate");
		}

		/// <summary>
		/// Queues the character's four command effect groups and those of every skill it holds.
		/// </summary>
		protected void PreloadEffect(BattleCharCtrl battleCharCtrl) {
			if (!battleCharCtrl.isSetup) return;
			PreloadEffect(battleCharCtrl.infoCharacter);
			foreach (BattleSkillData battleSkillData in battleCharCtrl.GetBattleSkillDataIter()) {
				if (battleSkillData && battleSkillData.infoSkill) PreloadEffect(battleSkillData.infoSkill);
			}
		}

		protected void PreloadEffect(Data.Character character) {
			if (!character) return;
			InfoCharacter infoCharacter = CharacterUtil.GetInfo(character);
			PreloadEffect(infoCharacter);
		}

		/// <summary>
		/// The four fields are VFX group ids that PreloadEffect(int) expands into effect names.
		/// </summary>
		protected void PreloadEffect(InfoCharacter infoCharacter) {
			if (!infoCharacter) return;
			PreloadEffect(infoCharacter.attack_vfx);
			PreloadEffect(infoCharacter.smash_vfx);
			PreloadEffect(infoCharacter.spell_vfx);
			PreloadEffect(infoCharacter.ultimate_vfx);
		}

		/// <summary>
		/// Covers the skill's own VFX group plus the loop group of each of its three skill effects.
		/// An effect lookup that yields nothing is dropped by the InfoSkillEffect overload's null
		/// check.
		/// </summary>
		protected void PreloadEffect(InfoSkill infoSkill) {
			if (!infoSkill) return;
			PreloadEffect(infoSkill.vfxGroup);
			InfoSkillEffect effect1 = infoManager.infoSkillEffectMap[infoSkill.skillEffectSN1];
			InfoSkillEffect effect2 = infoManager.infoSkillEffectMap[infoSkill.skillEffectSN2];
			InfoSkillEffect effect3 = infoManager.infoSkillEffectMap[infoSkill.skillEffectSN3];
			PreloadEffect(effect1);
			PreloadEffect(effect2);
			PreloadEffect(effect3);
		}

		protected void PreloadEffect(InfoSkillEffect infoSkillEffect) {
			if (!infoSkillEffect) return;
			PreloadEffect(SkillUtil.GetLoopFxGroup(infoSkillEffect));
		}

		/// <summary>
		/// Expands one VFX group into its rows and queues each row's effect name.
		/// </summary>
		protected void PreloadEffect(int vfxGroup) {
			IEnumerable<InfoBattleVFX> infoBattleVFXs = infoManager.infoBattleVFXMap[vfxGroup].Values;
			foreach (InfoBattleVFX infoBattleVFX in infoBattleVFXs) {
				if (!infoBattleVFX) continue;
				PreloadEffect(infoBattleVFX.effectName);
			}
		}

		/// <summary>
		/// An empty name or a cache hit reports straight to OnLoadEffectPrefab, which advances the
		/// queue. Otherwise the name is loaded now if nothing is in flight, or queued once. For
		/// example, "vfx_revival" requested twice during another load is enqueued only once. The
		/// cache key is the lowercased name.
		/// </summary>
		protected void PreloadEffect(string resourceName) {
			if (string.IsNullOrEmpty(resourceName)) {
				OnLoadEffectPrefab(resourceName, null);
				return;
			}

			GameObject resource;
			if (m_resourceCacheMap.TryGetValue(resourceName.ToLower(), out resource)) {
				OnLoadEffectPrefab(resourceName, resource);
				return;
			}

			if (string.IsNullOrEmpty(m_preloadingResource)) {
				Debug.LogWarning(string.Format("PreloadEffect : {0}", resourceName));
				m_preloadingResource = resourceName;
				resourceManager.LoadEffectPrefab(gameObject, resourceName, OnLoadEffectPrefab);
			} else if (!m_preloadQueue.Contains(resourceName)) {
				m_preloadQueue.Enqueue(resourceName);
			}
		}

		/// <summary>
		/// Clears the in-flight marker and caches the asset under its lowercased name only if it is
		/// a GameObject. A missing effect is not cached and is looked up again next time. With
		/// names left, the cover UI shows progress and the next name loads; for example, 3 left
		/// gives SetPreviewCard(3). An empty queue shows the UI.
		/// </summary>
		private void OnLoadEffectPrefab(string resourceName, UnityEngine.Object asset) {
			m_preloadingResource = null;
			int Left_count = m_preloadQueue.Count;
			GameObject go = asset as GameObject;
			if (go) {
				m_resourceCacheMap[resourceName.ToLower()] = go;
				Debug.LogWarning(string.Format("[{1}] OnLoadEffectPrefab : Add cache \"{0}\"", resourceName, Left_count));
			} else {
				Debug.LogWarning(string.Format("[{1}] OnLoadEffectPrefab : Not exist \"{0}\"", resourceName, Left_count));
			}
			if (0 < Left_count) {	// if have Left,
				uiManager.coverUI.SetPreviewCard(Left_count);
				uiManager.coverUI.ProgressPreviewCard();
				PreloadEffect(m_preloadQueue.Dequeue());
			} else {
				ShowUI();
			}
		}

		/// <summary>
		/// The guard makes sure the UI opens only once the last queued load has finished.
		/// </summary>
		private void ShowUI() {
			if (isPreloading) return;
			OnEndPreload();
			uiManager.ShowUI();
		}

		/// <summary>
		/// Synchronous variant that resolves a Resources path from prefix and depth, and caches
		/// under resourceName as given.
		/// </summary>
		private bool PreloadFromResource(string prefix, string resourceName, int depth) {
			if (string.IsNullOrEmpty(resourceName)) return false;
			string path = ResourceManager.ResolveName(prefix, resourceName, depth);
			GameObject resource = Resources.Load(path) as GameObject;
			if (!resource) return false;
			m_resourceCacheMap[resourceName] = resource;
			Debug.Log("PreloadResource (Resources) : " + resourceName);
			return true;
		}

		/// <summary>
		/// An empty name reports success with a null resource, so callers treat "no effect" as
		/// found. Other names are matched in lowercase.
		/// </summary>
		public bool TryGetResource(string resourceName, out GameObject resource) {
			if (string.IsNullOrEmpty(resourceName)) {
				resource = null;
				return true;
			}
			resourceName = string.IsNullOrEmpty(resourceName) ? string.Empty : resourceName.ToLower();
			return m_resourceCacheMap.TryGetValue(resourceName, out resource);
		}

		/// <summary>
		/// On a cache miss it loads from the Resources root by the lowercased name and caches the
		/// result even when it is null, so a missing resource is looked up only once per battle.
		/// </summary>
		public GameObject GetResource(string resourceName) {
			if (string.IsNullOrEmpty(resourceName)) return null;
			resourceName = resourceName.ToLower();
			GameObject resource;
			if (!m_resourceCacheMap.TryGetValue(resourceName, out resource)) {
				if (!resource) resource = Resources.Load(resourceName) as GameObject;
				m_resourceCacheMap[resourceName] = resource;
			}
			return resource;
		}

		/// <summary>
		/// The first entry for a name is kept; later calls with the same lowercased name are
		/// ignored.
		/// </summary>
		public void AddCache(string resourceName, GameObject resource) {
			if (string.IsNullOrEmpty(resourceName)) return;
			resourceName = resourceName.ToLower();
			if (m_resourceCacheMap.ContainsKey(resourceName)) return;
			m_resourceCacheMap[resourceName] = resource;
		}

		/// <summary>
		/// Keys are lowercased effect or resource names. Cleanup empties it, so preloading starts
		/// over for each battle.
		/// </summary>
		private SafeDictionary<string, GameObject> m_resourceCacheMap = new SafeDictionary<string, GameObject>();
		private Queue<string> m_preloadQueue = new Queue<string>();
		/// <summary>
		/// Carrier objects created by SetTempCharacter, released by ClearAllTempCharacters.
		/// </summary>
		protected List<GameObject> m_tempCharList = new List<GameObject>();

		/// <summary>
		/// Stops pending preloads and hides the stat panels. The field is destroyed only after the
		/// UI transition's duration, so it stays visible while the previous UI opens.
		/// OnClose_resultPopup reaches this when the result popup is destroyed.
		/// </summary>
		public void Clear() {
			m_preloadingResource = null;
			m_preloadQueue.Clear();
			ClearBattleUI();
			SetTimeout(uiManager.GetEffectDuration(), ClearBattleField);
			uiManager.OpenPrevUI();
		}

		protected void ClearBattleUI() {
			Debug.Log(string.Format("{0}.ClearBattleUI()", name));
			if (m_battleUI) {
				m_battleUI.ShowPlayerStatsUI(false);
				m_battleUI.ShowEnemyStatsUI(false);
				m_battleUI = null;
			}
		}

		protected void ClearBattleField() {
			Debug.Log(string.Format("{0}.ClearBattleField()", name));
			if (m_battleField) {
				m_battleField.Clear();
				m_battleField.onSelectCharacter = null;
				if (m_battleField.gameObject) Destroy(m_battleField.gameObject);
				m_battleField = null;
			}
		}

		/// <summary>
		/// StopAllCoroutines also ends a running ProcessTurnCoroutine. Unlike Clear, the field is
		/// destroyed at once and the resource cache is emptied.
		/// </summary>
		public void Cleanup() {
			Debug.Log(string.Format("{0}.Cleanup()", name));
			StopAllCoroutines();
			ClearBattleField();
			ClearBattleUI();
			Debug.Log(string.Format("BattleManager.Cleanup() : Cleanup ResourceCache({0})", m_resourceCacheMap));
			m_resourceCacheMap.Clear();
		}

		/// <summary>
		/// Restores the saved auto and fast settings for this battle type, each gated by
		/// canAutoPlay or canFastMode, then starts the first turn.
		/// </summary>
		protected virtual void OnEnd_CloseStartEffect() {
			TutorialCheck();
			autoMode = canAutoPlay && BattleUtil.GetAutoMode(battleType);
			fastMode = canFastMode && BattleUtil.GetFastMode(battleType);
			ProcessTurn();
		}

		/// <summary>
		/// Subclasses pass this as the show callback of the loss popup so that destroying the popup
		/// ends in Clear.
		/// </summary>
		protected void OnShow_loseResultPopup(PopupManager.Popup popup, GameObject go) {
			LifeCycleEventListener.Get(go).onDestroy += OnClose_resultPopup;
		}

		protected void OnClose_resultPopup(GameObject go) {
			Clear();
		}

		/// <summary>
		/// Each turn runs in a new coroutine on this component, so Cleanup's StopAllCoroutines can
		/// interrupt it.
		/// </summary>
		public virtual void ProcessTurn() {
			currentInstance = this;
			StartCoroutine(ProcessTurnCoroutine());
		}

		/// <summary>
		/// Resets per-turn input state first so a stale command or ignore flag cannot leak into the
		/// new turn. A missing current character ends the coroutine with an error log and no
		/// further turn.
		/// </summary>
		private IEnumerator ProcessTurnCoroutine() {
			ResetBattleSpeed();
			m_waitForCommand = false;
			m_ignoreSelectChar = false;
			m_command = Command.None;
			if (!currentCharacter) {
				Debug.LogError("ProcessTurnCoroutine : turnCtrl.current is null!");
				yield break;
			}

			// Wait for load modelings
			bool waiting = false;
			// Waits one fixed update at a time until every set-up character's model has loaded,
			// logging the start and end of the wait once.
			foreach (BattleCharCtrl battleCharCtrl in setupedCharCtrls_all) {
				while (battleCharCtrl.isLoadingModeling) {
					if (!waiting) {
						waiting = true;
						Debug.Log("Wait for loading modelings...");
					}
					yield return ConstWaitForFixedUpdate;
				}
			}
			if (waiting) {
				waiting = false;
				Debug.Log("Loading modelings is completed.");
			}

			// Wait for preload
			while (isPreloading) {
				if (!waiting) {
					waiting = true;
					Debug.Log("Wait for preloading effects...");
				}
				yield return ConstWaitForFixedUpdate;
			}
			if (waiting) {
				waiting = false;
				Debug.Log("Preloading effects is completed.");
			}

			// Holds the turn while any popup is open, checking at the end of each frame.
			waiting = popupManager.popupCount > 0;
			if (waiting) {
				Debug.Log("Wait for close popup.");
				do {
					yield return ConstWaitForEndOfFrame;
				} while (popupManager.popupCount > 0);
			}

			Debug.Log("<h1>Start Turn " + turnCount + " (" + currentCharacter.logName + ") {</h1>");
			TutorialCheckTurn();

			// On the first turn the counts are taken after loading, so isSetup is final.
			// FriendCharCount counts party members owned by another user; a party of 5 with one
			// helper gives PlayerCharCount 5 and FriendCharCount 1.
			if (turnCount == 1) {
				// Diary
				int playerSN = dataManager.usn;
				m_battleStatistics.Clear();
				m_battleStatistics.Set(
					BattleStatistics.Type.PlayerCharCount
					, m_allPartyCharCtrls.Count(c => c.isSetup)
					);
				m_battleStatistics.Set(
					BattleStatistics.Type.FriendCharCount
					, m_allPartyCharCtrls.Count(c => c.isSetup && c.userSN != playerSN)
					);
				m_battleStatistics.Set(
					BattleStatistics.Type.EnemyCharCount
					, m_allEnemyCharCtrls.Count(c => c.isSetup)
					);

				m_battleHistory.SetCharacters(m_allPartyCharCtrls, m_allEnemyCharCtrls);
			}

			if (m_isPhaseChanged) {
				// 전투 페이즈 교체전 패시브 스킬 발동.
				foreach (BattleCharCtrl battleCharCtrl in setupedCharCtrls_all) {
					InfoSkill infoPassiveSkill = infoManager.infoSkillMap[battleCharCtrl.infoCharacter.passive_issn];
					if (!infoPassiveSkill) continue;
					// Only LastPhase passives fire here, and only once isLastPhase is true. Each
					// one picks a random target, is used as a level-1 Spell, and the loop waits
					// its returned duration before the next character.
					if (infoPassiveSkill.active_condition == SkillActiveCondition.LastPhase && isLastPhase) {
						BattleCharCtrl target = SelectRandomTarget(battleCharCtrl, infoPassiveSkill);
						float delay = UseSkill(battleCharCtrl, Command.Spell, infoPassiveSkill, 1, target);
						yield return new WaitForSeconds(delay);
					}
				}
				m_isPhaseChanged = false;
			}

			// Steps each turn-capable character's OnTurnStart enumerator by hand so its yields
			// pass through this coroutine, then waits one frame before the next character.
			foreach (BattleCharCtrl battleCharCtrl in setupedCharCtrls_all) {
				if (battleCharCtrl.canTurn) {
					IEnumerator itor = battleCharCtrl.OnTurnStart(turnCount);
					while (itor.MoveNext()) yield return itor.Current;
					yield return ConstWaitForEndOfFrame;
				}
			}

			// Records the turn and every status before the action; OnEndCommand records the
			// matching after-state.
			m_battleHistory.AddTurn(turnCount, true);
			m_battleHistory.AddStatus(m_allCharCtrls);

			SetTurn(currentCharacter);
		}

		/// <summary>
		/// A reserved command, set through turnCtrl.SetExtraTurn in OnEndCommand, takes precedence
		/// over player input and AI. Characters that cannot attack skip after 1.5 seconds.
		/// </summary>
		protected virtual void SetTurn(BattleCharCtrl currentCharacter) {
			RefreshBattleUI(currentCharacter);

			LogCharacterStatus();
			LogCharacterEffects();

			m_battleStatistics.Increase(BattleStatistics.Type.TotalTurnCount);

			if (currentCharacter.canAttack) {
				if (turnCtrl.currentTurnData.reservedCommand != Command.None) {
					RunCommand(currentCharacter, turnCtrl.currentTurnData.reservedCommand, turnCtrl.currentTurnData.reservedTarget);
				} else if (IsPlayerParty(currentCharacter)) {
					ProcessPlayerTurn(currentCharacter);
				} else {
					ProcessEnemyTurn(currentCharacter);
				}
			} else {
				// Skip turn
				SetTimeout(1.5f, SkipTurn);
			}
		}

		/// <summary>
		/// Confuse forces an automatic turn even outside auto mode. In manual play the command
		/// panel opens with Attack preselected when usable, and the turn then waits for
		/// OnSelectCommand and OnSelectBattleCharCtrl.
		/// </summary>
		private void ProcessPlayerTurn(BattleCharCtrl currentCharacter) {
			m_battleStatistics.Increase(BattleStatistics.Type.PlayerTurnCount);

			if (currentCharacter.status.HasActiveSkillEffect(SkillEffectType.Confuse)) {
				AutoTurn();
			} else if (currentCharacter.canAttack) {
				if (autoMode) {
					AutoTurn();
				} else {
					m_battleUI.ShowCommand();
					m_command = Command.None;
					battleUI.SelectCommand(AutoSelectCommand(), true);
					m_waitForCommand = true;
				}
			} else {
				SkipTurn();
			}
		}

		/// <summary>
		/// Preselects Attack when usable, otherwise nothing.
		/// </summary>
		private Command AutoSelectCommand() {
			if (currentCharacter.CanUseCommand(Command.Attack)) return Command.Attack;
			return Command.None;
		}

		/// <summary>
		/// Clears the attribute-match display, which only applies to player targeting, then acts
		/// unless the subclass allows skipping.
		/// </summary>
		private void ProcessEnemyTurn(BattleCharCtrl currentCharacter) {
			m_battleStatistics.Increase(BattleStatistics.Type.EnemyTurnCount);
			m_battleUI.SetAttrMatch(AttrValueSet.zero);
			if (currentCharacter.canAttack && !canSkipEnemyTurn) {
				AutoTurn();
			} else {
				SetTimeout(0.5f, SkipTurn);
			}
		}

		/// <summary>
		/// Picks a command and a target. When no target exists, for example a heal with everyone at
		/// full HP, the turn is skipped with a warning.
		/// </summary>
		private void AutoTurn() {
			m_waitForCommand = false;
			m_battleUI.HideCommand();
			Command command = GetRandomCommand(currentCharacter);
			BattleCharCtrl battleCharCtrl = SelectRandomTarget(currentCharacter, command);
			if (battleCharCtrl != null) {
				RunCommand(currentCharacter, command, battleCharCtrl);
			} else {
				BattleSkillData battleSkillData = currentCharacter.GetSkillData(command);
				InfoSkill infoSkill = (battleSkillData) ? battleSkillData.infoSkill : null;
				Debug.LogWarning(string.Format("{0} Skip Turn {1}\nCommand : {2}, InfoSkill : [{3}]{4}\nNo target"
					, currentCharacter.logName, turnCount, command, InfoSkill.Get_sn(infoSkill), InfoSkill.Get_name(infoSkill)
					));
				SkipTurn();
			}
		}

		private Command GetRandomCommand(BattleCharCtrl battleCharCtrl) {
			if (battleCharCtrl.isHero) return GetRandomCommand_hero(battleCharCtrl);
			return GetRandomCommand_monster(battleCharCtrl);
		}

		private Command GetRandomCommand_hero(BattleCharCtrl battleCharCtrl) {
			// Priority: Ultimate when usable, then a usable card skill in random order, then
			// Attack, else None.
			if (battleCharCtrl.ultimateSkillData.canAutoUse) return Command.Ultimate;
			List<BattleSkillData> list = new List<BattleSkillData>();
			if (battleCharCtrl.cardSkill_1_Data.canAutoUse) list.Add(battleCharCtrl.cardSkill_1_Data);
			if (battleCharCtrl.cardSkill_2_Data.canAutoUse) list.Add(battleCharCtrl.cardSkill_2_Data);
			if (battleCharCtrl.cardSkill_3_Data.canAutoUse) list.Add(battleCharCtrl.cardSkill_3_Data);
			// A comparator returning -1, 0 or 1 at random reorders the list unpredictably, so the
			// first usable card skill after sorting is a random one.
			list.Sort((x, y) => UnityEngine.Random.Range(-1, 2));
			foreach (var cardSkillData in list) {
				if (cardSkillData.canAutoUse) return cardSkillData.command;
			}
			if (battleCharCtrl.attackSkillData.canAutoUse) return Command.Attack;
			return Command.None;
		}

		private Command GetRandomCommand_monster(BattleCharCtrl battleCharCtrl) {
			Command command = Command.None;
			InfoCharacter infoCharacter = battleCharCtrl.infoCharacter;
			if (!infoCharacter) return Command.None;
			InfoMonsterAIMap infoMonsterAIMap;
			// Rule-table AI runs only when the monster's aiGroup has an entry in infoMonsterAIMap;
			// otherwise the weighted default below is used. Rows are filtered by use count and
			// condition, then rolled in order.
			if (useMonsterAI && infoManager.infoMonsterAIMap.TryGetValue(infoCharacter.aiGroup, out infoMonsterAIMap) && infoMonsterAIMap != null) {
				List<InfoMonsterAI> conditionPassed = new List<InfoMonsterAI>();
				foreach (InfoMonsterAI infoMonsterAI in infoMonsterAIMap.Values) {
					Debug.Log(string.Format("<h2>Check AI [{0}] {1}</h2>", infoMonsterAI.imaisn, infoMonsterAI.skill_type));
					// action_cnt > 0 caps how often a row may fire for this character, counted in
					// doAiCount; 0 means no cap.
					if (infoMonsterAI.action_cnt > 0) {
						int activeCount = battleCharCtrl.doAiCount[infoMonsterAI.imaisn];
						if (activeCount < infoMonsterAI.action_cnt) {
							Debug.Log(string.Format("Check AI [{0}] Do Count : OK\n{1} < {2}", infoMonsterAI.imaisn
								, activeCount, infoMonsterAI.action_cnt));
						} else {
							Debug.Log(string.Format("Check AI [{0}] Do Count : Fail\n{1} >= {2}", infoMonsterAI.imaisn
								, activeCount, infoMonsterAI.action_cnt));
							continue;
						}
					}

					// Condition 1 passes every rsn-th own turn: with rsn 3 it passes when
					// playTurnCnt is 2, 5 or 8, since (playTurnCnt + 1) % 3 is then 0.
					if (infoMonsterAI.check_condition == 1) {
						int i = battleCharCtrl.playTurnCnt + 1;
						int mod = i % infoMonsterAI.rsn;
						if (mod == 0) {
							conditionPassed.Add(infoMonsterAI);
							Debug.Log(string.Format("Check AI [{0}] Condition\nTurn : OK, {1} % {2} = {3}"
								, infoMonsterAI.imaisn, i, infoMonsterAI.rsn, mod));
						} else {
							Debug.Log(string.Format("Check AI [{0}] Condition\nTurn : Fail, {1} % {2} = {3}"
								, infoMonsterAI.imaisn, i, infoMonsterAI.rsn, mod));
						}
					} else if (infoMonsterAI.check_condition == 2) {
						// Condition 2 passes at or below rsn percent HP. The percentage is
						// truncated first, so 29.8% becomes 29 and passes for rsn 30.
						int i = (int)battleCharCtrl.status.hpPercent;
						if (i <= infoMonsterAI.rsn) {
							conditionPassed.Add(infoMonsterAI);
							Debug.Log(string.Format("Check AI [{0}] Condition\nMaxHP : OK, {1}% <= {2}%"
								, infoMonsterAI.imaisn, i, infoMonsterAI.rsn));
						} else {
							Debug.Log(string.Format("Check AI [{0}] Condition\nMaxHP : Fail, {1}% > {2}%"
								, infoMonsterAI.imaisn, i, infoMonsterAI.rsn));
						}
					} else if (infoMonsterAI.check_condition == 3) {
						// Condition 3 is the reverse: it passes at or above rsn percent HP.
						int i = (int)battleCharCtrl.status.hpPercent;
						if (i >= infoMonsterAI.rsn) {
							conditionPassed.Add(infoMonsterAI);
							Debug.Log(string.Format("Check AI [{0}] Condition\nMinHP : OK, {1}% >= {2}%"
								, infoMonsterAI.imaisn, i, infoMonsterAI.rsn));
						} else {
							Debug.Log(string.Format("Check AI [{0}] Condition\nMinHP : Fail, {1}% < {2}%"
								, infoMonsterAI.imaisn, i, infoMonsterAI.rsn));
						}
					} else if (infoMonsterAI.check_condition == 4) {
						// Condition 4 is a coin flip, passing when a roll in 0 to 99 is below 50.
						// Any other condition value never passes.
						int i = UnityEngine.Random.Range(0, 100);
						if (i < 50) {
							conditionPassed.Add(infoMonsterAI);
							Debug.Log(string.Format("Check AI [{0}] Condition\nRandom : OK, {1} < 50"
								, infoMonsterAI.imaisn, i));
						} else {
							Debug.Log(string.Format("Check AI [{0}] Condition\nRandom : Fail, {1} >= 50"
								, infoMonsterAI.imaisn, i));
						}
					}
				}

				// Each passed row rolls 0 to 99 and fires when the roll is at most action_ratio;
				// action_ratio 30 fires on 31 of 100 rolls. The first row whose skill type is
				// usable wins, becomes currentAI and has its use count raised.
				foreach (InfoMonsterAI infoMonsterAI in conditionPassed) {
					int r = UnityEngine.Random.Range(0, 100);
					if (r <= infoMonsterAI.action_ratio) {
						if (infoMonsterAI.skill_type == SkillType.Smash && battleCharCtrl.smashSkillData.canAutoUse) {
							command = Command.Smash;
						} else if (infoMonsterAI.skill_type == SkillType.Spell && battleCharCtrl.spellSkillData.canAutoUse) {
							command = Command.Spell;
						} else if (infoMonsterAI.skill_type == SkillType.Ultimate && battleCharCtrl.ultimateSkillData.canAutoUse) {
							command = Command.Ultimate;
						} else if (infoMonsterAI.skill_type == SkillType.Attack && battleCharCtrl.attackSkillData.canAutoUse) {
							command = Command.Attack;
						}
						if (command != Command.None) {
							battleCharCtrl.currentAI = infoMonsterAI;
							++battleCharCtrl.doAiCount[infoMonsterAI.imaisn];
							Debug.Log(string.Format("Select AI [{0}] {1}, DoCount : {2}\n{3} < {4}"
								, infoMonsterAI.imaisn, infoMonsterAI.skill_type, battleCharCtrl.doAiCount[infoMonsterAI.imaisn], r, infoMonsterAI.action_ratio));
							break;
						}
					}
				}
				// When no row fired, the monster falls back to Attack, or passes if it cannot
				// attack.
				if (command == Command.None) {
					if (battleCharCtrl.attackSkillData.canAutoUse) {
						Debug.Log("No active AI, Use Attack");
						command = Command.Attack;
					} else {
						Debug.Log("No active AI, Cannot Attack, Pass turn!");
					}
				}
			} else {
				Debug.Log("Use default AI");
				BattleSkillData attackSkillData = battleCharCtrl.attackSkillData;
				BattleSkillData smashSkillData = battleCharCtrl.smashSkillData;
				BattleSkillData spellSkillData = battleCharCtrl.spellSkillData;
				BattleSkillData ultimateSkillData = battleCharCtrl.ultimateSkillData;
				// Builds cumulative weights from usable skills: smash 20, spell 30 and ultimate 10
				// give thresholds 20, 50 and 60, and a roll in 0 to 59 maps 0-19 to Smash, 20-49
				// to Spell and 50-59 to Ultimate. With no weighted skill usable the range is 0 to
				// 0, Unity returns 0, and Attack is chosen if usable.
				int maxRatio_smash = smashSkillData.canAutoUse ? infoCharacter.smash_ratio : 0;
				int maxRatio_spell = maxRatio_smash + (spellSkillData.canAutoUse ? infoCharacter.spell_ratio : 0);
				int maxRatio_ultimate = maxRatio_spell + (ultimateSkillData.canAutoUse ? infoCharacter.ultimate_ratio : 0);
				int r = UnityEngine.Random.Range(0, maxRatio_ultimate);
				if (smashSkillData.canAutoUse && r < maxRatio_smash) {
					command = Command.Smash;
				} else if (spellSkillData.canAutoUse && r < maxRatio_spell) {
					command = Command.Spell;
				} else if (ultimateSkillData.canAutoUse && r < maxRatio_ultimate) {
					command = Command.Ultimate;
				} else if (attackSkillData.canAutoUse) {
					command = Command.Attack;
				}
			}

			return command;
		}

		/// <summary>
		/// Resolves the command to the character's skill; None or an unset character gives no
		/// target.
		/// </summary>
		public BattleCharCtrl SelectRandomTarget(BattleCharCtrl currentCharacter, Command command) {
			if (!currentCharacter || !currentCharacter.isSetup) return null;
			if (command == Command.None) return null;
			InfoSkill infoSkill = currentCharacter.GetInfoSkill(command);
			return SelectRandomTarget(currentCharacter, infoSkill);
		}

		/// <summary>
		/// Healing that targets living allies drops full-HP candidates. One candidate is taken
		/// directly. With several, the front-row preference is rerolled against frontRowHitRatio
		/// before the side-specific rule picks.
		/// </summary>
		public BattleCharCtrl SelectRandomTarget(BattleCharCtrl currentCharacter, InfoSkill infoSkill) {
			if (!currentCharacter || !currentCharacter.isSetup || !infoSkill) return null;
			BattleCharCtrl result = null;
			List<BattleCharCtrl> cadidates = GetSelectableCharacters(currentCharacter, infoSkill);

			if (infoSkill.skillCat == CardSkillCategory.Heal && SkillUtil.IsTargetParty(infoSkill) && SkillUtil.IsTargetAlive(infoSkill)) {
				// 체력이 가득차지 않은 캐릭터만 남김.
				for (int i = cadidates.Count - 1; i >= 0; --i) {
					var bcc = cadidates[i];
					if (bcc.status.isFullHp) cadidates.RemoveAt(i);
				}
			}

			if (cadidates.Count == 1) {
				result = cadidates.First();
			} else if (cadidates.Count > 1) {
				float r = UnityEngine.Random.value;
				s_selectFromFrontRow = r < infoManager.infoBattle.frontRowHitRatio;
				Debug.Log(string.Format("SelectFromFrontRow : {0} ({1:P} / {2:P})"
					, s_selectFromFrontRow, r, infoManager.infoBattle.frontRowHitRatio));
				if (IsPlayerParty(currentCharacter)) {
					result = SelectRandomTarget_player(currentCharacter, infoSkill, cadidates);
				} else {
					result = SelectRandomTarget_enemy(currentCharacter, infoSkill, cadidates);
				}
			}

			return result;
		}

		/// <summary>
		/// Player side: ally heals go to the lowest HP. Enemy-targeting skills use the tapped
		/// auto-mode target if it is still a candidate, else the lowest battlePosition. Anything
		/// else is a uniform random pick.
		/// </summary>
		private BattleCharCtrl SelectRandomTarget_player(BattleCharCtrl currentCharacter, InfoSkill infoSkill, List<BattleCharCtrl> cadidates) {
			if (!currentCharacter || !currentCharacter.isSetup || !infoSkill) return null;
			BattleCharCtrl result = null;

			if (infoSkill.skillCat == CardSkillCategory.Heal && SkillUtil.IsTargetParty(infoSkill) && SkillUtil.IsTargetAlive(infoSkill)) {
				// 체력이 가장 적은 캐릭터 선택
				cadidates.Sort((x, y) => x.status.hp - y.status.hp);
				result = cadidates.FirstOrDefault();
			} else if (BattleUtil.IsEnemyTarget(infoSkill)) {
				// 오토모드일 경우, 선택했던 타겟 Or 앞에서부터
				if (autoMode && BattleCharCtrl.autoModeTarget && cadidates.Contains(BattleCharCtrl.autoModeTarget)) {
					result = BattleCharCtrl.autoModeTarget;
				} else {
					cadidates.Sort((x, y) => x.battlePosition - y.battlePosition);
					result = cadidates.FirstOrDefault();
				}
			} else {
				result = cadidates.ElementAtOrDefault(UnityEngine.Random.Range(0, cadidates.Count));
			}

			return result;
		}

		/// <summary>
		/// Enemy side: a provoking candidate wins outright for enemy-targeting skills; otherwise
		/// the current AI row's skill_aim orders or filters the candidates.
		/// </summary>
		private BattleCharCtrl SelectRandomTarget_enemy(BattleCharCtrl currentCharacter, InfoSkill infoSkill, List<BattleCharCtrl> cadidates) {
			// 정상적으로 Enemy를 공격하거나 Enemy에게 영향을 줄 때,
			if (SkillUtil.IsTargetEnemy(infoSkill)) {
				BattleCharCtrl provocateur = GetProvocateur(cadidates);
				if (provocateur) return provocateur;				// 도발하는 놈이 있으면 우선 타겟.
			}

			bool cadidatesSorted = false;
			InfoMonsterAI infoMonsterAI = currentCharacter.currentAI;
			if (!infoMonsterAI) {
				// 몬스터가 사용하는 AI가 아니면, Random.
			} else if (infoMonsterAI.skill_aim == (int)AiSkillAim.HpMin) {
				cadidates.Sort((x, y) => x.status.hp - y.status.hp);
				cadidatesSorted = true;
			} else if (infoMonsterAI.skill_aim == (int)AiSkillAim.HpMax) {
				cadidates.Sort((x, y) => y.status.hp - x.status.hp);
				cadidatesSorted = true;
			} else if (infoMonsterAI.skill_aim == (int)AiSkillAim.AtkMax || infoMonsterAI.skill_aim == (int)AiSkillAim.AtkMin) {
				// Both attack-based aims sort candidates by attack sum, highest first.
				cadidates.Sort((x, y) => y.status.atk.sumToInt - x.status.atk.sumToInt);
				cadidatesSorted = true;
			} else if (infoMonsterAI.skill_aim == (int)AiSkillAim.Position1
				|| infoMonsterAI.skill_aim == (int)AiSkillAim.Position2
				|| infoMonsterAI.skill_aim == (int)AiSkillAim.Position3
				|| infoMonsterAI.skill_aim == (int)AiSkillAim.Position4
				|| infoMonsterAI.skill_aim == (int)AiSkillAim.Position5
				) {
				// Maps the aim to a position number; Position3 gives 3, which is compared with
				// battlePosition. If no candidate matches, the list is left whole and falls
				// through to the default sort.
				int targetPosition = infoMonsterAI.skill_aim - (int)AiSkillAim.Position1 + 1;
				var targets = cadidates.Where( bcc => bcc.battlePosition == targetPosition );
				if (targets.Count() > 0) {
					cadidates = targets.ToList();
					cadidates.Sort((x, y) => UnityEngine.Random.Range(-1, 2));
					cadidatesSorted = true;
				}
			} else if (infoMonsterAI.skill_aim == (int)AiSkillAim.BackRow) {
				var targets = cadidates.Where( bcc => !bcc.isFrontRow );
				if (targets.Count() > 0) {
					cadidates = targets.ToList();
					cadidates.Sort((x, y) => UnityEngine.Random.Range(-1, 2));
					cadidatesSorted = true;
				}
			} else if (infoMonsterAI.skill_aim == (int)AiSkillAim.FrontRow) {
				var targets = cadidates.Where( bcc => bcc.isFrontRow );
				if (targets.Count() > 0) {
					cadidates = targets.ToList();
					cadidates.Sort((x, y) => UnityEngine.Random.Range(-1, 2));
					cadidatesSorted = true;
				}
			} else if (infoMonsterAI.skill_aim == (int)AiSkillAim.PrevTurn) {
				// The previous-turn aims keep only that one character; the list can become empty,
				// and the method then returns null, which makes AutoTurn skip the turn.
				BattleCharCtrl lastTurn = turnCtrl.lastTurnChar;
				cadidates = cadidates.Where( bcc => bcc == lastTurn).ToList();
			} else if (infoMonsterAI.skill_aim == (int)AiSkillAim.PrevTurnParty) {
				BattleCharCtrl lastTurn = turnCtrl.GetLastTurnParty(currentCharacter);
				cadidates = cadidates.Where( bcc => bcc == lastTurn).ToList();
			} else if (infoMonsterAI.skill_aim == (int)AiSkillAim.PrevTurnEnemy) {
				BattleCharCtrl lastTurn = turnCtrl.GetLastTurnEnemy(currentCharacter);
				cadidates = cadidates.Where( bcc => bcc == lastTurn).ToList();
			}
			// Cases that did not sort, including no AI row, a failed filter and the previous-turn
			// aims, use the default sort: damaging skills put provoking targets first, then both
			// sorts apply the row rule.
			if (!cadidatesSorted) {
				if (SkillUtil.HasDamage(infoSkill)) cadidates.Sort(SortCadidates_damage);
				else cadidates.Sort(SortCadidates_spell);
			}

			return cadidates.FirstOrDefault();
		}

		/// <summary>
		/// Returns the first candidate holding provocation effect data, or null.
		/// </summary>
		private BattleCharCtrl GetProvocateur(IEnumerable<BattleCharCtrl> battleCharCtrls) {
			return battleCharCtrls.FirstOrDefault(bcc => bcc.status.GetSkillEffectData(SkillEffectType.Provocation));	// 도발 1순위
		}

		/// <summary>
		/// Candidates with an active provocation effect come first; ties fall back to the row rule.
		/// </summary>
		private int SortCadidates_damage(BattleCharCtrl x, BattleCharCtrl y) {
			bool xBoss = x.status.HasActiveSkillEffect(SkillEffectType.Provocation);
			bool yBoss = y.status.HasActiveSkillEffect(SkillEffectType.Provocation);
			if (xBoss && !yBoss) return -1;
			if (!xBoss && yBoss) return 1;
			return SortCadidates_spell(x, y);
		}

		/// <summary>
		/// With the front-row flag set, a front-row x scores -1 and a back-row y scores 1, so x - y
		/// = -2 and x sorts first. With the flag clear both score 1 and row order is ignored.
		/// Characters in the same row are ordered at random.
		/// </summary>
		private int SortCadidates_spell(BattleCharCtrl x, BattleCharCtrl y) {
			int result = 0;
			bool xFront = x.isFrontRow;
			bool yFront = y.isFrontRow;
			if (xFront != yFront) {
				int i = (s_selectFromFrontRow && xFront) ? -1 : 1;
				int j = (s_selectFromFrontRow && yFront) ? -1 : 1;
				result = i - j;
			} else {
				// Random target.
				result = UnityEngine.Random.Range(-1, 2);
			}
			return result;
		}

		/// <summary>
		/// Any living enemy slot counts; the slot array is used, so empty slots are skipped by the
		/// null test.
		/// </summary>
		protected virtual bool IsEnemyPartyAlive() {
			return m_enemyCharCtrls.Any(enemyChar => enemyChar && enemyChar.status.isAlive);
		}

		/// <summary>
		/// Only characters owned by this user count. If the user's own characters are all dead, a
		/// living helper from another user does not keep the battle going.
		/// </summary>
		protected virtual bool IsPlayerPartyAlive() {
			int myUserSN = dataManager.usn;
			return m_playerCharCtrls.Any(playerChar => playerChar && playerChar.userSN == myUserSN && playerChar.status.isAlive);
		}

		protected virtual void RefreshBattleUI(BattleCharCtrl currentCharacter) {
			m_battleUI.TurnStart(turnCount, currentCharacter);
		}

		/// <summary>
		/// A skip is recorded as Command.None with the character as its own target, then handled
		/// like a finished action.
		/// </summary>
		public void SkipTurn() {
			OnEndCommand(currentCharacter, Command.None, currentCharacter);
		}

		/// <summary>
		/// Resets the board, then ends the turn for each character. The end checks run in order:
		/// enemies wiped leads to the next wave or a win after lastTurnDelay; the player's own
		/// characters wiped leads to the continue prompt; a tutorial stop halts the loop; a
		/// subclass loss condition ends in defeat; otherwise the next turn starts.
		/// </summary>
		public void GoNextTurn() {
			ResetShowPlayerStatsUI();
			battleUI.RefreshStatusUI();
			battleField.TurnOnCamera();
			battleField.TurnOnBackground();
			foreach (BattleCharCtrl battleCharCtrl in setupedCharCtrls_all) {
				if (battleCharCtrl.canTurn) {
					bool isCurrentChar = battleCharCtrl == currentCharacter;
					battleCharCtrl.OnTurnEnd(isCurrentChar);
				} else {
					battleCharCtrl.RemoveAllLoopVFXs();
				}
			}

			LogCharacterEffects();

			Debug.Log("<h1>} End Turn " + turnCount + " (" + currentCharacter.logName + ")</h1>");

			if (!IsEnemyPartyAlive()) {
				if (hasNextBattle) {
					SetTimeout(0.0f, BeforeNextBattle);
				} else {
					SetTimeout(infoManager.infoBattle.lastTurnDelay, EndBattle, true);
				}
			} else if (!IsPlayerPartyAlive()) {
				SetTimeout(infoManager.infoBattle.lastTurnDelay, CheckWillContinue);
			} else if (TutorialStopTurn()) {
				Debug.Log("TutorialStopTurn");
			} else if (OtherLoseBattleSituation()) {
				SetTimeout(infoManager.infoBattle.lastTurnDelay, () => EndBattle(false));
			} else {
				m_turnCount += 1;
				m_turnCtrl.GoNextTurn();
				ProcessTurn();
			}
		}

		/// <summary>
		/// Hook for battle-type loss rules such as limits; the base never loses this way.
		/// </summary>
		protected virtual bool OtherLoseBattleSituation() {
			return false;
		}

		/// <summary>
		/// A status panel stays visible for characters that can be targeted or can still take
		/// turns.
		/// </summary>
		private void ResetShowPlayerStatsUI() {
			foreach (BattleCharCtrl battleCharCtrl in setupedCharCtrls_all) {
				m_battleUI.SetStatusUIVisible(battleCharCtrl, battleCharCtrl.selectable || battleCharCtrl.canTurn);
			}
		}

		/// <summary>
		/// Compares player-side membership only, so two enemies, or two characters outside the
		/// player list, count as the same party.
		/// </summary>
		public bool AreParty(BattleCharCtrl battleCharCtrl1, BattleCharCtrl battleCharCtrl2) {
			return IsPlayerParty(battleCharCtrl1) == IsPlayerParty(battleCharCtrl2);
		}

		/// <summary>
		/// Returns set-up members of the character's side, including dead ones.
		/// </summary>
		public IEnumerable<BattleCharCtrl> GetParty(BattleCharCtrl battleCharCtrl) {
			if (IsPlayerParty(battleCharCtrl)) return m_allPartyCharCtrls.Where(bcc => bcc && bcc.isSetup);
			return m_allEnemyCharCtrls.Where(bcc => bcc && bcc.isSetup); ;
		}

		public IEnumerable<BattleCharCtrl> GetEnemy(BattleCharCtrl battleCharCtrl) {
			if (IsPlayerParty(battleCharCtrl)) return m_allEnemyCharCtrls.Where(bcc => bcc && bcc.isSetup); ;
			return m_allPartyCharCtrls.Where(bcc => bcc && bcc.isSetup);
		}

		/// <summary>
		/// Side is decided by membership in the player list, not by owner, so helpers from other
		/// users count as player side.
		/// </summary>
		public bool IsPlayerParty(BattleCharCtrl battleCharCtrl) {
			if (battleCharCtrl == null) return false;
			return m_allPartyCharCtrls.Contains(battleCharCtrl);
		}

		public bool IsEnemyParty(BattleCharCtrl battleCharCtrl) {
			if (battleCharCtrl == null) return false;
			return m_allEnemyCharCtrls.Contains(battleCharCtrl);
		}

		/// <summary>
		/// A player-side ally owned by another user, such as a borrowed helper.
		/// </summary>
		public bool IsFriend(BattleCharCtrl battleCharCtrl) {
			return IsPlayerParty(battleCharCtrl) && battleCharCtrl.userSN != dataManager.usn;
		}

		public bool isPlayerTurn { get { return IsPlayerParty(currentCharacter); } }
		public bool isEnemyTurn { get { return IsEnemyParty(currentCharacter); } }

		/// <summary>
		/// Ignored once the battle has ended. Fast mode is switched off, open popups are closed,
		/// and the continue popup is wired to the two handlers; battles that cannot continue end in
		/// defeat.
		/// </summary>
		protected virtual void CheckWillContinue() {
			if (!m_battleStarted) return;
			fastMode = false;
			if (canContinue) {
				popupManager.DestroyAllPopup();
				BattleContinuePopup popup = OpenBattleContinuePopup();
				popup.OnYesContinue = OnYesContinue;
				popup.OnNoContinue = OnNoContinue;
			} else {
				EndBattle(false);
			}
		}

		/// <summary>
		/// Virtual so a subclass can show its own continue popup; the component must be a
		/// BattleContinuePopup.
		/// </summary>
		protected virtual BattleContinuePopup OpenBattleContinuePopup() {
			GameObject popupGO = popupManager.Show(PopupManager.Popup.Battle_Continue);
			return popupGO.GetComponent<BattleContinuePopup>();
		}

		private void OnYesContinue() {
			ReqContinueBattle();
		}

		private void OnNoContinue() {
			EndBattle(false);
		}

		/// <summary>
		/// Asks the server to pay for continuing; OnAns_battleContinue resumes the battle only on
		/// success.
		/// </summary>
		protected virtual void ReqContinueBattle() {
			ReqBattleContinue rr = new ReqBattleContinue();
			rr.usn = dataManager.usn;
			dataManager.Request<ReqBattleContinue>(rr, OnAns_battleContinue);
		}

		/// <summary>
		/// A positive msgCode means success: cash is updated and the party revived. Known shortage
		/// codes open the matching top-up prompt; any other code shows the server message.
		/// </summary>
		private void OnAns_battleContinue(string serverFile, ReqBattleContinue requestData, string answerData, string error) {
			AnsBattleContinue ar = AnsBattleContinue.Parse(answerData);
			if (0 < ar.msgCode) {
				UserUtil.updateCash(ar.c_cash);
				ContinueBattle();
			} else if (UserUtil.isMsgCodeCashNotEnough(ar.msgCode)) {
				ItemShopUtil.OpenMoneyCharageConfirmPopup(MoneyType.Cash);
			} else if (UserUtil.isMsgCodeGoldNotEnough(ar.msgCode)) {
				ItemShopUtil.OpenMoneyCharageConfirmPopup(MoneyType.Gold);
			} else {
				CommonOkPopup.Show(GetScript("COMMON_ERROR"), ar.msgStr);
			}
		}

		/// <summary>
		/// Resets and revives every set-up player-side member, helpers included, with a two-second
		/// revive effect detached from the model. After 2 seconds the modes are restored and
		/// GoNextTurn runs, whose end checks now find the party alive and advance the turn.
		/// </summary>
		protected void ContinueBattle() {
			m_isContinued = true;
			foreach (BattleCharCtrl battleCharCtrl in m_allPartyCharCtrls) {
				if (!battleCharCtrl.isSetup) continue;

				battleCharCtrl.status.Reset();
				battleCharCtrl.PlayRevival();
				GameObject go = battleCharCtrl.AddVFX("vfx_revival", EffectDummyType.d_body_f);
				if (go) {
					go.transform.parent = null;
					Destroy(go, 2.0f);
				}
			}
			SetTimeout(2.0f, () => {
				autoMode = canAutoPlay && BattleUtil.GetAutoMode(battleType);
				fastMode = canFastMode && BattleUtil.GetFastMode(battleType);
				GoNextTurn();
			});
		}

		/// <summary>
		/// Default wave change: rebind the enemies with break-in, then resume.
		/// </summary>
		protected virtual void BeforeNextBattle() {
			SetNextBattle(true);
			StartNextBattle();
		}

		/// <summary>
		/// Clears the old enemy controllers and rebinds the field's enemy slots with the current
		/// enemy data. Their effects are queued for preload, break-in plays 0.3 seconds later when
		/// asked, and the turn counter and turn controller move on so the new wave starts on a
		/// fresh turn.
		/// </summary>
		protected virtual void SetNextBattle(bool playBuff) {
			foreach (var battleCharCtrl in m_allEnemyCharCtrls) battleCharCtrl.Clear();
			SetupEnemyCharCtrl();
			for (int i = 0; i < MaxParty; ++i) {
				SetBattleCharData(m_enemyCharCtrls[i], m_enemyCharData[i], m_enemyGuildBuffSkills[i], i, playBuff);
			}
			foreach (BattleCharCtrl battleCharCtrl in m_allEnemyCharCtrls) {
				PreloadEffect(battleCharCtrl);
			}
			if (playBuff) {
				SetTimeout(0.3f, () => {
					for (int i = 0; i < MaxParty; ++i) {
						if (m_enemyCharCtrls[i] != null && m_enemyCharCtrls[i].isSetup) m_enemyCharCtrls[i].PlayBreakIn(0.0f);
					}
				});
			}
			m_turnCount += 1;
			m_turnCtrl.GoNextTurn();
		}

		/// <summary>
		/// The remembered auto target belonged to the old wave and is dropped. The end checks
		/// repeat GoNextTurn's, and a normal resume waits 0.5 seconds; ProcessTurnCoroutine then
		/// waits for the new preloads to finish.
		/// </summary>
		protected virtual void StartNextBattle() {
			m_turnCtrl.Reposition();
			BattleCharCtrl.autoModeTarget = null;
			if (!IsEnemyPartyAlive()) {
				SetTimeout(infoManager.infoBattle.lastTurnDelay, EndBattle, true);
			} else if (!IsPlayerPartyAlive()) {
				SetTimeout(infoManager.infoBattle.lastTurnDelay, CheckWillContinue);
			} else if (TutorialStopTurn()) {
				Debug.Log("TutorialStopTurn");
			} else if (OtherLoseBattleSituation()) {
				SetTimeout(infoManager.infoBattle.lastTurnDelay, () => EndBattle(false));
			} else {
				SetTimeout(0.5f, () => {
					ProcessTurn();
				});
			}
		}

		/// <summary>
		/// Abandons the battle with no result: both modes are switched off, everything is cleaned
		/// at once, and the previous UI opens with a black fade.
		/// </summary>
		public virtual void ExitBattle() {
			m_battleStarted = false;
			autoMode = false;
			fastMode = false;
			Cleanup();
			uiManager.OpenPrevUI(UIManager.Effect.FadeBlack);
		}

		/// <summary>
		/// Runs once: a second call returns false, so overrides can stop early. Modes are switched
		/// off, popups closed and targeting disabled; a vibration is sent when battle-end
		/// notification is enabled.
		/// </summary>
		public virtual bool EndBattle(bool win) {
			if (!m_battleStarted) return false;
			m_battleStarted = false;
			autoMode = false;
			fastMode = false;
			popupManager.DestroyAllPopup();

			m_battleUI.HideCommand();
			foreach (BattleCharCtrl battleCharCtrl in setupedCharCtrls_all) {
				battleCharCtrl.selectable = false;
			}
			if (BattleUtil.notifyBattleEnd) Handheld.Vibrate();
			return true;
		}

		/// <summary>
		/// Ends input and targeting, then either shows the command presentation or resolves the
		/// command directly, depending on the skill-production setting.
		/// </summary>
		public virtual void RunCommand(BattleCharCtrl attacker, Command command, BattleCharCtrl target) {
			m_waitForCommand = false;
			foreach (BattleCharCtrl battleCharCtrl in setupedCharCtrls_all) battleCharCtrl.selectable = false;

			if (BattleUtil.showSkillProduction) ShowCommandEffect(attacker, command, target);
			else OnEndCommandEffect(attacker, command, target);
		}

		/// <summary>
		/// Attack has no presentation, Ultimate gets the cut-in and other commands get the skill
		/// presentation; every branch ends in OnEndCommandEffect.
		/// </summary>
		private void ShowCommandEffect(BattleCharCtrl attacker, Command command, BattleCharCtrl target) {
			battleUI.HideCommand();
			switch (command) {
				case Command.Attack:
					OnEndCommandEffect(attacker, command, target);
					break;
				case Command.Ultimate:
					ShowUltimateCommandEffect(attacker, command, target);
					break;
				default:
					ShowSkillCommandEffect(attacker, command, target);
					break;
			}
		}

		/// <summary>
		/// The cut-in applies only to non-monsters and only if the prefab loads. The attacker's
		/// model is moved under the cut-in's d_ultimate dummy and takes that layer so the cut-in
		/// renders it. When the cut-in object is destroyed, the model and cameras are restored and
		/// resolution continues. The background comes back on at the last hit frame.
		/// </summary>
		private void ShowUltimateCommandEffect(BattleCharCtrl attacker, Command command, BattleCharCtrl target) {
			string resourceName = "map_ultimate";
			GameObject prefab = Resources.Load("Map/" + resourceName) as GameObject;
			if (prefab != null && !attacker.isMonster) {
				GameObject effectGO = Instantiate(prefab) as GameObject;
				BaseBehaviourBase.SetActive(effectGO, true);
				Transform lastDummy = FindDummy(effectGO, "d_ultimate");
				Transform modelingParent = attacker.modelingObject.transform;
				modelingParent.parent = lastDummy;
				modelingParent.localPosition = Vector3.zero;
				modelingParent.localRotation = Quaternion.identity;
				modelingParent.localScale = Vector3.one;
				modelingParent.gameObject.layer = modelingParent.parent.gameObject.layer;
				attacker.hideTurnMark = true;
				attacker.ShowUltimateWing();

				m_battleField.TurnOffCamera();
				m_battleField.TurnOffBackground();
				m_battleUI.TurnOffCamera();
				LifeCycleEventListener.Get(effectGO).onDestroy += (go) => {
					Transform modelingParent2 = attacker.modelingObject.transform;
					modelingParent2.parent = attacker.modelingPosition.transform;
					modelingParent2.localPosition = Vector3.zero;
					modelingParent2.localRotation = Quaternion.identity;
					modelingParent2.localScale = Vector3.one;
					modelingParent2.gameObject.layer = modelingParent2.parent.gameObject.layer;
					m_battleField.TurnOnCamera();
					m_battleUI.TurnOnCamera();
					attacker.hideTurnMark = false;
					ShowCommonSkillCommandEffect(attacker, command, target);
				};

				audioManager.PlaySE(AudioManager.SE_SOUND.sfx_ultcasting);
			} else {
				OnEndCommandEffect(attacker, command, target);
			}
		}

		/// <summary>
		/// Card skills get the card cut-in, named skills get a label, and anything else resolves
		/// directly.
		/// </summary>
		private void ShowSkillCommandEffect(BattleCharCtrl attacker, Command command, BattleCharCtrl target) {
			BattleSkillData battleSkillData = attacker.GetSkillData(command);
			InfoSkill infoSkill = (battleSkillData) ? battleSkillData.infoSkill : null;
			if (infoSkill && CardUtil.GetInfo(infoSkill)) {
				ShowCardSkillCommandEffect(attacker, command, target);
			} else if (infoSkill && !string.IsNullOrEmpty(infoSkill.name)) {
				ShowCommonSkillCommandEffect(attacker, command, target);
			} else {
				OnEndCommandEffect(attacker, command, target);
			}
		}

		/// <summary>
		/// The card effect plays for its own duration before OnEndCardSkillCommandEffect continues
		/// with the same arguments.
		/// </summary>
		private void ShowCardSkillCommandEffect(BattleCharCtrl attacker, Command command, BattleCharCtrl target) {
			battleField.TurnOffBackground();
			BattleSkillData battleSkillData = attacker.GetSkillData(command);
			GameObject effectGO = PrefabManager.LoadUIEffectLoop(battleUI.effectPanel, PrefabManager.UIEffect.Battle_UI_BattleCardSkillEffect);
			BattleCardSkillEffect effect = effectGO.GetComponent<BattleCardSkillEffect>();

			effect.Set(battleSkillData as BattleCardSkillData);
			SetTimeout(effect.duration, OnEndCardSkillCommandEffect, attacker, command, target, battleSkillData as BattleCardSkillData);
		}

		/// <summary>
		/// After the card shows, resolution follows 0.1 seconds later.
		/// </summary>
		private void OnEndCardSkillCommandEffect(BattleCharCtrl attacker, Command command, BattleCharCtrl target, BattleCardSkillData battleCardSkillData) {
			// 모델링 좌우 Wing Spark 표시, 배경 Card Texture 표시
			InfoCard infoCard = (battleCardSkillData) ? battleCardSkillData.infoCard : null;
			if (infoCard) {
				attacker.ShowCardSkillEffect(infoCard);
				attacker.ShowWing(infoCard);
			}
			SetTimeout(0.1f, OnEndCommandEffect, attacker, command, target);
		}

		/// <summary>
		/// Shows the skill name label and continues to resolution immediately.
		/// </summary>
		private void ShowCommonSkillCommandEffect(BattleCharCtrl attacker, Command command, BattleCharCtrl target) {
			BattleSkillData battleSkillData = attacker.GetSkillData(command);
			float delay = battleUI.ShowSkillLabel(battleSkillData.infoSkill, battleSkillData.skillLevel);
			OnEndCommandEffect(attacker, command, target);
		}

		/// <summary>
		/// Resolution entry point. It logs and records the command, hides turn marks and targeting,
		/// runs UseSkill and counts the command for the acting side. OnEndCommand follows after the
		/// presentation time plus the configured turn delay.
		/// </summary>
		private void OnEndCommandEffect(BattleCharCtrl attacker, Command command, BattleCharCtrl target) {
			Debug.Log(string.Format("<h2>[Turn {0}] {1} <b>{2}</b> {3}</h2>", turnCount, attacker.logName, command, target.logName));
			m_battleHistory.AddCommand(attacker, command, target);
			BattleSkillData battleSkillData = attacker.GetSkillData(command);
			InfoSkill infoSkill = attacker.GetInfoSkill(command);
			int skillLevel = battleSkillData.skillLevel;
			m_battleUI.HideCommand();

			m_battleUI.SetPlayerTurnMark(false);
			m_battleUI.SetEnemyTurnMark(false);
			m_battleUI.SetStatusUIVisible(attacker, false);
			foreach (BattleCharCtrl battleCharCtrl in setupedCharCtrls_all) {
				battleCharCtrl.selectable = false;
			}

			float duration = UseSkill(attacker, command, target);

			if (IsPlayerParty(attacker)) {
				if (command == Command.Attack) {
					m_battleStatistics.Increase(BattleStatistics.Type.PlayerUseAttackCount);
				} else if (command == Command.Ultimate) {
					m_battleStatistics.Increase(BattleStatistics.Type.PlayerUseUltimateCount);
				} else if (command == Command.Item) {
					m_battleStatistics.Increase(BattleStatistics.Type.PlayerUseItemCount);
				} else if (command != Command.None) {
					m_battleStatistics.Increase(BattleStatistics.Type.PlayerUseCommonSkillCount);
				}
			} else if (IsEnemyParty(attacker)) {
				if (command == Command.Attack) {
					m_battleStatistics.Increase(BattleStatistics.Type.EnemyUseAttackCount);
				} else if (command == Command.Ultimate) {
					m_battleStatistics.Increase(BattleStatistics.Type.EnemyUseUltimateCount);
				} else if (command == Command.Item) {
					m_battleStatistics.Increase(BattleStatistics.Type.EnemyUseItemCount);
				} else if (command != Command.None) {
					m_battleStatistics.Increase(BattleStatistics.Type.EnemyUseCommonSkillCount);
				}
			}

			// A negative turnDelay is clamped to 0. For example, a 2.4-second action with
			// turnDelay 0.5 waits 2.9 seconds.
			float turnDelay = Mathf.Max(0.0f, infoManager.infoBattle.turnDelay);
			float totalDelay = duration + turnDelay;

			SetTimeout(totalDelay, OnEndCommand, attacker, command, target);
		}

		/// <summary>
		/// Uses the skill and level the character holds for the command.
		/// </summary>
		public float UseSkill(BattleCharCtrl attacker, Command command, BattleCharCtrl target) {
			BattleSkillData battleSkillData = attacker.GetSkillData(command);
			return UseSkill(attacker, command, battleSkillData.infoSkill, battleSkillData.skillLevel, target);
		}

		/// <summary>
		/// Resolves the whole outcome at once and returns how long to wait before the turn ends.
		/// Later hit frames only present the results already stored in each status.
		/// </summary>
		public float UseSkill(BattleCharCtrl attacker, Command command, InfoSkill infoSkill, int skillLevel, BattleCharCtrl target) {
			InfoSkillEffect infoSkillEffect1 = SkillUtil.GetInfoSkillEffect1(infoSkill);
			InfoSkillEffect infoSkillEffect2 = SkillUtil.GetInfoSkillEffect2(infoSkill);
			InfoSkillEffect infoSkillEffect3 = SkillUtil.GetInfoSkillEffect3(infoSkill);
			Debug.Log(string.Format(
				"<h2>UseSkill {0}[{1}] ({2}[{3}] / {4}[{5}] / {6}[{7}])</h2>"
				, InfoSkill.Get_name(infoSkill), InfoSkill.Get_sn(infoSkill)
				, InfoSkillEffect.Get_skillEffect(infoSkillEffect1), InfoSkillEffect.Get_sn(infoSkillEffect1)
				, InfoSkillEffect.Get_skillEffect(infoSkillEffect2), InfoSkillEffect.Get_sn(infoSkillEffect2)
				, InfoSkillEffect.Get_skillEffect(infoSkillEffect3), InfoSkillEffect.Get_sn(infoSkillEffect3)
				));

			// Hit checks run before effect targets are chosen, because for Attack and Smash the
			// SkillTarget effect keeps only enemies that were hit.
			List<BattleCharCtrl> skillTargets = GetSkillTargets(attacker, infoSkill, target);

			// Check Hit
			CheckHit(attacker, infoSkill, skillTargets);

			List<BattleCharCtrl> skillEffect1Targets = GetSkillEffectTargets(attacker, infoSkill, infoSkillEffect1, target, skillTargets);
			List<BattleCharCtrl> skillEffect2Targets = GetSkillEffectTargets(attacker, infoSkill, infoSkillEffect2, target, skillTargets);
			List<BattleCharCtrl> skillEffect3Targets = GetSkillEffectTargets(attacker, infoSkill, infoSkillEffect3, target, skillTargets);
			m_battleHistory.AddSkill(attacker, infoSkill, skillLevel, skillTargets);
			m_battleHistory.AddSkillEffect(attacker, infoSkillEffect1, skillLevel, skillEffect1Targets);
			m_battleHistory.AddSkillEffect(attacker, infoSkillEffect2, skillLevel, skillEffect2Targets);
			m_battleHistory.AddSkillEffect(attacker, infoSkillEffect3, skillLevel, skillEffect3Targets);
			// Pre-effects are added before ApplySkill and after-effects after it;
			// SkillUtil.IsPreSkillEffect decides which side an effect is on.
			AddPreSkillEffect(attacker, infoSkill, skillLevel, infoSkillEffect1, skillEffect1Targets);
			AddPreSkillEffect(attacker, infoSkill, skillLevel, infoSkillEffect2, skillEffect2Targets);
			AddPreSkillEffect(attacker, infoSkill, skillLevel, infoSkillEffect3, skillEffect3Targets);

			ApplySkill(attacker, infoSkill, skillTargets);
			AddAfterSkillEffect(attacker, infoSkill, skillLevel, infoSkillEffect1, skillEffect1Targets);
			AddAfterSkillEffect(attacker, infoSkill, skillLevel, infoSkillEffect2, skillEffect2Targets);
			AddAfterSkillEffect(attacker, infoSkill, skillLevel, infoSkillEffect3, skillEffect3Targets);
			m_battleHistory.AddDHP(allCharCtrls);

			// Buff animations play in place, animations flagged as moving run to the destination
			// as melee with the loop VFX and turn mark hidden, and the rest play as ranged.
			AnimationType animationType = BattleUtil.GetAnimationType(infoSkill, AnimationType.attack);
			CharModelData.AnimationFrameData animationFrameData = attacker.GetAnimationFrameData(animationType);

			Transform destinationTransform = GetDestinationTransform(attacker, infoSkill, target);
			if (animationType == AnimationType.buff) {
				attacker.PlayBuff();
			} else if (animationFrameData.moving) {
				attacker.SetVisibleLoopVFX(false);
				attacker.hideTurnMark = true;
				attacker.PlayMeleeAttack(animationType, destinationTransform);
			} else {
				attacker.PlayRangeAttack(animationType, destinationTransform);
			}
			m_turnProgress = 0;

			bool hasAnyDamage = skillTargets.Any(skillTarget => skillTarget.status.damaged);

			// One OnHitFrame is scheduled per hit frame, with a 1-based index and the total count
			// so it can tell the first and last hit.
			int hitFrameCount = animationFrameData.hitFrameData.Length;
			for (int i = 0, imax = hitFrameCount; i < imax; ++i) {
				var hitFrame = animationFrameData.hitFrameData[i];
				float time = animationFrameData.GetHitTime(i);
				SetTimeout(time, OnHitFrame, i + 1, hitFrameCount, hitFrame.ratio, animationType, attacker, target, infoSkill, infoSkillEffect1, infoSkillEffect2, infoSkillEffect3, skillTargets, skillEffect1Targets, skillEffect2Targets, skillEffect3Targets);
			}

			// FX
			int infoSkillFxGroup = InfoSkill.Get_vfxGroup(infoSkill);
			// The skill's own VFX group and the character's command group both play, and the
			// looping buff effects are scheduled per target.
			int commandFxGroup = GetCommandFX(command, attacker.infoCharacter, infoSkill);
			attacker.PlayFX(animationType, infoSkillFxGroup, target, skillTargets);
			attacker.PlayFX(animationType, commandFxGroup, target, skillTargets);
			PlayLoopFX(attacker, animationType, infoSkillEffect1, skillEffect1Targets);
			PlayLoopFX(attacker, animationType, infoSkillEffect2, skillEffect2Targets);
			PlayLoopFX(attacker, animationType, infoSkillEffect3, skillEffect3Targets);

			float clipLength = attacker.modelingCtrl.GetClipLength(animationType);
			float lastFrameTime = GetLastFrameTime(animationFrameData);
			float fxDurationTime = SkillUtil.GetFxDuration(animationFrameData, infoSkillFxGroup, commandFxGroup);
			// The wait covers the longest of clip, last frame and effects. For example, 1.2, 1.5
			// and 2.0 give 2.0. Killing the boss adds 3.5 seconds (5.5 total), and a revival adds
			// 1.5 seconds.
			float totalFrameTime = Mathf.Max(clipLength, lastFrameTime, fxDurationTime);

			float extraWaitTime = 0.0f;
			if (target.status.willDie) {
				if (target == enemyBoss) extraWaitTime += 3.5f;
			} else if (target.status.isRevived) {
				extraWaitTime += 1.5f;
			}
			return totalFrameTime + extraWaitTime;
		}

		/// <summary>
		/// Each target's status rolls hit, miss or dodge against this attacker before any effect is
		/// applied.
		/// </summary>
		private void CheckHit(BattleCharCtrl attacker, InfoSkill infoSkill, List<BattleCharCtrl> skillTargets) {
			foreach (var battleCharCtrl in skillTargets) {
				battleCharCtrl.status.CheckHit(attacker, infoSkill);
			}
		}

		private void AddPreSkillEffect(BattleCharCtrl attacker, InfoSkill infoSkill, int skillLevel, InfoSkillEffect infoSkillEffect, List<BattleCharCtrl> skillEffectTargets) {
			if (!SkillUtil.IsPreSkillEffect(infoSkillEffect)) return;
			foreach (var battleCharCtrl in skillEffectTargets) {
				battleCharCtrl.status.AddSkillEffect(attacker, infoSkill, skillLevel, infoSkillEffect);
			}
		}

		/// <summary>
		/// Applies the skill's main result to each target's status.
		/// </summary>
		private void ApplySkill(BattleCharCtrl attacker, InfoSkill infoSkill, List<BattleCharCtrl> skillTargets) {
			foreach (var battleCharCtrl in skillTargets) {
				battleCharCtrl.status.ApplySkill(attacker, infoSkill);
			}
		}

		private void AddAfterSkillEffect(BattleCharCtrl attacker, InfoSkill infoSkill, int skillLevel, InfoSkillEffect infoSkillEffect, List<BattleCharCtrl> skillEffectTargets) {
			if (SkillUtil.IsPreSkillEffect(infoSkillEffect)) return;
			foreach (var battleCharCtrl in skillEffectTargets) {
				battleCharCtrl.status.AddSkillEffect(attacker, infoSkill, skillLevel, infoSkillEffect);
			}
		}

		/// <summary>
		/// Only duration-type effects have loop visuals. Start rows play after their delay, hit
		/// rows at each hit time plus delay, and end rows at clip length plus delay. Targets that
		/// do not end up with the effect active, or already show its loop, are skipped.
		/// </summary>
		public void PlayLoopFX(BattleCharCtrl attacker, AnimationType animationType, InfoSkillEffect infoSkillEffect, List<BattleCharCtrl> targets) {
			if (!infoSkillEffect) return;
			if (infoSkillEffect.effectTimeType != SkillEffectTimeType.Duration) return;

			int fxGroup = SkillUtil.GetLoopFxGroup(infoSkillEffect);
			IEnumerable<InfoBattleVFX> battleVFXs = infoManager.infoBattleVFXMap[fxGroup].Values;
			if (battleVFXs.Count() <= 0) return;
			IEnumerable<InfoBattleVFX> startVFXs = battleVFXs.Where(vfx => vfx.timing == "S");
			IEnumerable<InfoBattleVFX> hitVFXs = battleVFXs.Where(vfx => vfx.timing == "H");
			IEnumerable<InfoBattleVFX> endVFXs = battleVFXs.Where(vfx => vfx.timing == "E");
			SkillEffectType skillEffectType = infoSkillEffect.skillEffect;
			foreach (var target in targets) {
				if (!target.status.HasActiveSkillEffect(skillEffectType)) continue;
				if (target.IsExistLoopVfx(skillEffectType)) continue;
				foreach (var infoBattleVFX in startVFXs) {
					SetTimeout(infoBattleVFX.delay, target.AddLoopFX, skillEffectType, infoBattleVFX);
				}

				CharModelData.AnimationFrameData animationFrameData = attacker.GetAnimationFrameData(animationType);
				for (int i = 0, imax = animationFrameData.hitFrameData.Length; i < imax; ++i) {
					float time = animationFrameData.GetHitTime(i);
					foreach (var infoBattleVFX in hitVFXs) {
						SetTimeout(time + infoBattleVFX.delay, target.AddLoopFX, skillEffectType, infoBattleVFX);
					}
				}

				float clipLength = attacker.modelingCtrl.GetClipLength(animationType);
				foreach (var infoBattleVFX in endVFXs) {
					SetTimeout(clipLength + infoBattleVFX.delay, target.AddLoopFX, skillEffectType, infoBattleVFX);
				}
			}
		}

		/// <summary>
		/// Presents one hit frame of results already computed in UseSkill: progress, labels, hit
		/// and death animations, the camera, and on the last hit the position swap and turn-order
		/// refresh.
		/// </summary>
		protected virtual void OnHitFrame(
			int hitCount, int maxHitCount, float turnRatio, AnimationType animationType
			, BattleCharCtrl attacker, BattleCharCtrl commandTarget
			, InfoSkill infoSkill
			, InfoSkillEffect infoSkillEffect1, InfoSkillEffect infoSkillEffect2, InfoSkillEffect infoSkillEffect3
			, List<BattleCharCtrl> skillTargets, List<BattleCharCtrl> skillEffect1Targets, List<BattleCharCtrl> skillEffect2Targets, List<BattleCharCtrl> skillEffect3Targets
			) {
			bool first = hitCount == 1;
			bool last = hitCount == maxHitCount;
			bool hasDamage = SkillUtil.HasDamage(infoSkill);

			if (last) {
				m_turnProgress = 1;
			} else if (first) {
				m_turnProgress = turnRatio;
			} else {
				m_turnProgress = Mathf.Clamp01(m_turnProgress + turnRatio);
			}

			// The union of the skill and effect targets, so a character hit by several parts
			// reacts once per frame.
			BattleCharCtrl[] battleCharCtrls = skillTargets.Union(skillEffect1Targets).Union(skillEffect2Targets).Union(skillEffect3Targets).Distinct().ToArray();

			bool anyDamage = false;
			foreach (BattleCharCtrl battleCharCtrl in battleCharCtrls) {
				BattleCharStatus status = battleCharCtrl.status;
				// Buff icons become visible on the first hit rather than when the effect was
				// added.
				if (first) {
					foreach (var data in battleCharCtrl.GetAllSkillEffectData()) {
						data.isShow = true;
					}
				}

				// Characters that are dead and were not damaged in this action are left alone.
				bool sleep = !status.damaged && !status.isAlive;
				if (sleep) continue;

				if (status.damaged) anyDamage = true;

				if (status.damaged) {
					if (status.damaged && turnRatio > 0.0f) {
						battleUI.ShowDamageLabel(battleCharCtrl, turnRatio);
					}

					// On the last hit a damaged survivor plays its hit animation and a killed one
					// runs OnDead; earlier hits play the hit animation only.
					if (last) {
						if (status.isAlive) {
							if (status.damaged) battleCharCtrl.PlayHit();
							else if (battleCharCtrl.GetIdle() != AnimationType.Sleep) battleCharCtrl.PlayIdle();
						} else {
							battleCharCtrl.OnDead();
						}
					} else if (status.damaged) {
						battleCharCtrl.PlayHit();
					}
				} else {
					if (battleCharCtrl.GetIdle() != AnimationType.Sleep) battleCharCtrl.PlayIdle();
				}

				// Heal, miss and dodge feedback shows on frames with a positive ratio and on the
				// last frame.
				if (turnRatio > 0.0f || last) {
					if (status.healed) {
						battleUI.ShowHealLabel(battleCharCtrl, turnRatio);
					}
					if (status.isMissed) {
						battleUI.ShowMissLabel(battleCharCtrl);
					}
					if (status.isDodged) {
						battleCharCtrl.PlayDodge();
						battleUI.ShowDodgeLabel(battleCharCtrl);
					}
				}

				// Resist and immune labels show once on the last hit and are suppressed for the
				// Kill effect.
				if (last) {
					if (status.isResist != SkillEffectType.None && status.isResist != SkillEffectType.Kill) {
						battleUI.ShowResistLabel(battleCharCtrl);
					}
					if (status.isImmune != SkillEffectType.None && status.isImmune != SkillEffectType.Kill) {
						battleUI.ShowImmuneLabel(battleCharCtrl);
					}
					if (status.isRevived) {
						battleCharCtrl.PlayRevival();
					}
				}
			}

			// Damage or healing on the attacker is labelled here when the attacker was not among
			// the targets.
			if (!battleCharCtrls.Contains(attacker) && turnRatio > 0.0f) {
				if (attacker.status.damaged) {
					battleUI.ShowDamageLabel(attacker, turnRatio);
				}
				if (attacker.status.healed) {
					battleUI.ShowHealLabel(attacker, turnRatio);
				}
			}

			// The camera moves only for damaging skills that actually damaged someone.
			if (hasDamage && anyDamage) {
				battleField.DoCameraAction(animationType);
			}
			// The background turned off by the cut-ins comes back on here; SwitchPos skills swap
			// attacker and target, and turn order is recomputed.
			if (last) {
				battleField.TurnOnBackground();
				if (SkillUtil.HasEffect(infoSkill, SkillEffectType.SwitchPos)) {
					SwitchPosition(attacker, commandTarget);
				}
				m_turnCtrl.Reposition();
			}
			battleUI.RefreshStatusUI();
			battleUI.turnUI.RefreshHp();
		}

		/// <summary>
		/// Takes the latest of the movement times, treated as seconds, and each hit frame converted
		/// to seconds; frame 45 at rate 30 gives 1.5 seconds.
		/// </summary>
		private float GetLastFrameTime(CharModelData.AnimationFrameData animationFrameData) {
			float maxTime = Mathf.Max(new float[] { animationFrameData.movingStartTime, animationFrameData.movingEndTime, animationFrameData.returnStartTime, animationFrameData.returnEndTime });
			float rate = animationFrameData.frameRate;
			foreach (CharModelData.HitFrameData hitFrameData in animationFrameData.hitFrameData) {
				maxTime = Mathf.Max(maxTime, hitFrameData.frame / rate);
			}
			return maxTime;
		}

		/// <summary>
		/// Counts deaths per side; overrides can add battle-type reactions.
		/// </summary>
		public virtual void OnDead(BattleCharCtrl battleCharCtrl) {
			Debug.Log("OnDead(" + battleCharCtrl.logName + ")");

			if (IsPlayerParty(battleCharCtrl)) m_battleStatistics.Increase(BattleStatistics.Type.PlayerDeadCount);
			else if (IsEnemyParty(battleCharCtrl)) m_battleStatistics.Increase(BattleStatistics.Type.EnemyDeadCount);
		}

		/// <summary>
		/// Target codes: S is the attacker's dummy, M a named field dummy, T each target's dummy,
		/// TP and TE living player-side or enemy-side characters outside the target list. With 'H'
		/// in the effect type, T skips missed and dodged targets. Duplicate dummies are dropped.
		/// </summary>
		public List<Transform> GetTargetDummys(InfoBattleVFX infoVFX, BattleCharCtrl attacker, BattleCharCtrl target, List<BattleCharCtrl> targets) {
			List<Transform> results = new List<Transform>();
			if (targets == null) return results;
			bool self = infoVFX.target == "S";
			bool all = infoVFX.target == "T";
			bool allMyParty = infoVFX.target == "TP";
			bool allEnemyParty = infoVFX.target == "TE";
			bool map = infoVFX.target == "M";
			bool hit = infoVFX.effectType.Contains('H');
			if (self) {
				Transform dummy = attacker.GetEffectDummy(infoVFX.targetDummy);
				if (dummy) results.Add(dummy);
			} else if (map) {
				// For a player-side target the d_player and d_enemy field dummies are swapped.
				string dummyName = infoVFX.targetDummy;
				if (IsPlayerParty(target)) {
					if (dummyName == EffectDummyType.d_player.ToString()) {
						dummyName = EffectDummyType.d_enemy.ToString();
					} else if (dummyName == EffectDummyType.d_enemy.ToString()) {
						dummyName = EffectDummyType.d_player.ToString();
					}
				}
				Transform dummy = FindDummy(m_battleField.gameObject, dummyName);
				if (dummy) results.Add(dummy);
			} else if (all) {
				foreach (BattleCharCtrl t in targets) {
					if (hit && (t.status.isMissed || t.status.isDodged)) continue;
					Transform dummy = t.GetEffectDummy(infoVFX.targetDummy);
					if (!dummy) continue;
					if (results.Contains(dummy)) continue;
					results.Add(dummy);
				}
			} else if (allMyParty || allEnemyParty) {
				IEnumerable<BattleCharCtrl> battleCharCtrls = allMyParty ? m_allPartyCharCtrls : m_allEnemyCharCtrls;
				foreach (BattleCharCtrl bcc in battleCharCtrls) {
					if (!bcc.status.isAlive) continue;
					if (targets.Contains(bcc)) continue;
					Transform dummy = bcc.GetEffectDummy(infoVFX.targetDummy);
					if (results.Contains(dummy)) continue;
					results.Add(dummy);
				}
			}
			return results;
		}

		protected Transform FindDummy(GameObject go, string dummyName) {
			if (go == null) return null;
			return FindDummy(go.transform, dummyName);
		}

		private Transform FindDummy(Transform transform, string dummyName) {
			if (transform == null) return null;
			// GetComponentsInChildren includes the root itself, so the root can match its own
			// name.
			Transform[] childList = transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in childList) {
				if (child == null) continue;
				if (child.name == dummyName) return child;
			}
			// When no child matches, the root is returned instead of null, so callers fall back to
			// the object's origin; a missing d_ultimate, for example, parents the model to the
			// cut-in root.
			return transform;
		}

		/// <summary>
		/// Single-target types go to the target's model, Self to the attacker. Side-wide types go
		/// to that side's field dummy relative to the target, and whole-field types go to d_center;
		/// a null skill keeps the target's model.
		/// </summary>
		private Transform GetDestinationTransform(BattleCharCtrl attacker, InfoSkill infoSkill, BattleCharCtrl target) {
			Transform destination = target.modelingObject.transform;
			if (!infoSkill) return destination;

			SkillTargetType skillTargetType = infoSkill.skillTarget;
			switch (infoSkill.skillTarget) {
				case SkillTargetType.Self:
					destination = attacker.modelingObject.transform;
					break;

				case SkillTargetType.OneEnemy:
				case SkillTargetType.OneParty:
				case SkillTargetType.OneDeadParty:
				case SkillTargetType.AnyOne:
				case SkillTargetType.AnyOther:
				case SkillTargetType.OneDeadEnemy:
				case SkillTargetType.OneDead:
				case SkillTargetType.OnePartyButMe:
					destination = target.modelingObject.transform;
					break;

				case SkillTargetType.AllParty:
				case SkillTargetType.AllDeadParty:
				case SkillTargetType.RandomParty:
				case SkillTargetType.AllPartyButMe:
					EffectDummyType partyMap = IsPlayerParty(target) ? EffectDummyType.d_player : EffectDummyType.d_enemy;
					destination = FindDummy(m_battleField.gameObject, partyMap.ToString());
					break;

				case SkillTargetType.AllEnemy:
				case SkillTargetType.AllDeadEnemy:
				case SkillTargetType.RandomEnemy:
					EffectDummyType enemyPartyMap = IsEnemyParty(target) ? EffectDummyType.d_enemy : EffectDummyType.d_player;
					destination = FindDummy(m_battleField.gameObject, enemyPartyMap.ToString());
					break;

				case SkillTargetType.All:
				case SkillTargetType.AllDead:
				case SkillTargetType.RandomAnyone:
					destination = FindDummy(m_battleField.gameObject, EffectDummyType.d_center.ToString());
					break;
			}

			return destination;
		}

		/// <summary>
		/// The skill's type takes precedence over the command when a skill is given. A missing
		/// character or unmatched type gives group 0.
		/// </summary>
		public int GetCommandFX(Command command, InfoCharacter infoCharacter, InfoSkill infoSkill) {
			int fxGroup = 0;
			if (infoCharacter) {
				if (infoSkill) {
					switch (infoSkill.skillType) {
						case SkillType.Attack:
							fxGroup = infoCharacter.attack_vfx;
							break;
						case SkillType.Smash:
							fxGroup = infoCharacter.smash_vfx;
							break;
						case SkillType.Spell:
							fxGroup = infoCharacter.spell_vfx;
							break;
						case SkillType.Ultimate:
							fxGroup = infoCharacter.ultimate_vfx;
							break;
					}
				} else {
					switch (command) {
						case Command.Attack:
							fxGroup = infoCharacter.attack_vfx;
							break;
						case Command.Smash:
							fxGroup = infoCharacter.smash_vfx;
							break;
						case Command.Spell:
							fxGroup = infoCharacter.spell_vfx;
							break;
						case Command.Ultimate:
							fxGroup = infoCharacter.ultimate_vfx;
							break;
					}
				}
			}
			return fxGroup;
		}

		/// <summary>
		/// Collects the character's command group and the skill's own group, then removes duplicate
		/// rows with a warning when both groups share rows.
		/// </summary>
		public List<InfoBattleVFX> GetFX(Command command, InfoCharacter infoCharacter, InfoSkill infoSkill) {
			List<InfoBattleVFX> infoBattleVFXList = new List<InfoBattleVFX>();
			if (infoCharacter) {
				int group = 0;

				if (infoSkill) {
					switch (infoSkill.skillType) {
						case SkillType.Attack:
							group = infoCharacter.attack_vfx;
							break;
						case SkillType.Smash:
							group = infoCharacter.smash_vfx;
							break;
						case SkillType.Spell:
							group = infoCharacter.spell_vfx;
							break;
						case SkillType.Ultimate:
							group = infoCharacter.ultimate_vfx;
							break;
					}
				} else {
					if (command == Command.Attack) group = infoCharacter.attack_vfx;
					if (command == Command.Smash) group = infoCharacter.smash_vfx;
					else if (command == Command.Spell) group = infoCharacter.spell_vfx;
					else if (command == Command.Ultimate) group = infoCharacter.ultimate_vfx;
				}

				SafeDictionary<int, InfoBattleVFX> vfxMap = infoManager.infoBattleVFXMap[group];
				if (vfxMap != null) infoBattleVFXList.AddRange(vfxMap.Values);
			}

			if (infoSkill != null) {
				SafeDictionary<int, InfoBattleVFX> vfxMap = infoManager.infoBattleVFXMap[infoSkill.vfxGroup];
				if (vfxMap != null) infoBattleVFXList.AddRange(vfxMap.Values);
			}
			IEnumerable<InfoBattleVFX> battleVFXsCheck = infoBattleVFXList.Distinct();
			if (battleVFXsCheck.Count() != infoBattleVFXList.Count) {
				infoBattleVFXList = battleVFXsCheck.ToList();
				Debug.LogWarning("Distincted!!");
			}
			return infoBattleVFXList;
		}

		/// <summary>
		/// Returns the loop-effect rows for one skill effect, or null when no effect is given.
		/// </summary>
		private List<InfoBattleVFX> GetLoopFX(InfoSkillEffect infoSkillEffect) {
			if (!infoSkillEffect) return null;
			SafeDictionary<int, InfoBattleVFX> vfxMap1 = infoManager.infoBattleVFXMap[SkillUtil.GetLoopFxGroup(infoSkillEffect)];
			return vfxMap1.Values.ToList();
		}

		// 디버그용
		public void DebugOnEndCommand(BattleCharCtrl attacker, Command command, BattleCharCtrl target) {
			if (!gameManager.isDebugMode) return;
			OnEndCommand(attacker, command, target);
		}

		/// <summary>
		/// Post-action rules: the used skill is marked and its speed cost recorded, and a dying
		/// attacker is handled. After a cross-side action on a living target, allies may earn extra
		/// turns and the target may counter. The attacker's attack effects may trigger helper
		/// attacks or group heals. Pending deaths are then finalized and the next turn begins.
		/// </summary>
		protected virtual void OnEndCommand(BattleCharCtrl attacker, Command command, BattleCharCtrl target) {
			attacker.SetVisibleLoopVFX(true);

			BattleSkillData battleSkillData = attacker.GetSkillData(command);
			battleSkillData.used = true;
			attacker.status.dSpentTimeBySkill = InfoSkill.Get_d_speed(battleSkillData.infoSkill);
			if (attacker.status.willDie) attacker.OnDead();

			// Each other ally with an active ExtraAction rolls its activateRate for a reserved
			// Attack on the same target; the target's AutoCounter rolls for a counter-attack and a
			// self-buff.
			if (!AreParty(attacker, target) && target.status.isAlive) {
				// Call ExtraTurn.
				foreach (BattleCharCtrl attacker2 in GetParty(attacker)) {
					if (attacker == attacker2) continue;
					BattleSkillEffectData battleSkillEffectData = attacker2.status.GetActiveSkillEffectData(SkillEffectType.ExtraAction);
					if (battleSkillEffectData) {
						float probability = battleSkillEffectData.activateRate;
						float r = UnityEngine.Random.value;
						if (r < probability) {
							turnCtrl.SetExtraTurn(attacker2, Command.Attack, target);
						}
					}
				}
				// Call AutoAttack.
				BattleSkillEffectData mockingMasterData = target.status.GetActiveSkillEffectData(SkillEffectType.AutoCounter);
				if (mockingMasterData) {
					float probability = mockingMasterData.activateRate;
					float r = UnityEngine.Random.value;
					if (r < probability) {
						turnCtrl.SetExtraTurn(target, Command.Attack, attacker);
						InfoSkill autoAttackBuff = SkillUtil.GetAutoCounterBuff(mockingMasterData);
						target.status.AddSkillEffect(target, autoAttackBuff, mockingMasterData.skillLevel);
					}
				}
			}

			// 연속일격 확률
			if (command == Command.Attack) {
				// GangedAction: each helper ally owned by another user rolls for a reserved
				// follow-up attack on the surviving target.
				if (target.status.isAlive) {
					BattleSkillEffectData consecutiveAttackData = attacker.status.GetActiveSkillEffectData(SkillEffectType.GangedAction);
					if (consecutiveAttackData) {
						float rate = consecutiveAttackData.activateRate;
						foreach (BattleCharCtrl attacker2 in GetParty(attacker)) {
							if (attacker == attacker2) continue;
							if (!IsFriend(attacker2)) continue;
							float r = UnityEngine.Random.value;
							if (r < rate) {
								turnCtrl.SetExtraTurn(attacker2, Command.Attack, target);
							}
						}
					}
				}
				// 합동공격 확률
				BattleSkillEffectData combinationAttackData = attacker.status.GetActiveSkillEffectData(SkillEffectType.GroupAction);
				if (combinationAttackData) {
					float rate = combinationAttackData.activateRate;
					float totalDamageRatio = combinationAttackData.effectRate;
					int totalDamageValue = combinationAttackData.effectValue;
					foreach (BattleCharCtrl attacker2 in battleManager.GetParty(attacker)) {
						if (attacker == attacker2) continue;
						if (!IsFriend(attacker2)) continue;
						float r = UnityEngine.Random.value;
						if (r < rate) {
							// GroupAction heals each helper ally that passes its roll by
							// effectRate times its max HP plus effectValue; 0.1, 2000 and 50 give
							// 250.
							int heal = (int)(totalDamageRatio * attacker2.status.maxHp) + totalDamageValue;
							attacker2.status.AddHeal(heal, attacker);
							battleUI.ShowHealLabel(attacker2);
						}
					}
				}
			}

			// Deaths are finalized only here, after all follow-up effects, and their loop visuals
			// are removed.
			int damaged = target.status.damagedAmount;
			foreach (BattleCharCtrl battleCharCtrl in allCharCtrls) {
				if (battleCharCtrl.status.willDie) {
					battleCharCtrl.status.OnDead();
					battleCharCtrl.RemoveAllLoopVFXs();
				}
			}

			// A dead remembered auto target is forgotten so auto mode picks anew.
			if (BattleCharCtrl.autoModeTarget && !BattleCharCtrl.autoModeTarget.status.isAlive) BattleCharCtrl.autoModeTarget = null;

			Debug.Log(string.Format("<b>OnEndCommand<br>{0}({1}/{2}) {3}(Damage: {4}) {5}({6}/{7})</b>"
				, attacker.logName, attacker.status.hp, attacker.status.maxHp
				, command, damaged
				, target.logName, target.status.hp, target.status.maxHp
				));

			LogCharacterEffects();

			m_battleHistory.AddTurn(turnCount, false);
			m_battleHistory.AddStatus(m_allCharCtrls);

			GoNextTurn();
		}

		public List<BattleCharCtrl> GetSkillTargets(BattleCharCtrl attacker, InfoSkill infoSkill, BattleCharCtrl target) {
			List<BattleCharCtrl> cadidates = GetSelectableCharacters(attacker, infoSkill);
			return GetSkillTargets(attacker, infoSkill, target, cadidates);
		}

		/// <summary>
		/// WideAttack turns any skill into a hit on every candidate. Single-target types use the
		/// chosen target and random types pick one candidate; with no candidates that pick is null.
		/// Side-wide types take every candidate.
		/// </summary>
		public List<BattleCharCtrl> GetSkillTargets(BattleCharCtrl attacker, InfoSkill infoSkill, BattleCharCtrl target, List<BattleCharCtrl> cadidates) {
			List<BattleCharCtrl> result = new List<BattleCharCtrl>();
			SkillTargetType skillTargetType = InfoSkill.Get_skillTarget(infoSkill);
			if (attacker.status.HasActiveSkillEffect(SkillEffectType.WideAttack)) {
				result.AddRange(cadidates);
			} else {
				switch (skillTargetType) {
					case SkillTargetType.None:
						break;
					case SkillTargetType.OneEnemy:
					case SkillTargetType.OneParty:
					case SkillTargetType.OneDeadParty:
					case SkillTargetType.AnyOne:
					case SkillTargetType.AnyOther:
					case SkillTargetType.OneDeadEnemy:
					case SkillTargetType.OneDead:
					case SkillTargetType.OnePartyButMe:
						result.Add(target);
						break;
					case SkillTargetType.RandomAnyone:
					case SkillTargetType.RandomParty:
					case SkillTargetType.RandomEnemy:
						int r = UnityEngine.Random.Range(0, cadidates.Count);
						result.Add(cadidates.ElementAtOrDefault(r));
						break;
					case SkillTargetType.Self:
						result.Add(attacker);
						break;
					default:
						result.AddRange(cadidates);
						break;
				}
			}

			return result;
		}

		public List<BattleCharCtrl> GetSkillEffectTargets(BattleCharCtrl attacker, InfoSkill infoSkill, InfoSkillEffect infoSkillEffect, BattleCharCtrl skillTarget, List<BattleCharCtrl> skillTargets) {
			List<BattleCharCtrl> result = new List<BattleCharCtrl>();
			if (infoSkill && infoSkillEffect) {
				// Revival effects look at the dead; every other effect looks at the living on the
				// chosen side.
				bool isDeadTarget = infoSkillEffect.skillEffect == SkillEffectType.Revival;
				bool isMy = IsPlayerParty(attacker);
				IEnumerable<BattleCharCtrl> myParty = (isMy ? m_allPartyCharCtrls : m_allEnemyCharCtrls)
					.Where(bcc => bcc && bcc.isSetup && (bcc.status.isAlive != isDeadTarget));
				IEnumerable<BattleCharCtrl> enemyParty = (isMy ? m_allEnemyCharCtrls : m_allPartyCharCtrls)
					.Where(bcc => bcc && bcc.isSetup && (bcc.status.isAlive != isDeadTarget));
				switch (infoSkillEffect.targetType) {
					case SkillEffectTargetType.Self:
						result.Add(attacker);
						break;
					case SkillEffectTargetType.SkillTarget:
						// For Attack and Smash the SkillTarget effect keeps allies and enemies
						// that were hit; for other skill types it keeps every skill target.
						bool checkHit = (infoSkill.skillType == SkillType.Attack || infoSkill.skillType == SkillType.Smash) ? true : false;
						result.AddRange(skillTargets.Where(bcc => !checkHit || AreParty(attacker, bcc) || bcc.status.isHit));
						break;
					case SkillEffectTargetType.AllParty:
						result.AddRange(myParty);
						break;
					case SkillEffectTargetType.AllEnemy:
						result.AddRange(enemyParty);
						break;
					case SkillEffectTargetType.AllPartyButTarget:
						result.AddRange(myParty);
						result.Remove(skillTarget);
						break;
					case SkillEffectTargetType.AllEnemyButTarget:
						result.AddRange(enemyParty);
						result.Remove(skillTarget);
						break;
					case SkillEffectTargetType.Friend:
						result.AddRange(myParty.Where(bcc => IsFriend(bcc)));
						break;
					default:
						break;
				}
			}

			return result;
		}

		/// <summary>
		/// Ignored outside the player's turn or when the same command is chosen again. A usable
		/// command marks its legal targets selectable; None clears targeting and the
		/// attribute-match display.
		/// </summary>
		public void OnSelectCommand(Command command) {
			if (!isPlayerTurn) return;
			if (m_command == command) return;
			m_command = command;
			if (m_command != Command.None) {
				BattleSkillData battleSkillData = currentCharacter.GetSkillData(m_command);
				if (battleSkillData.canUse) {
					List<BattleCharCtrl> selectable = GetSelectableCharacters(currentCharacter, m_command);
					foreach (BattleCharCtrl battleCharCtrl in setupedCharCtrls_all) {
						battleCharCtrl.selectable = selectable.Contains(battleCharCtrl);
					}
				}
			} else {
				foreach (BattleCharCtrl battleCharCtrl in setupedCharCtrls_all) {
					battleCharCtrl.selectable = false;
				}
				m_battleUI.SetAttrMatch(AttrValueSet.zero);
			}
			ResetShowPlayerStatsUI();
			m_battleUI.ShowCommand();
			Highlight(currentCharacter);
		}

		/// <summary>
		/// In auto mode a tap only sets the remembered target. Otherwise the tap must be a
		/// selectable legal target, and further taps are ignored until the action resolves or
		/// fails.
		/// </summary>
		private void OnSelectBattleCharCtrl(BattleCharCtrl selectedCharacter) {
			if (m_autoMode) {
				BattleCharCtrl.autoModeTarget = selectedCharacter;
				return;
			}

			if (m_ignoreSelectChar) return;
			if (!isPlayerTurn) return;
			if (!selectedCharacter || !selectedCharacter.isSetup || !selectedCharacter.selectable) return;
			List<BattleCharCtrl> selectable = GetSelectableCharacters(currentCharacter, m_command);
			if (!selectable.Contains(selectedCharacter)) return;

			m_ignoreSelectChar = true;
			m_commandTarget = selectedCharacter;
			// Item commands are charged on the server first; the action runs in OnAnsUseItemByChar
			// only after success.
			if (m_command == Command.Item) {
				ReqUseItemByChar rr = new ReqUseItemByChar();
				rr.uhsn = selectedCharacter.character.uhsn;
				rr.iisn = dataManager.myUser.iisn;
				dataManager.Request<ReqUseItemByChar>(rr, OnAnsUseItemByChar);
			} else {
				RunCommand(currentCharacter, m_command, m_commandTarget);
			}
		}

		/// <summary>
		/// On success one item is deducted and the stored command and target run. On failure taps
		/// are allowed again and the server message is shown.
		/// </summary>
		private void OnAnsUseItemByChar(string serverFile, ReqUseItemByChar requestData, string answerData, string error) {
			AnsUseItemByChar ar = AnsUseItemByChar.Parse(answerData);
			if (ar.msgCode > 0) {
				ItemShopUtil.DecreaseItemCount(requestData.iisn, 1);
				RunCommand(currentCharacter, m_command, m_commandTarget);
			} else {
				m_ignoreSelectChar = false;
				CommonOkPopup.Show(GetScript("COMMON_ERROR"), ar.msgStr);
			}
		}

		public void Highlight(BattleCharCtrl battleCharCtrl) {
			if (battleCharCtrl == null) return;
			m_battleUI.Highlight(battleCharCtrl);
			m_battleField.HighlightModeling(battleCharCtrl);
		}

		public List<BattleCharCtrl> GetSelectableCharacters(BattleCharCtrl attacker, Command command) {
			if (!attacker || !attacker.isSetup) return new List<BattleCharCtrl>();
			InfoSkill infoSkill = attacker.GetInfoSkill(command);
			return GetSelectableCharacters(attacker, infoSkill);
		}

		public List<BattleCharCtrl> GetSelectableCharacters(BattleCharCtrl attacker, InfoSkill infoSkill) {
			List<BattleCharCtrl> list = new List<BattleCharCtrl>();
			if (!attacker || !attacker.isSetup || !infoSkill) return list;
			SkillTargetType skillTargetType = infoSkill.skillTarget;
			// 공격자 상태에 따른 스킬 타겟 변경
			if (attacker.status.HasActiveSkillEffect(SkillEffectType.Confuse)) {
				// Confuse widens the target type across both sides. For example, a confused
				// OneEnemy becomes AnyOther, so any attackable character except the attacker can
				// be chosen.
				switch (skillTargetType) {
				case SkillTargetType.OneParty:
					skillTargetType = SkillTargetType.AnyOne;
					break;
				case SkillTargetType.OneEnemy:
					skillTargetType = SkillTargetType.AnyOther;
					break;
				case SkillTargetType.AllParty:
				case SkillTargetType.AllEnemy:
					skillTargetType = SkillTargetType.All;
					break;
				case SkillTargetType.OneDeadParty:
				case SkillTargetType.OneDeadEnemy:
					skillTargetType = SkillTargetType.OneDead;
					break;
				case SkillTargetType.AllDeadParty:
				case SkillTargetType.AllDeadEnemy:
					skillTargetType = SkillTargetType.AllDead;
					break;
				case SkillTargetType.RandomParty:
					skillTargetType = SkillTargetType.RandomAnyone;
					break;
				case SkillTargetType.RandomEnemy:
					skillTargetType = SkillTargetType.AnyOther;
					break;
				case SkillTargetType.OnePartyButMe:
				case SkillTargetType.AllPartyButMe:
					skillTargetType = SkillTargetType.AnyOther;
					break;
				}
			}

			// Sides are relative to the attacker, so the same skill type picks opposite lists for
			// player and enemy attackers.
			bool isMy = IsPlayerParty(attacker);
			IEnumerable<BattleCharCtrl> all = m_allCharCtrls.Where(bcc => bcc && bcc.isSetup);
			IEnumerable<BattleCharCtrl> myParty = (isMy ? m_allPartyCharCtrls : m_allEnemyCharCtrls).Where(bcc => bcc && bcc.isSetup);
			IEnumerable<BattleCharCtrl> enemyParty = (isMy ? m_allEnemyCharCtrls : m_allPartyCharCtrls).Where(bcc => bcc && bcc.isSetup);
			switch (skillTargetType) {
				case SkillTargetType.Self:
					list.Add(attacker);
					break;
				case SkillTargetType.AllParty:
				case SkillTargetType.OneParty:
				case SkillTargetType.RandomParty:
					list.AddRange(myParty.Where(bcc => bcc.canBeAttacked));
					break;
				case SkillTargetType.OneEnemy:
				case SkillTargetType.AllEnemy:
				case SkillTargetType.RandomEnemy:
					list.AddRange(enemyParty.Where(bcc => bcc.canBeAttacked));
					break;
				case SkillTargetType.OneDeadParty:
				case SkillTargetType.AllDeadParty:
					list.AddRange(myParty.Where(bcc => !bcc.status.isAlive));
					break;
				case SkillTargetType.OneDeadEnemy:
				case SkillTargetType.AllDeadEnemy:
					list.AddRange(enemyParty.Where(bcc => !bcc.status.isAlive));
					break;
				case SkillTargetType.OneDead:
				case SkillTargetType.AllDead:
					list.AddRange(all.Where(bcc => !bcc.status.isAlive));
					break;
				case SkillTargetType.AnyOther:
					list.AddRange(all.Where(bcc => bcc != attacker && bcc.canBeAttacked));
					break;
				case SkillTargetType.AnyOne:
				case SkillTargetType.All:
				case SkillTargetType.RandomAnyone:
					list.AddRange(all.Where(bcc => bcc.canBeAttacked));
					break;
				case SkillTargetType.OnePartyButMe:
				case SkillTargetType.AllPartyButMe:
					list.AddRange(myParty.Where(bcc => bcc != attacker && bcc.status.isAlive));
					break;
			}
			// For enemy-targeting types a provoking candidate becomes the only legal target.
			if (SkillUtil.IsTargetEnemy(skillTargetType)) {
				BattleCharCtrl provocateur = GetProvocateur(list);
				if (provocateur) {
					list.Clear();
					list.Add(provocateur);
				}
			}
			return list;
		}

		/// <summary>
		/// Slots 0 and 1 are the front row by default; subclasses may redefine the layout.
		/// </summary>
		public virtual bool IsFrontRow(int position) {
			return position < 2;
		}

		/// <summary>
		/// Swaps both the logical battlePosition and the on-field local positions; the same
		/// character or a missing one is ignored.
		/// </summary>
		private void SwitchPosition(BattleCharCtrl char1, BattleCharCtrl char2) {
			if (!char1 || !char2 || char1 == char2) return;
			int tg1Index = char1.battlePosition;
			char1.battlePosition = char2.battlePosition;
			char2.battlePosition = tg1Index;
			Vector3 tg1Pos = char1.transform.localPosition;
			char1.transform.localPosition = char2.transform.localPosition;
			char2.transform.localPosition = tg1Pos;
		}

		/// <summary>
		/// Optional title for the battle; the base has none.
		/// </summary>
		public virtual string GetTitle() {
			return null;
		}

		/// <summary>
		/// Only on the test server: writes one HTML table row per set-up character to the log.
		/// </summary>
		private void LogCharacterStatus() {
			if (!dataManager.isTestServer) return;
			StringBuilder sb = new StringBuilder();
			sb.Append("<table border = \"1\">");

			// Header
			sb.Append("<tr>");
			sb.Append("<th>Name</th>");
			sb.Append(BattleCharCtrl.GetLogStatusHeader());
			sb.Append("</tr>");

			// Contents
			m_allCharCtrls.ForEach(battleCharCtrl => {
				if (!BattleCharCtrl.IsSetup(battleCharCtrl)) return;	// continue
				sb.AppendFormat("<tr><td>{0}</td>{1}</tr>", battleCharCtrl.logName, battleCharCtrl.GetLogStatusContents());
			});

			sb.Append("</table>");
			Debug.Log(sb.ToString());
		}

		/// <summary>
		/// Only on the test server: lists each character's set-up effects, with the name cell
		/// spanning that character's rows.
		/// </summary>
		private void LogCharacterEffects() {
			if (!dataManager.isTestServer) return;
			StringBuilder sb = new StringBuilder();
			sb.Append("<table border = \"1\">");
			sb.Append("<tr>");
			sb.Append("<th>Name</th>");
			sb.Append("<th>SkillCaster</th>");
			sb.Append("<th>SkillEffect</th>");
			sb.Append("<th>IsActive</th>");
			sb.Append("<th>EffectTimeType</th>");
			sb.Append("<th>EffectStartTurn</th>");
			sb.Append("<th>EffectTTL</th>");
			sb.Append("<th>Description</th>");
			sb.Append("</tr>");
			m_allCharCtrls.ForEach(bcc => {
				if (!BattleCharCtrl.IsSetup(bcc)) return;	// continue

				bool nameWritten = true;
				IEnumerable<BattleSkillEffectData> list = bcc.GetAllSkillEffectData().Where(data => data && data.isSetup);
				foreach (var data in list) {
					InfoSkill infoSkill = data.infoSkill;
					InfoSkillEffect infoSkillEffect = data.infoSkillEffect;
					sb.Append("<tr>");
					if (nameWritten) {
						sb.AppendFormat("<td rowspan=\"{0}\">{1}</td>", list.Count(), bcc.logName);
						nameWritten = false;
					}
					sb.AppendFormat("<td>{0}</td>", data.caster.logName);
					sb.AppendFormat(
						"<td>{0} / {1} [{2}]<br>{3}<br>{4}</td>"
						, infoSkill.sn, infoSkillEffect.sn, infoSkillEffect.skillEffect
						, infoSkill.name, SkillUtil.GetBuffThumbnail(infoSkillEffect)
						);
					sb.AppendFormat("<td>{0}</td>", data.isActive);
					sb.AppendFormat("<td>{0}</td>", infoSkillEffect.effectTimeType);
					sb.AppendFormat("<td>{0}</td>", data.startTurn);
					sb.AppendFormat("<td>{0}</td>", data.ttl);
					sb.AppendFormat("<td>{0}<br>({1})</td>", infoSkill.description, infoSkillEffect.description);
					sb.Append("</tr>");
				}
			});
			sb.Append("</table>");
			Debug.Log(sb.ToString());
		}

		/// <summary>
		/// Ends tutorial pauses tied to the first battles as the turn loop starts.
		/// </summary>
		private void TutorialCheck() {
			tutorialManager.TutorialEndPause(TutorialManager.State.FirstBattle, TutorialManager.State.MissionBattle1);
		}

		private void TutorialCheckTurn() {
			tutorialManager.TutorialEndPause(TutorialManager.State.FirstBattle, turnCount, 2, 3, 6);
		}

		/// <summary>
		/// In the first tutorial battle the loop halts at turn 2, and GoNextTurn does not advance;
		/// TutorialProcessTurn resumes it.
		/// </summary>
		private bool TutorialStopTurn() {
			if (tutorialManager.currState == TutorialManager.State.FirstBattle && turnCount == 2) return true;
			return false;
		}

		/// <summary>
		/// Inserts a scripted tutorial character into player slot 2 mid-battle. Player controllers
		/// are removed from the combined list, slots other than 1 are rebound from the field, and
		/// the party is appended again, so the combined list ends up enemy-first.
		/// </summary>
		protected void TutorialSetAlleria() {
			tutorialManager.TutorialStartPause();
			tutorialManager.ClearScreen();
			Data.Character alleria = TutorialMakeAlleria();
			m_playerCharData[2] = alleria;
			foreach (var battleCharCtrl in m_allPartyCharCtrls) {
				m_allCharCtrls.Remove(battleCharCtrl);
			}
			for (int i = 0; i < MaxParty; ++i) {
				if (i == 1) continue;
				m_playerCharCtrls[i] = battleField.playerCharCtrls[i];
			}

			m_allPartyCharCtrls.Clear();
			m_allPartyCharCtrls.AddRange(m_playerCharCtrls);
			RemoveNull(m_allPartyCharCtrls);

			m_allCharCtrls.AddRange(m_allPartyCharCtrls);
			RemoveNull(m_allCharCtrls);

			// The new character enters with break-in, has its first card skill on a one-turn
			// cooldown and counts as non-monster.
			SetBattleCharData(m_playerCharCtrls[2], m_playerCharData[2], m_playerGuildBuffSkills[2], 2, true);
			BattleSkillData battleSkillData = m_playerCharCtrls[2].GetSkillData(Command.Card1);
			battleSkillData.currentCooldown = 1;
			m_playerCharCtrls[2].isMonster = false;
			SetTimeout(0.5f, TutorialSetAlleria_2);
		}

		private void TutorialSetAlleria_2() {
			m_playerCharCtrls[2].PlayBreakIn(0.0f);
			SetTimeout(1.0f, () => {
				tutorialManager.TutorialEndPause();
			});
		}

		/// <summary>
		/// Resumes the loop after a tutorial stop by advancing the turn manually.
		/// </summary>
		protected void TutorialProcessTurn() {
			tutorialManager.TutorialStartPause();
			tutorialManager.ClearScreen();
			m_turnCount += 1;
			m_turnCtrl.GoNextTurn();
			ProcessTurn();
		}

		/// <summary>
		/// Builds the tutorial character, its card and card slot locally with fixed ids and
		/// registers them in the user's data maps.
		/// </summary>
		private Data.Character TutorialMakeAlleria() {
			Data.Character character = CharacterUtil.CreateCharacter(infoManager.infoCharacterMap[10004], 1);
			character.usn = dataManager.usn;
			character.uhsn = 1;
			dataManager.myCharacterMap.Add(character.uhsn, character);

			Data.Card card = CardUtil.CreateCardByInfoSN(1014);
			card.ucsn = 1;
			card.usn = dataManager.usn;
			dataManager.myCardMap.Add(card.ucsn, card);

			Data.CharCardSlot charCardSlot = new Data.CharCardSlot(1, 1, 0, 0, 0, 0, 0, 10004);
			dataManager.myCharCardSlotMap.Add(charCardSlot.uhsn, charCardSlot);

			return character;
		}

		public GameObject SetTempCharacter(int icsn, bool isPlayer, int position) {
			return SetTempCharacter(icsn, isPlayer, position, 0.0f, 1.0f);
		}

		public GameObject SetTempCharacter(int icsn, bool isPlayer, int position, float duration, float alphaTo) {
			InfoCharacter infoCharacter = infoManager.infoCharacterMap[icsn];
			if (!infoCharacter) return null;
			BattleCharCtrl charOnPosition = GetCharCtrl(isPlayer, position);
			if (!charOnPosition) return null;
			BattleCharCtrl original;
			if (isPlayer) original = m_playerCharCtrls[position];
			else original = m_enemyCharCtrls[position];

			GameObject modelingCarrier = new GameObject();
			string modelingName = infoCharacter.modeling;
			resourceManager.LoadModelingPrefab(modelingCarrier, modelingName, (name, asset) => {
				GameObject prefab = asset as GameObject;
				if (prefab) {
					if (original != null && original.isSetup) HideCharacter(isPlayer, position);
					GameObject modelingGO = InstantiatePrefab(charOnPosition.modelingPosition, prefab, false, false, true);
					modelingGO.transform.parent = modelingCarrier.transform;
					if (duration > 0.0f) {
						EffectUtil.TweenAlphaEffect(modelingGO, duration, 0.0f, alphaTo);
						TweenAlphaChildren(modelingGO, duration, 0.0f, alphaTo, UITweener.Method.Linear, true);
					}
					m_tempCharList.Add(modelingCarrier);
				}
			});
			return modelingCarrier;
		}

		public float ClearAllTempCharacters(bool instantClear) {
			float duration = 0;
			foreach (GameObject go in m_tempCharList) {
				GameObject go2 = go;
				if (instantClear) {
					Destroy(go2);
				} else {
					EffectUtil.FadeOutEffect(go2, 0.4f);
					TweenAlphaChildren(go2, 0.4f, 0.0f, UITweener.Method.Linear, true);
					Destroy(go2, 0.4f);
					duration = 0.4f;
				}
			}
			m_tempCharList.Clear();

			if (instantClear) {
				for (int i = 0; i < MaxParty; ++i) {
					ShowCharacter(true, i, true);
					ShowCharacter(false, i, true);
				}
			} else {
				SetTimeout(0.4f, () => {
					for (int i = 0; i < MaxParty; ++i) {
						ShowCharacter(true, i, true);
						ShowCharacter(false, i, true);
					}
				});
			}
			return duration;
		}

		/// <summary>
		/// Out-of-range positions give null instead of throwing.
		/// </summary>
		public BattleCharCtrl GetCharCtrl(bool isPlayer, int position) {
			return (isPlayer ? m_playerCharCtrls : m_enemyCharCtrls).ElementAtOrDefault(position);
		}

		/// <summary>
		/// Only reactivates set-up living characters whose model is hidden, and shows their status
		/// panel again.
		/// </summary>
		public void ShowCharacter(bool isPlayer, int position, bool playBuff) {
			BattleCharCtrl battleCharCtrl = GetCharCtrl(isPlayer, position);
			if (battleCharCtrl && battleCharCtrl.isSetup && battleCharCtrl.status.isAlive && battleCharCtrl.modelingObject && !battleCharCtrl.modelingObject.activeSelf) {
				BaseBehaviourBase.SetActive(battleCharCtrl.modelingObject, true);
				if (playBuff) {
					battleCharCtrl.PlayBreakIn(0.0f);
					battleCharCtrl.PlayBuff();
				}
				if (isPlayer) {
					battleUI.ShowPlayerStatsUI(position, true);
				} else {
					battleUI.ShowEnemyStatsUI(position, true);
				}
			}
		}

		/// <summary>
		/// Hides the slot's model and status panel whatever the character's state.
		/// </summary>
		public void HideCharacter(bool isPlayer, int position) {
			BattleCharCtrl battleCharCtrl = GetCharCtrl(isPlayer, position);
			if (battleCharCtrl) {
				BaseBehaviourBase.SetActive(battleCharCtrl.modelingObject, false);
				if (isPlayer) {
					battleUI.ShowPlayerStatsUI(position, false);
				} else {
					battleUI.ShowEnemyStatsUI(position, false);
				}
			}
		}
	}

}
