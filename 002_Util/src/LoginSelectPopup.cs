/*
 * Login choice popup: the guest and temporary login buttons appear only when enabled, and each
 * choice opens the next login step and then destroys this popup.
 */
using UnityEngine;

public class LoginSelectPopup : PopupObject
{
	[SerializeField] private GameObject m_hiveBtn;
	[SerializeField] private GameObject m_guestLoginBtn;
	[SerializeField] private GameObject m_tempLoginBtn;

	void Awake()
	{
		AddOnClick(m_hiveBtn, OnClickHive);
		AddOnClick(m_guestLoginBtn, OnClickGuest);
		var isGuestLoginEnabled = CHPlugin.GetInstance().isGuestLoginEnabled();
		SetActive(m_guestLoginBtn, isGuestLoginEnabled);
		var isTempLoginEnabled = gameManager.allowTempLogin;
		SetActive(m_tempLoginBtn, isTempLoginEnabled);
		if (isTempLoginEnabled)
		{
			AddOnClick(m_tempLoginBtn, OnClickTempLogin);
		}

		ShowPopup();
	}

	void OnClickHive(GameObject go)
	{
		CHPlugin.GetInstance().Login();
		popupManager.DestroyPopup(this);
	}

	void OnClickGuest(GameObject go)
	{
		popupManager.Show(PopupManager.Popup.StartUp_GuestLogin);
		popupManager.DestroyPopup(this);
	}

	/// <summary>
	/// Stores StartUp_Login under the intro screen's key, so the next intro tap opens that popup
	/// directly while temporary login is allowed.
	/// </summary>
	void OnClickTempLogin(GameObject go)
	{
		var lastLoginPopup = PopupManager.Popup.StartUp_Login;
		popupManager.Show(lastLoginPopup);
		popupManager.DestroyPopup(this);
		PlayerPrefs.SetString(IntroUI.LastLoginPopup, lastLoginPopup.ToString());
	}

	/// <summary>
	/// The shortcut key shows the game's close popup instead of closing this popup.
	/// </summary>
	public override void CloseByShortcutKey()
	{
		gameManager.ShowClosePopup();
	}
}
