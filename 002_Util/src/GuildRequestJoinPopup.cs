/*
 * Collects an optional message for a guild join request and passes it to the opener, a
 * GuildSearchItem or GuildHomePopup, then closes. ShowUI must set the opener before Apply is
 * clicked.
 */
using UnityEngine;

public class GuildRequestJoinPopup : PopupObject
{
	[SerializeField] private UIInput m_msgInput;
	[SerializeField] private GameObject m_cancelBtn;
	[SerializeField] private GameObject m_applyBtn;

	private GameObject m_parent;

	private void Awake()
	{
		AddOnClick(m_cancelBtn, OnClickCancel);
		AddOnClick(m_applyBtn, OnClickApply);

		ShowPopup();
	}

	public void ShowUI(GameObject parent)
	{
		m_parent = parent;
	}


	private void OnClickCancel(GameObject go)
	{
		popupManager.DestroyPopup(gameObject);
	}


	private void OnClickApply(GameObject go)
	{
		// Text equal to the input's placeholder is sent as an empty message.
		var msg = (m_msgInput.label.text == m_msgInput.defaultText) ? string.Empty : m_msgInput.label.text;
		if (m_parent.GetComponent<GuildSearchItem>() != null) {
			m_parent.GetComponent<GuildSearchItem>().RequestJoinGuild(msg);
		}
		else if (m_parent.GetComponent<GuildHomePopup>() != null) {
			m_parent.GetComponent<GuildHomePopup>().RequestJoinGuild(msg);
		}
		popupManager.DestroyPopup(gameObject);
	}
}
