/*
 * Shows one season's arena result: the season name and period, the achieved grade with rank or
 * ratio, and the three earned rewards. Awake registers the OK button and shows the popup. Set must
 * then be given an ArenaSeasonResult, which resolves the three reward rows from their serials and
 * fills the layout, season, grade and reward sections in that order.
 */
using UnityEngine;
using Data.Arena;
using Msg.Arena;
using Util;

public class ArenaSeasonEndPopup : PopupObject
{
    [SerializeField] private Transform m_bgSprite;
    [SerializeField] private Transform m_titleObj;
    [SerializeField] private UILabel m_seasonEndLabel;
    [SerializeField] private UILabel m_dateLabel;
    [SerializeField] private Transform m_recordObj;
    [SerializeField] private GameObject m_arenaGradeObj;
    [SerializeField] private GameObject m_arenaGradeIcon;
    [SerializeField] private UILabel m_gradeTitleLabel;
    [SerializeField] private UILabel m_gradeNameLabel;
    [SerializeField] private UILabel m_percentageLabel;
    [SerializeField] private GameObject m_totalReward;
    [SerializeField] private GameObject m_friendReward;
    [SerializeField] private GameObject m_participateReward;
    [SerializeField] private GameObject m_checkMailLabel;
    [SerializeField] private GameObject m_okBtn;

    private ArenaSeasonResult m_arenaSeasonResult;
    private Info.InfoArenaRankingReward m_totalIarr;
    private Info.InfoArenaRankingReward m_friendIarr;
    private Info.InfoArenaRankingReward m_participateIarr;

    #region System Method
    void Awake()
    {
        AddOnClick(m_okBtn, OnClickClose);

        // The popup is shown before Set runs, so a caller that never calls Set leaves it with its
        // prefab defaults.
        ShowPopup();
    }

    public void Set(ArenaSeasonResult arenaSeasonResult)
    {
        m_arenaSeasonResult = arenaSeasonResult;

        // A missing result returns early, so the reward fields keep their earlier values and
        // nothing is filled in.
        if(!m_arenaSeasonResult)
        {
            return;
        }

        // The three reward lookups must come first, because SetLayout and SetReward both read
        // these fields.
        m_totalIarr = infoManager.infoArenaRankingRewardMap[arenaSeasonResult.iarrsn1];
        m_friendIarr = infoManager.infoArenaRankingRewardMap[arenaSeasonResult.iarrsn2];
        m_participateIarr = infoManager.infoArenaRankingRewardMap[arenaSeasonResult.iarrsn3];

        SetLayout();
        SetSeasonInfo();
        SetGrade();
        SetReward();

    }

    private void SetLayout()
    {
        // The mail notice is hidden only when all three rewards are null; any single reward shows
        // it.
        if(m_totalIarr == null && m_friendIarr == null && m_participateIarr == null)
        {
            m_checkMailLabel.SetActive(false);
        }
        else
        {
            m_checkMailLabel.SetActive( true );
        }   
    }

    private void SetSeasonInfo()
    {
        Info.InfoArena arena = infoManager.infoArenaMap[m_arenaSeasonResult.season];

        System.DateTime startTime = TimeUtil.GetServerDateTime(arena.seasonStartTime);
        System.DateTime endTime = TimeUtil.GetServerDateTime(arena.seasonEndTime);

        SetLabelText_new( m_seasonEndLabel, arena.name );
        SetLabelText_new( m_dateLabel, FormatScript( "ARENA_SEASON_PERIOD", startTime, endTime ), "ARENA_SEASON_PERIOD" );
    }

    private void SetGrade()
    {
        // The grade section is built only when its object is active in the prefab. The loaded icon
        // is scaled to 0.58 to fit its slot.
        if( m_arenaGradeObj.activeSelf )
        {
            ArenaGradeIcon arenaGradeIcon = PrefabManager.LoadPrefab( m_arenaGradeIcon, PrefabManager.Prefab.PvP_ArenaGradeIcon ).GetComponent<ArenaGradeIcon>();
            arenaGradeIcon.transform.localScale = Vector3.one * 0.58f;
            Info.InfoArenaGrade grade = ArenaUtil.GetRankingGrade( m_arenaSeasonResult );

            arenaGradeIcon.SetArenaGradeIcon( grade );

            SetLabelText_new( m_gradeTitleLabel, FormatScript( "ARENA_SEASON_END_GRADE", m_arenaSeasonResult.season.ToString() ), "ARENA_SEASON_END_GRADE" );
            SetLabelText_new( m_gradeNameLabel, grade.title, grade.GetSource_title() );

            // A grade with a positive rank shows the absolute total rank; any other grade shows
            // the total rank ratio.
            if( grade.rank > 0 )
            {
                SetLabelText_new( m_percentageLabel, FormatScript( "COMMON_UNIT_RANK", m_arenaSeasonResult.total_rank.ToString() ), "COMMON_UNIT_RANK" );
            }
            else
            {
                SetLabelText_new( m_percentageLabel, FormatScript( "ARENA_SEASON_END_RATIO", m_arenaSeasonResult.total_rank_ratio ), "ARENA_SEASON_END_RATIO" );
            }
            
        }

    }

    private void SetReward()
    {
        // Each slot is paired with its own category and value: total rank, friend rank and join
        // count. These follow the same three categories as the reward lookups.
        RankRewardItem total = PrefabManager.LoadPrefab(m_totalReward, PrefabManager.Prefab.Common_RankRewardItem).GetComponent<RankRewardItem>();
        total.ShowArenaRankingResult(m_totalIarr, Enum.RewardCategory.TotalRanking, m_arenaSeasonResult.total_rank);

        RankRewardItem friend = PrefabManager.LoadPrefab(m_friendReward, PrefabManager.Prefab.Common_RankRewardItem).GetComponent<RankRewardItem>();
        friend.ShowArenaRankingResult(m_friendIarr, Enum.RewardCategory.FriendRanking, m_arenaSeasonResult.friend_rank);

        RankRewardItem participate = PrefabManager.LoadPrefab(m_participateReward, PrefabManager.Prefab.Common_RankRewardItem).GetComponent<RankRewardItem>();
        participate.ShowArenaRankingResult(m_participateIarr, Enum.RewardCategory.Join, m_arenaSeasonResult.join_cnt);
    }
    #endregion System Method
}
