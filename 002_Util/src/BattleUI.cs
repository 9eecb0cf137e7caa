/*
 * Runs the battle screen's heads-up layer. Awake builds ten status panels, five per side, from two
 * serialized panels, then wires the option, auto, fast and attribute buttons; OnEnable repeats
 * that setup only if Awake has not yet run. Setup stores the BattleManager that most later methods
 * read, and SetCharacterStats maps each character to its panel so that highlight, refresh,
 * visibility and selectability calls can find it. Update turns a held pointer over a command
 * button into press and release handling, which fills the command description and hint and reports
 * the chosen command and skill speed back to the manager. Floating combat text and one-shot
 * effects are placed by projecting character anchors into the effect panel's plane, addons are
 * kept one per AddonType, and Hide and Show tween the edge widgets off screen and back.
 */
using System.Collections.Generic;
using System.Linq;
using Battle;
using UnityEngine;
using Util;

/// <summary>
/// Unity drives this component through Awake, OnEnable, Start, Update and OnDestroy. The public
/// methods expect Awake to have finished, and most of them also expect Setup to have supplied a
/// BattleManager.
/// </summary>
public class BattleUI : BaseBehaviour
{
	/// <summary>
	/// AddAddon maps each value to exactly one prefab, and the values are the keys of m_addons, so
	/// at most one addon per type exists at a time.
	/// </summary>
	public enum AddonType
	{
		Debug = 0,
		Drops = 1,
		Quest = 2,
		Guardian = 3,
		Infinite = 4
	}

	public enum EffectType
	{
		Start = 0,
		Win = 1,
		Lose = 2
	}

	/// <summary>
	/// Raised by OnLoadBattleUI with this instance. Because the field is static, its subscribers
	/// are shared by every BattleUI.
	/// </summary>
	public static System.Action<BattleUI> onEnable;

	[SerializeField]
	private GameObject m_effectPanel;

	public Color playerTurnColor = Color.white;

	public Color enemyTurnColor = Color.red;

	[SerializeField]
	private GameObject m_optionButton;

	[SerializeField]
	private GameObject m_phase;

	[SerializeField]
	private UILabel m_phaseLabel;

	[SerializeField]
	private BattleUI_Turn m_turnUI;

	[SerializeField]
	private GameObject m_playerStatusUI;

	/// <summary>
	/// Its own GameObject becomes player slot 1 as it is. It is also passed, together with
	/// m_playerStatusUI, to InstantiatePrefab to produce slots 2 to 5.
	/// </summary>
	[SerializeField]
	private BattleUI_StatusUI m_playerStatusUIPrefab;

	private BattleUI_StatusUI m_player1StatusUI;

	private BattleUI_StatusUI m_player2StatusUI;

	private BattleUI_StatusUI m_player3StatusUI;

	private BattleUI_StatusUI m_player4StatusUI;

	private BattleUI_StatusUI m_player5StatusUI;

	/// <summary>
	/// Slot order with a zero-based index, so index 0 is player slot 1. ShowPlayerStatsUI(int)
	/// indexes this array.
	/// </summary>
	private BattleUI_StatusUI[] m_playerStatusUIs;

	[SerializeField]
	private GameObject m_enemyStatusUI;

	[SerializeField]
	private BattleUI_StatusUI m_enemyStatusUIPrefab;

	private BattleUI_StatusUI m_enemy1StatusUI;

	private BattleUI_StatusUI m_enemy2StatusUI;

	private BattleUI_StatusUI m_enemy3StatusUI;

	private BattleUI_StatusUI m_enemy4StatusUI;

	private BattleUI_StatusUI m_enemy5StatusUI;

	private BattleUI_StatusUI[] m_enemyStatusUIs;

	/// <summary>
	/// Links each bound character to its panel. SetCharacterStats clears and rebuilds it, so
	/// lookups only work after that call and only for the characters passed in the latest call.
	/// </summary>
	private SafeDictionary<BattleCharCtrl, BattleUI_StatusUI> m_characterStatsItemMap = new SafeDictionary<BattleCharCtrl, BattleUI_StatusUI>();

	[SerializeField]
	private UITabButton m_autoButton;

	[SerializeField]
	private UILabel m_autoModeDescriptionLabel;

	[SerializeField]
	private UITabButton m_fastButton;

	[SerializeField]
	private UILabel m_fastModeDescriptionLabel;

	[SerializeField]
	private GameObject m_commands;

	[SerializeField]
	private GameObject m_commandHint;

	[SerializeField]
	private UILabel m_commandHintLabel;

	[SerializeField]
	private BattleUI_CommandDescription m_commandDescription;

	[SerializeField]
	private UIGrid m_commandButtonGrid1;

	[SerializeField]
	private UIGrid m_commandButtonGrid2;

	[SerializeField]
	private BattleUI_ItemButton m_itemButton;

	[SerializeField]
	private BattleUI_AttackButton m_attackButton;

	[SerializeField]
	private BattleUI_UltimateButton m_ultimateButton;

	[SerializeField]
	private BattleUI_CardSkillButton m_cardSkill_1_Button;

	[SerializeField]
	private BattleUI_CardSkillButton m_cardSkill_2_Button;

	[SerializeField]
	private BattleUI_CardSkillButton m_cardSkill_3_Button;

	[SerializeField]
	private GameObject m_bossBattleEffect;

	[SerializeField]
	private GameObject m_storyBattleEffect;

	[SerializeField]
	private GameObject m_argoTransformEffect;

	[SerializeField]
	private UILabel m_turnLabel;

	[SerializeField]
	private GameObject m_attrIcon;

	[SerializeField]
	private GameObject m_addonHolder;

	/// <summary>
	/// Holds at most one live addon per type. AddAddon destroys the previous entry before storing a
	/// new one.
	/// </summary>
	private SafeDictionary<AddonType, GameObject> m_addons = new SafeDictionary<AddonType, GameObject>();

	private BattleManager m_battleManager;

	/// <summary>
	/// Set as the last step of Awake. Setup, Refresh and the status-panel methods do nothing until
	/// it is true.
	/// </summary>
	private bool m_inited;

	/// <summary>
	/// Set in Start. ShowCommand and HideCommand stay no-ops until then, and so does the
	/// HideCommand call inside Refresh.
	/// </summary>
	private bool m_started;

	/// <summary>
	/// The command button that Update last treated as pressed. It is null when no key is held or
	/// the pointer is not over a command button.
	/// </summary>
	private BattleUI_CommandButton m_selectedButton;

	/// <summary>
	/// Time Hide takes to move each edge widget. The four offsets below are local units added to
	/// the widget's current position: the top and bottom offsets change y, the left and right
	/// offsets change x.
	/// </summary>
	[SerializeField]
	private float m_hideDuration = 0.3f;

	[SerializeField]
	private float m_hideTopBy = 100f;

	[SerializeField]
	private float m_hideLeftBy = -100f;

	[SerializeField]
	private float m_hideRightBy = 100f;

	[SerializeField]
	private float m_hideBottomBy = -100f;

	[SerializeField]
	private Transform[] m_hideTop;

	[SerializeField]
	private Transform[] m_hideLeft;

	[SerializeField]
	private Transform[] m_hideRigth;

	[SerializeField]
	private Transform[] m_hideBottom;

	/// <summary>
	/// Widgets that Hide and Show switch on and off instead of moving.
	/// </summary>
	[SerializeField]
	private Transform[] m_hideStatic;

	/// <summary>
	/// Starts at -1, meaning no timer. Releasing a command button stores the id of the 0.5 s timer
	/// that hides the description, and pressing a button stops it.
	/// </summary>
	private int m_turnOffCommandDescriptionTimerID = -1;

	/// <summary>
	/// Records effect instances spawned with onlyOne, so that the next ShowUIAni of the same effect
	/// destroys the earlier instance.
	/// </summary>
	private SafeDictionary<PrefabManager.UIEffect, GameObject> m_uiAniMap = new SafeDictionary<PrefabManager.UIEffect, GameObject>();

