/*
 * Frames a native web view inside a popup. Once the popup has opened, it measures where its top
 * and bottom markers fall on screen and passes these as insets, so the web view fills the space
 * between them. The close button destroys the popup, and destroying the popup closes the web view.
 */
using UnityEngine;

public class WebViewPopup : PopupObject {

	[SerializeField] private UILabel		m_titleLabel;
	[SerializeField] private UICheckbox		m_showOnceCheckbox;
	[SerializeField] private GameObject		m_closeButton;
	[SerializeField] private Transform		m_topMarker;
	[SerializeField] private Transform		m_bottomMarker;

	private void Awake()
	{
		AddOnClick(m_closeButton, OnClick_closeButton);
	}

	private void Start()
	{
		ShowPopup ();
	}

	private void OnOpened()
	{
		SetInsets ();
	}

	void SetInsets()
	{
		var	topPosition = uiManager.uiCamera.WorldToScreenPoint (m_topMarker.position);
		var	bottomPosition = uiManager.uiCamera.WorldToScreenPoint (m_bottomMarker.position);

		// Screen y grows upward, so the top inset is measured down from the screen height. On a
		// 1080-pixel screen, a marker at y 980 gives a top inset of 100.
		var	top = Screen.height - (int)topPosition.y;
		var	bottom = (int)bottomPosition.y;

		WebView.SetInsets (top, 0, bottom, 0);
	}

	private void OnDestroy()
	{
		WebView.CloseWebView ();
	}

	void OnClick_closeButton(GameObject go)
	{
		popupManager.DestroyPopup (gameObject, PopupManager.CloseEffect.None);
	}

	public void OpenUrl(string url)
	{
		WebView.OpenUrl (url);
	}
}
