using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using Debug = UnityEngine.Debug;

public abstract class NetworkManager<MT> : ManagerBase<MT> where MT : NetworkManager<MT>
{
	public delegate void OnWWW(string serverFile, UnityEngine.WWW www);
	public delegate void OnProgress(string serverFile, float progress);

	public const float Timeout = 10f;
	public const int MaxConnection = 16;

	public bool encryption;

	int m_connectionCount = 0;
	int m_waitCount = 0;

	protected string m_baseUrl = string.Empty;
    protected string m_curVersion = "6934566101565770";
	public virtual string baseUrl
	{
		get { return m_baseUrl; }
		set
		{
			// Empty values and unchanged values are ignored, so only a real change is stored and
			// logged.
			if (string.IsNullOrEmpty(value))
				return;
			if (m_baseUrl == value)
				return;
			m_baseUrl = value;
			RuntimeDebugger.LogWarning(string.Format("[{0}] BaseUrl is changed : {1}", GetType(), m_baseUrl));
		}
	}

    public string curVersion
    {
        get { return m_curVersion; }
    }


	public abstract void Clear();


	public delegate void OnAnswer(string requestName, string answerData, string error);
	public delegate void OnAnswer<T>(string serverFile, T requestData, string answerData, string error) where T : IJsonClass;
	public void GetWWW(string serverFile, OnWWW onGet, OnProgress onProgress)
	{
		StartCoroutine(GetWWWCoroutine(serverFile, onGet, onProgress));
	}
	IEnumerator GetWWWCoroutine(string serverFile, OnWWW onGet, OnProgress onProgress)
	{
		// 커넥션 개수를 초과하면 대기
		if (m_connectionCount > MaxConnection)
		{
			// 대기중인 목록에 추가
			m_waitCount++;
			// The loop runs index + 1 frames, so the third waiter (m_waitCount 3) waits 4 frames
			// before it checks the connection count.
			var index = m_waitCount;
			while (index >= 0)
			{
				yield return ConstWaitForEndOfFrame;
				index--;
			}

			// 커넥션이 가능할때까지 대기
			while (m_connectionCount > MaxConnection)
			{
				yield return ConstWaitForEndOfFrame;
			}

			m_waitCount--;
		}


		// Replacing backslashes keeps the URL valid on platforms where Path.Combine inserts them.
		var url = Path.Combine(baseUrl, serverFile).Replace("\\", "/");
		RuntimeDebugger.Log("Start GetWWW : " + url);

		GameManager.LoadingStart();
		m_connectionCount++;

		var www = new UnityEngine.WWW(url);
		if (onProgress != null)
		{
			var progress = 0f;
			while (!www.isDone)
			{
				// Progress is polled at each fixed-update wait and reported only when it changes.
				if (progress != www.progress)
				{
					progress = www.progress;
					onProgress(serverFile, progress);
				}
				yield return ConstWaitForFixedUpdate;
			}
		}
		else
		{
			// www 가 다 다운되면 돌아옵니다.
			yield return www;
		}
		// www 가 다 다운된 시점입니다.
		m_connectionCount--;

		GameManager.LoadingEnd();
		RuntimeDebugger.Log("Done GetWWW : " + url);

		if (!string.IsNullOrEmpty(www.error))
		{
			RuntimeDebugger.LogWarning(string.Format("<b>{0}</b>\n{1}", url, www.error));
		}
		if (onGet != null)
		{
			onGet(serverFile, www);
		}

		// The WWW is disposed after onGet returns, so a callback must not keep it for later use.
		www.Dispose();
	}

	public void GetLocalWWW(string filename, OnWWW onGet, Action<string> onFail)
	{
		StartCoroutine(GetLocalWWWCoroutine(filename, onGet, onFail));
	}
	IEnumerator GetLocalWWWCoroutine(string filename, OnWWW onGet, Action<string> onFail)
	{
		// When the file is missing, onFail is called without starting a request.
		if (FileManager.ExistsFile(filename))
		{
			var localpath = "file://" + Path.Combine(FileManager.DlcDir, filename).Replace('\\', '/');
			var www = new UnityEngine.WWW(localpath);
			yield return www;

			if (string.IsNullOrEmpty(www.error))
			{
				if (onGet != null)
					onGet(filename, www);
			}
			else
			{
				// Unlike GetWWW, a failed load goes only to onFail and never reaches onGet.
				if (onFail != null)
					onFail(filename);

				RuntimeDebugger.LogWarning(www.error);
			}

			www.Dispose();
		}
		else if (onFail != null)
		{
			onFail(filename);
		}
	}
}
