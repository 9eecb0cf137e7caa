/*
 * Shows two scrolling friend lists, with fwDataMap entries as Accept items and frDataMap entries
 * as Request items, each newest first by create_time, plus count labels against
 * maxFriendRequestCnt. The first ShowUI builds both panels through ShowPanel. Later ShowUI calls
 * and RefreshList rebuild the item details and refresh the current page instead.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class FriendAcceptUI : BaseBehaviour 
{
    [SerializeField] private UILabel m_waitCntLabel;
    [SerializeField] private UILabel m_requestCntLabel;

    [SerializeField] private ScrollPanelControl m_waitListPanel;
    [SerializeField] private ScrollPanelControl m_requestListPanel;
    private bool m_inited = false;

	void Awake () 
    {
        m_waitListPanel.SetParent(this.gameObject);
        m_requestListPanel.SetParent(this.gameObject);
	}

    public void ShowUI()
    {
        // m_inited switches ShowUI from building the panels to refreshing them; it is set only
        // after both Init calls have run.
        if(m_inited)
        {
            RefreshWaitList();
            RefreshRequestList();
        }
        else
        {            
            InitWaitList();
            InitRequestList();

            m_inited = true;
        }
        
        SetupLabels();
    }

    #region Wait List

    private void InitWaitList()
    {
        List<ListPanelItemDetail> detailList = new List<ListPanelItemDetail>();
                
        // Negating create_time sorts newest first; e.g. times 100 and 250 give keys -100 and -250,
        // so the entry with 250 comes first.
        foreach (var data in dataManager.fwDataMap.Values.OrderBy(data => -data.create_time))
        {
            detailList.Add(new FriendListItemDetail(data, FriendListItem.FriendType.Accept));
        }

        m_waitListPanel.ShowPanel(PrefabManager.Prefab.Friend_FriendListItem, detailList, 5, new List<ListPanelItemDetail>());
    }

    #endregion

    #region Request List
    private void InitRequestList()
    {
        List<ListPanelItemDetail> detailList = new List<ListPanelItemDetail>();

        foreach (var data in dataManager.frDataMap.Values.OrderBy(data => -data.create_time))
        {
            detailList.Add(new FriendListItemDetail(data, FriendListItem.FriendType.Request));
        }

        m_requestListPanel.ShowPanel(PrefabManager.Prefab.Friend_FriendListItem, detailList, 5, new List<ListPanelItemDetail>());
    }
    
    #endregion

    #region Common

    private void RefreshWaitList()
    {
        List<ListPanelItemDetail> detailList = new List<ListPanelItemDetail>();

        foreach (var data in dataManager.fwDataMap.Values.OrderBy(data => -data.create_time))
        {
            detailList.Add(new FriendListItemDetail(data, FriendListItem.FriendType.Accept));
        }

        // Only the current page is refreshed with the rebuilt details, passing Stay as the scroll
        // bar position.
        m_waitListPanel.RefreshCurrentPage(detailList, ScrollPanelControl.ScrollBarPosition.Stay);
    }

    private void RefreshRequestList()
    {
        List<ListPanelItemDetail> detailList = new List<ListPanelItemDetail>();

        foreach (var data in dataManager.frDataMap.Values.OrderBy(data => -data.create_time))
        {
            detailList.Add(new FriendListItemDetail(data, FriendListItem.FriendType.Request));
        }

        m_requestListPanel.RefreshCurrentPage(detailList, ScrollPanelControl.ScrollBarPosition.Stay);
    }

    #endregion

    private void SetupLabels()
    {
        // Both labels use the same maxFriendRequestCnt as the divisor; e.g. 3 waiting entries with
        // a limit of 20 show "3/20".
        m_waitCntLabel.text = dataManager.fwDataMap.Count.ToString() + "/" + infoManager.infoGame.maxFriendRequestCnt.ToString();
        m_requestCntLabel.text = dataManager.frDataMap.Count.ToString() + "/" + infoManager.infoGame.maxFriendRequestCnt.ToString();
    }

    /// <summary>
    /// Unlike ShowUI, this skips the m_inited check and always takes the refresh path.
    /// </summary>
    public void RefreshList()
    {
        RefreshWaitList();
        RefreshRequestList();
        SetupLabels();
    }
}