	public GameObject effectPanel => m_effectPanel;

	public BattleUI_Turn turnUI => m_turnUI;

	public GameObject enemyStatusUI => m_enemyStatusUI;

	/// <summary>
	/// Yields players 1 to 5 and then enemies 1 to 5, in that fixed order. A slot is skipped when
	/// its panel is missing or no character is bound to it.
	/// </summary>
	public IEnumerable<BattleUI_StatusUI> GetStatusUIIter()
	{
		if (m_player1StatusUI && m_player1StatusUI.battleCharCtrl)
		{
			yield return m_player1StatusUI;
		}
		if (m_player2StatusUI && m_player2StatusUI.battleCharCtrl)
		{
			yield return m_player2StatusUI;
		}
		if (m_player3StatusUI && m_player3StatusUI.battleCharCtrl)
		{
			yield return m_player3StatusUI;
		}
		if (m_player4StatusUI && m_player4StatusUI.battleCharCtrl)
		{
			yield return m_player4StatusUI;
		}
		if (m_player5StatusUI && m_player5StatusUI.battleCharCtrl)
		{
			yield return m_player5StatusUI;
		}
		if (m_enemy1StatusUI && m_enemy1StatusUI.battleCharCtrl)
		{
			yield return m_enemy1StatusUI;
		}
		if (m_enemy2StatusUI && m_enemy2StatusUI.battleCharCtrl)
		{
			yield return m_enemy2StatusUI;
		}
		if (m_enemy3StatusUI && m_enemy3StatusUI.battleCharCtrl)
		{
			yield return m_enemy3StatusUI;
		}
		if (m_enemy4StatusUI && m_enemy4StatusUI.battleCharCtrl)
		{
			yield return m_enemy4StatusUI;
		}
		if (m_enemy5StatusUI && m_enemy5StatusUI.battleCharCtrl)
		{
			yield return m_enemy5StatusUI;
		}
	}

	/// <summary>
	/// A plain indexer lookup in the character map, with no fallback, so the result depends on
	/// SetCharacterStats having mapped this character.
	/// </summary>
	public BattleUI_StatusUI GetStatusUI(BattleCharCtrl battleCharCtrl)
	{
		return m_characterStatsItemMap[battleCharCtrl];
	}

	public UITabButton autoButton => m_autoButton;

	public UITabButton fastButton => m_fastButton;

	/// <summary>
	/// Fixed order: item, attack, ultimate, then card skills 1 to 3. Unassigned buttons are
	/// skipped. Update and SelectCommand take the first button that matches, in this order.
	/// </summary>
	public IEnumerable<BattleUI_CommandButton> GetAllCommandButtons()
	{
		if (m_itemButton)
		{
			yield return m_itemButton;
		}
		if (m_attackButton)
		{
			yield return m_attackButton;
		}
		if (m_ultimateButton)
		{
			yield return m_ultimateButton;
		}
		if (m_cardSkill_1_Button)
		{
			yield return m_cardSkill_1_Button;
		}
		if (m_cardSkill_2_Button)
		{
			yield return m_cardSkill_2_Button;
		}
		if (m_cardSkill_3_Button)
		{
			yield return m_cardSkill_3_Button;
		}
	}

	public BattleUI_StatusUI player1StatusUI => m_player1StatusUI;

	public BattleUI_StatusUI player2StatusUI => m_player2StatusUI;

	public BattleUI_StatusUI player3StatusUI => m_player3StatusUI;

	public BattleUI_StatusUI player4StatusUI => m_player4StatusUI;

	public BattleUI_StatusUI player5StatusUI => m_player5StatusUI;

	public BattleUI_StatusUI enemy1StatusUI => m_enemy1StatusUI;

	public BattleUI_StatusUI enemy2StatusUI => m_enemy2StatusUI;

	public BattleUI_StatusUI enemy3StatusUI => m_enemy3StatusUI;

	public BattleUI_StatusUI enemy4StatusUI => m_enemy4StatusUI;

	public BattleUI_StatusUI enemy5StatusUI => m_enemy5StatusUI;

	public BattleManager battleManager => m_battleManager;

	/// <summary>
	/// Notifies every subscriber of the static onEnable callback, passing this instance.
	/// </summary>
	public void OnLoadBattleUI()
	{
		onEnable?.Invoke(this);
	}

	/// <summary>
	/// Guarded by m_inited because OnEnable can also call it. Running the body a second time would
	/// instantiate four more panels per side and register every click handler twice.
	/// </summary>
	private void Awake()
	{
		if (!m_inited)
		{
			AddStatusUI();
			// The turn-count label is only shown in debug mode.
			BaseBehaviour.SetActive(m_turnLabel, BaseBehaviour.gameManager.isDebugMode);
			BaseBehaviour.AddOnClick(m_optionButton, OnClick_optionButton);
			BaseBehaviour.SetActive(m_phase, false);
			if (m_autoButton)
			{
				m_autoButton.isSelected = false;
				BaseBehaviour.AddOnClick(m_autoButton, OnClick_autoButton);
			}
			BaseBehaviour.SetActive(m_autoModeDescriptionLabel, false);
			if (m_fastButton)
			{
				m_fastButton.isSelected = false;
				BaseBehaviour.AddOnClick(m_fastButton, OnClick_fastButton);
			}
			BaseBehaviour.SetActive(m_fastModeDescriptionLabel, false);
			BaseBehaviour.AddOnClick(m_attrIcon, OnClick_attrIcon);
			// The static event keeps a reference to this instance until OnDestroy removes the
			// handler, so the two lines must stay paired.
			BattleUtil.onChange_showAttrGuide += OnChange_showAttrGuide;
			BaseBehaviour.SetActive(m_attrIcon, BattleUtil.showAttrGuide);
			BaseBehaviour.SetActive(m_commandDescription, false);
			// Auto and fast buttons are hidden in two cases: during the first-battle tutorial, and
			// in any battle while a story battle manager instance exists.
			if (BaseBehaviour.tutorialManager.currState == TutorialManager.State.FirstBattle)
			{
				BaseBehaviour.SetActive(m_autoButton, false);
				BaseBehaviour.SetActive(m_fastButton, false);
			}
			if (StoryBattleManager.hasInstance)
			{
				BaseBehaviour.SetActive(m_autoButton, false);
				BaseBehaviour.SetActive(m_fastButton, false);
			}
			m_inited = true;
		}
	}

	private void AddStatusUI()
	{
		AddPlayerStatusUI();
		AddEnemyStatusUI();
	}

	/// <summary>
	/// Slot 1 reuses the serialized panel and slots 2 to 5 are copies. The loop renames each panel
	/// and leaves it inactive until a show call. num is the zero-based index and num2 runs one
	/// ahead of it, so index 0 is named "Player1StatusUI" and index 4 "Player5StatusUI".
	/// </summary>
	private void AddPlayerStatusUI()
	{
		GameObject gameObject = m_playerStatusUIPrefab.gameObject;
		m_player1StatusUI = gameObject.GetComponent<BattleUI_StatusUI>();
		m_player2StatusUI = InstantiatePrefab(m_playerStatusUI, gameObject).GetComponent<BattleUI_StatusUI>();
		m_player3StatusUI = InstantiatePrefab(m_playerStatusUI, gameObject).GetComponent<BattleUI_StatusUI>();
		m_player4StatusUI = InstantiatePrefab(m_playerStatusUI, gameObject).GetComponent<BattleUI_StatusUI>();
		m_player5StatusUI = InstantiatePrefab(m_playerStatusUI, gameObject).GetComponent<BattleUI_StatusUI>();
		m_playerStatusUIs = new BattleUI_StatusUI[5] { m_player1StatusUI, m_player2StatusUI, m_player3StatusUI, m_player4StatusUI, m_player5StatusUI };
		int num = 0;
		int num2 = 1;
		int num3 = m_playerStatusUIs.Length;
		while (num < num3)
		{
			BattleUI_StatusUI battleUI_StatusUI = m_playerStatusUIs[num];
			battleUI_StatusUI.gameObject.name = $"Player{num2}StatusUI";
			BaseBehaviour.SetActive(battleUI_StatusUI, false);
			num++;
			num2++;
		}
	}

