/*
 * Lets the user pick one of fourteen languages and, after confirmation, asks the server to switch.
 * Awake builds a code list whose order must match the m_langBtn and m_check arrays, wires the
 * buttons, ticks the check of the current language and queues the popup to open. A click maps the
 * button's index to a code. Untranslated languages get a coming-soon notice; others get a yes/no
 * prompt whose confirmation sends the request. On success the old language's files are deleted,
 * the new code is saved, the user is logged out and DestroyAllPopup is called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LanguageSelectPopup : PopupObject
{
	[SerializeField]
	private GameObject m_closeBtn;

	[SerializeField]
	private GameObject[] m_langBtn = new GameObject[14];

	[SerializeField]
	private GameObject[] m_check = new GameObject[14];

	private List<string> m_langCodeList = new List<string>();

	private string m_currLangCode = string.Empty;

	private void Awake()
	{
		PopupObject.AddOnClick(this.m_closeBtn, new UIEventListener.VoidDelegate(this.OnClickClose));
		this.m_langCodeList.Add("ko");
		this.m_langCodeList.Add("en");
		this.m_langCodeList.Add("cn");
		this.m_langCodeList.Add("tw");
		this.m_langCodeList.Add("ja");
		this.m_langCodeList.Add("es");
		this.m_langCodeList.Add("pt");
		this.m_langCodeList.Add("de");
		this.m_langCodeList.Add("fr");
		this.m_langCodeList.Add("ru");
		this.m_langCodeList.Add("vi");
		this.m_langCodeList.Add("ms");
		this.m_langCodeList.Add("th");
		this.m_langCodeList.Add("id");
		foreach (GameObject obj in this.m_langBtn)
		{
			PopupObject.AddOnClick(obj, new UIEventListener.VoidDelegate(this.OnClickLang));
		}
		this.m_currLangCode = BaseBehaviour.gameManager.getLangCode(true);
		foreach (GameObject obj2 in this.m_check)
		{
			// IndexOf returns -1 for a code not in the list, so in that case no check is shown.
			obj2.SetActive(Array.IndexOf<GameObject>(this.m_check, obj2) == this.m_langCodeList.IndexOf(this.m_currLangCode));
		}
		base.ShowPopup();
	}

	private void OnClickLang(GameObject go)
	{
		string langCode = this.m_langCodeList[Array.IndexOf<GameObject>(this.m_langBtn, go)];
		// Picking the language already in use does nothing.
		if (langCode == this.m_currLangCode)
		{
			return;
		}
		Info.InfoLanguageCat infoLanguageCat = BaseBehaviour.infoManager.infoLanguageCatMap[langCode];
		if (infoLanguageCat == null)
		{
			return;
		}
		if (infoLanguageCat.is_translate == "N")
		{
			CommonOkPopup.Show(BaseBehaviour.GetScript("COMMON_COMING_SOON"));
		}
		else
		{
			CommonYesNoPopup.Show(string.Empty, BaseBehaviour.GetScript("OPTION_CHANGE_LANG_" + langCode), delegate()
			{
				Msg.User.ReqChangeLanguage reqChangeLanguage = new Msg.User.ReqChangeLanguage();
				reqChangeLanguage.lang = langCode;
				BaseBehaviour.dataManager.Request<Msg.User.ReqChangeLanguage>(reqChangeLanguage, new NetworkManager<DataManager>.OnAnswer<Msg.User.ReqChangeLanguage>(delegate(string serverFile, Msg.User.ReqChangeLanguage requestData, string answerData, string error)
				{
					Msg.User.AnsChangeLanguage ansChangeLanguage = Msg.User.AnsChangeLanguage.Parse(answerData);
					if (ansChangeLanguage.msgCode > 0)
					{
						DownloadManager.DeleteImglangFiles();
						// This runs before setLangCode, while m_currLangCode still holds the old
						// code, so it is the old language's info directory that gets removed.
						FileManager.DeleteDlcFileDir(BaseBehaviour.infoManager.GetInfoPath(this.m_currLangCode));
						BaseBehaviour.gameManager.setLangCode(requestData.lang);
						BaseBehaviour.gameManager.Logout();
						popupManager.DestroyAllPopup(PopupManager.CloseEffect.None, true);
					}
					else
					{
						CommonOkPopup.Show(ansChangeLanguage.msgStr);
					}
				}));
			}, null);
		}
	}
}
