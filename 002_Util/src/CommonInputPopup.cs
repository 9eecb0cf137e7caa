/*
 * Collects a line of text from the player with yes and no buttons. Show gets the popup from
 * popupManager and calls Setup. Setup stores the title, text, optional yes label and callbacks,
 * then shows and draws the popup. Both callbacks receive the popup's GameObject, so a handler can
 * read the typed text through the input property. Yes runs its callback and clears the no
 * callback; the no button and any other destruction run the no callback from OnDestroy.
 */
using UnityEngine;

public class CommonInputPopup : PopupObject {
	[SerializeField] private UILabel m_titleLabel = null;
	[SerializeField] private UILabel m_textLabel = null;
	[SerializeField] private UIInput m_input = null;
	[SerializeField] private GameObject m_yesButton = null;
	[SerializeField] private GameObject m_noButton = null;
	
	private string m_title;
	private string m_text;
	private string m_yesLabel;
	private UIEventListener.VoidDelegate m_onYes;
	private UIEventListener.VoidDelegate m_onNo;

#region Properties
	public string input {
		// Reads and writes the UIInput text directly, so it reflects what the player has typed.
		get { return m_input.text; }
		set { m_input.text = value; }
	}
#endregion

#region Methods

	public static CommonInputPopup Show(string title, string text, UIEventListener.VoidDelegate onYes, UIEventListener.VoidDelegate onNo) {
		GameObject go = popupManager.Show(PopupManager.Popup.Common_CommonInput);
		CommonInputPopup popup = go.GetComponent<CommonInputPopup>();
		
		popup.Setup(title, text, onYes, onNo);
		return popup;
	}

	public static CommonInputPopup Show(string title, string text, string yesLabel, UIEventListener.VoidDelegate onYes, UIEventListener.VoidDelegate onNo) {
		GameObject go = popupManager.Show(PopupManager.Popup.Common_CommonInput);
		CommonInputPopup popup = go.GetComponent<CommonInputPopup>();

		popup.Setup(title, text, yesLabel, onYes, onNo);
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
	public void Setup(string title, string text, UIEventListener.VoidDelegate onYes, UIEventListener.VoidDelegate onNo) {
		// A null yes label leaves the prefab's button text.
		Setup(title, text, null, onYes, onNo);
	}
	public void Setup(string title, string text, string yesLabel, UIEventListener.VoidDelegate onYes, UIEventListener.VoidDelegate onNo) {
		m_title = title;
		m_text = text;
		m_yesLabel = yesLabel;
		m_onYes = onYes;
		m_onNo = onNo;
		ShowPopup();

		Refresh();
	}
#endregion

#region Protected Methods
	protected void Refresh() {
		SetLabelText(m_titleLabel, m_title);
		SetLabelText(m_textLabel, m_text);
		// Only null is skipped; an empty string blanks the yes button's label.
		if (m_yesLabel != null) {
			m_yesButton.GetComponentInChildren<UILabel>().text = m_yesLabel;
		}
	}
#endregion
//========================================
#region On Click Event Methods
	protected void OnClick_yesButton(GameObject go) {
		if(m_onYes != null) {
			m_onYes(gameObject);
			m_onYes = null;
		}
		// Clearing m_onNo keeps OnDestroy from also calling the no callback after yes.
		m_onNo = null;
		popupManager.DestroyPopup(gameObject);
	}

	protected void OnClick_noButton(GameObject go) {
		popupManager.DestroyPopup(gameObject);
	}

	private void OnDestroy() {
		if (m_onNo != null) {
			// Passes the popup's own GameObject, the same as the yes callback.
			m_onNo(gameObject);
			m_onNo = null;
		}
	}
#endregion
//========================================
	public void SetMaxChar(int maxCharNum)
	{
		// Caps how many characters the player can type.
		m_input.maxChars = maxCharNum;
	}
}
