/*
 * Startup screen that shows the revision, loads a scene chosen by button, and can open the runtime
 * log in a web view. Button i in m_buttons loads entry i of m_sceneNames. Start switches UIRoot to
 * fixed-size scaling on screens whose aspect ratio is below 1.5.
 */
using UnityEngine;
using System.Linq;
using System.IO;

public class MasterSceneGUI : BaseBehaviour
{
	[SerializeField] UILabel m_verLabel;

	[SerializeField] GameObject[] m_buttons = null;
	[SerializeField] GameObject m_showLogButton = null;
	[SerializeField] WebViewPopup m_webViewPopup = null;

	/// <summary>
	/// Buttons beyond the sixth get a null name from ElementAtOrDefault and do nothing.
	/// </summary>
	string[] m_sceneNames = new string[]
	{
		"real",
		"ralratia_qa",
		"ralratia_dev",
		"sandbox",
		"mango",
		"calderel",
	};
	
	private void Awake () 
	{
		// 버전 검사.
		SetLabelText(m_verLabel, GameManager.revision);
		
		// 버튼 메시지 연결.
		if(m_buttons != null)
		{
			foreach(GameObject go in m_buttons)
			{
				BaseBehaviour.AddOnClick(go, OnClick_serverButton);
			}		
		}

		BaseBehaviour.AddOnClick(m_showLogButton, OnClick_showLogButton);
	}

    private void Start()
    {
        // The ratio is always the long side over the short side, so it is at least 1 in either
        // orientation.
        var ratio = Screen.width > Screen.height ? (float)Screen.width / (float)Screen.height
                                                 : (float)Screen.height / (float)Screen.width;
        if (ratio < 1.5f)
        {
            var root = FindObjectOfType(typeof(UIRoot)) as UIRoot;
            if (root)
            {
                root.scalingStyle = UIRoot.Scaling.FixedSize;
                // For example, 1280x1024 gives a ratio of 1.25 and a manualHeight of 768.
                root.manualHeight = (int)(960 / ratio);
            }
        }
    }
	
	void OnClick_serverButton(GameObject go)
	{
		// Ignores objects that are not among the configured buttons.
		if(!m_buttons.Contains(go))
		{
			return;
		}
		
		int index = System.Array.IndexOf(m_buttons, go);
		
		string sceneName = m_sceneNames.ElementAtOrDefault(index);
		if(string.IsNullOrEmpty(sceneName))
		{
			return;
		}
		
		Application.LoadLevel(sceneName);
	}

	void OnClick_showLogButton(GameObject go)
	{
		// Builds a file URL from the absolute path of the log index, then opens and shows the web
		// view popup.
		string url = "file://" + Path.GetFullPath(RuntimeDebugger.GetLogIndexPath());
		m_webViewPopup.OpenUrl(url);
		SetActive(m_webViewPopup, true);
	}
}