	/// <summary>
	/// Same construction as the player side, using the enemy objects. The panels are named
	/// "Enemy1StatusUI" to "Enemy5StatusUI" and start inactive.
	/// </summary>
	private void AddEnemyStatusUI()
	{
		GameObject gameObject = m_enemyStatusUIPrefab.gameObject;
		m_enemy1StatusUI = gameObject.GetComponent<BattleUI_StatusUI>();
		m_enemy2StatusUI = InstantiatePrefab(m_enemyStatusUI, gameObject).GetComponent<BattleUI_StatusUI>();
		m_enemy3StatusUI = InstantiatePrefab(m_enemyStatusUI, gameObject).GetComponent<BattleUI_StatusUI>();
		m_enemy4StatusUI = InstantiatePrefab(m_enemyStatusUI, gameObject).GetComponent<BattleUI_StatusUI>();
		m_enemy5StatusUI = InstantiatePrefab(m_enemyStatusUI, gameObject).GetComponent<BattleUI_StatusUI>();
		m_enemyStatusUIs = new BattleUI_StatusUI[5] { m_enemy1StatusUI, m_enemy2StatusUI, m_enemy3StatusUI, m_enemy4StatusUI, m_enemy5StatusUI };
		int num = 0;
		int num2 = 1;
		int num3 = m_enemyStatusUIs.Length;
		while (num < num3)
		{
			BattleUI_StatusUI battleUI_StatusUI = m_enemyStatusUIs[num];
			battleUI_StatusUI.gameObject.name = $"Enemy{num2}StatusUI";
			BaseBehaviour.SetActive(battleUI_StatusUI, false);
			num++;
			num2++;
		}
	}

	/// <summary>
	/// The hovered object is non-null only while some key or mouse button is held and a UI camera
	/// raycast hits a collider. Releasing the button therefore yields null, which releases the
	/// previously pressed command button.
	/// </summary>
	private void Update()
	{
		GameObject hoveredObject = (Input.anyKey ? ((!UICamera.Raycast(Input.mousePosition, out var hitInfo)) ? null : hitInfo.collider.gameObject) : null);
		BattleUI_CommandButton battleUI_CommandButton = GetAllCommandButtons().FirstOrDefault((BattleUI_CommandButton button) => button.gameObject == hoveredObject);
		// Acts only when the target changes. The old button is released before the new one is
		// pressed. For example, holding on attack and dragging onto card 1 releases attack and
		// then presses card 1.
		if (m_selectedButton != battleUI_CommandButton)
		{
			if (m_selectedButton && m_selectedButton.gameObject)
			{
				OnPress_commandButton(m_selectedButton.gameObject, isPressed: false);
			}
			if (battleUI_CommandButton && battleUI_CommandButton.gameObject)
			{
				OnPress_commandButton(battleUI_CommandButton.gameObject, isPressed: true);
			}
			m_selectedButton = battleUI_CommandButton;
		}
	}

	/// <summary>
	/// Runs Awake's setup if it has not happened yet. The m_inited guard keeps it from running
	/// twice.
	/// </summary>
	private void OnEnable()
	{
		if (!m_inited)
		{
			Awake();
		}
	}

	private void OnOpened()
	{
	}

	/// <summary>
	/// m_started must be set before HideCommand runs, because HideCommand does nothing while the
	/// flag is false. The command panel therefore starts hidden.
	/// </summary>
	private void Start()
	{
		m_started = true;
		// Requests the damage and heal fonts from the UI manager up front.
		uiManager.GetDamageFont();
		uiManager.GetHealFont();
		HideCommand();
	}

	/// <summary>
	/// Drops the Battle entry from the UI manager's history and detaches from the static
	/// attribute-guide event. It cleans up the battle manager only if Setup ever supplied one.
	/// </summary>
	private void OnDestroy()
	{
		BaseBehaviour.uiManager.DeleteHistory(UIManager.State.Battle);
		BattleUtil.onChange_showAttrGuide -= OnChange_showAttrGuide;
		if (m_battleManager)
		{
			m_battleManager.Cleanup();
		}
	}

	private void OnChange_showAttrGuide(bool value)
	{
		BaseBehaviour.SetActive(m_attrIcon, value);
	}

	/// <summary>
	/// The manager is stored even before initialization. Only after Awake are the auto and fast
	/// buttons set to the manager's current modes and the view refreshed.
	/// </summary>
	public void Setup(BattleManager battleManager)
	{
		m_battleManager = battleManager;
		if (!m_inited)
		{
			return;
		}
		BaseBehaviour.SetButtonChecked(m_autoButton, battleManager.autoMode);
		BaseBehaviour.SetButtonChecked(m_fastButton, battleManager.fastMode);
		Refresh();
	}

	/// <summary>
	/// Reads m_battleManager.turnCount, so Setup must have run first. Before Start it leaves the
	/// command panel alone.
	/// </summary>
	public void Refresh()
	{
		if (!m_inited)
		{
			return;
		}
		BaseBehaviour.SetLabelText_new(m_turnLabel, m_battleManager.turnCount.ToString(), null);
		if (m_started)
		{
			HideCommand();
		}
	}

	/// <summary>
	/// Plays each edge widget's UITweener backwards, returning it to where its tween started.
	/// Widgets without a tweener stay put, so Show undoes movement only when a tween created by
	/// Hide exists.
	/// </summary>
	public void Show()
	{
		Transform[] hideTop = m_hideTop;
		foreach (Transform transform in hideTop)
		{
			RollBackTween(transform);
		}
		Transform[] hideLeft = m_hideLeft;
		foreach (Transform transform2 in hideLeft)
		{
			RollBackTween(transform2);
		}
		Transform[] hideRigth = m_hideRigth;
		foreach (Transform transform3 in hideRigth)
		{
			RollBackTween(transform3);
		}
		Transform[] hideBottom = m_hideBottom;
		foreach (Transform transform4 in hideBottom)
		{
			RollBackTween(transform4);
		}
		Transform[] hideStatic = m_hideStatic;
		foreach (Transform transform5 in hideStatic)
		{
			BaseBehaviour.SetActive(transform5, true);
		}
	}

	/// <summary>
	/// Each offset is added to the widget's current local position. For example, a top widget at y
	/// = 300 with m_hideTopBy = 100 tweens to y = 400 over m_hideDuration, and calling Hide again
	/// before Show moves it another 100.
	/// </summary>
	public void Hide()
	{
		Transform[] hideTop = m_hideTop;
		foreach (Transform t in hideTop)
		{
			TweenPositionBy(t, 0f, m_hideTopBy);
		}
		Transform[] hideLeft = m_hideLeft;
		foreach (Transform t2 in hideLeft)
		{
			TweenPositionBy(t2, m_hideLeftBy, 0f);
		}
		Transform[] hideRigth = m_hideRigth;
		foreach (Transform t3 in hideRigth)
		{
			TweenPositionBy(t3, m_hideRightBy, 0f);
		}
		Transform[] hideBottom = m_hideBottom;
		foreach (Transform t4 in hideBottom)
		{
			TweenPositionBy(t4, 0f, m_hideBottomBy);
		}
		Transform[] hideStatic = m_hideStatic;
		foreach (Transform transform in hideStatic)
		{
			BaseBehaviour.SetActive(transform, false);
		}
	}

	/// <summary>
	/// Builds the target from the current local position plus the offsets. For example, (50, 20)
	/// with byPosX -100 tweens to (-50, 20). NGUI's TweenPosition.Begin then starts the tween on
	/// the widget's GameObject.
	/// </summary>
	private TweenPosition TweenPositionBy(Transform t, float byPosX, float byPosY)
	{
		Vector3 localPosition = t.localPosition;
		localPosition.x += byPosX;
		localPosition.y += byPosY;
		return TweenPosition.Begin(t.gameObject, m_hideDuration, localPosition);
	}

