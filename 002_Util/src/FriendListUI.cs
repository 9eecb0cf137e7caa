/*
 * Shows the player's friends as a two-column scrolling list, with controls to sort it, toggle an
 * edit mode and give friend points to all friends at once. Friends are copied from
 * dataManager.fDataMap into m_fDataList and sorted by the comparer that matches m_currSort. They
 * are then paired into row details that the scroll panel draws. The first ShowUI builds the panel,
 * and later refreshes only rebuild rows and redraw the current page. The sort choice is kept in
 * PlayerPrefs per user USN.
 */
using UnityEngine;
using System.Collections.Generic;

using Data;
using ClientEnum = Enum;
using Info;
using Msg.Friend;
using Util;
using System;

public class FriendListUI : BaseBehaviour
{
    [SerializeField]
    UILabel m_staminaStoneCntLabel;
    [SerializeField]
    UILabel m_fpCntLabel;
    [SerializeField]
    GameObject m_fpAllBtn;
    [SerializeField]
    UIPopupList m_sortBtn;
    [SerializeField]
    GameObject m_editBtn;
    [SerializeField]
    ScrollPanelControl m_friendListPanel;
    [SerializeField]
    GameObject m_friendListItemRowItem;

    /// <summary>
    /// Working copy of the friends; sorting happens here, not on the map.
    /// </summary>
    List<FriendData> m_fDataList = new List<FriendData>();
    List<ListPanelItemDetail> m_fRowList = new List<ListPanelItemDetail>();

    bool m_inited = false;
    bool m_initSort = false;
    string m_currSort;
    bool m_isEditMode;
    public bool isEditMode
    {
        get { return m_isEditMode; }
    }

    void Awake()
    {
        // The row template stays hidden; it is only handed to ShowPanel as the item rows are built
        // from.
        m_friendListItemRowItem.SetActive(false);
        m_isEditMode = false;

        AddOnClick(m_fpAllBtn, OnClickGiveFpAll);
        AddOnClick(m_editBtn, OnEditBtnClick);

        m_friendListPanel.SetParent(gameObject);
    }

    public void ShowUI()
    {
        // Only the first call reads the saved sort and builds the panel; later calls re-read
        // fDataMap and redraw at the current scroll position.
        if (m_inited == true) {
            RefreshList();
        } else {
            InitSort();
            InitFriendList();
            m_inited = true;
        }

        SetStaminaStoneCnt();
        SetFpCnt();
    }

    private void InitSort()
    {
        // The key includes the user's USN, so each account keeps its own choice; a missing or
        // empty value falls back to favourites and is saved at once.
        m_currSort = PlayerPrefs.GetString("FriendSort_" + dataManager.GetUSN().ToString());
        if (string.IsNullOrEmpty(m_currSort)) {
            m_currSort = "FRIEND_SORT_FAVORITE";
            PlayerPrefs.SetString("FriendSort_" + dataManager.GetUSN().ToString(), m_currSort);
        }

        m_sortBtn.selection = m_currSort;
        // The handler is attached after the selection is set; its first call is swallowed by the
        // m_initSort check in OnSelectionChange.
        m_sortBtn.onSelectionChange = OnSelectionChange;
    }

    private void OnClickGiveFpAll(GameObject go)
    {
        CommonYesNoPopup.Show(string.Empty, GetScript("FRIEND_GIVEFP_ALL_CONFIRM"), GetScript("FRIEND_GIVEFP_ALL_BTN"),
            () => { // OK
                var reqData = new Msg.Friend.ReqGiveFPAll();
                dataManager.Request(reqData, OnAnsGiveFpAll);
            },
            null);
    }

