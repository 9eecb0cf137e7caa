/*
 * Drives the floating status panel over one battle character: HP bar, buffs, turn and selection
 * marks, an up/down arrow comparing attribute-scaled attack, and a click box sized to the model.
 * The setters for turn, selectable, show and enemyAtk only raise m_isChanged. Update turns that
 * flag into one forced Refresh(true), so several changes in a frame cost one redraw. Set binds the
 * character and hands it to the HP bar and buff widgets before the first forced refresh.
 */
using System.Linq;
using UnityEngine;

namespace Battle {
	public class BattleUI_StatusUI : BaseBehaviour {

		[SerializeField]
		private GameObject m_selectableMark = null;
		[SerializeField]
		private GameObject m_markEffPosition = null;
		private bool m_isMarked = false;
		[SerializeField]
		private GameObject m_turnMark = null;

		[SerializeField] private BattleUI_StatusUI_HpBar m_hpBar;

		[SerializeField] private GameObject m_matchGroup;
		[SerializeField] private UISprite m_matchUp;
		[SerializeField] private UISprite m_matchDown;

		[SerializeField]
		private BattleUI_Buff m_buff;

		[SerializeField] private GameObject m_timer;
		[SerializeField] private UILabel m_timerLabel;

		[SerializeField] private BoxCollider m_clickArea;

		private TraceScreenPosition m_traceScreenPosition;
		private BattleCharCtrl m_battleCharCtrl;
		private bool m_isChanged = false;
		private bool m_inited = false;
		private bool m_clickAreaSet = false;

		AttrValueSet m_enemyAtk = AttrValueSet.zero;

		private bool m_turn = false;
		private bool m_selectable = false;
		private bool m_show = true;

		/// <summary>
		/// Each static helper does nothing when it is given a null panel.
		/// </summary>
		public static void SetSelectable(BattleUI_StatusUI statusUI, bool value) {
			if (statusUI == null) {
				return;
			}
			statusUI.selectable = value;
		}

		public static void SetShow(BattleUI_StatusUI statusUI, bool value) {
			if (statusUI == null) {
				return;
			}
			statusUI.show = value;
		}

		public static void Refresh(BattleUI_StatusUI statusUI) {
			if (statusUI == null) {
				return;
			}
			statusUI.Refresh();
		}

		/// <summary>
		/// Found from this game object on first use and then cached; Refresh(true) aims it at the
		/// character's d_ui dummy.
		/// </summary>
		TraceScreenPosition traceScreenPosition {
			get {
				if (!m_traceScreenPosition) {
					m_traceScreenPosition = TraceScreenPosition.Get(this.gameObject);
				}
				return m_traceScreenPosition;
			}
		}

		public BattleCharCtrl battleCharCtrl {
			get { return m_battleCharCtrl; }
		}

		public AttrValueSet enemyAtk {
			get {
				return m_enemyAtk;
			}
			set {
				// Assigning an equal attack set queues no redraw.
				if (m_enemyAtk == value) {
					return;
				}
				m_enemyAtk = value;
				m_isChanged = true;
			}
		}

		void Awake() {
			SetActive(m_timer, false);
			SetActive(m_timerLabel, false);
			AddOnClick(m_clickArea, this.OnClickModel);
		}

		void Update() {
			if (m_isChanged) {
				// Refresh(true) ends by assigning show, whose setter raises the flag again, so a
				// completed forced refresh queues another one for the next frame.
				m_isChanged = false;
				Refresh(true);
			}
		}

		public void Set(BattleCharCtrl battleCharCtrl) {
			if (!m_inited) Awake();
			m_clickAreaSet = false;

			m_battleCharCtrl = battleCharCtrl;

			// A null character hides the panel and skips the HP bar, buff and mark setup.
			if (!m_battleCharCtrl) {
				SetEmpty();
				return;
			}

			m_hpBar.Set(m_battleCharCtrl);
			m_buff.Set(m_battleCharCtrl);
			// m_isMarked is never cleared, so the looping mark effect is loaded once per panel,
			// chosen by the side of the first character bound; a later character from the other
			// side keeps that first effect.
			if (!m_isMarked) {		// 이전에 마크 이펙트를 표시하지 않았다면
				if (battleManager.IsPlayerParty(m_battleCharCtrl)) {
					PrefabManager.LoadUIEffectLoop(m_markEffPosition, PrefabManager.UIEffect.Battle_UI_TurnMarkPlayerEffect); // 아군
				}
				else {
					PrefabManager.LoadUIEffectLoop(m_markEffPosition, PrefabManager.UIEffect.Battle_UI_TurnMarkEnemyEffect); // 적
				}
				m_isMarked = true;
			}
			Refresh(true);

		}

		public void Refresh() {
			m_isChanged = true;
		}

