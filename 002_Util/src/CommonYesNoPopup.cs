/*
 * Asks a yes or no question and runs one of two actions. The static Show overloads fill default
 * labels from the COMMON_CONFIRM and COMMON_CANCEL scripts and the normal background. They then
 * reach the full overload, which gets the popup object from popupManager and calls Setup. Setup
 * stores the values, draws them and shows the popup. Yes runs onYes and clears onNo before
 * destroying; the no button or any other destruction runs onNo from OnDestroy, so closing counts
 * as no.
 */
using UnityEngine;

public class CommonYesNoPopup : PopupObject {
	[SerializeField] private GameObject m_normalBg = null;
	[SerializeField] private GameObject m_dungeonBg = null;
	[SerializeField] protected UILabel m_titleLabel = null;
	[SerializeField] protected UILabel m_textLabel = null;
	[SerializeField] protected GameObject m_yesButton = null;
	[SerializeField] protected GameObject m_noButton = null;
	
	private string m_title;
	private string m_text;
	private string m_yesLabel;
	private string m_noLabel;
	private bool m_isDungeon;
	private System.Action m_onYes;
	private System.Action m_onNo;

#region Methods
	public static CommonYesNoPopup Show(string title, string text, System.Action onYes, System.Action onNo = null) {
		return Show(title, text, onYes, onNo, false);
	}

	public static CommonYesNoPopup Show(string title, string text, System.Action onYes, System.Action onNo, bool isDungeon) {
		return Show(title, text, GetScript("COMMON_CONFIRM"), GetScript("COMMON_CANCEL"), onYes, onNo, isDungeon);
	}

	public static CommonYesNoPopup Show(string title, string text, string yesLabel, System.Action onYes, System.Action onNo = null) {
		return Show(title, text, yesLabel, onYes, onNo, false);
	}

	public static CommonYesNoPopup Show(string title, string text, string yesLabel, System.Action onYes, System.Action onNo, bool isDungeon) {
		// Only the cancel label defaults here; the caller's yes label is kept.
		return Show(title, text, yesLabel, GetScript("COMMON_CANCEL"), onYes, onNo, isDungeon);
	}

	public static CommonYesNoPopup Show(string title, string text, string yesLabel, string noLabel, System.Action onYes, System.Action onNo) {
		return Show(title, text, yesLabel, noLabel, onYes, onNo, false);
	}

	public static CommonYesNoPopup Show(string title, string text, string yesLabel, string noLabel, System.Action onYes, System.Action onNo, bool isDungeon) {
		GameObject go = popupManager.Show(PopupManager.Popup.Common_CommonYesNo);
		CommonYesNoPopup popup = go.GetComponent<CommonYesNoPopup>();

		popup.Setup(title, text, yesLabel, noLabel, onYes, onNo, isDungeon);
		return popup;
	}
#endregion

#region MonoBehaviour Methods
	private void Awake() {
		AddOnClick(m_yesButton, OnClick_yesButton);
		AddOnClick(m_noButton, OnClick_noButton);
	}
#endregion

#region Public Methods
	public void Setup(string title, string text, string yesLabel, string noLabel, System.Action onYes, System.Action onNo, bool isDungeon) {
		m_title = title;
		m_text = text;
		m_yesLabel = yesLabel;
		m_noLabel = noLabel;
		m_onYes = onYes;
		m_onNo = onNo;
		m_isDungeon = isDungeon;
		Refresh();
		ShowPopup();
	}
#endregion

#region Protected Methods
	protected void Refresh() {
		// Each background is toggled only when assigned; a missing one is skipped.
		if(m_normalBg != null) m_normalBg.SetActive(!m_isDungeon);
		if(m_dungeonBg != null) m_dungeonBg.SetActive(m_isDungeon);
		SetLabelText(m_titleLabel, m_title);
		SetLabelText(m_textLabel, m_text);
		// A null or empty label leaves the prefab's button text unchanged.
		if(!string.IsNullOrEmpty(m_yesLabel)) {
			SetLabelText(m_yesButton.GetComponentInChildren<UILabel>(), m_yesLabel);
		}
		if(!string.IsNullOrEmpty(m_noLabel)) {
			SetLabelText(m_noButton.GetComponentInChildren<UILabel>(), m_noLabel);
		}
	}
#endregion
//========================================
#region On Click Event Methods
	protected void OnClick_yesButton(GameObject go) {
		if(m_onYes != null) {
			m_onYes();
			m_onYes = null;
		}
		// Clearing m_onNo keeps OnDestroy from running the no action after a yes.
		m_onNo = null;
		popupManager.DestroyPopup(gameObject);
	}
	
	protected void OnClick_noButton(GameObject go) {
		// The no action runs from OnDestroy when the object is destroyed, not here.
		popupManager.DestroyPopup(gameObject);
	}

	private void OnDestroy() {
		if(m_onNo != null) {
			m_onNo();
			m_onNo = null;
		}
	}
#endregion
//========================================
}
