/*
 * Shows either recommended players or name-search results in a two-column scrolling list, with
 * m_isSearchMode choosing which list feeds the rows. Recommendations are copied from
 * FriendUtil.s_recommendList after FriendUtil.LoadRecommendFDataMap calls back. Search results
 * come from the server reply to a name query. The panel is built on the first recommendation load
 * and only redrawn after that. The recommend button clears the search and returns to
 * recommendation mode.
 */
using UnityEngine;
using System.Collections.Generic;

using Data;

using ClientEnum = Enum;
using Info;
using Msg.Friend;
using Util;

public class FriendSearchUI : BaseBehaviour
{
    [SerializeField]
    UILabel m_titleLabel;
    [SerializeField]
    UIInput m_searchInput;
    [SerializeField]
    GameObject m_searchBtn;
    [SerializeField]
    GameObject m_recommendBtn;
    [SerializeField]
    ScrollPanelControl m_searchListPanel;
    [SerializeField]
    GameObject m_friendListItemRowItem;

    bool m_inited = false;
    string m_searchVal = string.Empty;


    /// <summary>
    /// True while search results are shown; set by SearchFriend and cleared by OnClickRecommend.
    /// </summary>
    bool m_isSearchMode;

    // 추천 목록
    List<FriendData> m_recFDataList = new List<FriendData>();

    // 검색 결과
    private List<FriendData> m_fsDataList = new List<FriendData>();

    List<ListPanelItemDetail> m_fRowList = new List<ListPanelItemDetail>();

    void Awake()
    {
        m_friendListItemRowItem.SetActive(false);

        AddOnClick(m_searchBtn, OnClickSearch);
        AddOnClick(m_recommendBtn, OnClickRecommend);

        m_searchInput.onSubmit = SearchFriend;

        m_isSearchMode = false;

        m_searchListPanel.SetParent(gameObject);
    }

    public void ShowUI()
    {
        if (m_isSearchMode == false) {
            // The panel is created inside the load callback, so the first ShowUI draws nothing
            // until recommendations arrive.
            FriendUtil.LoadRecommendFDataMap(false, () => 
            {
                if (m_inited == true)
                {
                    RefreshList(true);
                }
                else
                {
                    InitSearchList();
                    m_inited = true;
                }
            });
        } else {
            RefreshList(true);
        }

        SetupLabel();
    }

    private void SetupLabel()
    {
        m_titleLabel.text = (m_isSearchMode == true) ? GetScript("FRIEND_SEARCH_TITLE_SEARCH") : GetScript("FRIEND_SEARCH_TITLE_RECOMMEND");
    }

    void OnClickSearch(GameObject go)
    {
        SearchFriend(m_searchInput.text);
    }

    void OnClickRecommend(GameObject go) 
    {
        // Clearing m_searchVal lets the previous term be searched again later.
        m_searchVal = string.Empty;
        m_searchInput.text = m_searchVal;
        m_isSearchMode = false;

        SetupLabel();

        FriendUtil.LoadRecommendFDataMap(true, () => 
        {
            RefreshList(true);
        });
    }

    void InitSearchList()
    {
        m_recFDataList.Clear();

        foreach (FriendData fd in FriendUtil.s_recommendList)
        {
            m_recFDataList.Add(fd);
        }

        MakeFriendListRow();

        m_searchListPanel.ShowPanel(m_friendListItemRowItem, m_fRowList, 5, new List<ListPanelItemDetail>(), 0, 0f,
            ScrollPanelControl.ScrollBarPosition.Top);
    }

    public void RefreshList(bool goTop)
    {
        // Search results are not re-read here; they change only when a search answer arrives.
        if (m_isSearchMode == false)
        {
            m_recFDataList.Clear();
            foreach (FriendData fd in FriendUtil.s_recommendList)
            {
                m_recFDataList.Add(fd);
            }
        }

        MakeFriendListRow();

        if (goTop == true)
        {
            m_searchListPanel.RefreshCurrentPage(m_fRowList, ScrollPanelControl.ScrollBarPosition.Top);
        }
        else
        {
            m_searchListPanel.RefreshCurrentPage(m_fRowList, ScrollPanelControl.ScrollBarPosition.Stay);
        }
    }

    private void MakeFriendListRow()
    {
        m_fRowList.Clear();

        FriendData fdLeft = null;

        int index = 0;

        // Same pairing as the friend list: seven entries give three full rows and one row with an
        // empty right cell.
        List<FriendData> viewList = (m_isSearchMode == true) ? m_fsDataList : m_recFDataList;
        foreach (FriendData fd in viewList)
        {
            if (index % 2 == 0)
            {
                fdLeft = fd;
            }
            else
            {
                m_fRowList.Add(new FriendListItemRowDetail(fdLeft, fd, FriendListItem.FriendType.Search));
                fdLeft = null;
            }
            index++;
        }

        if (fdLeft != null)
        {
            m_fRowList.Add(new FriendListItemRowDetail(fdLeft, null, FriendListItem.FriendType.Search));
        }
    }

    private void SearchFriend(string val)
    {
        val = val.Trim();

        // Empty text, or the term already searched, restores the input box to the last term and
        // sends nothing.
        if (string.IsNullOrEmpty(val) || m_searchVal == val)
        {
            m_searchInput.text = m_searchVal;
            return;
        }

        // 길이 제한 2자로 제한.
        if (val.Length < 2)
        {
            CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("FRIEND_SEARCH_WORD_MIN_COUNT"), null);
            m_searchInput.text = m_searchVal;
            return;
        }

        if (val == dataManager.myUser.nick)
        {
            CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("FRIEND_SEARCH_MYID_SEARCH"), null);
            m_searchInput.text = m_searchVal;
            return;
        }

        var reqData = new Msg.Friend.ReqSearchFriend(val);
        dataManager.Request(reqData, OnAnsSearchFriend);

        // Term and mode are recorded when the request is sent, not on the answer. After a failed
        // search the same text is therefore ignored until it changes or recommend is pressed.
        m_searchVal = val;
        m_isSearchMode = true;

        SetupLabel();
    }

    private void OnAnsSearchFriend(string serverFile, Msg.Friend.ReqSearchFriend requestData, string answerData, string error)
    {
        var ansData = Msg.Friend.AnsSearchFriend.Parse(answerData);
        if (ansData.msgCode > 0)
        {
            // Results replace the previous search entirely, in the order of the reply map's
            // values.
            m_fsDataList.Clear();
            m_fsDataList.AddRange(ansData.fDataMap.Values);

            if (ansData.fDataMap.Count > 10)
            {
                CommonOkPopup.Show(string.Format(GetScript("FRIEND_SEARCH_RESULT_MAX"), 10));
                m_fsDataList.RemoveAt(10);
            }

            RefreshList(true);
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansData.msgStr);
        }
    }
}