	/// <summary>
	/// A widget without a UITweener is left unchanged.
	/// </summary>
	private void RollBackTween(Transform t)
	{
		UITweener component = t.GetComponent<UITweener>();
		if (component)
		{
			component.Play(forward: false);
		}
	}

	/// <summary>
	/// Before the tutorial has finished, the button only shows a no-exit message, and the tutorial
	/// cover is disabled both at once and again on OK. After that, the button toggles the option
	/// popup: it destroys the popup if one is open and shows one otherwise.
	/// </summary>
	public void OnClick_optionButton(GameObject go)
	{
		if (tutorialManager.currState != TutorialManager.State.Finish)
		{
			CommonOkPopup.Show(string.Empty, BaseBehaviour.GetScript("TUTORIAL_NO_EXIT"), delegate
			{
				tutorialManager.DisableCover();
			});
			tutorialManager.DisableCover();
		}
		else if (BattleOptionPopup.instance)
		{
			popupManager.DestroyPopup(BattleOptionPopup.instance);
		}
		else
		{
			popupManager.Show(PopupManager.Popup.Battle_BattleOption, OnShow_optionPopup, OnClose_optionPopup);
		}
	}

	/// <summary>
	/// The new mode is canAutoPlay &amp;&amp; !autoMode. For example, allowed and off gives on,
	/// while not allowed gives off whatever the current state. When auto play is not allowed, a
	/// fading explanation is shown instead, with tutorial text until the tutorial has finished.
	/// </summary>
	private void OnClick_autoButton(GameObject go)
	{
		bool flag = battleManager.canAutoPlay;
		if (!flag)
		{
			BaseBehaviour.SetActive(m_autoModeDescriptionLabel, true);
			if (tutorialManager.currState != TutorialManager.State.Finish)
			{
				BaseBehaviour.SetLabelText_new(m_autoModeDescriptionLabel, BaseBehaviour.GetScript("TUTORIAL_DISABLE_AUTO"), "TUTORIAL_DISABLE_AUTO");
			}
			else
			{
				BaseBehaviour.SetLabelText_new(m_autoModeDescriptionLabel, BaseBehaviour.GetScript(Script.BATTLE_UI_AUTO_DESCRIPTION), "BATTLE_UI_AUTO_DESCRIPTION");
			}
			TweenAlpha component = BaseBehaviour.GetComponent<TweenAlpha>(m_autoModeDescriptionLabel);
			if (component)
			{
				component.Reset();
				component.Play(forward: true);
			}
		}
		bool flag2 = flag && !battleManager.autoMode;
		m_autoButton.isSelected = flag2;
		// The mode is written to the manager and saved per battle type only when it actually
		// changes.
		if (battleManager.autoMode != flag2)
		{
			battleManager.autoMode = flag2;
			BattleUtil.SetAutoMode(battleManager.battleType, flag2);
		}
	}

	/// <summary>
	/// Uses the same toggle rule as the auto button. The explanation text depends on the case:
	/// guild battles get the guardian message, and battles without an active accelerator item get
	/// the no-accelerator message. Otherwise the text stays null and the label is hidden.
	/// </summary>
	private void OnClick_fastButton(GameObject go)
	{
		bool flag = battleManager.canFastMode;
		if (!flag)
		{
			string text = null;
			if (battleManager is GuildBattleManager)
			{
				text = BaseBehaviour.GetScript(Script.BATTLE_UI_ACCELERATOR_GUARDIAN);
				BaseBehaviour.SetLabelText_new(m_fastModeDescriptionLabel, text, "BATTLE_UI_ACCELERATOR_GUARDIAN");
			}
			else if (!ItemShopUtil.GetUsingItem(Enum.ItemSubType.BattleAccelerator))
			{
				text = BaseBehaviour.GetScript(Script.BATTLE_UI_NO_BATTLE_ACCELERATOR);
				BaseBehaviour.SetLabelText_new(m_fastModeDescriptionLabel, text, "BATTLE_UI_NO_BATTLE_ACCELERATOR");
			}
			BaseBehaviour.SetActive(m_fastModeDescriptionLabel, !string.IsNullOrEmpty(text));
			TweenAlpha component = BaseBehaviour.GetComponent<TweenAlpha>(m_fastModeDescriptionLabel);
			if (component)
			{
				component.Reset();
				component.Play(forward: true);
			}
		}
		bool flag2 = flag && !battleManager.fastMode;
		// Unlike the auto button, isSelected is updated only inside this change branch.
		if (battleManager.fastMode != flag2)
		{
			battleManager.fastMode = flag2;
			m_fastButton.isSelected = flag2;
			BattleUtil.SetFastMode(battleManager.battleType, flag2);
		}
	}

	/// <summary>
	/// Resolves the command button component and forwards the call to the typed overload. A null
	/// object does nothing.
	/// </summary>
	private void OnPress_commandButton(GameObject go, bool isPressed)
	{
		if (!go)
		{
			return;
		}
		BattleUI_CommandButton component = go.GetComponent<BattleUI_CommandButton>();
		OnPress_commandButton(component, isPressed);
	}

	/// <summary>
	/// Needs a battle manager and a current character. Pressing selects the command, cancels any
	/// pending description-hide timer and shows the description. Releasing checks whether the skill
	/// can be used: if it cannot, the manager's current command is selected again and the button's
	/// cooldown is flashed. Either way, the release schedules the description to hide after 0.5 s.
	/// </summary>
	private void OnPress_commandButton(BattleUI_CommandButton commandButton, bool isPressed)
	{
		if (!commandButton || !battleManager)
		{
			return;
		}
		BattleCharCtrl currentCharacter = battleManager.currentCharacter;
		if (!currentCharacter)
		{
			return;
		}
		Command command = commandButton.command;
		if (isPressed)
		{
			SelectCommand(command);
			StopTimer(m_turnOffCommandDescriptionTimerID);
			BaseBehaviour.SetActive(m_commandDescription, true);
			return;
		}
		BattleSkillData skillData = currentCharacter.GetSkillData(command);
		if (skillData && !skillData.canUse)
		{
			SelectCommand(battleManager.GetCommand());
			commandButton.HighlightCooldown();
		}
		m_turnOffCommandDescriptionTimerID = SetTimer(0.5f, runImmediate: false, OnTimer_turnOffCommandDescription);
	}

	/// <summary>
	/// Stops its own timer so the hide happens only once.
	/// </summary>
	private void OnTimer_turnOffCommandDescription()
	{
		StopTimer(m_turnOffCommandDescriptionTimerID);
		BaseBehaviour.SetActive(m_commandDescription, false);
	}

	/// <summary>
	/// Opens the attribute popup and gives it this UI's GameObject as its parent.
	/// </summary>
	private void OnClick_attrIcon(GameObject go)
	{
		GameObject gameObject = popupManager.Show(PopupManager.Popup.Battle_AttrIcon, OnShow_optionPopup, OnClose_optionPopup);
		gameObject.GetComponent<BattleAttrIconPopup>().SetParent(base.gameObject);
	}

	/// <summary>
	/// Plays the common help-close effect on the attribute icon.
	/// </summary>
	public void CloseAttr()
	{
		PrefabManager.LoadUIEffect(m_attrIcon, PrefabManager.UIEffect.Common_HelpCloseEffect);
	}

	/// <summary>
	/// Returns Command.None when the object is null or has no command button component.
	/// </summary>
	private Command GetCommand(GameObject go)
	{
		Command result = Command.None;
		if (go)
		{
			BattleUI_CommandButton component = go.GetComponent<BattleUI_CommandButton>();
			if (component)
			{
				result = component.command;
			}
		}
		return result;
	}

	private void OnShow_optionPopup(PopupManager.Popup popup, GameObject go)
	{
	}

	private void OnClose_optionPopup(GameObject go)
	{
	}

	/// <summary>
	/// The duration returned by the panel highlight is passed on to ShowHighlightBuff.
	/// </summary>
	public void Highlight(BattleCharCtrl battleCharCtrl)
	{
		float length = HighlightStatsUI(battleCharCtrl);
		ShowHighlightBuff(battleCharCtrl, length);
	}

