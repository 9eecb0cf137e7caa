// Stand-in for UniWebView's demo script UniWebDemo: the web view is not here, so the alert it would show in
// the page is written to the log.
using UnityEngine;

public class UniWebDemo : MonoBehaviour
{
	public void ShowAlertInWebview(float time, bool first)
	{
		Debug.Log("UniWebDemo alert: " + time + " seconds" + (first ? " (first hit)" : string.Empty));
	}
}
