/*
 * Keeps a shared loading overlay up while any caller still holds a request, and shows a timeout
 * popup with a retry action. A static counter tracks the calls: after two ShowLoading calls the
 * overlay stays until the second HideLoading.
 */
using UnityEngine;

public class LoadingUI : BaseBehaviour {
	[SerializeField]
	private GameObject m_loadingObj;
	[SerializeField]
	private GameObject m_timeOutPopup;
	[SerializeField]
	private GameObject m_retryBtn;

	private System.Action m_onRetry;

	private static int m_nLoadingCnt = 0;

	private void Awake() {
		m_timeOutPopup.SetActive(false);
		AddOnClick(m_retryBtn, OnClickRetry);
	}

	public static void ShowLoading() {
		if (!uiManager.loadingUI.activeSelf) {
			uiManager.loadingUI.SetActive(true);
		}
		m_nLoadingCnt++;
	}

	/// <summary>
	/// When the overlay is already hidden, the count is reset to 0 instead of going negative.
	/// </summary>
	public static void HideLoading() {
		if (!uiManager.loadingUI.activeSelf) {
			m_nLoadingCnt = 0;
			return;
        }
		m_nLoadingCnt--;

		if (m_nLoadingCnt <= 0) {
			uiManager.loadingUI.SetActive(false);
		}
	}

	/// <summary>
	/// Swaps the spinner for the timeout popup; OnClickRetry runs OnRetry once, clears it and
	/// brings the spinner back.
	/// </summary>
	public static void ShowTimeOutPopup(System.Action OnRetry) {
		LoadingUI script = uiManager.loadingUI.GetComponent<LoadingUI>();
		script.m_onRetry = OnRetry;
		script.m_timeOutPopup.SetActive(true);
		script.m_loadingObj.SetActive(false);
	}

	private void OnClickRetry(GameObject go) {
		if (m_onRetry != null) {
			m_onRetry();
			m_onRetry = null;
		}
		m_timeOutPopup.SetActive(false);
		m_loadingObj.SetActive(true);
	}
}
