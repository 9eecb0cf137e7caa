/*
 * Friend battle tab of the PvP screen. Each time it is enabled it shows the friend count and asks
 * the server for friend battle data. The answer is copied into a local party map, sorted with the
 * chosen comparison, shown in a paged scroll list and passed to the parent PvPMainUI for its
 * badge. The sort choice is saved in PlayerPrefs and turned into a comparison delegate. Selecting
 * an item toggles the selection and enables the battle button only for a friend who can battle.
 * The button sends an enter request with the player's arena party, and the answer starts the
 * battle.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

public class PvPMainUIFriendTab : BaseBehaviour
{
	[SerializeField]
	ScrollPanelControl m_friendListPanel;

	[SerializeField]
	GameObject m_empty;

	[SerializeField]
	UILabel m_friendCountLabel;

	[SerializeField]
	UIPopupList m_sortPopupList;

	[SerializeField]
	GameObject m_friendInfo_canBattle;

	[SerializeField]
	UILabel m_friendInfoLabel1_canBattle;

	[SerializeField]
	UILabel m_friendInfoLabel2_canBattle;

	[SerializeField]
	GameObject m_friendInfo_alreadyBattle;

	[SerializeField]
	UILabel m_friendInfoLabel_alreadyBattle;

	[SerializeField]
	GameObject m_battleButton;

	PvPMainUI m_pvpMainUI;

	/// <summary>
	/// Reused across answers through CopyFrom. m_friendPartys is an array of its values that
	/// Refresh sorts in place.
	/// </summary>
	Data.Arena.ArenaPartyMap m_friendPartyMap = new Data.Arena.ArenaPartyMap();
	Data.Arena.ArenaParty[] m_friendPartys;
	/// <summary>
	/// Assigned only by OnSortingChange, which Awake calls when the sort popup list is present.
	/// </summary>
	Comparison<Data.Arena.ArenaParty> s_sortingFunc;

	Data.Arena.ArenaParty m_selectedAP;
	Data.FriendData m_selectedFriend;
	bool m_initFList;
	bool m_inited;

	/// <summary>
	/// The saved sort is the string form of a script key. When nothing is saved, it defaults to the
	/// favorite sort.
	/// </summary>
	const string SortingKey = "FriendBattleSorting";
	string sorting
	{
		get
		{
			return PlayerPrefs.GetString(SortingKey, global::Script.FB_SORT_LIKE.ToString());
		}
		set
		{
			PlayerPrefs.SetString(SortingKey, value);
		}
	}



	void Awake()
	{
		// This parent receives the badge update after each friend data answer.
		m_pvpMainUI = NGUITools.FindInParents<PvPMainUI>(gameObject);

		AddOnClick(m_battleButton, OnClick_battleButton);

		if (m_sortPopupList)
		{
			m_sortPopupList.selection = sorting;
			m_sortPopupList.onSelectionChange = OnSortingChange;
			// m_inited is still false at this point, so this only picks the comparison and does
			// not refresh.
			OnSortingChange(sorting);
		}

		m_friendListPanel.SetParent(this.gameObject);

		SetActive(m_friendInfo_canBattle, false);
		SetActive(m_friendInfo_alreadyBattle, false);

		SetButtonEnabled(m_battleButton, false);

		Battle.BattleManager.CleanupAll();
		m_inited = true;
	}



	void OnEnable()
	{
		// Shows current and maximum friends, for example "12/30", inside the person-unit script
		// text.
		SetLabelText(m_friendCountLabel, FormatScript(Script.COMMON_UNIT_PERSON, string.Format("{0}/{1}", dataManager.fDataMap.Count, dataManager.myUser.friend_maxcnt)));

		GetFriendBattleData();
	}

	/// <summary>
	/// Reloads battle data whatever the result flag says.
	/// </summary>
	void OnUpdateFriendList(bool ret)
	{
		GetFriendBattleData();
	}

	void GetFriendBattleData()
	{
		Msg.FriendBattle.ReqGetFriendBattleData req = new Msg.FriendBattle.ReqGetFriendBattleData();
		req.usn = dataManager.GetUSN();
		dataManager.Request(req, OnAns_GetFriendBattleData);
	}

	void OnAns_GetFriendBattleData(string serverFile, Msg.FriendBattle.ReqGetFriendBattleData requestData, string answerData, string error)
	{
		// A positive msgCode means success, and the map is overwritten and a new value array
		// taken. On failure an error popup shows and the earlier data stay, but Refresh and the
		// badge update still run with them.
		var ans = Msg.FriendBattle.AnsGetFriendBattleData.Parse(answerData);
		if (ans.msgCode > 0)
		{
			m_friendPartyMap.CopyFrom(ans.fpDataMap);
			m_friendPartys = m_friendPartyMap.ToValueArray();
		}
		else
		{
			CommonOkPopup.Show(GetScript(Script.COMMON_ERROR), ans.msgStr);
		}
		Refresh();
		m_pvpMainUI.UpdateFriendBattleBadge(m_friendPartyMap);
	}



	/// <summary>
	/// Does nothing until a successful answer has produced the array. Each party is wrapped as a
	/// list item, and the current selection is passed along. The first call builds the panel, and
	/// later calls only refresh the current page; both scroll to the top. The empty marker shows
	/// when no parties came back.
	/// </summary>
	public void Refresh()
	{
		if (m_friendPartys == null)
		{
			return;
		}

		Array.Sort(m_friendPartys, s_sortingFunc);

		List<ListPanelItemDetail> friendBattleItemDetails = new List<ListPanelItemDetail>();
		foreach (var ap in m_friendPartys)
		{
			friendBattleItemDetails.Add(new FriendBattleListItemDetail(ap));
		}

		List<ListPanelItemDetail> selectedItems = new List<ListPanelItemDetail>();
		if (m_selectedAP != null)
		{
			selectedItems.Add(new FriendBattleListItemDetail(m_selectedAP));
		}

		if (!m_initFList)
		{
			m_friendListPanel.ShowPanel(PrefabManager.Prefab.PvP_FriendBattleItem, friendBattleItemDetails, 5, selectedItems, scrollBarPosition: ScrollPanelControl.ScrollBarPosition.Top);
			m_initFList = true;
		}
		else
		{
			m_friendListPanel.RefreshCurrentPage(friendBattleItemDetails, ScrollPanelControl.ScrollBarPosition.Top);
		}

		var isEmpty = friendBattleItemDetails.Count <= 0;
		SetActive(m_empty, isEmpty);
	}

	/// <summary>
	/// Saves the choice and maps it to a comparison. An unknown string falls back to the favorite
	/// sort and overwrites the saved value.
	/// </summary>
	void OnSortingChange(string item)
	{
		sorting = item;
		if (item == global::Script.FB_SORT_LIKE.ToString())
		{
			s_sortingFunc = SortByLike;
		}
		else if (item == global::Script.FB_SORT_CAN_BATTLE.ToString())
		{
			s_sortingFunc = SortByCanBattle;
		}
		else if (item == global::Script.FB_SORT_REGISTER.ToString())
		{
			s_sortingFunc = SortByLastFriend;
		}
		else if (item == global::Script.FB_SORT_LEVEL.ToString())
		{
			s_sortingFunc = SortByLevel;
		}
		else if (item == global::Script.FB_SORT_LOGIN.ToString())
		{
			s_sortingFunc = SortByLastLogin;
		}
		else
		{
			s_sortingFunc = SortByLike;
			sorting = global::Script.FB_SORT_LIKE.ToString();
		}

		if (m_inited)
		{
			Refresh();
		}
	}

	/// <summary>
	/// Favorites ("Y") sort first. Ties fall through to last login, newest first. Both friends are
	/// looked up in fDataMap by usn.
	/// </summary>
	int SortByLike(Data.Arena.ArenaParty x, Data.Arena.ArenaParty y)
	{
		var xFriend = dataManager.fDataMap[x.usn];
		var yFriend = dataManager.fDataMap[y.usn];

		var xIsLike = xFriend.is_favorite == "Y";
		var yIsLike = yFriend.is_favorite == "Y";

		if (xIsLike == yIsLike)
		{
			return SortByLastLogin(x, y);
		}
		else
		{
			return xIsLike ? -1 : 1;
		}
	}

	/// <summary>
	/// Friends who can battle come first, then the favorite order. So a non-favorite who can battle
	/// ranks ahead of a favorite who cannot.
	/// </summary>
	int SortByCanBattle(Data.Arena.ArenaParty x, Data.Arena.ArenaParty y)
	{
		var xCanBattle = Util.FriendUtil.CanBattle(x.usn);
		var yCanBattle = Util.FriendUtil.CanBattle(y.usn);
		if (xCanBattle == yCanBattle)
		{
			return SortByLike(x, y);
		}
		else
		{
			return xCanBattle ? -1 : 1;
		}
	}

	int SortByLastFriend(Data.Arena.ArenaParty x, Data.Arena.ArenaParty y)
	{
		var xFriend = dataManager.fDataMap[x.usn];
		var yFriend = dataManager.fDataMap[y.usn];
		// Subtracting x from y puts the newest friendship first. With x created at 200 and y at
		// 100, the result is -100, so x sorts first.
		return Data.FriendData.Get_create_time(yFriend) - Data.FriendData.Get_create_time(xFriend);
	}

	/// <summary>
	/// Sums the four character levels of each party, highest total first. Totals of 40 for x and 55
	/// for y return 15, so y sorts first.
	/// </summary>
	int SortByLevel(Data.Arena.ArenaParty x, Data.Arena.ArenaParty y)
	{
		var xLv = x.uhsn_lv1 + x.uhsn_lv2 + x.uhsn_lv3 + x.uhsn_lv4;
		var yLv = y.uhsn_lv1 + y.uhsn_lv2 + y.uhsn_lv3 + y.uhsn_lv4;
		return yLv - xLv;

	}

	int SortByLastLogin(Data.Arena.ArenaParty x, Data.Arena.ArenaParty y)
	{
		var xFriend = dataManager.fDataMap[x.usn];
		var yFriend = dataManager.fDataMap[y.usn];
		// Same newest-first subtraction as the create-time sort, applied to last login time.
		return Data.FriendData.Get_last_login_time(yFriend) - Data.FriendData.Get_last_login_time(xFriend);
	}



	/// <summary>
	/// Clicking the selected item clears the selection, and any other click selects the clicked
	/// item. The page is repainted without moving the scroll.
	/// </summary>
	public void OnSelectItem(FriendBattleItem fbi)
	{
		if (m_selectedAP == null)
		{
			m_selectedAP = fbi.ap;
			m_selectedFriend = fbi.fData;
		}
		else if (m_selectedAP == fbi.ap)
		{
			m_selectedAP = null;
			m_selectedFriend = null;
		}
		else
		{
			m_selectedAP = fbi.ap;
			m_selectedFriend = fbi.fData;
		}

		List<ListPanelItemDetail> selectedItems = new List<ListPanelItemDetail>();
		if (m_selectedAP != null)
		{
			selectedItems.Add(new FriendBattleListItemDetail(m_selectedAP));
		}

		m_friendListPanel.SetSelectedItem(selectedItems);
		m_friendListPanel.RefreshCurrentPage(ScrollPanelControl.ScrollBarPosition.Stay);

		var canBattle = false;
		if (m_selectedFriend != null)
		{
			// Only the CanBattle state enables the battle button. AlreadyBattleToday shows its own
			// notice, and any other state hides both notices.
			var friendBattleState = Util.FriendUtil.CheckBattle(m_selectedFriend);
			canBattle = friendBattleState == Util.FriendUtil.FriendBattleState.CanBattle;

			if (friendBattleState == Util.FriendUtil.FriendBattleState.CanBattle)
			{
				SetLabelText(m_friendInfoLabel1_canBattle, FormatScript(Script.FRIEND_BATTLE_CAN_BATTLE1, m_selectedFriend.f_nick));
				// The base attack reward is doubled on Saturday by server time, so 10 is shown as
				// 20.
				SetLabelText(m_friendInfoLabel2_canBattle, FormatScript(Script.FRIEND_BATTLE_CAN_BATTLE2, (infoManager.infoGame.friendBattleAtkRewardFP * (Util.TimeUtil.GetServerNowDateTime().DayOfWeek == DayOfWeek.Saturday ? 2 : 1)).ToString()));
				SetActive(m_friendInfo_canBattle, true);

				SetActive(m_friendInfo_alreadyBattle, false);
			}
			else if (friendBattleState == Util.FriendUtil.FriendBattleState.AlreadyBattleToday)
			{
				SetLabelText(m_friendInfoLabel_alreadyBattle, FormatScript(global::Script.FRIEND_BATTLE_ALREADY_BATTLE, m_selectedFriend.f_nick));
				SetActive(m_friendInfo_canBattle, false);
				SetActive(m_friendInfo_alreadyBattle, true);
			}
			else
			{
				SetActive(m_friendInfo_canBattle, false);
				SetActive(m_friendInfo_alreadyBattle, false);
			}
		}
		else
		{
			SetActive(m_friendInfo_canBattle, false);
			SetActive(m_friendInfo_alreadyBattle, false);
		}


		SetButtonEnabled(m_battleButton, canBattle);
	}

	void OnClick_battleButton(GameObject go)
	{
		if (!m_selectedFriend)
		{
			return;
		}
		// The request is blocked only when all four party slots resolve to null, so a single
		// character is enough.
		var newbieChar1 = dataManager.myCharacterMap[dataManager.myArenaParty.uhsn1];
		var newbieChar2 = dataManager.myCharacterMap[dataManager.myArenaParty.uhsn2];
		var newbieChar3 = dataManager.myCharacterMap[dataManager.myArenaParty.uhsn3];
		var newbieChar4 = dataManager.myCharacterMap[dataManager.myArenaParty.uhsn4];
		if (newbieChar1 == null && newbieChar2 == null && newbieChar3 == null && newbieChar4 == null)
		{
			var message = GetScript(Script.PARTY_NONE);
			CommonOkPopup.Show(message);
			return;
		}

		var req = new Msg.FriendBattle.ReqEnterFriendBattle();
		req.enemy_usn = m_selectedFriend.f_usn;
		req.enemy_nick = m_selectedFriend.f_nick;
		req.uhsn1 = dataManager.myArenaParty.uhsn1;
		req.uhsn2 = dataManager.myArenaParty.uhsn2;
		req.uhsn3 = dataManager.myArenaParty.uhsn3;
		req.uhsn4 = dataManager.myArenaParty.uhsn4;
		dataManager.Request(req, OnAns_EnterFriendBattle);
	}

	void OnAns_EnterFriendBattle(string serverFile, Msg.FriendBattle.ReqEnterFriendBattle requestData, string answerData, string error)
	{
		var ans = Msg.FriendBattle.AnsEnterFriendBattle.Parse(answerData);
		if (ans.msgCode > 0)
		{
			// m_selectedFriend is read when the answer arrives, not when the request was sent.
			friendBattleManager.StartBattle(ans, m_selectedFriend.arena_iagsn);
		}
		else
		{
			// On failure the numeric code is shown with an empty title.
			CommonOkPopup.Show(string.Empty, ans.msgCode.ToString());
		}
	}
}
