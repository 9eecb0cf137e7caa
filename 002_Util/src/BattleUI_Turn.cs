/*
 * Drives the turn order bar: a fixed set of slots, each showing one upcoming turn of a fighter,
 * with slot 0 as the current turn. Awake records every slot's starting local position as the
 * anchor for that queue index. Set fills the slots in queue order, and Reposition reassigns and
 * animates them after the queue changes. Pressing a slot shows two marks, one on the fighter's
 * model and one on the slot; a 2-second timer keeps them on while the press lasts and hides them
 * afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BattleUI_Turn : BaseBehaviour {

	[SerializeField] private TraceScreenPosition m_targetMark_modeling;
	[SerializeField] private TraceScreenPosition m_targetMark_turnbar;

	private BattleUI m_battleUI;
	private bool m_inited;

	private static readonly Vector3 CurrentTurnScale = new Vector3(1.22f, 1.22f, 1f);
	private const float RepositionDuration = 0.3f;

	[SerializeField]
	private BattleUI_TurnItem[] m_items = new BattleUI_TurnItem[9];
	public int turnItemCount { get { return m_items.Length; } }

	private Vector3[] m_itemPositions = new Vector3[9];

	public Color playerTurnColor = Color.white;
	public Color enemyTurnColor = new Color32(247, 7, 7, 255);

	private SafeDictionary<int, bool> m_inListIndexMap = new SafeDictionary<int, bool>();
	private Stack<BattleUI_TurnItem> m_inItemList = new Stack<BattleUI_TurnItem>();
	private Stack<BattleUI_TurnItem> m_outItemList = new Stack<BattleUI_TurnItem>();
	private List<BattleUI_TurnItem> m_tempItemList = new List<BattleUI_TurnItem>();

	/// <summary>
	/// Handle of the running target-mark timer; it is -1 until the first press.
	/// </summary>
	private int m_timerIndex = -1;

	void Awake() {
		if (m_inited)
			return;
		m_battleUI = NGUITools.FindInParents<BattleUI>(gameObject);
		m_itemPositions = new Vector3[m_items.Length];
		// Anchors are read once, so moving slots in the scene after Awake does not change where
		// Reposition sends them.
		for (int index = 0; index < m_itemPositions.Length; ++index) {
			m_itemPositions[index] = m_items[index].transform.localPosition;
		}

		if (m_targetMark_modeling) {
			SetActive(m_targetMark_modeling, false);
			SetWidgetAlpha(GetComponent<UIWidget>(m_targetMark_modeling), 0f);
		}
		if (m_targetMark_turnbar) {
			SetActive(m_targetMark_turnbar, false);
			SetWidgetAlpha(GetComponent<UIWidget>(m_targetMark_turnbar), 0f);
		}

		m_inited = true;
	}

	void OnEnable() {
		if (!m_inited) Awake();
	}

	public void Set(Battle.BattleTurnCtrl turnCtrl) {
		if (!m_inited) Awake();

		int prevTime = 0;
		// Stops at the end of the queue or at the last slot, whichever comes first. It passes
		// index > 0, as ShowTTT does in Reposition, so only slot 0 is treated as the current turn.
		for (int index = 0; index < turnCtrl.turnDataCount; ++index) {

			var item = m_items.ElementAtOrDefault(index);
			if (!item) {
				break;
			}
			var turnData = turnCtrl.GetTurnDataAt(index);
			var currentTime = turnData.timeToTurn;
			item.Set(turnData, index > 0);
			prevTime += currentTime;
		}

		// A zero-length tween at each slot's current position settles it where it is.
		foreach (var item in m_items) {
			var tween = TweenPosition.Begin(item.gameObject, 0f, item.transform.localPosition);
			tween.ignoreTimeScale = false;
		}
	}

	/// <summary>
	/// Lays the bar out again after the queue changed. A slot already showing a turn that is still
	/// in the bar (same fighter and turn count) slides to that turn's new place; slots whose turn
	/// left the bar take the new turns and drop in from above.
	/// </summary>
	public void Reposition(Battle.BattleTurnCtrl turnCtrl, bool animate) {
		if (!m_inited) Awake();

		float tweenDuration = animate ? RepositionDuration : 0f;

		m_inListIndexMap.Clear();
		m_inItemList.Clear();
		m_outItemList.Clear();
		m_tempItemList.Clear();

		// Slots that keep their turn.
		for (int index = 0; index < m_items.Length; ++index) {
			var turnData = turnCtrl.GetTurnDataAt(index);
			if (!turnData) {
				break;
			}
			// The Contains check stops one slot from claiming two queue indices when the same
			// fighter and turn count appear twice.
			var item = Find(turnData.battleCharCtrl, turnData.charTurnCount);
			if (!item || m_tempItemList.Contains(item)) {
				continue;
			}
			m_tempItemList.Add(item);
			m_inListIndexMap[index] = true;

			item.Set(turnData, index > 0);
			item.turnIndex = index;
			m_inItemList.Push(item);
		}

		// The other slots are free for the turns that are new to the bar.
		foreach (var item in m_items) {
			// Free slots go onto a stack, so they are handed out last slot first.
			if (!m_tempItemList.Contains(item)) {
				m_outItemList.Push(item);
			}
		}

		// Example with nine slots after the current turn ends: the turns now at indices 0 to 7
		// were found above in the slots that held 1 to 8. Index 8 has no match, so it receives the
		// old slot 0, which drops in from 100 units above anchor 8.
		for (int index = 0; index < m_items.Length; ++index) {
			if (m_inListIndexMap[index]) {
				continue;
			}
			var turnData = turnCtrl.GetTurnDataAt(index);
			if (!turnData || m_outItemList.Count <= 0) {
				break;
			}
			// MoveOutToIn first places the slot above its old anchor; the block below moves it
			// above the new anchor when the index changed.
			var item = m_outItemList.Pop();
			MoveOutToIn(item, turnData, tweenDuration);
			// With an extra turn in front, the queue index is one behind the slot.
			if (item.turnIndex != index) {
				item.turnIndex = index;
				item.transform.localPosition = m_itemPositions[index] + Vector3.up * 100f;
				TweenPosition.Begin(item.gameObject, tweenDuration, m_itemPositions[index]);
			}
			item.ShowTTT(index > 0);
			item.SetCurrentTurn(index == 0, tweenDuration);
		}

		// Kept slots slide from wherever they are to the anchor of their new index; index 0 gets
		// the current-turn look and hides its time-to-turn.
		while (m_inItemList.Count > 0) {
			var item = m_inItemList.Pop();
			var tween = TweenPosition.Begin(item.gameObject, tweenDuration, m_itemPositions[item.turnIndex]);
			tween.ignoreTimeScale = false;
			item.ShowTTT(item.turnIndex > 0);
			item.SetCurrentTurn(item.turnIndex == 0, tweenDuration);
		}
	}

	void MoveOutToIn(BattleUI_TurnItem item, Battle.TurnData turnData, float tweenDuration) {
		// Set gets false here, and each caller then decides whether the time-to-turn shows. The
		// slot starts 100 units above the anchor of its turnIndex and tweens down to it.
		item.Set(turnData, false);
		var origin = m_itemPositions[item.turnIndex];
		var outfocus = origin;
		outfocus.y += 100f;
		item.transform.localPosition = outfocus;
		TweenPosition.Begin(item.gameObject, tweenDuration, origin);
	}

	public void RefreshHp() {
		foreach (var item in m_items) {
			item.RefreshHp();
		}
	}

	public void OnPress_item(BattleUI_TurnItem item, bool pressed) {
		if (!item) {
			return;
		}
		if (!item.battleCharCtrl) {
			return;
		}

		if (m_targetMark_modeling) {
			if (pressed) {
				// Targets move only on press; a release leaves them on the same fighter and slot.
				m_targetMark_modeling.target = item.battleCharCtrl.GetEffectDummy(Battle.EffectDummyType.d_ui);
				m_targetMark_turnbar.target = item.transform;
			}
			TurnOnTargetMark(m_targetMark_modeling, pressed);
			TurnOnTargetMark(m_targetMark_turnbar, pressed);

			// Each press restarts the 2-second timer and passes it the pressed slot.
			StopTimer(m_timerIndex);
			m_timerIndex = SetTimer<BattleUI_TurnItem>(2f, false, this.TargetMarkTimer, item);
		}
	}

	void TurnOnTargetMark(Component component, bool reset) {
		if (!component) {
			return;
		}
		var tweenAlpha = component.GetComponent<TweenAlpha>();
		if (tweenAlpha) {
			// A fade that is already running is not restarted unless reset is asked for, so timer
			// ticks during a long press leave it alone.
			if (reset || !tweenAlpha.enabled) {
				tweenAlpha.Reset();
			}
			tweenAlpha.enabled = true;
		}
		SetActive(component, true);
	}

	void TurnOffTargetMark(Component component) {
		if (!component) {
			return;
		}
		var tweenAlpha = component.GetComponent<TweenAlpha>();
		if (tweenAlpha) {
			tweenAlpha.Reset();
			tweenAlpha.enabled = false;
		}
		SetActive(component, false);
	}

	void TargetMarkTimer(BattleUI_TurnItem item) {
		// While the slot is still held, the marks stay on. On release the timer stops and both
		// marks have their fade reset and are hidden.
		if (item.pressed) {
			TurnOnTargetMark(m_targetMark_modeling, false);
			TurnOnTargetMark(m_targetMark_turnbar, false);
		} else {
			StopTimer(m_timerIndex);
			TurnOffTargetMark(m_targetMark_modeling);
			TurnOffTargetMark(m_targetMark_turnbar);
		}
	}

	/// <summary>
	/// Returns the first slot showing this fighter's given turn count, or null when none does.
	/// </summary>
	public BattleUI_TurnItem Find(Battle.BattleCharCtrl battleCharCtrl, int charTurnCount) {
		BattleUI_TurnItem foundItem = null;
		foreach (var item in m_items) {
			if (item.battleCharCtrl == battleCharCtrl && item.charTurnCount == charTurnCount) {
				foundItem = item;
				break;
			}
		}
		return foundItem;
	}
}
