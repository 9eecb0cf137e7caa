// Stand-in for UniWebView's UniWebView component: a web view is a host program and is not rebuilt here, so no
// page is shown (Show and Dismiss have nothing to do); a load is answered on the next frame: loaded for a page in a
// file on this machine that is there (file://), failed for any other.
using UnityEngine;

public class UniWebView : MonoBehaviour
{
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
	public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
	public delegate bool WebViewShouldCloseDelegate(UniWebView webView);
	public delegate void EvalJavaScriptFinishedDelegate(UniWebView webView, string result);

	public event LoadCompleteDelegate OnLoadComplete;
	public event ReceivedMessageDelegate OnReceivedMessage;
	public event WebViewShouldCloseDelegate OnWebViewShouldClose;
	public event EvalJavaScriptFinishedDelegate OnEvalJavaScriptFinished;

	public string url;
	public UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets(0, 0, 0, 0);

	bool m_loading;

	public void Load()
	{
		m_loading = true;
	}

	// There is no page cache to clear.
	public void CleanCache()
	{
	}

	public void Show()
	{
	}

	public void Dismiss()
	{
	}

	void Update()
	{
		if (m_loading)
		{
			m_loading = false;
			if (OnLoadComplete != null)
			{
				bool found = url != null && url.StartsWith("file://") && System.IO.File.Exists(url.Substring(7));
				OnLoadComplete(this, found, found ? null : "no web view: " + url);
			}
		}
	}
}