	/// <summary>
	/// Stops the highlight on all ten panels first, so at most one panel stays highlighted. The
	/// mapped panel's Highlight is told whether this character is the manager's current character.
	/// The method returns that call's duration, or 0 when no panel is mapped.
	/// </summary>
	public float HighlightStatsUI(BattleCharCtrl battleCharCtrl)
	{
		m_player1StatusUI.StopHighlight();
		m_player2StatusUI.StopHighlight();
		m_player3StatusUI.StopHighlight();
		m_player4StatusUI.StopHighlight();
		m_player5StatusUI.StopHighlight();
		m_enemy1StatusUI.StopHighlight();
		m_enemy2StatusUI.StopHighlight();
		m_enemy3StatusUI.StopHighlight();
		m_enemy4StatusUI.StopHighlight();
		m_enemy5StatusUI.StopHighlight();
		BattleUI_StatusUI battleUI_StatusUI = m_characterStatsItemMap[battleCharCtrl];
		if (battleUI_StatusUI == null)
		{
			return 0f;
		}
		return battleUI_StatusUI.Highlight(battleCharCtrl == m_battleManager.currentCharacter);
	}

	/// <summary>
	/// Loads the command buttons for the acting character. It then marks only that character's
	/// panel as having the turn and refreshes every bound panel.
	/// </summary>
	public void TurnStart(int turnCount, BattleCharCtrl current)
	{
		BaseBehaviour.SetLabelText_new(m_turnLabel, m_battleManager.turnCount.ToString(), null);
		SetCommandButtons(current);
		foreach (BattleUI_StatusUI statusUIIter in GetStatusUIIter())
		{
			statusUIIter.turn = statusUIIter.battleCharCtrl == current;
			statusUIIter.Refresh();
		}
	}

	/// <summary>
	/// Calls all six buttons directly without null checks, so every one of them must be assigned.
	/// </summary>
	public void RefreshCommandButtons()
	{
		m_itemButton.Refresh();
		m_attackButton.Refresh();
		m_cardSkill_1_Button.Refresh();
		m_cardSkill_2_Button.Refresh();
		m_cardSkill_3_Button.Refresh();
		m_ultimateButton.Refresh();
	}

	/// <summary>
	/// Enemy-party characters leave the buttons unchanged. Otherwise each button receives the
	/// matching skill data, and both grids are told to re-lay out on their next update.
	/// </summary>
	private void SetCommandButtons(BattleCharCtrl battleCharCtrl)
	{
		if (!m_battleManager.IsEnemyParty(battleCharCtrl))
		{
			m_itemButton.Set(battleCharCtrl.itemSkillData);
			m_attackButton.Set(battleCharCtrl.attackSkillData);
			m_cardSkill_1_Button.Set(battleCharCtrl.cardSkill_1_Data);
			m_cardSkill_2_Button.Set(battleCharCtrl.cardSkill_2_Data);
			m_cardSkill_3_Button.Set(battleCharCtrl.cardSkill_3_Data);
			m_ultimateButton.Set(battleCharCtrl.ultimateSkillData);
			m_commandButtonGrid1.repositionNow = true;
			m_commandButtonGrid2.repositionNow = true;
		}
	}

	/// <summary>
	/// Binds all ten panels in slot order, then clears and rebuilds the character map. If the same
	/// character is passed for two slots, the later slot's panel ends up in the map, because later
	/// assignments overwrite earlier ones.
	/// </summary>
	public void SetCharacterStats(BattleCharCtrl playerChar1, BattleCharCtrl playerChar2, BattleCharCtrl playerChar3, BattleCharCtrl playerChar4, BattleCharCtrl playerChar5, BattleCharCtrl enemyChar1, BattleCharCtrl enemyChar2, BattleCharCtrl enemyChar3, BattleCharCtrl enemyChar4, BattleCharCtrl enemyChar5)
	{
		SetCharacterStats(m_player1StatusUI, playerChar1);
		SetCharacterStats(m_player2StatusUI, playerChar2);
		SetCharacterStats(m_player3StatusUI, playerChar3);
		SetCharacterStats(m_player4StatusUI, playerChar4);
		SetCharacterStats(m_player5StatusUI, playerChar5);
		SetCharacterStats(m_enemy1StatusUI, enemyChar1);
		SetCharacterStats(m_enemy2StatusUI, enemyChar2);
		SetCharacterStats(m_enemy3StatusUI, enemyChar3);
		SetCharacterStats(m_enemy4StatusUI, enemyChar4);
		SetCharacterStats(m_enemy5StatusUI, enemyChar5);
		m_characterStatsItemMap.Clear();
		m_characterStatsItemMap[playerChar1] = m_player1StatusUI;
		m_characterStatsItemMap[playerChar2] = m_player2StatusUI;
		m_characterStatsItemMap[playerChar3] = m_player3StatusUI;
		m_characterStatsItemMap[playerChar4] = m_player4StatusUI;
		m_characterStatsItemMap[playerChar5] = m_player5StatusUI;
		m_characterStatsItemMap[enemyChar1] = m_enemy1StatusUI;
		m_characterStatsItemMap[enemyChar2] = m_enemy2StatusUI;
		m_characterStatsItemMap[enemyChar3] = m_enemy3StatusUI;
		m_characterStatsItemMap[enemyChar4] = m_enemy4StatusUI;
		m_characterStatsItemMap[enemyChar5] = m_enemy5StatusUI;
	}

	/// <summary>
	/// A missing panel is skipped instead of receiving the character.
	/// </summary>
	private void SetCharacterStats(BattleUI_StatusUI characterStatsUI, BattleCharCtrl battleCharCtrl)
	{
		if (!(characterStatsUI == null))
		{
			characterStatsUI.Set(battleCharCtrl);
		}
	}

	/// <summary>
	/// Sets the selectable mark on all five player panels through the static BattleUI_StatusUI
	/// helper.
	/// </summary>
	public void SetPlayerTurnMark(bool value)
	{
		BattleUI_StatusUI.SetSelectable(m_player1StatusUI, value);
		BattleUI_StatusUI.SetSelectable(m_player2StatusUI, value);
		BattleUI_StatusUI.SetSelectable(m_player3StatusUI, value);
		BattleUI_StatusUI.SetSelectable(m_player4StatusUI, value);
		BattleUI_StatusUI.SetSelectable(m_player5StatusUI, value);
	}

	public void SetEnemyTurnMark(bool value)
	{
		BattleUI_StatusUI.SetSelectable(m_enemy1StatusUI, value);
		BattleUI_StatusUI.SetSelectable(m_enemy2StatusUI, value);
		BattleUI_StatusUI.SetSelectable(m_enemy3StatusUI, value);
		BattleUI_StatusUI.SetSelectable(m_enemy4StatusUI, value);
		BattleUI_StatusUI.SetSelectable(m_enemy5StatusUI, value);
	}

	/// <summary>
	/// Does nothing before initialization or for an unmapped character, because TryGetValue then
	/// leaves statusUI null.
	/// </summary>
	public void SetSelectable(BattleCharCtrl battleCharCtrl, bool value)
	{
		if (m_inited)
		{
			m_characterStatsItemMap.TryGetValue(battleCharCtrl, out var statusUI);
			if (!(statusUI == null))
			{
				statusUI.selectable = value;
			}
		}
	}

	/// <summary>
	/// Refreshes every panel through the static helper, whether or not a character is bound to it.
	/// </summary>
	public void RefreshStatusUI()
	{
		if (m_inited)
		{
			BattleUI_StatusUI.Refresh(m_player1StatusUI);
			BattleUI_StatusUI.Refresh(m_player2StatusUI);
			BattleUI_StatusUI.Refresh(m_player3StatusUI);
			BattleUI_StatusUI.Refresh(m_player4StatusUI);
			BattleUI_StatusUI.Refresh(m_player5StatusUI);
			BattleUI_StatusUI.Refresh(m_enemy1StatusUI);
			BattleUI_StatusUI.Refresh(m_enemy2StatusUI);
			BattleUI_StatusUI.Refresh(m_enemy3StatusUI);
			BattleUI_StatusUI.Refresh(m_enemy4StatusUI);
			BattleUI_StatusUI.Refresh(m_enemy5StatusUI);
		}
	}

