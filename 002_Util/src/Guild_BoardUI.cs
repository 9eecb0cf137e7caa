/*
 * Shows one page of the guild board and handles writing, deleting, refreshing and paging.
 * GuildUtil.GetGuildBoardList is given ShowBoardList as its callback. ShowBoardList then reads
 * dataManager.myGuildPostMap and GuildUtil.m_totalItemCnt and rebuilds the grid with newest posts
 * first. m_guildPostList and m_guildPostItemMap mirror the shown page, so a delete removes one
 * item locally without a refetch. Pages are 1-based in m_currPage and 0-based in PageBtnBundle.
 */
using Data;
using Msg.Guild;
using System;
using System.Collections.Generic;
using UnityEngine;
using Util;

public class Guild_BoardUI : BaseBehaviour
{
	/// <summary>
	/// Posts per page, passed to PageBtnBundle.
	/// </summary>
	private const int ITEM_PER_PAGE = 12;

	[SerializeField]
	private UnityEngine.GameObject m_writeBtn;

	[SerializeField]
	private UnityEngine.GameObject m_refreshBtn;

	[SerializeField]
	private UIGrid m_boardGrid;

	[SerializeField]
	private UnityEngine.GameObject m_noPostLabel;

	[SerializeField]
	private UIScrollBar m_scrollBar;

	private PageBtnBundle m_PageBtnBundle;

	private bool m_inited;

	private List<GuildPost> m_guildPostList = new List<GuildPost>();

	/// <summary>
	/// Maps a post's gbsn to its grid item so a single post can be destroyed after deletion.
	/// </summary>
	private Dictionary<int, UnityEngine.GameObject> m_guildPostItemMap = new Dictionary<int, UnityEngine.GameObject>();

	/// <summary>
	/// 1-based page number. PageBtnBundle receives m_currPage - 1, so page 1 is index 0.
	/// </summary>
	private int m_currPage = 1;

	private void Awake()
	{
		AddOnClick(this.m_writeBtn, new UIEventListener.VoidDelegate(this.OnClickWrite));
		AddOnClick(this.m_refreshBtn, new UIEventListener.VoidDelegate(this.OnClickRefresh));
		// The page buttons are created once at a fixed position, with a total of 0 until the first
		// list arrives.
		if (this.m_PageBtnBundle == null)
		{
			this.m_PageBtnBundle = PrefabManager.LoadPrefab(base.gameObject, PrefabManager.Prefab.Common_PageBtnBundle).GetComponent<PageBtnBundle>();
			this.m_PageBtnBundle.gameObject.name = "PageBtnBundle";
			this.m_PageBtnBundle.transform.localPosition = new Vector3(0f, -292f, -1f);
			this.m_PageBtnBundle.ShowUI(ITEM_PER_PAGE, 0, this.m_currPage - 1, 55f, base.gameObject, this.m_scrollBar);
		}
	}

	public void ShowUI(UnityEngine.GameObject parent)
	{
		GuildUtil.GetGuildBoardList(false, this.m_currPage, new Action(this.ShowBoardList));
	}

	private void OnClickRefresh(UnityEngine.GameObject go)
	{
		GuildUtil.GetGuildBoardList(true, this.m_currPage, new Action(this.ShowBoardList));
	}

	private void ShowBoardList()
	{
		BaseBehaviour.RemoveChildAll(this.m_boardGrid.gameObject);
		this.m_guildPostList.Clear();
		this.m_guildPostItemMap.Clear();
		this.m_scrollBar.scrollValue = 0f;
		// Page buttons are redrawn from the shared total before the items are rebuilt.
		this.m_PageBtnBundle.UpdateUI(GuildUtil.m_totalItemCnt, this.m_currPage - 1);
		foreach (GuildPost current in dataManager.myGuildPostMap.Values)
		{
			this.m_guildPostList.Add(current);
		}
		// Sorts by gbsn in descending order, so posts 27, 31 and 30 show as 31, 30, 27.
		this.m_guildPostList.Sort((GuildPost x, GuildPost y) => y.gbsn.CompareTo(x.gbsn));
		int num = 0;
		foreach (GuildPost current2 in this.m_guildPostList)
		{
			UnityEngine.GameObject gameObject = PrefabManager.LoadPrefab(this.m_boardGrid.gameObject, PrefabManager.Prefab.Guild_GuildBoardItem);
			gameObject.GetComponent<GuildBoardItem>().ShowUI(current2, base.gameObject);
			num++;
			// Two-digit names "01" to "12" follow the sorted order within a page.
			gameObject.name = num.ToString("D2");
			// Dictionary.Add throws if two listed posts share a gbsn.
			this.m_guildPostItemMap.Add(current2.gbsn, gameObject);
		}
		this.m_boardGrid.repositionNow = true;
		this.m_noPostLabel.SetActive(dataManager.myGuildPostMap.Count <= 0);
	}

