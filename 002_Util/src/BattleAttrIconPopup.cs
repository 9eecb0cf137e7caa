/*
 * Attribute guide popup for battle that shows itself in Awake. On close it tells the parent's
 * BattleUI to close the guide, then has the popup manager destroy it. The parent is told only if
 * SetParent was called with an object that carries a BattleUI.
 */
using UnityEngine;

//==============================================================================
/**
@file	BattleAttrPopup.cs
@brief	属性変更ポップアップ
@date	2013/05/15
*/
//==============================================================================

public class BattleAttrIconPopup : PopupObject {

	[SerializeField] private GameObject				m_closeButton			= null;

	private GameObject m_parent = null;

	void Awake() {
		// EventHandlerセット
		AddOnClick(m_closeButton, OnClick_closeButton);

		ShowPopup();
	}

	public void SetParent(GameObject parent) {
		m_parent = parent;
	}

	/** @brief 閉じるを押した時 */
	void OnClick_closeButton(GameObject go) {
		// 属性ガイド非表示
		if (m_parent != null && m_parent.GetComponent<BattleUI>() != null) {
			m_parent.GetComponent<BattleUI>().CloseAttr ();
		}

		popupManager.DestroyPopup(this);
	}
	/** @brief バトルチュートリアルで閉じる時用のメソッド */
	void TutorialClose() {
		tutorialManager.ClearScreen ();
		OnClick_closeButton (m_closeButton);
	}
}
