/*
 * Shows the arena ranking reward tables in three tabs: total ranking, friend ranking and
 * participation. Each tab is built lazily the first time it is selected. Building a tab filters
 * the reward table by category and finds the row that matches the player's own value. It then adds
 * one reward item to that tab's grid for each row and highlights the player's row. Start selects
 * the total tab before the popup is shown.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Enum;
using Info;
using Util;

public class ArenaRankingRewardPopup : PopupObject
{
    #region Member Variables

    [SerializeField] private GameObject m_closeButton;
    [SerializeField] private GameObject m_totalTabButton;
    [SerializeField] private GameObject m_friendTabButton;
    [SerializeField] private GameObject m_joinTabButton;
    [SerializeField] private GameObject m_totalTab;
    [SerializeField] private UIGrid m_totalTabGrid;
    [SerializeField] private GameObject m_friendTab;
    [SerializeField] private UIGrid m_friendTabGrid;
    [SerializeField] private UILabel m_friendTabNotice;
    [SerializeField] private GameObject m_joinTab;
    [SerializeField] private UILabel m_joinTabLabel;
    [SerializeField] private UIGrid m_joinTabGrid;

    /// <summary>
    /// One flag per tab, so each grid is built only once; SetGrid adds new prefab instances, and
    /// building again would duplicate the rows.
    /// </summary>
    private bool m_initTotalTab;
    private bool m_initFriendTab;
    private bool m_initParticipateTab;

    #endregion Member Variables
 
    #region System Method

    void Awake()
    {
        AddOnClick( m_closeButton, OnClick_closeButton );
        AddOnClick( m_totalTabButton, OnClick_totalTabButton );
        AddOnClick( m_friendTabButton, OnClick_friendTabButton );
        AddOnClick( m_joinTabButton, OnClick_participationTabButton );
    }

    void Start()
    {
        // Builds the default tab before ShowPopup, so the popup first appears with its content
        // already in place.
        OnClick_totalTabButton(m_totalTabButton.gameObject);

        ShowPopup();
    }

    private void OnClick_closeButton( GameObject go )
    {
        popupManager.DestroyPopup( gameObject );
    }

    private void OnClick_totalTabButton( GameObject go )
    {
        SetActive( m_totalTab, true );
        SetActive( m_friendTab, false );
        SetActive( m_joinTab, false );

        if( m_initTotalTab == false )
        {
            SetTotalTab(); 

            m_initTotalTab = true;
        }
    }

    private void OnClick_friendTabButton( GameObject go )
    {
        SetActive( m_totalTab, false );
        SetActive( m_friendTab, true );
        SetActive( m_joinTab, false );

        if( m_initFriendTab == false )
        {
            SetFriendTab(); 

            m_initFriendTab = true;
        }
    }

    private void OnClick_participationTabButton( GameObject go )
    {
        SetActive( m_totalTab, false );
        SetActive( m_friendTab, false );
        SetActive( m_joinTab, true );

        if( m_initParticipateTab == false )
        {
            SetJoinTab();

            m_initParticipateTab = true;
        }
    }

    #endregion System Method

    #region Private Method

    private void SetTotalTab()
    {
        int myValue = ArenaUtil.myTotalRanking;
        float myValueRate = ArenaUtil.myTotalRankingRate;

        SetGrid( m_totalTabGrid, RewardCategory.TotalRanking, myValue, myValueRate );
    }

    private void SetFriendTab()
    {
        // The notice text carries the game's arena_freward_mincnt value, formatted into the
        // FB_NOTICE script.
        SetLabelText_new( m_friendTabNotice, FormatScript( "FB_NOTICE", infoManager.infoGame.arena_freward_mincnt.ToString() ), "FB_NOTICE" );

        int myValue = ArenaUtil.myFriendRanking;
        float myValueRate = ArenaUtil.myFriendRankingRate;

        SetGrid( m_friendTabGrid, RewardCategory.FriendRanking, myValue, myValueRate );
    }
    private void SetJoinTab()
    {
        Data.Arena.ArenaRecord record = dataManager.myArenaRecord;

        // The participation value is wins plus losses, or 0 when there is no arena record. No rate
        // applies, so 0.0 is passed.
        int myValue = record ? record.win + record.lose : 0;

        SetLabelText_new( m_joinTabLabel, FormatScript( "ARENA_ATTACK_COUNT", myValue ), "ARENA_ATTACK_COUNT" );

        SetGrid( m_joinTabGrid, RewardCategory.Join, myValue, 0.0f );
    }

    private void SetGrid(UIGrid grid, RewardCategory category, int myValue, float myValueRate)
    {
        IEnumerable<InfoArenaRankingReward> infoArenaRankingRewards;
        // This is a deferred LINQ query, enumerated once in GetMyReward and again in the loop.
        // Both passes yield the same map objects, so the reference comparison with myReward holds.
        infoArenaRankingRewards = infoManager.infoArenaRankingRewardMap.Values.Where(
            info => info.category == category
            );

        var myReward = GetMyReward(infoArenaRankingRewards, myValue, myValueRate);
        foreach (InfoArenaRankingReward reward in infoArenaRankingRewards)
        {
            RankRewardItem item = PrefabManager.LoadPrefab(grid.gameObject, PrefabManager.Prefab.Common_RankRewardItem).GetComponent<RankRewardItem>();
            // Each row is highlighted by reference equality with the matched reward. When no row
            // matched, myReward is null and no row is highlighted.
            item.ShowArenaRanking(reward, myReward == reward);
        }
        grid.repositionNow = true;
    }

    /// <summary>
    /// Returns the first reward, in map order, whose band contains the player. Rows with positive
    /// rank_min and rank_max are tested against the absolute value, rows with positive ratio bounds
    /// are tested against the rate, and any other row is ignored.
    /// </summary>
    private InfoArenaRankingReward GetMyReward(IEnumerable<InfoArenaRankingReward> infoArenaRankingRewards, int myValue, float myValueRate)
    {
        InfoArenaRankingReward myReward = null;
        foreach (InfoArenaRankingReward reward in infoArenaRankingRewards)
        {
            if (reward.rank_min > 0 && reward.rank_max > 0)
            {
                if (reward.rank_min <= myValue && myValue <= reward.rank_max)
                {
                    myReward = reward;
                    break;
                }
            }
            else if (reward.rank_ratio_min > 0 && reward.rank_ratio_max > 0)
            {
                // The rate becomes a whole percent by truncation; for example, 0.157 gives 15,
                // which matches a band of 11 to 20 but not one of 16 to 20.
                int rateValue = (int)(myValueRate * 100);
                if (reward.rank_ratio_min <= rateValue && rateValue <= reward.rank_ratio_max)
                {
                    myReward = reward;
                    break;
                }
            }
        }
        return myReward;
    }
    #endregion Private Method
}
