using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The game's own settings and session: graphic quality, frame rate, language, the server settings
/// check (CDS), the game version check (GVS), the loading overlay, logout and the exit prompt.
/// </summary>
public class GameManager : ManagerBase<GameManager>
{
	const string LangCodeKey = "GameManager_LangCode";
	const string GQ_RE_Key = "GameManager_GQ_RE";
	const string GQ_EF_Key = "GameManager_GQ_EF";
	const string GQ_UI_Key = "GameManager_GQ_UI";
	const string MaxFPSKey = "GameManager_MaxFPS";
	const string AutoScreenModeKey = "GameManager_AutoScreenMode";

	/// <summary>
	/// Resource quality: Low loads the "_l" resources and the UI_l prefabs.
	/// </summary>
	public enum GQ_RE
	{
		Low,
		High,
	}

	/// <summary>
	/// Effect quality.
	/// </summary>
	public enum GQ_EF
	{
		Low,
		Mid,
		High,
	}

	/// <summary>
	/// UI effect quality; a change takes effect after the game restarts.
	/// </summary>
	public enum GQ_UI
	{
		Low,
		High,
	}

	/// <summary>
	/// Each value is the target frame rate.
	/// </summary>
	public enum MaxFPS
	{
		Low = 20,
		Middle = 30,
		High = 60,
	}

	/// <summary>
	/// Set in the inspector only (see CDS.MccMode).
	/// </summary>
	public CDS.MccMode mccMode = CDS.MccMode.Auto;
	public bool isDebugMode = false;
	public bool allowTempLogin = false;

	// 로그인 응답으로 설정된다.
	public bool useServerSelect = false;
	public bool useLogFile = false;

	/// <summary>
	/// While the card preview plays as the loading page, the loading overlay stays hidden.
	/// </summary>
	public static bool hideLoadingUI = false;

	public static string version
	{
		get { return Application.version; }
	}

	public static string revision
	{
		get { return typeof(GameManager).Assembly.GetName().Version.ToString(); }
	}

	static AppInfoBridge s_appInfoBridge = new AppInfoBridge();
	public static AppInfoBridge appInfoBridge
	{
		get { return s_appInfoBridge; }
	}

	public bool cdsChecked { get; private set; }
	public bool isCPI { get; private set; }

	private bool m_showCoupon = false;
	private string m_langCode = string.Empty;
	private GQ_RE m_gq_re = GQ_RE.High;
	private GQ_EF m_gq_ef = GQ_EF.High;
	private GQ_UI m_gq_ui = GQ_UI.High;
	private MaxFPS m_maxFPS = MaxFPS.Middle;
	private bool m_autoScreenMode = true;
	private CommonYesNoPopup m_closePopup;

	void Awake()
	{
		// The messages' error texts are looked up in the game's script.
		JsonClassUtil.GetScript = GetScript;

		m_langCode = PlayerPrefs.GetString(LangCodeKey, string.Empty);
		m_gq_re = (GQ_RE)PlayerPrefs.GetInt(GQ_RE_Key, (int)m_gq_re);
		m_gq_ef = (GQ_EF)PlayerPrefs.GetInt(GQ_EF_Key, (int)m_gq_ef);
		m_gq_ui = (GQ_UI)PlayerPrefs.GetInt(GQ_UI_Key, (int)m_gq_ui);
		m_maxFPS = (MaxFPS)PlayerPrefs.GetInt(MaxFPSKey, (int)m_maxFPS);
		m_autoScreenMode = PlayerPrefs.GetInt(AutoScreenModeKey, m_autoScreenMode ? 1 : 0) != 0;

		Application.targetFrameRate = (int)m_maxFPS;
	}

	void Start()
	{
		SetAutoScreenMode(m_autoScreenMode);
	}

