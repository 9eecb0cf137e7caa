/*
 * Shows a message with one OK button and an optional close callback. The static Show overloads
 * default the title and callback and reach the full overload. That overload gets the popup from
 * popupManager and calls Setup, which stores the values, draws them and then shows the popup. Only
 * the OK button runs the callback, once, before destroying; destroying the popup another way does
 * not call it.
 */
using UnityEngine;

public class CommonOkPopup : PopupObject
{
	[SerializeField] private GameObject m_normalBg = null;
	[SerializeField] private GameObject m_dungeonBg = null;
	[SerializeField] private UILabel m_titleLabel = null;
	[SerializeField] private UILabel m_textLabel = null;
	[SerializeField] private GameObject m_okBtn = null;

	private bool m_isDungeon;
	private string m_title;
	private string m_text;
	private UIEventListener.VoidDelegate m_onClose;

#region Properties
	public string title {
		get { return m_title; }
		set { 
			m_title = value;
			// Setting title or text also redraws its label at once.
			SetLabelText(m_titleLabel, value);
		}
	}
	public string text {
		get { return m_text; }
		set {
			m_text = value;
			SetLabelText(m_textLabel, value);
		}
	}
#endregion

#region Methods
	public static CommonOkPopup Show() {
		return Show(string.Empty, string.Empty, null);
	}

	public static CommonOkPopup Show(string text) {
		return Show(string.Empty, text, null);
	}

	public static CommonOkPopup Show(string text, bool isDungeon) {
		return Show(string.Empty, text, null, isDungeon);
	}

	public static CommonOkPopup Show(string title, string text, UIEventListener.VoidDelegate onClose = null) {
		return Show(title, text, onClose, false);
	}

	public static CommonOkPopup Show(string title, string text, UIEventListener.VoidDelegate onClose, bool isDungeon) {
		GameObject go = popupManager.Show(PopupManager.Popup.Common_CommonOk);
		CommonOkPopup popup = go.GetComponent<CommonOkPopup>();
		
		popup.Setup(title, text, onClose, isDungeon);
		return popup;
	}

	public static CommonOkPopup ShowMsgCode(int msgCode, UIEventListener.VoidDelegate onClose) {
		string title = string.Empty; //코드 팝업의 타이틀은 항상 공백
		// The message code is inserted into the COMMON_ERROR_MSG script, and the title stays
		// empty.
		string text = FormatScript("COMMON_ERROR_MSG", msgCode);
		return Show(title, text, onClose);
	}
#endregion

#region MonoBehaviour Methods
	private void Awake() {
		AddOnClick(m_okBtn, OnClick_okButton);
	}
#endregion

#region Public Methods
	public void Setup(string title, string text, UIEventListener.VoidDelegate onClose, bool isDungeon) {
		m_title = title;
		m_text = text;
		m_onClose = onClose;
		m_isDungeon = isDungeon;
		Refresh();
		ShowPopup();
	}
#endregion

#region Protected Methods
	private void Refresh() {
		m_normalBg.SetActive(!m_isDungeon);
		m_dungeonBg.SetActive(m_isDungeon);
		// Assigns label text directly, unlike the property setters, which go through SetLabelText.
		m_titleLabel.text = m_title;
		m_textLabel.text = m_text;
	}
#endregion
//========================================
#region OnClick Method
	private void OnClick_okButton(GameObject go) {
		if (m_onClose != null) {
			m_onClose(gameObject);
			// Cleared so a second click cannot run it again.
			m_onClose = null;
		}
		popupManager.DestroyPopup(gameObject);
	}

	public void SetText(string text) {
		// Changes only the label; m_text, and so the text getter, keeps its earlier value.
		SetLabelText(m_textLabel, text);
	}

	public void FormatText(string key, params Object[] param) {
		// Formats the script key with param into the text label, again without updating m_text.
		FormatLabel(m_textLabel, key, param);
	}
#endregion
//========================================
}