	public void RefreshStatusUI(BattleCharCtrl battleCharCtrl)
	{
		if (m_inited)
		{
			m_characterStatsItemMap.TryGetValue(battleCharCtrl, out var statusUI);
			if (!(statusUI == null))
			{
				BattleUI_StatusUI.Refresh(statusUI);
			}
		}
	}

	/// <summary>
	/// Sets the show flag on one mapped panel. Unmapped characters and calls made before
	/// initialization are ignored.
	/// </summary>
	public void SetStatusUIVisible(BattleCharCtrl battleCharCtrl, bool value)
	{
		if (m_inited)
		{
			m_characterStatsItemMap.TryGetValue(battleCharCtrl, out var statusUI);
			if (!(statusUI == null))
			{
				statusUI.show = value;
			}
		}
	}

	/// <summary>
	/// position is zero-based, so 0 is player slot 1. An index outside 0 to 4 passes null from
	/// ElementAtOrDefault to SetShow. Unlike the other overloads, this one does not check m_inited.
	/// </summary>
	public void ShowPlayerStatsUI(int position, bool value)
	{
		BattleUI_StatusUI.SetShow(m_playerStatusUIs.ElementAtOrDefault(position), value);
	}

	public void ShowPlayerStatsUI(bool value)
	{
		if (m_inited)
		{
			BattleUI_StatusUI.SetShow(m_player1StatusUI, value);
			BattleUI_StatusUI.SetShow(m_player2StatusUI, value);
			BattleUI_StatusUI.SetShow(m_player3StatusUI, value);
			BattleUI_StatusUI.SetShow(m_player4StatusUI, value);
			BattleUI_StatusUI.SetShow(m_player5StatusUI, value);
		}
	}

	public void ShowPlayerStatsUI(bool value1, bool value2, bool value3, bool value4, bool value5)
	{
		if (m_inited)
		{
			BattleUI_StatusUI.SetShow(m_player1StatusUI, value1);
			BattleUI_StatusUI.SetShow(m_player2StatusUI, value2);
			BattleUI_StatusUI.SetShow(m_player3StatusUI, value3);
			BattleUI_StatusUI.SetShow(m_player4StatusUI, value4);
			BattleUI_StatusUI.SetShow(m_player5StatusUI, value5);
		}
	}

	/// <summary>
	/// Same zero-based indexing as the player version, using the enemy array.
	/// </summary>
	public void ShowEnemyStatsUI(int position, bool value)
	{
		BattleUI_StatusUI.SetShow(m_enemyStatusUIs.ElementAtOrDefault(position), value);
	}

	public void ShowEnemyStatsUI(bool value)
	{
		if (m_inited)
		{
			BattleUI_StatusUI.SetShow(m_enemy1StatusUI, value);
			BattleUI_StatusUI.SetShow(m_enemy2StatusUI, value);
			BattleUI_StatusUI.SetShow(m_enemy3StatusUI, value);
			BattleUI_StatusUI.SetShow(m_enemy4StatusUI, value);
			BattleUI_StatusUI.SetShow(m_enemy5StatusUI, value);
		}
	}

	public void ShowEnemyStatsUI(bool value1, bool value2, bool value3, bool value4, bool value5)
	{
		if (m_inited)
		{
			BattleUI_StatusUI.SetShow(m_enemy1StatusUI, value1);
			BattleUI_StatusUI.SetShow(m_enemy2StatusUI, value2);
			BattleUI_StatusUI.SetShow(m_enemy3StatusUI, value3);
			BattleUI_StatusUI.SetShow(m_enemy4StatusUI, value4);
			BattleUI_StatusUI.SetShow(m_enemy5StatusUI, value5);
		}
	}

	/// <summary>
	/// The command panel is shown only after Start.
	/// </summary>
	public void ShowCommand()
	{
		if (m_started)
		{
			BaseBehaviour.SetActive(m_commands, true);
		}
	}

	public void HideCommand()
	{
		if (m_started)
		{
			BaseBehaviour.SetActive(m_commands, false);
		}
	}

	/// <summary>
	/// Not treated as turn start, so the selected skill's speed is pushed to the turn controller.
	/// </summary>
	public void SelectCommand(Command command)
	{
		SelectCommand(command, isOnTurnStart: false);
	}

	/// <summary>
	/// Fills the command description, which returns the attribute range. For player-party
	/// characters, the range's max is pushed to the enemy panels for attribute matching. The first
	/// button with this command is marked selected.
	/// </summary>
	public void SelectCommand(Command command, bool isOnTurnStart)
	{
		if (!(battleManager == null))
		{
			BattleCharCtrl battleCharCtrl = battleManager.currentCharacter;
			if (battleCharCtrl)
			{
				AttrRangeSet attrRangeSet = m_commandDescription.Set(battleCharCtrl, command);
				if (battleManager.IsPlayerParty(battleCharCtrl))
				{
					SetAttrMatch(attrRangeSet.max);
				}
				foreach (BattleUI_CommandButton battleUI_CommandButton in GetAllCommandButtons())
				{
					if (battleUI_CommandButton.command == command)
					{
						battleUI_CommandButton.isSelected = true;
						break;
					}
				}
				string text = null;
				BattleSkillData skillData = battleCharCtrl.GetSkillData(command);
				// A usable skill gets its target-type hint, and the manager is notified of the
				// selection. A missing or unusable skill gets the cannot-use hint and no
				// notification.
				if (skillData && skillData.canUse)
				{
					// A skill without info data counts as target type None.
					SkillTargetType skillTargetType = ((!skillData.infoSkill) ? SkillTargetType.None : skillData.infoSkill.skillTarget);
					text = BattleUtil.GetTargetHint(skillTargetType);
					BaseBehaviour.SetLabelText_new(m_commandHintLabel, text, "HINT_SKILL_TARGET_TYPE_" + skillTargetType);
					battleManager.OnSelectCommand(command);
				}
				else
				{
					text = BaseBehaviour.GetScript(Script.BATTLE_UI_HINT_CANT_USE);
					BaseBehaviour.SetLabelText_new(m_commandHintLabel, text, "BATTLE_UI_HINT_CANT_USE");
				}
				// Skipped at turn start. Otherwise the turn controller receives the skill's
				// d_speed, or 0 when there is no skill data or info.
				if (!isOnTurnStart)
				{
					int skillSpeed;
					if (skillData && skillData.infoSkill)
					{
						skillSpeed = skillData.infoSkill.d_speed;
					}
					else
					{
						skillSpeed = 0;
					}
					battleManager.turnCtrl.SetSkillSpeed(skillSpeed);
				}
			}
		}
	}

	/// <summary>
	/// Every enemy panel gets the same attack attribute so it can show the matchup. The value is
	/// also written to the Unity log.
	/// </summary>
	public void SetAttrMatch(AttrValueSet atk)
	{
		m_enemy1StatusUI.enemyAtk = atk;
		m_enemy2StatusUI.enemyAtk = atk;
		m_enemy3StatusUI.enemyAtk = atk;
		m_enemy4StatusUI.enemyAtk = atk;
		m_enemy5StatusUI.enemyAtk = atk;
		Debug.Log($"SetAttrMatch({atk})");
	}

	/// <summary>
	/// Same world position as GetPosition, converted into the effect panel's local space.
	/// </summary>
	public Vector3 GetLocalPosition(Transform target)
	{
		Vector3 position = GetPosition(target);
		return m_effectPanel.transform.InverseTransformPoint(position);
	}

	public Vector3 GetPosition(Transform target)
	{
		return GetPosition(target, Vector3.zero, Vector3.zero, null);
	}

