/*
 * Manages one shared UniWebView through static members. The uniWebView property creates it on
 * first use and hooks its events, OpenUrl loads a page, and a successful load shows it. A "close"
 * message or CloseWebView unhooks the handlers, dismisses and destroys the component and clears
 * the shared reference, so the next access builds a new one. Update, on any enabled instance of
 * this component, closes the view while a key or mouse button is held.
 */
using UnityEngine;

public class WebView : MonoBehaviour
{
	//--------------------------------------------------------------------
	//
	//--------------------------------------------------------------------
	static UniWebView s_uniWebView = null;
	static UniWebView uniWebView
	{
		get
		{
			// Unity's bool test also treats a destroyed component as missing, so a destroyed view
			// is rebuilt here.
			if (!s_uniWebView)
			{
				s_uniWebView = new GameObject("WebView", typeof(UniWebView)).GetComponent<UniWebView>();

				// Handlers are attached only when a view is created, so repeated access never
				// subscribes twice.
				s_uniWebView.OnLoadComplete += OnLoadComplete;
				s_uniWebView.OnReceivedMessage += OnReceivedMessage;
				s_uniWebView.OnWebViewShouldClose += OnWebViewShouldClose;
				s_uniWebView.OnEvalJavaScriptFinished += OnEvalJavaScriptFinished;
			}
			return s_uniWebView;
		}
	}

	//--------------------------------------------------------------------
	//
	//--------------------------------------------------------------------
	private static void OnLoadComplete(UniWebView webView, bool success, string errorMessage)
	{
		Debug.Log(string.Format("OnLoadComplete(success = {0}, errorMessage = {1}", success, errorMessage != null ? errorMessage.Trim() : "null"));
		if (success)
		{
			// A failed load does not show the view.
			webView.Show();
		}
	}

	//--------------------------------------------------------------------
	//
	//--------------------------------------------------------------------
	private static void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
	{
		Debug.Log("OnReceivedMessage [UniWebViewMessage]\n" + message.rawMessage);

		// Only the path is compared, so "close?x=1" also closes the view.
		if (string.Equals(message.path, "close"))
		{
			CloseWebView();
		}
	}

	//--------------------------------------------------------------------
	//
	//--------------------------------------------------------------------
	private static void OnEvalJavaScriptFinished(UniWebView webView, string result)
	{
		Debug.Log("OnEvalJavaScriptFinished : " + result);
	}

	//--------------------------------------------------------------------
	//
	//--------------------------------------------------------------------
	private static bool OnWebViewShouldClose(UniWebView webView)
	{
		Debug.Log("OnWebViewShouldClose");

		// Only the shared view is accepted; clearing the reference makes the next access create a
		// new one. Unlike CloseWebView, this path neither unsubscribes the handlers nor destroys
		// the component.
		if (webView == s_uniWebView)
		{
			s_uniWebView = null;
			return true;
		}

		return false;
	}

	//--------------------------------------------------------------------
	//
	//--------------------------------------------------------------------
	public static void CloseWebView()
	{
		// Does nothing when no view exists or it was already destroyed.
		if (!s_uniWebView) return;

		s_uniWebView.OnLoadComplete -= OnLoadComplete;
		s_uniWebView.OnReceivedMessage -= OnReceivedMessage;
		s_uniWebView.OnWebViewShouldClose -= OnWebViewShouldClose;
		s_uniWebView.OnEvalJavaScriptFinished -= OnEvalJavaScriptFinished;

		s_uniWebView.Dismiss();
		// This destroys the UniWebView component only; the GameObject named WebView is left in
		// place.
		Destroy(s_uniWebView);
		s_uniWebView = null;
	}

	//--------------------------------------------------------------------
	//
	//--------------------------------------------------------------------
	public static void OpenUrl(string url)
	{
		// The first property access creates the view if needed, and the cache is cleared before
		// every load.
		uniWebView.url = url;
		uniWebView.CleanCache();
		uniWebView.Load();
	}

	//--------------------------------------------------------------------
	//
	//--------------------------------------------------------------------
	public static void SetInsets(int top, int left, int bottom, int right)
	{
		var w = Screen.width;
		var h = Screen.height;

		// Vertical insets are clamped to 0 through the screen height and horizontal ones to 0
		// through the width; for example, on a 1080-wide screen, left 5000 becomes 1080 and top
		// -10 becomes 0.
		var insets = new UniWebViewEdgeInsets(
			Mathf.Clamp(top, 0, h),
			Mathf.Clamp(left, 0, w),
			Mathf.Clamp(bottom, 0, h),
			Mathf.Clamp(right, 0, w));

		// isRetina is false here, so this step is skipped; when taken, each shift halves a value,
		// so 101 becomes 50.
		if (isRetina)
		{
			insets.top >>= 1;
			insets.left >>= 1;
			insets.bottom >>= 1;
			insets.right >>= 1;
		}

		// Logs the final insets followed by the requested values in parentheses.
		Debug.Log(string.Format("WebView.SetInsets(top = {0}({4}), left = {1}({5}), bottom = {2}({6}), right = {3}({7}))", insets.top, insets.left, insets.bottom, insets.right, top, left, bottom, right));
		uniWebView.insets = insets;
	}

	//--------------------------------------------------------------------
	//
	//--------------------------------------------------------------------
	void Update()
	{
		// anyKey without anyKeyDown means a key held since an earlier frame, so a press closes the
		// view on the frame after it starts.
		if (s_uniWebView && Input.anyKey && !Input.anyKeyDown)
		{
			CloseWebView();
		}
	}

	//--------------------------------------------------------------------
	//
	//--------------------------------------------------------------------
	public static bool isRetina
	{
		get { return false; }
	}

}
