/*
 * Popup for writing a guild board post. Awake wires the buttons, clears the input and shows the
 * popup, and ShowUI must then supply a parent carrying Guild_BoardUI. Confirm cleans the text and
 * passes it to that parent; cancel or a successful post destroys the popup.
 */
using System;
using UnityEngine;

//길드 게시판 글쓰기 팝업
public class GuildWritePostPopup : PopupObject
{
	[SerializeField]
	UIInput m_textInput;
	[SerializeField]
	private GameObject m_confirmBtn;
	[SerializeField]
	private GameObject m_cancelBtn;

	GameObject m_parent;

	void Awake()
	{
		AddOnClick(m_cancelBtn, OnClickCancel);
		AddOnClick(m_confirmBtn, OnClickConfirm);

		m_textInput.defaultText = string.Empty;
		m_textInput.text = string.Empty;

		ShowPopup ();
	}

	public void ShowUI(GameObject parent)
	{
		m_parent = parent;
	}

	void OnClickCancel(GameObject go)
	{
		popupManager.DestroyPopup (gameObject);
	}

	void OnClickConfirm(GameObject go)
	{
		//메시지가 없습니다.
		m_textInput.text = NGUITools.StripSymbols(m_textInput.text.Trim());
		if (m_textInput.text.Length == 0) {
			CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("GUILD_BOARD_ERROR_NO_MSG"), null);
			return;
		}

		m_parent.GetComponent<Guild_BoardUI>().OnWritePost(m_textInput.text);
		popupManager.DestroyPopup (gameObject);
	}
}
