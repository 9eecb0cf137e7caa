/*
 * Drives the intro screen's startup as a chain of callbacks. After a one-second delay it runs the
 * CDS and GVS checks, then loads info data and fetches the server resource list. It then downloads
 * each outdated package in turn, unpacks them and loads the language atlas before trying auto
 * login. Each step starts the next from its completion handler; a failure either stops the chain
 * or shows a popup whose close returns to the previous UI. The queues and package count below are
 * shared by the download and unpack steps and drive the label and both bars.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

public class IntroUI : BaseBehaviour
{
	private static Dictionary<string, int> are;
	[SerializeField] private UILabel m_enterLabel;
	[SerializeField] private UILabel m_versionLabel;
	[SerializeField] private UILabel m_infoLabel;
	[SerializeField] private UISlider m_lodingSlider1;
	[SerializeField] private UISlider m_lodingSlider2;
	[SerializeField] private GameObject m_cpiFreeCash;
	[SerializeField] private UILabel m_cpiFreeLabel;
	[SerializeField] private GameObject m_changeLangBtn;
	[SerializeField] private UITexture m_biTextImg;
	[SerializeField] private MeshRenderer m_biLightEffect;
	[SerializeField] private UITexture m_biBgTextImg;
	[SerializeField] private GameObject m_afterEffectObj;
	[SerializeField] private GameObject m_biEffect;
	/// <summary>
	/// Result of the auto login attempt; while true, taps on the screen are ignored by OnClick_ui.
	/// </summary>
	private bool m_autoLoginResult;
	/// <summary>
	/// Retry counts per package name, read only after a failed or wrong-sized download.
	/// </summary>
	private SafeDictionary<string, int> m_downloadFailCount = new SafeDictionary<string, int>();
	/// <summary>
	/// Package names still to download, filled by CheckResourceUpdate without duplicates; a failed
	/// download goes back to its end.
	/// </summary>
	private Queue<string> m_downloadPackageQueue = new Queue<string>();
	/// <summary>
	/// Local paths of saved packages waiting to be unpacked. Its count also gives the number of
	/// packages finished downloading, which the progress bars use.
	/// </summary>
	private Queue<string> m_unpackageQueue = new Queue<string>();
	private Queue<string> m_downloadUpdatedQueue = new Queue<string>();
	/// <summary>
	/// Number of packages queued at the start of the download phase, used as the total for both
	/// download and unpack progress.
	/// </summary>
	private int m_downloadPackageCount = 0;
	/// <summary>
	/// Player prefs key holding the name of the login popup last shown; LoginSelectPopup writes it
	/// too.
	/// </summary>
	public const string LastLoginPopup = "LastLoginPopup";
	/// <summary>
	/// Login popup opened by a tap; while it still exists, further taps open nothing.
	/// </summary>
	private GameObject m_loginPopup;

	/// <summary>
	/// Name of the loaded title text texture, kept so OnDestroy can unload the same images.
	/// </summary>
	private string m_biName = string.Empty;
	/// <summary>
	/// Hides the enter prompt, effects, CPI button, language button and both bars until the step of
	/// the sequence that needs them.
	/// </summary>
	private void Awake()
	{
		BaseBehaviour.SetActive(m_enterLabel, false);
		BaseBehaviour.SetActive(this.m_afterEffectObj, false);
		BaseBehaviour.SetActive(this.m_biEffect, false);
		string langCode = BaseBehaviour.gameManager.getLangCode(true);
		BaseBehaviour.SetLabelText_new(this.m_infoLabel, "INTRO_CHECKING_" + langCode);

		BaseBehaviour.SetActive(this.m_cpiFreeCash, false);
		BaseBehaviour.AddOnClick(this.m_cpiFreeCash, new UIEventListener.VoidDelegate(this.OnClickCPI));
		BaseBehaviour.AddOnClick(this.m_changeLangBtn, new UIEventListener.VoidDelegate(this.OnClickChangeLang));
		BaseBehaviour.SetActive(this.m_changeLangBtn, false);

		BaseBehaviour.SetActive(this.m_lodingSlider1, false);
		BaseBehaviour.SetActive(this.m_lodingSlider2, false);

		SetBiText(langCode);
	}

	private void Start()
	{
		BaseBehaviour.tutorialManager.currState = TutorialManager.State.None;
		BaseBehaviour.audioManager.PlayBGM(AudioManager.BGM_SOUND.bgm_main_intro);

		BaseBehaviour.uiManager.ShowUI();
	}

	private void OnClickChangeLang(GameObject go)
	{
		BaseBehaviour.popupManager.Show(PopupManager.Popup.Option_LanguageSelect);
	}

	/// <summary>
	/// Picks the title image for the language; any code outside the five listed falls back to
	/// English, so "de" loads img_txt_bi_en. The text's alpha texture also serves as the mask of
	/// the light effect.
	/// </summary>
	private void SetBiText(string langCode)
	{
		string langBiCode;
		switch (langCode)
		{
		case "en":
		case "ko":
		case "cn":
		case "tw":
		case "ja":
			langBiCode = langCode;
			break;

		default:
			langBiCode = "en";
			break;
		}

		m_biName = "img_txt_bi_" + langBiCode;
		Texture2D txtBi = BaseBehaviour.resourceManager.LoadImageFromResource("bi", m_biName, false);
		Texture2D txtBiAlpha = BaseBehaviour.resourceManager.LoadImageFromResource("bi", m_biName + "_alpha", false);
		Texture2D bi = BaseBehaviour.resourceManager.LoadImageFromResource("bi", "bg_bi");
		Texture2D biAlpha = BaseBehaviour.resourceManager.LoadImageFromResource("bi", "bg_bi_alpha");

		m_biTextImg.mainTexture = txtBi;
		m_biTextImg.alphaTexture = txtBiAlpha;
		m_biBgTextImg.mainTexture = bi;
		m_biBgTextImg.alphaTexture = biAlpha;
		m_biLightEffect.material.SetTexture("_Mask", txtBiAlpha);
	}

	/// <summary>
	/// Shows the app version and starts the startup chain one second later.
	/// </summary>
	private void OnOpened()
	{
		GameManager.LogAppInfoBridge();

		BaseBehaviour.SetLabelText(this.m_versionLabel, GameManager.version);
		SetTimeout(1f, CheckCDS);
	}

	/// <summary>
	/// Skips the CDS check when it was already done or MCC mode is NotUse, reporting success so the
	/// chain continues.
	/// </summary>
	private void CheckCDS()
	{
		if (!BaseBehaviour.gameManager.cdsChecked && BaseBehaviour.gameManager.mccMode != CDS.MccMode.NotUse)
		{
			BaseBehaviour.gameManager.CheckCDS(OnCheckCDS);
		}
		else
		{
			Debug.Log("Pass CDS");
			OnCheckCDS(false);
		}
	}

	/// <summary>
	/// A failed check ends the chain here; this class shows no popup for it.
	/// </summary>
	private void OnCheckCDS(bool fail)
	{
		if (fail)
			return;

		CheckGVS();
	}

	private void CheckGVS()
	{
		if (BaseBehaviour.resourceManager.useGVS)
		{
			BaseBehaviour.gameManager.CheckGVS(OnCheckGVS);
		}
		else
		{
			Debug.Log("Pass GVS");
			OnCheckGVS(false);
		}
	}

	/// <summary>
	/// GetInstance runs even when the check failed; only success continues to info loading.
	/// </summary>
	private void OnCheckGVS(bool fail)
	{
		CHPlugin.GetInstance();

		if (fail)
			return;

		MoveEmbededAssets();
	}

	private void MoveEmbededAssets()
	{
		this.LoadInfoData();
	}

	private void OnProgress_MoveEmbededAssets(string embededAsset, int i, int totalCount)
	{
		var langCode = BaseBehaviour.gameManager.getLangCode(true);
		BaseBehaviour.FormatLabel(m_infoLabel, "INTRO_MOVE_EMBEDED_" + langCode, i, totalCount);
		BaseBehaviour.SetSliderValue(this.m_lodingSlider1, (float)i, (float)totalCount);
	}

	private void OnEnd_MoveEmbededAssets()
	{
		this.LoadInfoData();
	}

	/// <summary>
	/// Shows only the first bar, which the two progress callbacks fill with checked or updated
	/// counts against the total.
	/// </summary>
	private void LoadInfoData()
	{
		BaseBehaviour.SetActive(this.m_lodingSlider1, true);
		BaseBehaviour.SetActive(this.m_lodingSlider2, false);
		BaseBehaviour.infoManager.LoadInfoData(this.OnEndGetAllInfoData, this.OnProcessCheckInfoVersion, this.OnProcessUpdateInfoVersion);
	}

	private void OnProcessCheckInfoVersion(int checkedCount, int totalCount)
	{
		var langCode = BaseBehaviour.gameManager.getLangCode(true);
		BaseBehaviour.FormatLabel(m_infoLabel, "INTRO_CHECKING_INFODATA_" + langCode, checkedCount, totalCount);
		BaseBehaviour.SetSliderValue(this.m_lodingSlider1, (float)checkedCount, (float)totalCount);
	}

	private void OnProcessUpdateInfoVersion(int checkedCount, int totalCount)
	{
		var langCode = BaseBehaviour.gameManager.getLangCode(true);
		BaseBehaviour.FormatLabel(m_infoLabel, "INTRO_UPDATING_INFODATA_" + langCode, checkedCount, totalCount);
		BaseBehaviour.SetSliderValue(this.m_lodingSlider1, (float)checkedCount, (float)totalCount);
	}

	/// <summary>
	/// Removes this screen's handlers from the info manager's events. On success the resource
	/// version check starts and the CPI button shows only for CPI users; on error a popup is shown
	/// and closing it returns to the previous UI.
	/// </summary>
	private void OnEndGetAllInfoData(string msg, string error)
	{
		BaseBehaviour.infoManager.onProgressCheckInfoVersion -= this.OnProcessCheckInfoVersion;
		BaseBehaviour.infoManager.onProgressUpdateInfoData -= this.OnProcessUpdateInfoVersion;
		BaseBehaviour.infoManager.onLoadInfoData -= this.OnEndGetAllInfoData;

		// The language button is offered only on the test server.
		if (BaseBehaviour.dataManager.isTestServer)
		{
			BaseBehaviour.SetActive(this.m_changeLangBtn, true);
		}

		if (string.IsNullOrEmpty(error))
		{
			this.GetResourceVersionInfo();
			BaseBehaviour.SetActive(m_cpiFreeCash, BaseBehaviour.gameManager.isCPI);
			var langCode = BaseBehaviour.gameManager.getLangCode(true);
			this.m_cpiFreeLabel.text = BaseBehaviour.GetScript("INTRO_CPI_FREE_" + langCode);
		}
		else
		{
			CommonOkPopup.Show(string.Empty, error, OnCloseErrorPopup);
		}
	}

	private void OnCloseErrorPopup(GameObject go)
	{
		BaseBehaviour.uiManager.OpenPrevUI();
	}

	private void GetResourceVersionInfo()
	{
		BaseBehaviour.resourceManager.GetWWW("version_android.info", OnGetResourceVersionInfo, null);
	}

	/// <summary>
	/// Parses the server list, reads the local one, then compares them. A failed version file
	/// request shows an error popup and the chain stops.
	/// </summary>
	private void OnGetResourceVersionInfo(string filename, WWW www)
	{
		if (string.IsNullOrEmpty(www.error))
		{
			string data = www.text;
			Debug.Log(filename);
			DownloadManager.LoadServerFileInfo(data);
			DownloadManager.LoadLocalFileInfo();
			this.CheckResourceUpdate();
		}
		else
		{
			CommonOkPopup.Show(BaseBehaviour.GetScript("COMMON_CONFIRM"), "Version file is not exist!\nCheck download server!!!", OnCloseErrorPopup);
		}
	}

	/// <summary>
	/// Builds the download queue by comparing each server entry with its local entry. A package
	/// entry is skipped when versions match; a single file is skipped only when it exists locally
	/// with the same version and measured size. Differing entries are further filtered by the
	/// sound, asset bundle and language image checks. Each remaining entry adds its package name
	/// once, so several changed files in one package cause one download.
	/// </summary>
	private void CheckResourceUpdate()
	{
		StringBuilder builder = new StringBuilder();
		this.m_downloadPackageQueue.Clear();
		Dictionary<string, DownloadManager.FileData>.ValueCollection values = DownloadManager.ServerFileDataMap.Values;
		foreach (DownloadManager.FileData current in values)
		{
			string serverPath = current.serverPath;
			string localPath = current.localPath;
			// The local map is indexed directly by the server entry's local path, so each server
			// entry needs a local counterpart.
			DownloadManager.FileData localFileData = DownloadManager.LocalFileDataMap[localPath];
			if (current.isPackage)
			{
				if (localFileData.version == current.version)
				{
					continue;
				}
				if (DownloadManager.IsSound(serverPath))
				{
					if (!DownloadManager.CheckSoundPackage(serverPath))
					{
						continue;
					}
				}
				else if (DownloadManager.IsAssetBundlePackage(serverPath))
				{
					if (!DownloadManager.CheckAssetBundle(serverPath))
					{
						continue;
					}
				}
				else if (DownloadManager.IsImgLang(serverPath) && !DownloadManager.IsValidImgLangPackage(serverPath))
				{
					continue;
				}
			}
			else
			{
				if (localFileData.isExist)
				{
					// Refreshes the recorded size from the file on disk before comparing, so a
					// file of the wrong size is downloaded again even when the version matches.
					localFileData.size = (uint) FileManager.GetFileSize(localPath);
					if (localFileData.version == current.version && localFileData.size == current.size)
					{
						continue;
					}
				}
				if (DownloadManager.IsSound(serverPath))
				{
					if (!DownloadManager.CheckSoundFile(serverPath))
					{
						continue;
					}
				}
				else if (DownloadManager.IsAssetBundleFile(serverPath))
				{
					if (!DownloadManager.CheckAssetBundle(serverPath))
					{
						continue;
					}
				}
				else if (DownloadManager.IsImgLang(serverPath) && !DownloadManager.IsValidImgLangFile(serverPath))
				{
					continue;
				}
			}
			string packageName = current.GetPackageName();
			if (!this.m_downloadPackageQueue.Contains(packageName))
			{
				this.m_downloadPackageQueue.Enqueue(packageName);
				// The log records why each package was queued: its version and size changes.
				builder.AppendFormat("<b>Enqueue {0} ({1})</b>", packageName, serverPath).AppendLine();
				if (localFileData.version != current.version)
				{
					builder.AppendFormat("Version {0} => {1}", localFileData.version, current.version).AppendLine();
				}
				if (localFileData.size != current.size)
				{
					builder.AppendFormat("Size {0} => {1}", localFileData.size, current.size).AppendLine();
				}
				builder.AppendLine();
			}
		}
		Debug.Log(builder.ToString());

		BaseBehaviour.SetActive(this.m_lodingSlider1, true);
		BaseBehaviour.SetActive(this.m_lodingSlider2, true);
		BaseBehaviour.SetSliderValue(this.m_lodingSlider1, 0f);
		BaseBehaviour.SetSliderValue(this.m_lodingSlider2, 0f);
		// Fixes the total now; retries re-enqueue names but leave it unchanged.
		this.m_downloadPackageCount = this.m_downloadPackageQueue.Count;
		this.DownloadPackageData();
	}

	/// <summary>
	/// Downloads one package per call; each success or retry calls back here, and an empty queue
	/// moves on to unpacking. The label shows saved + 1 of total, so with 1 saved of 4 it reads 2
	/// of 4.
	/// </summary>
	private void DownloadPackageData()
	{
		if (this.m_downloadPackageQueue.Count > 0)
		{
			string langCode = BaseBehaviour.gameManager.getLangCode(true);
			BaseBehaviour.FormatLabel(this.m_infoLabel, "INTRO_DOWNLOAD_PACKAGE_" + langCode, this.m_unpackageQueue.Count + 1, this.m_downloadPackageCount);
			BaseBehaviour.SetSliderValue(this.m_lodingSlider1, 0f);
            BaseBehaviour.SetSliderValue(this.m_lodingSlider2, (float)this.m_unpackageQueue.Count, (float)this.m_downloadPackageCount);
			BaseBehaviour.resourceManager.GetWWW(this.m_downloadPackageQueue.Dequeue(), this.OnDownloadPackageData, this.OnProgressDownloadPackageData);
		}
		else
		{
			this.Unpacking();
		}
	}

	/// <summary>
	/// The first bar shows the current file's progress; the second adds it to the count of saved
	/// packages, so with 1 of 4 saved and the current at 0.5 the overall value is 1.5 against 4.
	/// </summary>
	private void OnProgressDownloadPackageData(string filename, float progress)
	{
		BaseBehaviour.SetSliderValue(this.m_lodingSlider1, progress);
		BaseBehaviour.SetSliderValue(this.m_lodingSlider2, this.m_lodingSlider1.sliderValue + (float)this.m_unpackageQueue.Count, (float)this.m_downloadPackageCount);
	}

	/// <summary>
	/// Accepts a download only with no error and a byte count equal to the size listed on the
	/// server. The local map and version file are updated before the bytes are written, and the
	/// async write's completion queues the file for unpacking.
	/// </summary>
	private void OnDownloadPackageData(string filename, WWW www)
	{
		DownloadManager.FileData fileDataByServerPath = DownloadManager.ServerFileDataMapByServerPath[filename];
		if (string.IsNullOrEmpty(www.error) && www.size == (long)fileDataByServerPath.size)
		{
			DownloadManager.LocalFileDataMap[fileDataByServerPath.localPath] = fileDataByServerPath;
			DownloadManager.SaveVersionFile();
			var data = www.bytes;
			StartCoroutine(FileManager.SetFileBinaryAsync(fileDataByServerPath.localPath, data, OnSavePackageFile));
		}
		else
		{
			int num = this.m_downloadFailCount[filename];
			// Each package is retried at most three times. After that an error popup is shown
			// and the chain halts.
			if (num < 3)
			{
				this.m_downloadFailCount[filename] = ++num;
				this.m_downloadPackageQueue.Enqueue(filename);
				Debug.LogWarning(string.Format("Retry download package [{0}] ({1})", filename, num));
				this.DownloadPackageData();
			}
			else
			{
				CommonOkPopup.Show(BaseBehaviour.GetScript("COMMON_CONFIRM"), "Package download failed!\nCheck download server!!!", OnCloseErrorPopup);
			}
		}
	}

	/// <summary>
	/// Counts the saved package and starts the next download.
	/// </summary>
	private void OnSavePackageFile(string path)
	{
		this.m_unpackageQueue.Enqueue(path);
		this.DownloadPackageData();
	}

	/// <summary>
	/// Unpacks queued packages one after another; each coroutine calls back here when done, and an
	/// empty queue ends the download phase. num counts packages already unpacked: with 3 packages
	/// all still queued, num is 0 and the label reads 1 of 3.
	/// </summary>
	private void Unpacking()
	{
		int unpackageCount = this.m_unpackageQueue.Count;
		if (unpackageCount > 0)
		{
			int num = this.m_downloadPackageCount - unpackageCount;
			BaseBehaviour.SetSliderValue(this.m_lodingSlider1, 0f);
			BaseBehaviour.SetSliderValue(this.m_lodingSlider2, (float)num, (float)this.m_downloadPackageCount);
			string langCode = BaseBehaviour.gameManager.getLangCode(true);
			BaseBehaviour.FormatLabel(m_infoLabel, "INTRO_UNPACKING_" + langCode, num + 1, this.m_downloadPackageCount);
			base.StartCoroutine(this.UnpackingCoroutine(this.m_unpackageQueue.Dequeue()));
		}
		else
		{
			this.OnEndDownload();
		}
	}

	/// <summary>
	/// Extracts entries in a loop; UnpackData returns the next offset, and zero or less ends it. If
	/// the bytes can't be read the package is skipped, but the chain still continues.
	/// </summary>
	private IEnumerator UnpackingCoroutine(string package)
	{
		byte[] bytes = FileManager.GetFileBinary(package);
		if (bytes != null)
		{
			string filename = string.Empty;
			uint version = 0u;
			uint size = 0u;
			int idx = 0;
			// The files unpacked so far: the per-package bar shows count of countInPackage.
			int count = 0;
			int countInPackage = DownloadManager.GetCountInPackage(package);
			float sTime = Time.realtimeSinceStartup;

			while ((idx = DownloadManager.UnpackData(idx, package, bytes, ref filename, ref version, ref size)) > 0)
			{
				// The current package was already dequeued, hence the minus one: with 3 packages
				// and 2 still queued, 0 are finished.
				int unpackagedCount = this.m_downloadPackageCount - this.m_unpackageQueue.Count - 1;
				BaseBehaviour.SetSliderValue(this.m_lodingSlider1, (float)++count, (float)countInPackage);
				BaseBehaviour.SetSliderValue(this.m_lodingSlider2, this.m_lodingSlider1.sliderValue + (float)unpackagedCount, (float)this.m_downloadPackageCount);

				var time = Time.realtimeSinceStartup;
				var dTime = time - sTime;
				// Yields a frame after more than 30 ms of work so the bars keep redrawing during
				// large packages.
				if (dTime > 0.03f)
				{
					sTime = time;
					yield return BaseBehaviour.ConstWaitForEndOfFrame;
				}
			}
			// The package file is deleted and versions saved only after all its entries are
			// extracted.
			FileManager.DeleteDlcFile(package);
			DownloadManager.SaveVersionFile();
		}
		this.Unpacking();
		yield break;
	}

	/// <summary>
	/// Saves versions once more and loads the language atlas; its completion starts the login step
	/// whatever its success flag.
	/// </summary>
	private void OnEndDownload()
	{
		DownloadManager.SaveVersionFile();
		BaseBehaviour.resourceManager.SetAtlasImage(BaseBehaviour.uiManager.GetLangAtlas(), OnEndPreloadCardThumbnails);
	}

	private void OnEndPreloadCardThumbnails(string filename, bool bSuccess)
	{
		BaseBehaviour.SetActive(this.m_afterEffectObj, true);
		BaseBehaviour.SetActive(this.m_biEffect, true);
		// The effect's texture color is set one frame after the effect is activated.
		SetTimeoutFrame(1, () => m_biEffect.GetComponentInChildren<BaseTexture>().color = Color.white);
		AutoLogin();
	}

	/// <summary>
	/// Auto login is tried only when the social plugin is initialized. If it isn't tried or returns
	/// false, the screen shows the enter prompt and listens for a tap.
	/// </summary>
	private void AutoLogin()
	{
		BaseBehaviour.SetActive(this.m_lodingSlider1, false);
		BaseBehaviour.SetActive(this.m_lodingSlider2, false);
		this.m_autoLoginResult = (CHPlugin.GetInstance().isSocialInitialized && CHPlugin.GetInstance().AutoLogin());
		if (!this.m_autoLoginResult)
		{
			BaseBehaviour.SetLabelText(this.m_infoLabel, string.Empty);
			BaseBehaviour.SetLabelText_new(this.m_enterLabel, "DOWNLOAD_END");
			BaseBehaviour.SetActive(this.m_enterLabel, true);
			BaseBehaviour.AddOnClick(base.gameObject, new UIEventListener.VoidDelegate(this.OnClick_ui));
		}
	}

	/// <summary>
	/// Ignores taps after a successful auto login or while a login popup exists. Without temporary
	/// login, the login selection popup always opens; otherwise the popup named in player prefs
	/// opens, defaulting to login selection, and its name is stored again.
	/// </summary>
	private void OnClick_ui(GameObject go)
	{
		if (this.m_autoLoginResult)
		{
			return;
		}
		if (this.m_loginPopup)
		{
			return;
		}
		if (!CHPlugin.GetInstance().isSocialInitialized)
		{
			string msg = BaseBehaviour.GetScript("COMMON_ERROR_WAITHIVE");
			CommonOkPopup.Show(msg);
		}
		else
		{
			if(!BaseBehaviour.gameManager.allowTempLogin)
			{
				this.m_loginPopup = BaseBehaviour.popupManager.Show(PopupManager.Popup.StartUp_LoginSelect);
				return;
			}

			var lastLoignPopup = PopupManager.Popup.StartUp_LoginSelect;
			var lastPopupType = PlayerPrefs.GetString(LastLoginPopup, lastLoignPopup.ToString());
			var lastLoginPopup2 = (PopupManager.Popup) System.Enum.Parse(typeof(PopupManager.Popup), lastPopupType);
			// A parsed value outside the defined popups keeps the default.
			if (System.Enum.IsDefined(typeof(PopupManager.Popup), lastLoginPopup2))
			{
				lastLoignPopup = lastLoginPopup2;
			}
			this.m_loginPopup = BaseBehaviour.popupManager.Show(lastLoignPopup);
			PlayerPrefs.SetString(LastLoginPopup, lastLoignPopup.ToString());
		}
	}

	private void OnClickCPI(GameObject go)
	{
		CHPlugin.GetInstance().Promotion_Show("offerwall", false);
	}

	/// <summary>
	/// Unloads the four images loaded by SetBiText, using the same names.
	/// </summary>
	private void OnDestroy()
	{
		if (BaseBehaviour.resourceManager != null)
		{
			BaseBehaviour.resourceManager.UnloadImageFromPool(m_biName);
			BaseBehaviour.resourceManager.UnloadImageFromPool(m_biName + "_alpha");
			BaseBehaviour.resourceManager.UnloadImageFromPool("bg_bi");
			BaseBehaviour.resourceManager.UnloadImageFromPool("bg_bi_alpha");
		}
	}
}
