/*
 * Draws one thumbnail in the battle turn-order strip. Set stores a character with its turn count,
 * time to turn and place in the order, then Refresh draws the frame, thumbnail, friend icon and
 * current-turn mark, plus an HP bar for enemies. Refresh runs Awake itself when needed, so a Set
 * that arrives first still works. Presses go to the parent BattleUI_Turn, which is kept in a
 * static field shared by every item.
 */
using UnityEngine;
using System.Collections;

//==============================================================================
/**
@file    BattleUI_TurnItem.cs
@brief   バトル画面のターン表示。「バトル画面のターン表示」
*/
//==============================================================================
public class  BattleUI_TurnItem : BaseBehaviour {
	[SerializeField] private UISprite	m_frame_party		= null;
	[SerializeField] private UISprite	m_frame_enemy		= null;
	[SerializeField] private GameObject	m_thumbGroup		= null;

	[SerializeField] private UITexture	m_thumbnail			= null;
	[SerializeField] private UISprite	m_friendIcon		= null;
	[SerializeField] private UISlider	m_hpBar				= null;
	[SerializeField] private GameObject	m_currentTurnMark	= null;
	[SerializeField] private GameObject	m_time				= null;
	[SerializeField] private UILabel	m_timeLabel			= null;
	[SerializeField] private int		m_timeToTurn		= 0;

	private bool	  m_showTimeToTurn	 = false;
	[SerializeField] private Battle.BattleCharCtrl	m_battleCharCtrl	= null;

	[SerializeField] private int				m_charTurnCount = 0;
	[SerializeField] private int				m_turnIndex		= 0;

	private static readonly Vector3 CurrentTurnScale = new Vector3(1.22f, 1.22f, 1.0f);
	/// <summary>
	/// Because this is static, one lookup serves every item. Any item's OnDestroy clears it for all
	/// of them, which is why OnPress searches again when it is missing.
	/// </summary>
	private static BattleUI_Turn	s_turnUI = null;

	private bool	m_inited	= false;
	private bool	m_needUpadate	= false;
	/// <summary>
	/// The time label shows only when Set asked for it and ShowTTT has not hidden it; it starts
	/// hidden until ShowTTT(true) is called.
	/// </summary>
	private bool	m_hideTimeToTurn	= true;

	public UITexture	thumbnaila	{ get { return m_thumbnail; } }

	public Battle.BattleCharCtrl	battleCharCtrl	{ get { return m_battleCharCtrl; } }
	public int						charTurnCount	{ get { return m_charTurnCount; }	set { m_charTurnCount = value; } }
	public int						turnIndex		{ get { return m_turnIndex; } 		set { m_turnIndex = value;		} }


	//----------------------------------------------------------------------------
	/**
	@brief	Awake
	*/
	//----------------------------------------------------------------------------
	void Awake() {
		// This guard lets Refresh call Awake early without repeating the setup.
		if(m_inited)	return;

		// 先祖から検索
		if(!s_turnUI) {
			s_turnUI = NGUITools.FindInParents<BattleUI_Turn>(this.gameObject);
		}

		// The time label starts visible only in debug mode; Refresh later sets it from the show
		// flags.
		SetActive(m_time, BaseBehaviour.gameManager.isDebugMode);
		SetLabelText(m_timeLabel, 0);
		SetActive(m_friendIcon, false);
		SetActive(m_currentTurnMark, false);

		m_inited	= true;
	}

	void OnDestroy() {
		s_turnUI = null;	// Singleton検索用参照の破棄
	}

	//----------------------------------------------------------------------------
	/**
	@brief	更新処理
	*/
	//----------------------------------------------------------------------------
	void LateUpdate() {
		// Redraws only while the flag is set, and Refresh clears the flag as its first step.
		if(m_needUpadate) {
			Refresh();
		}
	}

	//----------------------------------------------------------------------------
	/**
	@brief		設定する
	@param[in]	turnData	設定するデータ
	*/
	//----------------------------------------------------------------------------
	public void Set(Battle.TurnData turnData, bool showTimeToTurn) {
		Set(turnData.battleCharCtrl, turnData.charTurnCount, turnData.timeToTurn, turnData.turnIndex, showTimeToTurn);
	}

