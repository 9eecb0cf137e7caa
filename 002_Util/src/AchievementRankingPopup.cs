/*
 * Shows an achievement-point ranking popup with a friends tab and an all-players tab. Awake wires
 * the close and tab buttons and opens the popup, and ShowUI starts on the friends tab. Each tab
 * asks the server for its data through dataManager.Request the first time it is opened, keeps the
 * result in its own map and then fills its scroll panel. A failed answer shows an error popup and
 * leaves the map null, so clicking the tab again sends a new request.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Data;
using Msg.Achievement;

public class AchievementRankingPopup : PopupObject
{

	[SerializeField] GameObject m_closeBtn;

	[SerializeField] GameObject m_friendTab;
	[SerializeField] GameObject m_allTab;
	[SerializeField] GameObject m_friendRankObj;
	[SerializeField] ScrollPanelControl m_friendRankPanel;
	[SerializeField] GameObject m_allRankObj;
	[SerializeField] GameObject m_myRank1;
	[SerializeField] GameObject m_myRank2;
	[SerializeField] GameObject m_myRank3;
	[SerializeField] UILabel m_myRankElseLabel;

	[SerializeField] UILabel m_myNickLabel;
	[SerializeField] UILabel m_myPointLabel;
	[SerializeField] ScrollPanelControl m_allRankPanel;
	[SerializeField] GameObject m_achievementRankingItem;

	/// <summary>
	/// Cached ranking data for the friends tab and the all tab. Null means no successful answer
	/// yet, and that is what makes the tab request data.
	/// </summary>
	private AchievementPointMap m_fAchievementPointMap;
	private AchievementPointMap m_aAchievementPointMap;

	private void Awake()
	{
		// The item is only a template that ShowPanel copies for each row, so the original is
		// hidden.
		m_achievementRankingItem.SetActive(false);

		AddOnClick(m_closeBtn, OnClickClose);

		AddOnClick(m_friendTab, OnClickFriendTab);
		AddOnClick(m_allTab, OnClickAllTab);

		m_friendRankPanel.SetParent(gameObject);
		ShowPopup();
	}

	public void ShowUI()
	{
		OnClickFriendTab(m_friendTab);
	}
	
	private void OnClickFriendTab(GameObject go)
	{
		m_friendRankObj.SetActive(true);
		m_allRankObj.SetActive(false);

		// Once the map is loaded, switching back to this tab only toggles visibility and does not
		// send another request.
		if (m_fAchievementPointMap == null)
			ReqFriendRankData();
	}
	private void ReqFriendRankData()
	{
		ReqGetFriendAchievementPoint req = new ReqGetFriendAchievementPoint();
		req.usn = dataManager.GetUSN();
		dataManager.Request(req, OnFriendPointData);
	}

	private void OnFriendPointData(string serverFile, ReqGetFriendAchievementPoint requestData, string answerData, string error)
	{
		AnsGetFriendAchievementPoint ans = new AnsGetFriendAchievementPoint();
		ans.Load(answerData);

		// A msgCode above zero counts as success. Any other value goes to the error popup.
		if (ans.msgCode > 0)
		{
			m_fAchievementPointMap = new AchievementPointMap();
			m_fAchievementPointMap.CopyFrom(ans.uarDataMap);
			ShowFriendRank();
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr, null);
		}
	}

	private void ShowFriendRank()
	{
		List<ListPanelItemDetail> itemDetails = new List<ListPanelItemDetail>();

		int rank = 0;

		// Friend ranks are worked out here by sorting on apt, highest first, and numbering from 1.
		// Players with equal points still get different ranks: apt 50, 80, 80 gives 1 and 2 to the
		// two 80s and 3 to the 50. The rank is written back into the cached objects.
		foreach (AchievementPoint data in m_fAchievementPointMap.Values.OrderBy(data => -data.apt))
		{
			data.rank = ++rank;
			itemDetails.Add(new AchieveRankListItemDetail(data));
		}

		m_friendRankPanel.ShowPanel(m_achievementRankingItem, itemDetails, 9, new List<ListPanelItemDetail>(), 0f, 0f, ScrollPanelControl.ScrollBarPosition.Top);
	}

	private void OnClickAllTab(GameObject go)
	{
		m_friendRankObj.SetActive(false);
		m_allRankObj.SetActive(true);

		if (m_aAchievementPointMap == null)
			ReqAllRankData();
	}

	private void ReqAllRankData()
	{
		ReqGetAchievementRanking req = new ReqGetAchievementRanking();
		req.usn = dataManager.GetUSN();
		dataManager.Request(req, OnRankData);
	}

	private void OnRankData(string serverFile, ReqGetAchievementRanking requestData, string answerData, string error)
	{
		AnsGetAchievementRanking ans = new AnsGetAchievementRanking();
		ans.Load(answerData);

		if (ans.msgCode > 0)
		{
			m_aAchievementPointMap = new AchievementPointMap();
			m_aAchievementPointMap.CopyFrom(ans.uarDataMap);
			SetMyRank(ans.rank);
			ShowAllRank();
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr, null);
		}
	}


	/// <summary>
	/// Ranks 1 to 3 show a medal object and clear the label. Ranks 4 to 1000 show the formatted
	/// number, for example 25 through COMMON_UNIT_RANK. Zero, negative ranks and ranks above 1000
	/// show COMMON_NORANK. The nickname and points come from the local user, not from the server
	/// answer.
	/// </summary>
	private void SetMyRank(int myRank)
	{
		// 1,2,3위
		m_myRank1.SetActive(myRank == 1);
		m_myRank2.SetActive(myRank == 2);
		m_myRank3.SetActive(myRank == 3);

		if (0 < myRank && myRank < 4)
		{
			m_myRankElseLabel.text = string.Empty;
		}
		else if (3 < myRank && myRank < 1001)
		{
			m_myRankElseLabel.text = FormatScript("COMMON_UNIT_RANK", myRank.ToString("N0"));
		}
		else
		{
			m_myRankElseLabel.text = GetScript("COMMON_NORANK");
		}

		m_myNickLabel.text = dataManager.myUser.nick;
		m_myPointLabel.text = dataManager.myUser.apt.ToString("N0");
	}

	

	private void ShowAllRank()
	{
		List<ListPanelItemDetail> itemDetails = new List<ListPanelItemDetail>();

		// Unlike the friends tab, this list keeps the rank sent by the server and only sorts on
		// it.
		foreach (AchievementPoint data in m_aAchievementPointMap.Values.OrderBy(data => data.rank))
		{
			itemDetails.Add(new AchieveRankListItemDetail(data));
		}

		m_allRankPanel.ShowPanel(m_achievementRankingItem, itemDetails, 8, new List<ListPanelItemDetail>(), 0f, 0f, ScrollPanelControl.ScrollBarPosition.Top);
	}

}
