/*
 * Battle options popup that reads the current settings into its controls in Awake and writes each
 * change straight back. Volumes go to the audio manager, the guide and skill-effect flags go to
 * BattleUtil, and auto mode goes to the game manager. The static instance refers to the open popup
 * from Awake until OnDestroy. Exit asks for confirmation, then ends the battle and closes every
 * popup. Help hands over to the BattleUI's help and closes this popup.
 */
using UnityEngine;

//==============================================================================
/**
@file	BattleOptionPopup.cs
@brief	バトルオプションポップアップ
@date	2013/06/07
*/
//==============================================================================
public class BattleOptionPopup : PopupObject {
	/** @brief インスタンス */
	public static BattleOptionPopup instance { get; private set; }

	/** @brief 閉じるボタン */
	[SerializeField] private GameObject				m_closeButton			= null;
	/** @brief タイトルラベル */
	[SerializeField] private UILabel				m_titleLabel			= null;
	/** @brief 戦闘終了ボタン */
	[SerializeField] private GameObject				m_exitButton			= null;
	/** @brief SEスライダー */
	[SerializeField] private UISlider				m_seSlider				= null;
	/** @brief BGMスライダー */
	[SerializeField] private UISlider				m_bgmSlider				= null;
	/** @brief 属性ガイドチェックボックス */
	[SerializeField] private UICheckbox				m_attrGuideCheckbox		= null;
	/** @brief スキル演出設定チェックボックス */
	[SerializeField] private UICheckbox				m_skillProdutionCheckbox	= null;
	/** <summary> オートモードボタン OFF </summary> */
	[SerializeField] private GameObject m_autoScreenModeOffButton = null;
	/** <summary> オートモードボタン ON </summary> */
	[SerializeField] private GameObject m_autoScreenModeOnButton = null;
	/** @brief バトル終了通知オブジェクト */
	[SerializeField] private GameObject				m_battleEndButtons		= null;
	/** 	@brief バトル終了通知オフボタン */
	[SerializeField] private GameObject				m_battleEndOffButton	= null;
	/** 	@brief バトル終了通知オンボタン */
	[SerializeField] private GameObject				m_battleEndOnButton	= null;
	/** @brief ヘルプボタン */
	[SerializeField] private GameObject				m_helpButton			= null;
	
	//---------------------------------------
	/** @brief Awake */
	void Awake() {
		// OnDestroy clears this, so readers must check for null once the popup is gone.
		instance = this;

		//	設定情報取得
		if (m_seSlider)  m_seSlider.sliderValue  = audioManager.volumnSE;
		if (m_bgmSlider) m_bgmSlider.sliderValue = audioManager.volumnBGM;

		// ステップやギルドバトルではタイトルを表示しない
		string title = battleManager.GetTitle();
		// With no title, the label is hidden and the exit button's local x is set to 0.
		if (string.IsNullOrEmpty(title)) {
			SetActive(m_titleLabel, false);
			var pos = m_exitButton.transform.localPosition;
			pos.x = 0;
			m_exitButton.transform.localPosition = pos;
		} else {
			SetLabelText(m_titleLabel, battleManager.GetTitle());
			SetActive(m_titleLabel, true);
		}
		
		//	チェックボックスを設定する
		SetChecked(m_attrGuideCheckbox,		Util.BattleUtil.showAttrGuide);
		SetChecked(m_skillProdutionCheckbox,	Util.BattleUtil.showSkillProduction);

		// EventHandlerセット
		AddOnClick(m_closeButton, OnClick_closeButton);
		AddOnValueChange(m_seSlider, OnValueChange_se);
		AddOnValueChange(m_bgmSlider, OnValueChange_bgm);

		// These handlers write straight to the shared BattleUtil flags, which Awake reads back the
		// next time the popup opens.
		AddOnStateChange(m_attrGuideCheckbox,	    OnStateChange_attrGuideCheckbox);
		AddOnStateChange(m_skillProdutionCheckbox,	OnStateChange_skillProdutionCheckbox);

		{	// オートモードの設定
			// Exactly one of the On/Off buttons is active, and both share one handler that flips
			// the stored mode, so the visible button matches the current setting.
			bool isSetAutoScreenMode = gameManager.autoScreenMode;
			SetActive( m_autoScreenModeOnButton, isSetAutoScreenMode );
			SetActive( m_autoScreenModeOffButton, !isSetAutoScreenMode );

			// オートモードのイベント
			AddOnClick( m_autoScreenModeOffButton , OnClick_autoScreenModeButton );
			AddOnClick( m_autoScreenModeOnButton , OnClick_autoScreenModeButton );
		}		
		
		{	// バイブレーションが付いている機種のみ有効
			// On devices that cannot vibrate, the whole battle-end group is hidden and its buttons
			// get no click handlers.
			SetActive(m_battleEndButtons, MobileManager.CanVibrate );
			if (MobileManager.CanVibrate) {
				bool isSetBattleEnd = Util.BattleUtil.notifyBattleEnd;
				SetActive( m_battleEndOnButton, isSetBattleEnd);
				SetActive( m_battleEndOffButton, !isSetBattleEnd);
				AddOnClick( m_battleEndOffButton , OnClick_battleEndButton );
				AddOnClick( m_battleEndOnButton , OnClick_battleEndButton );
			}
		}
		
		AddOnClick(m_helpButton, OnClick_helpButton);
		AddOnClick(m_exitButton, OnClick_exitButton);
	}

