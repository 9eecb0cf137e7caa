/*
 * Confirmation popup shown before a guest login starts. Cancel reopens the login-select popup, OK
 * closes this popup and then starts the guest login, and the shortcut key opens the game's close
 * popup.
 */
using UnityEngine;

/// <summary>
/// 게스트 로그인 팝업 시작하기 전에
/// </summary>
public class GuestLoginPopup : PopupObject
{
	[SerializeField]
	GameObject m_cancelBtn;
	[SerializeField]
	GameObject m_okBtn;



	void Awake()
	{
		AddOnClick(m_cancelBtn, OnClickCancel);
		AddOnClick(m_okBtn, OnClickOk);
		ShowPopup();
	}

	void OnClickCancel(GameObject go)
	{
		popupManager.Show(PopupManager.Popup.StartUp_LoginSelect);
		popupManager.DestroyPopup(this);
	}

	void OnClickOk(GameObject go)
	{
		popupManager.DestroyPopup(this);
		CHPlugin.GetInstance().GuestLogin();
	}


	public override void CloseByShortcutKey()
	{
		gameManager.ShowClosePopup();
	}
}