	//----------------------------------------------------------------------------
	/**
	@brief		設定する
	@param[in]	battleCharCtrl	キャラクター制御インスタンス
	@param[in]	charTurnCount	何ターン目か
	@param[in]	turnIndex		ターンインデックス
	@param[in]	showTimeToTurn	TTT表示するか
	*/
	//----------------------------------------------------------------------------
	public void Set(Battle.BattleCharCtrl battleCharCtrl, int charTurnCount, int timeToTurn, int turnIndex, bool showTimeToTurn) {
		m_battleCharCtrl	= battleCharCtrl;
		m_charTurnCount		= charTurnCount;
		m_timeToTurn		= timeToTurn;
		m_turnIndex			= turnIndex;
		m_showTimeToTurn	= showTimeToTurn;

		m_needUpadate	= true;
		Refresh();
	}

	//----------------------------------------------------------------------------
	/**
	@brief	キャラの状態に合わせて表示を変更する
	*/
	//----------------------------------------------------------------------------
	private void Refresh() {
		if(!m_inited) {
			Awake();
		}

		m_needUpadate	= false;

		// キャラクター制御がなければ降りる
		if(m_battleCharCtrl==null)		return;
		Info.InfoCharacter	info	= battleCharCtrl.infoCharacter;
		if(info==null)					return;

		// The frame uses BattleManager.currentInstance, while RefreshHp asks battleManager about
		// the enemy party. A character in neither party gets the enemy frame and no HP bar.
		bool	isParty	= Battle.BattleManager.currentInstance.IsPlayerParty(battleCharCtrl);

		// 味方/敵のフレーム
		SetActive(m_frame_party, isParty);
		SetActive(m_frame_enemy, !isParty);

		// サムネイル
		SetCharThumb(m_thumbnail, info, null);
		// The count is restarted so a new time counts from whatever the label shows now.
		// StartCoroutine needs the object active in the hierarchy, hence the check.
		if(m_timeLabel && gameObject.activeInHierarchy) {
			StopCoroutine("ChangeTimeToTurn");
			StartCoroutine("ChangeTimeToTurn");  // TTTを見やすくする為の対応
		}
		SetActive(m_time, m_showTimeToTurn && !m_hideTimeToTurn);
		SetActive(m_friendIcon, m_battleCharCtrl.isFriend);

		// 現在のターン
		SetActive(m_currentTurnMark, (m_turnIndex==0));

		// HP
		RefreshHp();
	}

	//----------------------------------------------------------------------------
	/**
	@brief	HPを更新
	*/
	//----------------------------------------------------------------------------
	public void RefreshHp() {
		if(battleManager.IsEnemyParty(m_battleCharCtrl)) {
			// HPバー
			SetSliderValue(m_hpBar, m_battleCharCtrl.status.hpRatio);
			SetActive(m_hpBar, true);
		}
		else {
			SetActive(m_hpBar, false);
		}
	}

	//---- Coroutine --------------------------------
	private IEnumerator ChangeTimeToTurn() {
		if(m_timeLabel == null)			yield break;

		int prev;
		// Steps the label one unit per frame from its shown number to the target, then writes the
		// target again. For example, 7 to 4 shows 6, 5, 4. Text that is not a number jumps
		// straight to the target.
		if(int.TryParse(m_timeLabel.text, out prev)) {
			int diff = (prev < m_timeToTurn) ? 1 : -1;
			while(prev != m_timeToTurn) {
				yield return ConstWaitForEndOfFrame;
				prev	+= diff;
				SetLabelText(m_timeLabel, prev.ToString());
			}
			yield return ConstWaitForEndOfFrame;
		}
		SetLabelText(m_timeLabel, m_timeToTurn.ToString());
	}

	//---- UI Event ---------------------------------
	public bool pressed { get; private set; }
	private void OnPress(bool pressed) {
		this.pressed = pressed;
		// s_turnUI may have been cleared by another item's destroy, so search the parents again
		// when it is missing.
		if(!s_turnUI) {
			s_turnUI = NGUITools.FindInParents<BattleUI_Turn>(this.gameObject);
		}
		s_turnUI.OnPress_item(this, pressed);
	}

	public void ShowTTT(bool value) {
		// Stored so that later Refresh calls keep the time hidden.
		m_hideTimeToTurn	= !value;
		SetActive(m_time, value);
	}

	public void SetCurrentTurn(bool value, float duration) {
		// Scales the thumbnail group up to 1.22 when current and back to 1 otherwise, over the
		// given duration.
		TweenScale.Begin(m_thumbGroup, duration, (value) ? CurrentTurnScale : Vector3.one);
		SetActive(m_currentTurnMark, value);
	}
}