    private void OnAnsGiveFpAll(string serverFile, Msg.Friend.ReqGiveFPAll reqData, string answerData, string error)
    {
        var ansData = Msg.Friend.AnsGiveFPAll.Parse(answerData);
        // A positive msgCode means success; anything else shows the server's message.
        if (ansData.msgCode > 0)
        {
            DailyMissionUtil.UpdateDailyMission(ansData.dmDataMap);
            AchievementUtil.OnProcessAchieve(ansData.aDataMap);
            MailUtil.OnAddMailData(ansData.mDataMap);

            // giftusnstr is a comma-separated list of USNs. Entries that fail to parse or are not
            // in fDataMap are skipped, and each match is stamped and counted. For example,
            // "12,abc,40" where only 12 is a friend gives a count of 1.
            string[] usnList = ansData.giftusnstr.Split(',');
            int successCntFP = 0;
            foreach (string usnStr in usnList)            {
                int usn = 0;
                if (int.TryParse(usnStr, out usn) == true) {
                    if (dataManager.fDataMap.ContainsKey(usn) == true) {
                        dataManager.fDataMap[usn].fp_gift_time = TimeUtil.now;
                        successCntFP++;
                    }
                }
            }

            // The reply's point total replaces the local value rather than being added to it.
            dataManager.myUser.fp = ansData.c_fp;

            CommonOkPopup.Show(FormatScript("FRIEND_GIVEFP_ALL_RESULT", successCntFP.ToString(), ansData.d_fp.ToString()));
            RefreshUI();

        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansData.msgStr);
        }
    }

    private void OnEditBtnClick(GameObject go)
    {
        // Redraws the visible page without moving the scroll bar.
        m_isEditMode = !m_isEditMode;

        m_friendListPanel.RefreshCurrentPage(ScrollPanelControl.ScrollBarPosition.Stay);
    }

    public void SetStaminaStoneCnt()
    {
        // Remaining equals the daily cap minus what FriendUtil counts as given, so cap 20 with 5
        // given shows "15 / 20"; N0 adds group separators.
        int maxStaminaStoneCnt = infoManager.infoMoneyMap[9].today_friendgift_maxcnt;
        int remainStaminaStoneCnt = maxStaminaStoneCnt - FriendUtil.GetGiveStaminaStoneCnt();
        m_staminaStoneCntLabel.text = remainStaminaStoneCnt.ToString("N0") + " / " + maxStaminaStoneCnt.ToString("N0");
    }

    public void SetFpCnt()
    {
        // The cap is the friend count, so 8 friends with 3 given shows "5 / 8"; the give-all
        // button stays enabled only while remaining is above 0.
        int maxFpCnt = dataManager.fDataMap.Count;
        int remainFpCnt = maxFpCnt - FriendUtil.GetGiveFpCnt();
        m_fpCntLabel.text = remainFpCnt.ToString("N0") + " / " + maxFpCnt.ToString("N0");
        m_fpAllBtn.GetComponent<UIImageButton>().isEnabled = (remainFpCnt > 0);
    }

    private void InitFriendList()
    {
        m_fDataList.Clear();
        foreach (FriendData fd in dataManager.fDataMap.Values) {
            m_fDataList.Add(fd);
        }

        SortFriendList();
        MakeFriendListRow();

        m_friendListPanel.ShowPanel(m_friendListItemRowItem, m_fRowList, 5, new List<ListPanelItemDetail>(), 0, 0f,
            ScrollPanelControl.ScrollBarPosition.Top);
    }

    private void SortFriendList()
    {
        // An unrecognised key leaves the list in the map's enumeration order.
        if (m_currSort == "FRIEND_SORT_FAVORITE") {
            m_fDataList.Sort(CompFavorite);
        } else if (m_currSort == "FRIEND_SORT_ACCEPTTIME") {
            m_fDataList.Sort(CompAcceptTime);
        } else if (m_currSort == "FRIEND_SORT_LEVEL") {
            m_fDataList.Sort(CompLevel);
        } else if (m_currSort == "FRIEND_SORT_LOGINTIME") {
            m_fDataList.Sort(CompLoginTime);
        }
    }

    private int CompFavorite(FriendData x, FriendData y)
    {
        //Y, N
        int result;
        // Favourites map to -1 and others to 1, so favourites come first; ties fall back to accept
        // time.
        int xFavorite = (x.is_favorite == "Y" ? -1 : 1);
        int yFavorite = (y.is_favorite == "Y" ? -1 : 1);
        result = xFavorite.CompareTo(yFavorite);
        if (result == 0) {
            result = CompAcceptTime(x, y);
        }
        return result;
    }

    private int CompAcceptTime(FriendData x, FriendData y)
    {
        int result;
        // Ascending, so the earliest accepted friend comes first; this is the last tie-break for
        // every other comparer.
        result = x.create_time.CompareTo(y.create_time);
        return result;
    }

    private int CompLevel(FriendData x, FriendData y)
    {
        int result;
        // Arguments are swapped for descending order: for levels 30 and 12, 12.CompareTo(30) is
        // negative, so the level 30 friend comes first.
        result = y.ihsn_level.CompareTo(x.ihsn_level);
        if (result == 0) {
            result = CompAcceptTime(x, y);
        }
        return result;
    }

    private int CompLoginTime(FriendData x, FriendData y)
    {
        int result;
        result = y.last_login_time.CompareTo(x.last_login_time);
        if (result == 0) {
            result = CompAcceptTime(x, y);
        }
        return result;
    }
    
    private void MakeFriendListRow()
    {
        m_fRowList.Clear();

        FriendData fdLeft = null;

        int index = 0;
        // Even indices wait as the left cell and odd ones close a row, so five friends give rows
        // (0,1), (2,3) and (4, empty).
        foreach (FriendData fd in m_fDataList) {
            if (index % 2 == 0) {
                fdLeft = fd;
            } else {
                m_fRowList.Add(new FriendListItemRowDetail(fdLeft, fd, FriendListItem.FriendType.List));
                fdLeft = null;
            }
            index++;
        }

        if (fdLeft != null) {
            m_fRowList.Add(new FriendListItemRowDetail(fdLeft, null, FriendListItem.FriendType.List));
        }
    }

    private void OnSelectionChange(string item)
    {
        if (m_initSort == false) {
            m_initSort = true;
            return;
        }

        m_currSort = item;

        SortFriendList();
        MakeFriendListRow();

        // A new sort jumps to the top, unlike RefreshList, which keeps the position.
        m_friendListPanel.RefreshCurrentPage(m_fRowList, ScrollPanelControl.ScrollBarPosition.Top);

        PlayerPrefs.SetString("FriendSort_" + dataManager.GetUSN().ToString(), m_currSort);
    }

    private void RefreshList()
    {
        m_fDataList.Clear();
        foreach (FriendData fd in dataManager.fDataMap.Values) {
            m_fDataList.Add(fd);
        }

        SortFriendList();
        MakeFriendListRow();

        m_friendListPanel.RefreshCurrentPage(m_fRowList, ScrollPanelControl.ScrollBarPosition.Stay);
    }

    public void RefreshUI()
    {
        RefreshList();
        SetStaminaStoneCnt();
        SetFpCnt();
    }

    /// <summary>
    /// Swaps in current FriendData objects without re-sorting, so toggling a favourite does not
    /// reorder the rows. A listed friend who has left fDataMap keeps its old data.
    /// </summary>
    public void RefreshFavoriteData()
    {
        for (int i=0;i< m_fDataList.Count;i++) {
            if (dataManager.fDataMap[m_fDataList[i].f_usn] != null) {
                m_fDataList[i] = dataManager.fDataMap[m_fDataList[i].f_usn];
            }
        }

        MakeFriendListRow();

        m_friendListPanel.RefreshCurrentPage(m_fRowList, ScrollPanelControl.ScrollBarPosition.Stay);
    }
}