	//---------------------------------------
	/** @brief Start */
	void Start() {
		// ポップアップ表示
		ShowPopup();
	}

	/// <summary> 破棄 </summary>
	private void OnDestroy() {
		instance = null;
	}

	/// <summary> X終了ボタン </summary>
	private void OnClick_closeButton(GameObject go) {
		popupManager.DestroyPopup(gameObject);
	}
	/// <summary> SEスライダー設定時 </summary>
	private void OnValueChange_se(float value) {
		// Only a real change updates the volume and plays a tap sound, so repeated events with the
		// same value stay silent; BGM is written without this check.
		if (audioManager.volumnSE != value) {
			audioManager.volumnSE = value;
			audioManager.PlaySE(AudioManager.SE_SOUND.ui_tap_02);
		}
	}
	/// <summary> BGMスライダー設定時 </summary>
	private void OnValueChange_bgm(float value) {
		audioManager.volumnBGM = value;
	}
	/// <summary> 属性ガイドON/OFF時 </summary>
	private void OnStateChange_attrGuideCheckbox(UICheckbox checkbox, bool state) {
		Util.BattleUtil.showAttrGuide = state;
	}

	private void OnStateChange_skillProdutionCheckbox(UICheckbox checkbox, bool state) {
		Util.BattleUtil.showSkillProduction = state;
	}
	
	/// <summary> オート </summary>
	private void OnClick_autoScreenModeButton( GameObject go ) {
		// The value is read back from gameManager and inverted, so a tap on either button flips
		// it. For example, true becomes false and the Off button is shown.
		bool isSet = !gameManager.autoScreenMode;
		gameManager.SetAutoScreenMode( isSet );
		SetActive( m_autoScreenModeOnButton, isSet );
		SetActive( m_autoScreenModeOffButton, !isSet );
	}

	/// <summary> バトル終了通知 </summary>
	private void OnClick_battleEndButton( GameObject go ) {
		bool isSet =  !Util.BattleUtil.notifyBattleEnd;
		Util.BattleUtil.notifyBattleEnd = isSet;
		SetActive( m_battleEndOnButton, isSet );
		SetActive( m_battleEndOffButton, !isSet );
	}
		
	/// <summary> ヘルプ </summary>
	private void OnClick_helpButton(GameObject go) {
		BattleUI pUI = uiManager.GetUI<BattleUI>();
		// If no BattleUI is found, nothing happens and this popup stays open.
		if (pUI) {
			pUI.ShowHelp();
			popupManager.DestroyPopup(gameObject);
		}
	}

	/// <summary> 戦闘終了ボタンをタップ </summary>
	void OnClick_exitButton(GameObject go) {
		// The question text switches while an InfiniteBattleManager instance exists. Choosing No
		// runs an empty handler and leaves this popup open.
		CommonYesNoPopup.Show(string.Empty, Battle.InfiniteBattleManager.hasInstance ? GetScript("BATTLE_EXIT_INFINITE") : GetScript(Script.BATTLE_CONTINUE_YES_NO), GetScript("COMMON_YES"), GetScript("COMMON_NO"), OnYes_exitBattle, OnNo_exitBattle);
	}

	void OnYes_exitBattle() {
		// 戦闘終了
		BaseBehaviour.battleManager.ExitBattle ();

		// 全てのポップアップを閉じる
		BaseBehaviour.popupManager.DestroyAllPopup ();
	}

	void OnNo_exitBattle() {
	}
}