	public Vector3 GetPosition(Transform target, BoxCollider size)
	{
		return GetPosition(target, Vector3.zero, Vector3.zero, size);
	}

	/// <summary>
	/// Projects the target to the screen with the UI camera if the target is on that camera's
	/// layer, and with the battle-field camera otherwise. The worldOffset is added before the
	/// projection and the screenOffset after it. The screen point is clamped using the optional
	/// box, then unprojected through the UI camera, with z forced onto the effect panel's plane.
	/// </summary>
	private Vector3 GetPosition(Transform target, Vector3 worldOffset, Vector3 screenOffset, BoxCollider size)
	{
		Camera uiCamera = uiManager.uiCamera;
		Camera camera = ((!Util.UIUtil.CheckLayer(uiCamera, target.gameObject)) ? m_battleManager.battleField.battleCamera : uiCamera);
		Vector3 position = camera.WorldToScreenPoint(target.transform.position + worldOffset) + screenOffset;
		position = uiManager.ClampScreenPosition(position, size);
		Vector3 result = uiCamera.ScreenToWorldPoint(position);
		result.z = m_effectPanel.transform.position.z;
		return result;
	}

	public void ShowMissLabel(BattleCharCtrl target)
	{
		ShowLabel(target, PrefabManager.UIEffect.Battle_UI_TxtMissEffect, EffectDummyType.d_ui);
	}

	public void ShowDodgeLabel(BattleCharCtrl target)
	{
		ShowLabel(target, PrefabManager.UIEffect.Battle_UI_TxtDodgeEffect, EffectDummyType.d_ui);
	}

	public void ShowResistLabel(BattleCharCtrl target)
	{
		ShowLabel(target, PrefabManager.UIEffect.Battle_UI_TxtResistEffect, EffectDummyType.d_ui);
	}

	public void ShowImmuneLabel(BattleCharCtrl target)
	{
		ShowLabel(target, PrefabManager.UIEffect.Battle_UI_TxtImmuneEffect, EffectDummyType.d_ui);
	}

	/// <summary>
	/// Only targets whose status marks them as damaged get a number.
	/// </summary>
	public void ShowDamageLabel(List<BattleCharCtrl> targets, float damagedRatio)
	{
		foreach (BattleCharCtrl target in targets)
		{
			if (target.status.damaged)
			{
				ShowDamageLabel(target, damagedRatio);
			}
		}
	}

	/// <summary>
	/// A ratio of zero or less shows nothing. The shown value is the ratio times the damage amount,
	/// truncated toward zero: 0.5 × 1235 = 617.5 is shown as 617. Critical hits use the critical
	/// effect in place of the normal one.
	/// </summary>
	public void ShowDamageLabel(BattleCharCtrl target, float damagedRatio)
	{
		if (!(damagedRatio <= 0f))
		{
			int number = (int)(damagedRatio * (float)target.status.damagedAmount);
			PrefabManager.UIEffect uiEffect = ((!target.status.isCriticalHit) ? PrefabManager.UIEffect.Battle_UI_TxtDamageEffect : PrefabManager.UIEffect.Battle_UI_TxtCriticalEffect);
			ShowLabel(target, uiEffect, EffectDummyType.d_ui, number);
		}
	}

	public void ShowHealLabel(List<BattleCharCtrl> targets)
	{
		ShowHealLabel(targets, 1f);
	}

	/// <summary>
	/// Only targets that actually received healing get a label.
	/// </summary>
	public void ShowHealLabel(List<BattleCharCtrl> targets, float ratio)
	{
		foreach (BattleCharCtrl target in targets)
		{
			if (target.status.healedAmount > 0)
			{
				ShowHealLabel(target, ratio);
			}
		}
	}

	public void ShowHealLabel(BattleCharCtrl target)
	{
		ShowHealLabel(target, 1f);
	}

	/// <summary>
	/// This overload does not check the amount. The number is the ratio times healedAmount,
	/// truncated, so with a ratio of 1 it is the full heal.
	/// </summary>
	public void ShowHealLabel(BattleCharCtrl target, float ratio)
	{
		ShowLabel(target, PrefabManager.UIEffect.Battle_UI_TxtHealEffect, EffectDummyType.d_ui, (int)(ratio * (float)target.status.healedAmount));
	}

	/// <summary>
	/// Returns 0.1 when there is no skill. Otherwise it shows a single skill banner, replacing any
	/// earlier one, and returns the banner's effect duration.
	/// </summary>
	public float ShowSkillLabel(Info.InfoSkill infoSkill, int skillLevel)
	{
		if (!infoSkill)
		{
			return 0.1f;
		}
		GameObject gameObject = ShowUIAni(PrefabManager.UIEffect.Battle_UI_TxtSkillEffect, onlyOne: true);
		BattleSkillInfo component = gameObject.GetComponent<BattleSkillInfo>();
		component.Set(infoSkill, skillLevel);
		return GetAnimationClipLength(gameObject);
	}

	/// <summary>
	/// The initial value is overwritten at once. A non-positive effect duration falls back to 1
	/// second.
	/// </summary>
	private float GetAnimationClipLength(GameObject go)
	{
		float num = 1f;
		num = PrefabManager.GetEffectDuration(go);
		if (num > 0f)
		{
			return num;
		}
		return 1f;
	}

	/// <summary>
	/// The number is formatted with group separators under the current culture, so 12345 becomes
	/// "12,345" with en-US settings. Nothing is set when no label was spawned or the effect has no
	/// UILabel.
	/// </summary>
	private GameObject ShowLabel(BattleCharCtrl target, PrefabManager.UIEffect effect, EffectDummyType dummyType, int number)
	{
		GameObject gameObject = ShowLabel(target, effect, dummyType);
		if (gameObject != null)
		{
			UILabel componentInChildren = gameObject.GetComponentInChildren<UILabel>();
			if (componentInChildren != null)
			{
				componentInChildren.text = $"{number:N0}";
			}
		}
		return gameObject;
	}

	/// <summary>
	/// Returns null, showing nothing, while a story battle manager instance exists. Otherwise the
	/// effect is placed at the character's effect dummy and clamped to the screen using the
	/// effect's own BoxCollider. Its scale and rotation are reset and it takes this UI's layer.
	/// </summary>
	private GameObject ShowLabel(BattleCharCtrl target, PrefabManager.UIEffect effect, EffectDummyType dummyType)
	{
		if (StoryBattleManager.hasInstance)
		{
			return null;
		}
		GameObject gameObject = ShowUIAni(effect);
		Vector3 position = GetPosition(target.GetEffectDummy(dummyType), gameObject.GetComponent<BoxCollider>());
		gameObject.transform.position = position;
		gameObject.transform.localScale = Vector3.one;
		gameObject.transform.localRotation = Quaternion.identity;
		gameObject.layer = base.gameObject.layer;
		return gameObject;
	}

	/// <summary>
	/// Refreshes the mapped panel for the character. The lookup uses the indexer, so the character
	/// must be in the map.
	/// </summary>
	public void ShowCurrentTurnBuff(BattleCharCtrl battleCharCtrl, float length)
	{
		BattleUI_StatusUI battleUI_StatusUI = m_characterStatsItemMap[battleCharCtrl];
		battleUI_StatusUI.Refresh();
	}

	/// <summary>
	/// Same refresh of the mapped panel as ShowCurrentTurnBuff. Highlight calls it after
	/// HighlightStatsUI.
	/// </summary>
	public void ShowHighlightBuff(BattleCharCtrl battleCharCtrl, float length)
	{
		BattleUI_StatusUI battleUI_StatusUI = m_characterStatsItemMap[battleCharCtrl];
		battleUI_StatusUI.Refresh();
	}

	/// <summary>
	/// Not single-instance, so the new effect is not tracked for later replacement.
	/// </summary>
	public GameObject ShowUIAni(PrefabManager.UIEffect effect)
	{
		return ShowUIAni(effect, onlyOne: false);
	}