	void Update()
	{
		// 뒤로가기(ESC) : 맨 앞의 팝업을 닫고, 팝업이 없으면 종료 확인.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (popupManager.GetPopupCount() > 0)
			{
				popupManager.DestroyPopupByShortcut();
			}
			else
			{
				ShowClosePopup();
			}
		}
	}

	//-------------------------------------------------------------------------
	// Quality
	//-------------------------------------------------------------------------

	public GQ_RE gq_re
	{
		get { return m_gq_re; }
		set
		{
			m_gq_re = value;
			PlayerPrefs.SetInt(GQ_RE_Key, (int)value);
		}
	}

	public GQ_EF gq_ef
	{
		get { return m_gq_ef; }
		set
		{
			m_gq_ef = value;
			PlayerPrefs.SetInt(GQ_EF_Key, (int)value);
		}
	}

	public GQ_UI gq_ui
	{
		get { return m_gq_ui; }
		set
		{
			m_gq_ui = value;
			PlayerPrefs.SetInt(GQ_UI_Key, (int)value);
		}
	}

	public MaxFPS maxFPS
	{
		get { return m_maxFPS; }
		set
		{
			m_maxFPS = value;
			PlayerPrefs.SetInt(MaxFPSKey, (int)value);
			Application.targetFrameRate = (int)value;
		}
	}

	/// <summary>
	/// On: the screen follows the device between the two landscape sides. Off: it stays on one.
	/// </summary>
	public bool autoScreenMode
	{
		get { return m_autoScreenMode; }
	}

	public void SetAutoScreenMode(bool autoScreenMode)
	{
		m_autoScreenMode = autoScreenMode;
		PlayerPrefs.SetInt(AutoScreenModeKey, autoScreenMode ? 1 : 0);
		Screen.orientation = autoScreenMode ? ScreenOrientation.AutoRotation : ScreenOrientation.LandscapeLeft;
	}

	//-------------------------------------------------------------------------
	// Language, server, account
	//-------------------------------------------------------------------------

	/// <summary>
	/// The language set by the server or the player. Before one is set, useDeviceLanguage gives the
	/// device's language and otherwise the result is empty.
	/// </summary>
	public string getLangCode(bool useDeviceLanguage)
	{
		if (string.IsNullOrEmpty(m_langCode) && useDeviceLanguage)
		{
			return CDS.GetLGE();
		}
		return m_langCode;
	}

	public void setLangCode(string langCode)
	{
		if (string.IsNullOrEmpty(langCode)) return;

		m_langCode = langCode;
		PlayerPrefs.SetString(LangCodeKey, langCode);
	}

	public void SetCPI(bool isCPI)
	{
		this.isCPI = isCPI;
	}

	public void SetShowCoupon(bool showCoupon)
	{
		m_showCoupon = showCoupon;
	}

	public bool showCoupon
	{
		get { return m_showCoupon; }
	}

	/// <summary>
	/// The zone (iszsn) whose domain is the game server in use, or 0 when none matches.
	/// </summary>
	public int server_iszsn
	{
		get
		{
			foreach (var zone in infoManager.infoServerZoneMap.Values)
			{
				if (zone.domain == dataManager.baseUrl)
				{
					return zone.iszsn;
				}
			}
			return 0;
		}
	}

	public string server_iszsn_str
	{
		get { return server_iszsn.ToString(); }
	}

	/// <summary>
	/// Ends the session: closes every popup, drops the user data and goes back to the title, where
	/// the intro loads the game data and asks for login again.
	/// </summary>
	public void Logout()
	{
		popupManager.DestroyAllPopup(true);
		dataManager.Clear();
		uiManager.OpenIntro();
	}

	/// <summary>
	/// Asks whether to quit the game. Only one prompt is open at a time.
	/// </summary>
	public void ShowClosePopup()
	{
		if (m_closePopup) return;

		m_closePopup = CommonYesNoPopup.Show(string.Empty, GetScript(Script.COMMON_CONFIRM_EXIT), GetScript(Script.COMMON_YES), GetScript(Script.COMMON_NO), Application.Quit, null);
		popupManager.SetPopupType(m_closePopup.gameObject, PopupManager.Popup.Etc_Exit);
	}

	//-------------------------------------------------------------------------
	// CDS : 국가별 서버 설정
	//-------------------------------------------------------------------------

	/// <summary>
	/// Asks the CDS which game server and content server serve this country and language, and uses
	/// them. onEnd gets true on failure.
	/// </summary>
	public void CheckCDS(Action<bool> onEnd)
	{
		StartCoroutine(CheckCDSCoroutine(onEnd));
	}

	IEnumerator CheckCDSCoroutine(Action<bool> onEnd)
	{
		if (!dataManager.useCDS)
		{
			Debug.Log("Pass CDS : " + dataManager.server);
			cdsChecked = true;
			onEnd(false);
			yield break;
		}

		var form = new WWWForm();
		form.AddField("mcc", CDS.GetMCC());
		form.AddField("language", CDS.GetLGE());

		RuntimeDebugger.Log("CheckCDS : " + dataManager.cdsUrl);
		LoadingStart();
		var www = new WWW(dataManager.cdsUrl, form);
		yield return www;
		LoadingEnd();

		var error = www.error;
		var text = string.IsNullOrEmpty(error) ? www.text : null;
		www.Dispose();

		if (!string.IsNullOrEmpty(error))
		{
			RuntimeDebugger.LogWarning("CDS : " + error);
			CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), error, null);
			onEnd(true);
			yield break;
		}

		CDS cds;
		try
		{
			cds = new CDS(text);
		}
		catch (Exception e)
		{
			RuntimeDebugger.LogWarning("CDS : " + e.Message);
			CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), e.Message, null);
			onEnd(true);
			yield break;
		}
		RuntimeDebugger.Log(cds.ToString());

		if (cds.isError)
		{
			CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), cds.result_msg, null);
			onEnd(true);
			yield break;
		}

		// Empty urls are ignored by the setters, so the servers in use stay.
		dataManager.baseUrl = cds.cloud_url;
		resourceManager.baseUrl = cds.cdn_url;
		if (string.IsNullOrEmpty(m_langCode))
		{
			setLangCode(cds.language);
		}

		cdsChecked = true;
		onEnd(false);
	}

	//-------------------------------------------------------------------------
	// GVS : 게임 버전 검사
	//-------------------------------------------------------------------------

	/// <summary>
	/// Reads the newest game version from the version server file (its first line). An older
	/// game is sent to the store. onEnd gets true on failure or when the game is too old.
	/// </summary>
	public void CheckGVS(Action<bool> onEnd)
	{
		StartCoroutine(CheckGVSCoroutine(onEnd));
	}

	IEnumerator CheckGVSCoroutine(Action<bool> onEnd)
	{
		var url = resourceManager.gvsUrl;
		if (string.IsNullOrEmpty(url))
		{
			Debug.Log("Pass GVS : no version server");
			onEnd(false);
			yield break;
		}

		RuntimeDebugger.Log("CheckGVS : " + url);
		LoadingStart();
		var www = new WWW(url);
		yield return www;
		LoadingEnd();

		var error = www.error;
		var text = string.IsNullOrEmpty(error) ? www.text : null;
		www.Dispose();

		if (!string.IsNullOrEmpty(error))
		{
			RuntimeDebugger.LogWarning("GVS : " + error);
			CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), "Version file is not exist!\nCheck version server!!!", null);
			onEnd(true);
			yield break;
		}

		var lines = text.Trim().Split('\n');
		var newest = lines[0].Trim();
		Version newestVersion;
		Version currentVersion;
		if (!Version.TryParse(newest, out newestVersion) || !Version.TryParse(version, out currentVersion))
		{
			RuntimeDebugger.LogWarning(string.Format("GVS : cannot compare version {0} with {1}", version, newest));
			CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), "Version file is wrong!\nCheck version server!!!", null);
			onEnd(true);
			yield break;
		}

		RuntimeDebugger.Log(string.Format("GVS : version {0}, newest {1}", currentVersion, newestVersion));
		if (currentVersion < newestVersion)
		{
			var storeUrl = (Application.platform == RuntimePlatform.IPhonePlayer) ? infoManager.ios_url : infoManager.android_url;
			CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), string.Format("Version {0} is released.\nPlease update the game.", newest), go => Application.OpenURL(storeUrl));
			onEnd(true);
			yield break;
		}

		onEnd(false);
	}

	//-------------------------------------------------------------------------
	// Loading
	//-------------------------------------------------------------------------

	/// <summary>
	/// Shows the loading overlay; each call needs a matching LoadingEnd.
	/// </summary>
	public static void LoadingStart()
	{
		if (hideLoadingUI) return;
		if (UIManager.instance == null || UIManager.instance.loadingUI == null) return;

		LoadingUI.ShowLoading();
	}

	public static void LoadingEnd()
	{
		if (UIManager.instance == null || UIManager.instance.loadingUI == null) return;

		LoadingUI.HideLoading();
	}

	//-------------------------------------------------------------------------
	// Log
	//-------------------------------------------------------------------------

	public static DateTime GetAppStartTime()
	{
		return DateTime.Now - TimeSpan.FromSeconds(Time.realtimeSinceStartup);
	}

	public static void LogMemory()
	{
		RuntimeDebugger.Log(string.Format("Memory : {0:N0} KB / {1:N0} KB", Profiler.GetTotalAllocatedMemory() >> 10, Profiler.GetTotalReservedMemory() >> 10));
	}

	public static void LogAppInfoBridge()
	{
		RuntimeDebugger.Log(string.Format("<b>AppInfo</b>\nversion : {0}\nrevision : {1}\ndevice model : {2}\nmobile country code : {3}\nlanguage : {4}",
			version, revision, appInfoBridge.getDeviceModel(), appInfoBridge.getMobileCountryCode(), appInfoBridge.getLanguage()));
	}

	/// <summary>
	/// Information of the device the game runs on.
	/// </summary>
	public class AppInfoBridge
	{
		public string getDeviceModel()
		{
			return SystemInfo.deviceModel;
		}

		/// <summary>
		/// The carrier's mobile country code, e.g. "450"; empty without a carrier.
		/// </summary>
		public string getMobileCountryCode()
		{
			if (Application.platform != RuntimePlatform.Android)
			{
				return string.Empty;
			}

			using (var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using (var activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			using (var telephony = activity.Call<AndroidJavaObject>("getSystemService", "phone"))
			{
				var networkOperator = telephony.Call<string>("getNetworkOperator");
				if (string.IsNullOrEmpty(networkOperator) || networkOperator.Length < 3)
				{
					return string.Empty;
				}
				return networkOperator.Substring(0, 3);
			}
		}

		/// <summary>
		/// The device's language code, e.g. "ms".
		/// </summary>
		public string getLanguage()
		{
			return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
		}
	}
}
