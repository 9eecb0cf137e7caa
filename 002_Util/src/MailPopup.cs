using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Mailbox popup: one MailItem per mail of dataManager.myMail2Map, newest (highest msn) first. The
/// delete button switches every row between its receive and its delete button. MailUtil calls
/// UpdateMail when new mail arrives, and a MailItem calls UpdateDeleteMail once its mail is gone.
/// </summary>
public class MailPopup : PopupObject
{
	[SerializeField] GameObject m_closeBtn;
	[SerializeField] GameObject m_deleteModeBtn;
	[SerializeField] UIGrid m_grid;
	[SerializeField] GameObject m_emptyLabel;

	private bool m_deleteMode = false;
	private Dictionary<int, MailItem> m_itemMap = new Dictionary<int, MailItem>();

	void Awake()
	{
		AddOnClick(m_closeBtn, OnClickClose);
		AddOnClick(m_deleteModeBtn, OnClickDeleteMode);
		UpdateMail();
		ShowPopup();
	}

	/// <summary>
	/// Builds the list again from the mail held in dataManager.myMail2Map.
	/// </summary>
	public void UpdateMail()
	{
		DestroyAllChildren(m_grid.gameObject);
		m_itemMap.Clear();

		foreach (Data.Mail2 mail in dataManager.myMail2Map.Values.OrderByDescending(mail => mail.msn))
		{
			MailItem item = PrefabManager.LoadPrefab(m_grid.gameObject, PrefabManager.Prefab.Mail_MailItem).GetComponent<MailItem>();
			item.ShowUI(mail, gameObject);
			item.SetButton(m_deleteMode);
			m_itemMap[mail.msn] = item;
		}
		Refresh();
	}

	/// <summary>
	/// Takes the row of a mail that was received or deleted out of the list.
	/// </summary>
	public void UpdateDeleteMail(int msn)
	{
		MailItem item;
		if (m_itemMap.TryGetValue(msn, out item))
		{
			m_itemMap.Remove(msn);
			item.transform.parent = null;
			Destroy(item.gameObject);
		}
		Refresh();

		MainUI mainUI = uiManager.uiPanel.GetComponentInChildren<MainUI>();
		if (mainUI != null)
			mainUI.CheckMail();
	}

	private void Refresh()
	{
		m_grid.repositionNow = true;
		BaseBehaviour.SetActive(m_emptyLabel, m_itemMap.Count <= 0);
	}

	private void OnClickDeleteMode(GameObject go)
	{
		m_deleteMode = !m_deleteMode;
		foreach (MailItem item in m_itemMap.Values)
			item.SetButton(m_deleteMode);
	}
}