		public void Refresh(bool forceUpdate) {
			if (!forceUpdate) {
				m_isChanged = true;
				return;
			}
			m_isChanged = false;

			if (!m_inited) Awake();

			if(m_battleCharCtrl == null) {
				SetEmpty();
				return;
			}

			if (!m_battleCharCtrl.isSetup) {
				SetEmpty();
				return;
			}

			if (m_battleCharCtrl.isLoadingModeling) {
				// Removing before adding keeps the handler from being subscribed twice while
				// loading lasts across several refreshes.
				m_battleCharCtrl.onLoadModeling -= onLoadModeling;
				m_battleCharCtrl.onLoadModeling += onLoadModeling;
				SetEmpty();
				return;
			}

			traceScreenPosition.target = m_battleCharCtrl.GetEffectDummy(EffectDummyType.d_ui);

			// Example: if m_enemyAtk sums to 100 and the bonus-scaled copy sums to 150, up is
			// shown; at 80, down is shown. At exactly 100, or when m_enemyAtk is zero, the whole
			// group is hidden.
			if (m_matchGroup) {
				bool isZero = true;
				bool up = false;
				bool down = false;
				if (!m_enemyAtk.isZero) {
					var atk = Util.BattleUtil.GetAttributionBonus(m_battleCharCtrl.infoCharacter.attribution);
					atk *= m_enemyAtk;
					float enemyAtkSum = m_enemyAtk.sum;
					float atkSum = atk.sum;
					isZero = enemyAtkSum == atkSum;
					up = enemyAtkSum < atkSum;
					down = enemyAtkSum > atkSum;
				}
				SetActive(m_matchUp, up);
				SetActive(m_matchDown, down);
				SetActive(m_matchGroup, !isZero);
			}

			m_hpBar.Refresh();
			m_buff.Refresh();

			SetClickArea();

			bool isAutoMode = battleManager.autoMode && battleCharCtrl.isAutoModeTarget;
			SetActive(m_selectableMark, m_selectable || isAutoMode);
			SetActive(m_turnMark, m_turn || isAutoMode);
			// The first group hides dead characters unless they will die, can still take a turn or
			// are selectable; the second needs show, this character's turn or auto mode. The
			// result is written back to m_show, so a hidden panel stays hidden until turn, auto
			// mode or an outside show assignment brings it back.
			this.show =	(	battleCharCtrl.status.isAlive || 
							battleCharCtrl.status.willDie || 
							battleCharCtrl.canTurn || 
							m_selectable
						)	&&
						(	m_show || 
							m_turn || 
							isAutoMode
						);
		}

		void SetDelayedEffectTimer() {
			var delayedSkillEffects = m_battleCharCtrl.status.GetDelayedSkillEffects();
			bool validateTimer = delayedSkillEffects.Count > 0;
			if (validateTimer) {
				delayedSkillEffects.Sort((x, y) => {
					return x.ttl - y.ttl;
				});
				var delayedSkillEffect = delayedSkillEffects.FirstOrDefault();
				SetLabelText(m_timerLabel, delayedSkillEffect.ttl);
			}
			SetActive(m_timer, validateTimer);
			SetActive(m_timerLabel, validateTimer);
		}

		void onLoadModeling(BattleCharCtrl battleCharCtrl) {
			// Runs once the model has loaded: it unsubscribes itself, redraws, and then forces the
			// panel visible over whatever the refresh decided.
			m_battleCharCtrl.onLoadModeling -= onLoadModeling;
			Refresh(true);
			this.show = true;
		}

		void SetEmpty() {
			this.show = false;
		}

		public bool turn {
			get {
				return m_turn;
			}
			set {
				if (m_turn == value) {
					return;
				}
				m_turn = value;
				m_isChanged = true;
			}
		}

		public bool selectable {
			get {
				return m_selectable;
			}
			set {
				if (m_selectable == value) {
					return;
				}
				m_selectable = value;
				m_isChanged = true;
			}
		}

		public bool show {
			get {
				return m_show;
			}
			set {
				// There is no equality check here: every assignment marks the panel dirty and sets
				// the game object's active state at once.
				m_show = value;
				m_isChanged = true;
				base.SetActive(m_show);
			}
		}

		public float Highlight(bool on) {
			return 0f;
		}

		public void StopHighlight() {
			if (!gameObject.activeSelf) {
				return;
			}
			Refresh();
		}

		/// <summary>
		/// Sizes the collider to the vertical span between the d_ui and d_head dummies in BattleUI
		/// local space plus a 10-unit margin, growing downward from its pivot. Example: d_ui at y
		/// 300 and d_head at 180 give diff 130 and a center at -65; with this panel at local y 250,
		/// the box moves to 300 - 250 - 100 + 5 = -45.
		/// </summary>
		private void SetClickArea() {
			m_clickAreaSet = true;
			float dummyHighPos;
			float dummyLowPos;
			// get dummy height difference
			dummyHighPos = NGUITools.FindInParents<BattleUI>(gameObject).GetLocalPosition(m_battleCharCtrl.GetEffectDummy(EffectDummyType.d_ui)).y;
			dummyLowPos = NGUITools.FindInParents<BattleUI>(gameObject).GetLocalPosition(m_battleCharCtrl.GetEffectDummy(EffectDummyType.d_head)).y;

			var margin = 10f;
			float diff = dummyHighPos - dummyLowPos + margin;
			m_clickArea.size = new Vector3(m_clickArea.size.x, diff, m_clickArea.size.z);
			m_clickArea.center = new Vector3(m_clickArea.center.x, -diff / 2, m_clickArea.center.z);

			float offset = dummyHighPos - this.transform.localPosition.y - 100 + margin / 2;
			m_clickArea.transform.localPosition = new Vector3(
					m_clickArea.transform.localPosition.x,
					offset,
					m_clickArea.transform.localPosition.z
				);
		}

		/// <summary>
		/// Forwards the click to the character's own model click handler.
		/// </summary>
		void OnClickModel(GameObject go) {
			if (m_battleCharCtrl != null)
				m_battleCharCtrl.OnClick_modeling(null);
		}
	}
}