	/// <summary>
	/// Any tracked earlier instance of this effect is destroyed first. The new effect is loaded
	/// into the effect panel with OnCloseUIAni as its close callback, and it is recorded only when
	/// onlyOne is set.
	/// </summary>
	public GameObject ShowUIAni(PrefabManager.UIEffect effect, bool onlyOne)
	{
		DestroyUIAni(effect);
		GameObject gameObject = PrefabManager.LoadUIEffect(m_effectPanel, effect, OnCloseUIAni);
		if (onlyOne)
		{
			m_uiAniMap[effect] = gameObject;
		}
		return gameObject;
	}

	/// <summary>
	/// When an effect closes, its map entry is cleared so a later DestroyUIAni for that effect does
	/// nothing.
	/// </summary>
	private void OnCloseUIAni(GameObject go)
	{
		DestroyUIAni(go);
	}

	public void DestroyUIAni(PrefabManager.UIEffect effect)
	{
		GameObject gameObject = m_uiAniMap[effect];
		if (gameObject)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	/// <summary>
	/// Clears the first map entry that holds go. The effect key stays in the map with a null value.
	/// </summary>
	public void DestroyUIAni(GameObject go)
	{
		foreach (KeyValuePair<PrefabManager.UIEffect, GameObject> item in m_uiAniMap)
		{
			if (item.Value == go)
			{
				m_uiAniMap[item.Key] = null;
				break;
			}
		}
	}

	/// <summary>
	/// The phase indicator is shown only when max is greater than 1. For example, current 2 and max
	/// 3 fill the "BattlePhase" script with 2 and 3, while max 1 hides the indicator.
	/// </summary>
	public void SetPhase(int current, int max)
	{
		if (max > 1)
		{
			BaseBehaviour.SetLabelText_new(m_phaseLabel, FormatScript("BattlePhase", current, max), "BattlePhase");
			BaseBehaviour.SetActive(m_phase, true);
		}
		else
		{
			BaseBehaviour.SetActive(m_phase, false);
		}
	}

	/// <summary>
	/// Destroys the existing addon of this type, loads the matching prefab under the addon holder,
	/// then stores it and activates it. Repeated calls therefore replace the addon instead of
	/// stacking copies.
	/// </summary>
	public GameObject AddAddon(AddonType addon)
	{
		GameObject gameObject = m_addons[addon];
		if (gameObject)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		if (addon == AddonType.Debug)
		{
			gameObject = PrefabManager.LoadPrefab(m_addonHolder, PrefabManager.Prefab.Battle_Addon_DebugAddOn);
		}
		else if (addon == AddonType.Drops)
		{
			gameObject = PrefabManager.LoadPrefab(m_addonHolder, PrefabManager.Prefab.Battle_Addon_DropsAddOn);
		}
		else if (addon == AddonType.Guardian)
		{
			gameObject = PrefabManager.LoadPrefab(m_addonHolder, PrefabManager.Prefab.Battle_Addon_GuardianAddOn);
		}
		else if (addon == AddonType.Infinite)
		{
			gameObject = PrefabManager.LoadPrefab(m_addonHolder, PrefabManager.Prefab.Battle_Addon_InfiniteAddOn);
		}
		else if (addon == AddonType.Quest)
		{
			gameObject = PrefabManager.LoadPrefab(m_addonHolder, PrefabManager.Prefab.Battle_Addon_QuestAddOn);
		}
		m_addons[addon] = gameObject;
		SetActive(gameObject, true);
		return gameObject;
	}

	/// <summary>
	/// Returns the T component of the first stored addon that has one, or null if none does.
	/// </summary>
	public T GetAddon<T>() where T : MonoBehaviour
	{
		GameObject gameObject = m_addons.Values.FirstOrDefault((GameObject addon) => addon.GetComponent<T>() != null);
		if (!gameObject)
		{
			return null;
		}
		return gameObject.GetComponent<T>();
	}

	public void TurnOnBossEffect(bool isOn)
	{
		m_bossBattleEffect.SetActive(isOn);
	}

	/// <summary>
	/// Turning on loads the looping story effect under its holder. Turning off destroys all of the
	/// holder's children.
	/// </summary>
	public void TurnOnStoryEffect(bool isOn)
	{
		if (isOn)
		{
			PrefabManager.LoadUIEffectLoop(m_storyBattleEffect, PrefabManager.UIEffect.Battle_UI_StoryRememberEffect);
		}
		else
		{
			DestroyAllChildren(m_storyBattleEffect);
		}
	}

	/// <summary>
	/// Sets the active state and restarts the child fade from its start each time.
	/// </summary>
	public void TurnOnArgoTransform(bool isOn)
	{
		m_argoTransformEffect.SetActive(isOn);
		m_argoTransformEffect.GetComponentInChildren<TweenAlpha>().Reset();
		m_argoTransformEffect.GetComponentInChildren<TweenAlpha>().Play(forward: true);
	}

	/// <summary>
	/// Deactivates every direct child except the boss effect. TurnOnCamera is its mirror and
	/// activates every child, including ones that were inactive before.
	/// </summary>
	public void TurnOffCamera()
	{
		for (int i = 0; i < base.transform.childCount; i++)
		{
			if (base.transform.GetChild(i).gameObject != m_bossBattleEffect)
			{
				base.transform.GetChild(i).gameObject.SetActive(value: false);
			}
		}
	}

	public void TurnOnCamera()
	{
		for (int i = 0; i < base.transform.childCount; i++)
		{
			if (base.transform.GetChild(i).gameObject != m_bossBattleEffect)
			{
				base.transform.GetChild(i).gameObject.SetActive(value: true);
			}
		}
	}

	/// <summary>
	/// Opens the help popup and stops quietly if the popup or its HelpPopup component is missing.
	/// The battle help is opened with an int pair chosen by battle type: guild battles use one
	/// pair, mission battles choose between two pairs depending on whether quest info exists, and
	/// all other battles use the default pair.
	/// </summary>
	public void ShowHelp()
	{
		GameObject gameObject = popupManager.Show(PopupManager.Popup.Help_Help, OnShow_optionPopup, OnClose_optionPopup);
		if (!gameObject)
		{
			return;
		}
		HelpPopup component = gameObject.GetComponent<HelpPopup>();
		if (!component)
		{
			return;
		}
		if (GuildBattleManager.hasInstance)
		{
			component.ShowHelp(HelpPopup.HelpContent.Battle, m_optionButton, new int[2] { 1, 3 });
			return;
		}
		if (MissionBattleManager.hasInstance)
		{
			Info.InfoMissionQuest infoMissionQuest = Util.QuestUtil.GetInfoMissionQuest(MissionBattleManager.instance.imd);
			if (infoMissionQuest)
			{
				component.ShowHelp(HelpPopup.HelpContent.Battle, m_optionButton, new int[2] { 0, 2 });
			}
			else
			{
				component.ShowHelp(HelpPopup.HelpContent.Battle, m_optionButton, new int[2] { 0, 3 });
			}
			return;
		}
		component.ShowHelp(HelpPopup.HelpContent.Battle, m_optionButton, new int[2] { 0, 3 });
	}

	/// <summary>
	/// Tutorial hook that simulates pressing card skill 1.
	/// </summary>
	private void TutorialSelectCard1()
	{
		OnPress_commandButton(m_cardSkill_1_Button.gameObject, isPressed: true);
	}

	/// <summary>
	/// Tutorial hook that also simulates pressing the card skill 1 button.
	/// </summary>
	private void TutorialSelectSmash()
	{
		OnPress_commandButton(m_cardSkill_1_Button.gameObject, isPressed: true);
	}

	/// <summary>
	/// Clears the tutorial screen before opening the attribute popup.
	/// </summary>
	private void TutorialAttrInfo()
	{
		tutorialManager.ClearScreen();
		OnClick_attrIcon(m_attrIcon);
	}

	/// <summary>
	/// Flips this object's active state and sets the header UI to the same state.
	/// </summary>
	public void ToggleUI()
	{
		bool active = !base.gameObject.activeSelf;
		SetActive(active);
		SetActive(uiManager.headerUI, active);
	}
}
