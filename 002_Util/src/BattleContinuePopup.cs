/*
 * Asks whether to continue a lost battle by spending cash. OnEnable fills in the cost from the
 * battle info and shows the player's balance only when it is above zero. Yes checks the balance
 * and either asks for confirmation or offers to charge, and No asks for confirmation before
 * closing. Callers learn the result through OnYesContinue and OnNoContinue, which run after the
 * popup is destroyed. Closing the shop reruns OnEnable, so the labels pick up the new balance.
 */
using UnityEngine;
using System;

//==============================================================================
/**
@file	BattleContinuePopup.cs
@brief	バトルコンティニューポップアップ
@date	2013/06/07
*/
//==============================================================================
public class BattleContinuePopup : PopupObject {
	/** @brief コンティニュー文言 */
	[SerializeField] private UILabel				m_text1					= null;
	/** @brief クリスタル文言 */
	[SerializeField] private UILabel				m_text2					= null;
	/** @brief はい */
	[SerializeField] private GameObject				m_yesButton				= null;
	/** @brief いいえ */
	[SerializeField] private GameObject				m_noButton				= null;

	/// <summary>
	/// Set by the opener and skipped when null; this class invokes it only after the confirmation
	/// dialog is accepted.
	/// </summary>
	public System.Action OnYesContinue = null;
	public System.Action OnNoContinue = null;

	//---------------------------------------
	/** @brief Awake */
	void Awake() {
		// EventHandlerセット
		AddOnClick(m_yesButton,   OnClick_yesButton);
		AddOnClick(m_noButton,   OnClick_noButton);
	}
	
	//---------------------------------------
	/** @brief Start */
	void Start () {
		ShowPopup();
	}
	
	//---------------------------------------
	/** @brief OnEnable */
	virtual protected void OnEnable () {
		// クリスタル消費数とクリスタル所持数
		// バトル情報取得
		Info.InfoBattle infoBattle = infoManager.infoBattle;
		SetLabelText(m_text1, GetScript(Script.BATTLE_CONTINUE_TEXT1), infoBattle.continueCost);
		
		// 表示制御
		int cash = dataManager.myUser.cash;
		// A balance of zero or less hides the second label instead of showing an owned count of 0.
		if (cash > 0) {
			SetLabelText(m_text2, GetScript(Script.BATTLE_CONTINUE_TEXT2), cash);
			SetActive(m_text2, true);
		}
		else {
			SetActive(m_text2, false);
		}
	}
	//---------------------------------------
	/** @brief はいボタンをタップ */
	virtual protected void OnClick_yesButton(GameObject go) {
		// The balance must be at least continueCost. For example, cost 5 with cash 5 passes, while
		// cash 4 opens the charge prompt instead.
		if (CheckCost()) {
			CommonYesNoPopup.Show(string.Empty, GetScript("BATTLE_CONTINUE_CONFIRM"), () => {
				popupManager.DestroyPopup(gameObject);
				if (OnYesContinue!= null) OnYesContinue();
			}, null);
		} else {
			ShowCashCharge();
		}
	}

	private bool CheckCost() {
		return dataManager.myUser.cash >= infoManager.infoBattle.continueCost;
	}
	/** @brief クリスタル不足時のポップアップ表示 */
	protected void ShowCashCharge() {
		string tex = GetScript(Script.BATTLE_CONTINUE_CHARGE);
		string yesCharge = GetScript("COMMON_CHARGE");
		string no = GetScript("COMMON_CANCEL");
		CommonYesNoPopup.Show (string.Empty, tex, yesCharge, no, OnYes_charge, null);
	}

	private void OnShowChargeCashPopup(PopupManager.Popup popup, GameObject popupGO) {
		ShopMainPopup.Show(Enum.ShopCategory.ChargeCash);
	}

	/** @brief はい(チャージする)ボタンを押した時 */
	private void OnYes_charge() {
		{
			GameObject go = popupManager.Show(PopupManager.Popup.Shop_ShopMain);
			if (go) {
				// Subscribing to the shop popup's destroy event lets OnCloseShop refresh the
				// labels once the player leaves the shop.
				LifeCycleEventListener.Get(go).onDestroy += OnCloseShop;
				ShopMainPopup.Show(Enum.ShopCategory.ChargeCash);
			}
		}
	}

	private void OnCloseShop(GameObject go) {
		OnEnable();
	}

	/** @brief いいえ(チャージしない)ボタンを押した時 */
	private void OnNo_charge(GameObject go) { }

	/** @brief いいえボタンをタップ */
	private void OnClick_noButton(GameObject go) {
		CommonYesNoPopup.Show(string.Empty, GetScript(Script.BATTLE_CONTINUE_YES_NO), GetScript("COMMON_YES"), GetScript("COMMON_NO"), OnYes_confirmCancle, null);
		
	}

	void OnYes_confirmCancle() {
		// コンティニューポップアップを閉じる
		popupManager.DestroyPopup(gameObject);

		if (OnNoContinue!= null) OnNoContinue();
	}

	/** @brief いいえ(やめる)ボタンを押した時 */
	private void OnNo_confirmCancle(GameObject go) { }
	
	/** @brief ショートカットキーでポップアップが閉じる場合の処理を記述する */
	public override void CloseByShortcutKey() {
		// A shortcut-key close counts as a confirmed refusal, so OnNoContinue still fires.
		OnYes_confirmCancle ();
	}
}