	private void OnClickWrite(UnityEngine.GameObject go)
	{
		UnityEngine.GameObject gameObject = popupManager.Show(PopupManager.Popup.Guild_GuildWritePost);
		gameObject.GetComponent<GuildWritePostPopup>().ShowUI(base.gameObject);
	}

	public void OnWritePost(string msg)
	{
		// Whitespace-only text is rejected, but the message is sent untrimmed.
		if (msg.Trim().Length == 0)
		{
			CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("GUILD_BOARD_ERROR_NO_MSG"), null);
			return;
		}
		ReqWriteBoardGuild reqData = new ReqWriteBoardGuild(msg, this.m_currPage);
		dataManager.Request<ReqWriteBoardGuild>(reqData, new NetworkManager<DataManager>.OnAnswer<ReqWriteBoardGuild>(this.OnWritePostAns));
	}

	private void OnWritePostAns(string serverFile, ReqWriteBoardGuild requestData, string answerData, string error)
	{
		AnsWriteBoardGuild ansWriteBoardGuild = AnsWriteBoardGuild.Parse(answerData);
		if (ansWriteBoardGuild.msgCode > 0)
		{
			// A successful write stores the answer's posts and total as page 1 and jumps there.
			GuildUtil.UpdateGuildBoard(ansWriteBoardGuild.gbDataMap, ansWriteBoardGuild.total_cnt, 1);
			this.m_currPage = 1;
			this.ShowBoardList();
			uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().SubmitSystemMessage(39, true, 2, new object[]
			{
				dataManager.myUser.usn.ToString(),
				dataManager.myUser.nick
			});
		}
		else if (ansWriteBoardGuild.msgCode == GuildUtil.MSGCODE_GUILD_NOTUSER)
		{
			GuildUtil.NoGuildError(ansWriteBoardGuild.msgStr);
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansWriteBoardGuild.msgStr, null);
		}
	}

	public void DeletePost(int postSN)
	{
		ReqDeleteBoardGuild reqData = new ReqDeleteBoardGuild(postSN);
		dataManager.Request<ReqDeleteBoardGuild>(reqData, new NetworkManager<DataManager>.OnAnswer<ReqDeleteBoardGuild>(this.OnDeletePostAns));
	}

	private void OnDeletePostAns(string serverFile, ReqDeleteBoardGuild requestData, string answerData, string error)
	{
		AnsDeleteBoardGuild ansDeleteBoardGuild = AnsDeleteBoardGuild.Parse(answerData);
		if (ansDeleteBoardGuild.msgCode > 0)
		{
			// Removes only this post locally and lowers the shared total, without refilling the
			// page. The indexers throw if the gbsn is no longer present.
			this.m_guildPostList.Remove(dataManager.myGuildPostMap[requestData.gbsn]);
			UnityEngine.Object.Destroy(this.m_guildPostItemMap[requestData.gbsn]);
			this.m_guildPostItemMap.Remove(requestData.gbsn);
			this.m_boardGrid.repositionNow = true;
			dataManager.myGuildPostMap.Remove(requestData.gbsn);
			GuildUtil.m_totalItemCnt--;
			this.m_PageBtnBundle.UpdateUI(GuildUtil.m_totalItemCnt, this.m_currPage - 1);
			this.m_noPostLabel.SetActive(dataManager.myGuildPostMap.Count <= 0);
			uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().SubmitSystemMessage(39, true, 2, new object[]
			{
				dataManager.myUser.usn.ToString(),
				dataManager.myUser.nick
			});
		}
		else if (ansDeleteBoardGuild.msgCode == GuildUtil.MSGCODE_GUILD_NOTUSER)
		{
			GuildUtil.NoGuildError(ansDeleteBoardGuild.msgStr);
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansDeleteBoardGuild.msgStr, null);
		}
	}

	private void OnPageBtnClick(int pageNum)
	{
		Debug.Log(pageNum.ToString());
		// Converts PageBtnBundle's 0-based index, so 0 becomes page 1, then forces a refetch.
		this.m_currPage = pageNum + 1;
		GuildUtil.GetGuildBoardList(true, this.m_currPage, new Action(this.ShowBoardList));
	}
}
