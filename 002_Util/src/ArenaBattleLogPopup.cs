/*
 * Shows the current season's arena battle logs in a scrollable grid of pooled ArenaBattleLogItem
 * rows. Awake fills the grid up to m_maxLogCount rows. It also stores the current time under
 * "LastArenaBattleTime" and clears the arena tab's log badge. OnEnable then requests the logs. The
 * answer replaces dataManager.myLogArenaBattleMap, Refresh binds the sorted logs to rows, and the
 * popup is shown.
 */
using Log;
using Msg.Arena;
using System;
using System.Linq;
using UnityEngine;

public class ArenaBattleLogPopup : PopupObject
{
	[SerializeField]
	private GameObject m_closeButton;
	[SerializeField]
	private UIDraggablePanel m_panel;
	[SerializeField]
	private UIGrid m_grid;
	[SerializeField]
	private ArenaBattleLogItem m_itemPrefab;
	[SerializeField]
	private UILabel m_emptyLabel;
	private bool m_inited;
	/// <summary>
	/// Sets both the number of pooled rows and the request's maxCount, so more logs than this can
	/// never be displayed.
	/// </summary>
	private int m_maxLogCount = 20;

	private void Awake()
	{
		if (this.m_inited)
		{
			return;
		}
		BaseBehaviour.AddOnClick(this.m_closeButton, new UIEventListener.VoidDelegate(this.OnClick_closeButton));
		int childCount = this.m_grid.transform.childCount;
		// Existing grid children count toward the limit: with one child already present, 19 copies
		// are made for a total of 20.
		for (int i = childCount; i < this.m_maxLogCount; i++)
		{
			GameObject gameObject = BaseBehaviour.InstantiatePrefab(this.m_grid.gameObject, this.m_itemPrefab.gameObject);
			BaseBehaviour.SetActive(gameObject, false);
		}
		// The template is hidden; any grid child that Refresh gives a log is activated again.
		BaseBehaviour.SetActive(this.m_itemPrefab, false);
		this.m_grid.repositionNow = true;
		this.m_inited = true;
		this.SetScrollBar();
		// Records when the log was last opened; the badge on the arena tab is switched off to
		// match.
		LocalCache.SetInt("LastArenaBattleTime", Util.TimeUtil.now);
		PvPMainUIArenaTab componentInChildren = uiManager.uiPanel.GetComponentInChildren<PvPMainUIArenaTab>();
		if (componentInChildren != null)
		{
			componentInChildren.ForceLogBadge(false);
		}
	}

	private void OnEnable()
	{
		if (!this.m_inited)
		{
			this.Awake();
		}
		this.GetLogArenaBattle();
	}

	public void Refresh()
	{
		// Keeps only logs whose enemy_usn is above 1000, newest ahsn first. The query is deferred,
		// so each ElementAtOrDefault and Count call below enumerates it again.
		IOrderedEnumerable<LogArenaBattle> orderedEnumerable = from logArenaBattle in dataManager.myLogArenaBattleMap.Values
		where logArenaBattle.enemy_usn > 1000
		orderby logArenaBattle.ahsn descending
		select logArenaBattle;
		int childCount = this.m_grid.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			Transform child = this.m_grid.transform.GetChild(i);
			ArenaBattleLogItem component = child.GetComponent<ArenaBattleLogItem>();
			// Returns null past the last log, so with 7 logs rows 7 to 19 are hidden.
			LogArenaBattle logArenaBattle2 = orderedEnumerable.ElementAtOrDefault(i);
			if (logArenaBattle2 != null)
			{
				component.Set(logArenaBattle2);
				BaseBehaviour.SetActive(child, true);
			}
			else
			{
				BaseBehaviour.SetActive(child, false);
			}
		}
		this.m_grid.repositionNow = true;
		// The empty label shows only when no log passes the filter.
		bool value = orderedEnumerable.Count<LogArenaBattle>() <= 0;
		BaseBehaviour.SetActive(this.m_emptyLabel, value);
		this.SetScrollBar();
	}

	private void OnClick_closeButton(GameObject go)
	{
		popupManager.DestroyPopup(base.gameObject);
	}

	private void GetLogArenaBattle()
	{
		Msg.Arena.ReqGetLogArenaBattle reqGetLogArenaBattle = new Msg.Arena.ReqGetLogArenaBattle();
		reqGetLogArenaBattle.season = Util.ArenaUtil.GetCurrentSeason();
		reqGetLogArenaBattle.maxCount = this.m_maxLogCount;
		dataManager.Request<Msg.Arena.ReqGetLogArenaBattle>(reqGetLogArenaBattle, new NetworkManager<DataManager>.OnAnswer<Msg.Arena.ReqGetLogArenaBattle>(this.OnAns_GetLogArenaBattle));
	}

	/// <summary>
	/// On success the cached map is replaced wholesale before the rows are bound; on failure the
	/// rows keep their last state. The popup is shown either way.
	/// </summary>
	private void OnAns_GetLogArenaBattle(string serverFile, Msg.Arena.ReqGetLogArenaBattle requestData, string answerData, string error)
	{
		Msg.Arena.AnsGetLogArenaBattle ansGetLogArenaBattle = Msg.Arena.AnsGetLogArenaBattle.Parse(answerData);
		if (ansGetLogArenaBattle.msgCode > 0)
		{
			dataManager.myLogArenaBattleMap.Clear();
			dataManager.myLogArenaBattleMap.CopyFrom(ansGetLogArenaBattle.logArenaBattleMap);
			this.Refresh();
		}
		this.ShowPopup();
	}

	/// <summary>
	/// Only refreshes the friend buttons of active item rows; the logs themselves are not re-bound.
	/// </summary>
	private void OnUpdateFriendList(bool updated)
	{
		if (!updated)
		{
			return;
		}
		int childCount = this.m_grid.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			Transform child = this.m_grid.transform.GetChild(i);
			ArenaBattleLogItem component = child.GetComponent<ArenaBattleLogItem>();
			if (!component)
			{
				continue;
			}
			if (!component.gameObject.activeInHierarchy)
			{
				continue;
			}
			component.RefreshRequestFriendButton();
		}
	}

	private void SetScrollBar()
	{
		int childCount = this.m_grid.transform.childCount;
		// Counts every child, hidden ones included. For example, 20 rows with a cellHeight of 100
		// need a clip height of 2000 before the scrollbar foreground is hidden.
		if (this.m_panel.GetComponent<UIPanel>().clipRange.w >= this.m_grid.cellHeight * (float)childCount)
		{
			this.m_panel.verticalScrollBar.foreground.enabled = false;
		}
		else
		{
			this.m_panel.verticalScrollBar.foreground.enabled = true;
		}
	}

	/// <summary>
	/// GetComponentsInChildren skips inactive objects by default, so hidden rows are not updated.
	/// </summary>
	public void OnRequestFriend(int usn, bool isRequest)
	{
		ArenaBattleLogItem[] componentsInChildren = this.m_grid.GetComponentsInChildren<ArenaBattleLogItem>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			ArenaBattleLogItem arenaBattleLogItem = componentsInChildren[i];
			if (arenaBattleLogItem.opUSN == usn)
			{
				arenaBattleLogItem.SetRequestBtn(isRequest);
			}
		}
	}
}
