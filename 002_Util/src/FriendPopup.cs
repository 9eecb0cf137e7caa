/*
 * Hosts the friend screen, where three tab buttons switch between the list, accept and search
 * sub-views. The header shows friend count against capacity, plus badges for new friends and for
 * pending entries in fwDataMap. m_currTab records the active tab and routes refreshes to that
 * tab's own method. A timer compares daily reset times so the tab's data and counters refresh when
 * the day rolls over. Expanding capacity passes through a cost confirmation, a local cash check
 * and a server request. On destruction the main UI is asked to recheck its friend and daily gacha
 * indicators.
 */
using UnityEngine;
using System.Collections.Generic;

using Data;

using ClientEnum = Enum;
using Info;
using Msg.Friend;
using Util;
using System;

public class FriendPopup : PopupObject
{
    public enum Tab
    {
        None = 0,
        List,
        Accept,
        Search,
        Invite,
    }

    [SerializeField]
    GameObject m_closeBtn;

    [SerializeField]
    GameObject m_listTabBtn;
    [SerializeField]
    GameObject m_listBadge;
    [SerializeField]
    UILabel m_listBadgeLabel;
    [SerializeField]
    GameObject m_acceptTabBtn;
    [SerializeField]
    GameObject m_acceptBadge;
    [SerializeField]
    UILabel m_acceptBadgeLabel;
    [SerializeField]
    GameObject m_searchTabBtn;

    [SerializeField]
    FriendListUI m_listTab;
    [SerializeField]
    FriendAcceptUI m_acceptTab;
    [SerializeField]
    FriendSearchUI m_searchTab;

    [SerializeField]
    UILabel m_friendCntLabel;
    [SerializeField]
    GameObject m_expandBtn;

    /// <summary>
    /// Starts as None, so the first SetMode(Tab.List) in Awake is not skipped as a repeat.
    /// </summary>
    Tab m_currTab;
    int m_todayResetTime;

    void Awake()
    {
        AddOnClick(m_closeBtn, OnClickClose);

        AddOnClick(m_listTabBtn, OnClickTab);
        AddOnClick(m_acceptTabBtn, OnClickTab);
        AddOnClick(m_searchTabBtn, OnClickTab);
        AddOnClick(m_expandBtn, OnClickExpandFriend);

        SetMode(Tab.List);

        SetFriendCnt();
        ShowListBadge();
        ShowAcceptBadge();

        m_todayResetTime = TimeUtil.GetResetTime();
        // CheckDayChange is scheduled through SetTimer with a one-second interval.
        SetTimer(1f, false, CheckDayChange);

        ShowPopup();
    }

    private void CheckDayChange()
    {
        int resetTime = TimeUtil.GetResetTime();
        if (m_todayResetTime != resetTime)
        {
            RefreshList();

            if (m_currTab == Tab.List)
            {
                m_listTab.SetStaminaStoneCnt();
                m_listTab.SetFpCnt();
            }

            // Stored only after refreshing, so each change of reset time triggers one refresh.
            m_todayResetTime = resetTime;
        }
    }

    private void OnClickTab(GameObject go)
    {
        if (go == m_listTabBtn) {
            SetMode(Tab.List);
        }
        else if(go == m_acceptTabBtn) {
            SetMode(Tab.Accept);
        }
        else if(go == m_searchTabBtn) {
            SetMode(Tab.Search);
        }
    }

    private void SetMode(Tab tab)
    {
        // Clicking the tab already shown does nothing, keeping its data and scroll position.
        if (m_currTab == tab) {
            return;
        }

        // 목록 이동시 새로고침
        RefreshBadge();

        SetActive(m_listTab, tab == Tab.List);
        SetActive(m_acceptTab, tab == Tab.Accept);
        SetActive(m_searchTab, tab == Tab.Search);

        if (tab == Tab.List) {
            m_listTab.ShowUI();
        } else if (tab == Tab.Accept) {
            m_acceptTab.ShowUI();
        } else if (tab == Tab.Search) {
            m_searchTab.ShowUI();
        }

        m_currTab = tab;
    }

    private void OnClickExpandFriend(GameObject go)
    {
        // At the game-wide ceiling the purchase is refused before any cost is shown.
        if (dataManager.myUser.friend_maxcnt >= infoManager.infoGame.maxFriendCNT)
        {
            CommonOkPopup.Show(string.Empty, FormatScript("FRIEND_LIMIT", infoManager.infoGame.maxFriendCNT));
            return;
        }

        string title = GetScript("FRIEND_EXCEED_NUMBER0");
        // Shows current and resulting capacity, for example 30 and 35 when addFriendCNT is 5.
        string msg = FormatScript("FRIEND_EXCEED_NUMBER2",
            dataManager.myUser.friend_maxcnt.ToString(),
            (dataManager.myUser.friend_maxcnt + infoManager.infoGame.addFriendCNT).ToString(),
            infoManager.infoGame.maxFriendCNT);

        CommonChargePopup.Show(title, msg, 0, infoManager.infoGame.addFriendCash, GetScript("COMMON_EXPAND"), () => {
            // Cash is checked only after the player confirms; if it falls short, the shop is
            // offered and no request is sent.
            if (dataManager.myUser.cash < infoManager.infoGame.addFriendCash)
            {
                CommonYesNoPopup.Show(string.Empty, GetScript("COMMON_CASH_NOT_ENOUGH"), GetScript("COMMON_MOVETO"),
                    () => {
                        ShopMainPopup.Show(ClientEnum.ShopCategory.ChargeCash);
                    },
                    null);
                return;
            }

            var reqData = new Msg.Friend.ReqIncreaseFriend(dataManager.myUser.friend_maxcnt);
            dataManager.Request(reqData, OnIncreaseFriend);
        }, null);
    }

    private void OnIncreaseFriend(string serverFile, ReqIncreaseFriend requestData, string answerData, string error)
    {
        var ansData = AnsIncreaseFriend.Parse(answerData);
        if (ansData.msgCode > 0)
        {
            // Cash is updated only when the reply reports a positive amount spent.
            if (ansData.d_cash > 0)
            {
                UserUtil.updateCash(ansData.c_cash);
            }

            dataManager.myUser.friend_maxcnt = ansData.friend_maxcnt;
            uiManager.headerUI.Refresh();

            SetFriendCnt();
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansData.msgStr);
        }
    }

    public void SetFriendCnt()
    {
        m_friendCntLabel.text = dataManager.fDataMap.Count.ToString() + "/" + dataManager.myUser.friend_maxcnt.ToString();
    }

    void ShowListBadge()
    {
        int newCnt = FriendUtil.NewFriendCount();

        if (newCnt > 0) {
            m_listBadge.SetActive(true);
            m_listBadgeLabel.text = newCnt.ToString();
        } else {
            m_listBadge.SetActive(false);
        }
    }

    void ShowAcceptBadge()
    {
        if (dataManager.fwDataMap.Count > 0)
        {
            m_acceptBadge.SetActive(true);
            m_acceptBadgeLabel.text = dataManager.fwDataMap.Count.ToString();
        }
        else
        {
            m_acceptBadge.SetActive(false);
        }
    }

    public void RefreshList()
    {
        // Only the visible tab is refreshed, and the search tab keeps its scroll position; badges
        // are recomputed afterwards.
        if (m_currTab == Tab.List) {
            m_listTab.RefreshUI();
        } else if (m_currTab == Tab.Accept) {
            m_acceptTab.RefreshList();
        } else if (m_currTab == Tab.Search) {
            m_searchTab.RefreshList(false);
        }

        RefreshBadge();
    }

    public void RefreshBadge()
    {
        ShowListBadge();
        ShowAcceptBadge();
    }

    void OnDestroy()
    {
        // The checks run only when a MainUI is found under uiPanel.
        MainUI mainUI = uiManager.uiPanel.GetComponentInChildren<MainUI>();
        if (mainUI)
        {
            mainUI.CheckFriend();
            mainUI.CheckDailyGacha();
        }
    }
}
