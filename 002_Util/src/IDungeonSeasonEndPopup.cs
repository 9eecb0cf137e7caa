/*
 * Season-end popup showing the finished season's title and period, the grade reached, and the
 * phase, total and friend rewards. Awake wires the OK button and shows the popup. Set must then be
 * called with the season result. Set looks up the three reward entries by serial number and fills
 * the layout, season info, grade and rewards in that order, all reading the stored result.
 */
using UnityEngine;

public class IDungeonSeasonEndPopup : PopupObject {
    [SerializeField]
    private UILabel m_seasonEndLabel;
    [SerializeField]
    private UILabel m_dateLabel;
    [SerializeField]
    private GameObject m_gradePosition;
    [SerializeField]
    private GameObject m_phaseReward;
    [SerializeField]
    private GameObject m_totalReward;
    [SerializeField]
    private GameObject m_friendReward;
    [SerializeField]
    private GameObject m_checkMailLabel;
    [SerializeField]
    private GameObject m_okBtn;

    /// <summary>
    /// Season result given to Set; every Set* step reads from it.
    /// </summary>
    private Data.Dungeon.iDungeonSeasonResult m_idsr;
    private Info.InfoInfiniteDungeonRanking m_phaseIidr;
    private Info.InfoInfiniteDungeonRanking m_totalIidr;
    private Info.InfoInfiniteDungeonRanking m_friendIidr;

    private void Awake() {
        AddOnClick(m_okBtn, OnClickClose);
        ShowPopup();
    }

    public void Set(Data.Dungeon.iDungeonSeasonResult idsr) {
        m_idsr = idsr;
        // This uses the result type's own truth test. When it fails, nothing below runs and the
        // popup stays unfilled.
        if (!m_idsr) { return; }

        // The serials map as iidrsn3 to the phase reward, iidrsn1 to the total-ranking reward and
        // iidrsn2 to the friend-ranking reward.
        m_phaseIidr = infoManager.infoInfiniteDungeonRankingMap[m_idsr.iidrsn3];
        m_totalIidr = infoManager.infoInfiniteDungeonRankingMap[m_idsr.iidrsn1];
        m_friendIidr = infoManager.infoInfiniteDungeonRankingMap[m_idsr.iidrsn2];

        SetLayout();
        SetSeasonInfo();
        SetGrade();
        SetReward();
    }

    private void SetLayout() {
        // The check-mail label is hidden only when all three reward entries are null.
        if (m_phaseIidr == null && m_totalIidr == null && m_friendIidr == null) {
            m_checkMailLabel.SetActive(false);
        } else {
            m_checkMailLabel.SetActive(true);
        }
    }

    private void SetSeasonInfo() {
        Info.InfoInfiniteDungeon iid = infoManager.infoInfiniteDungeonMap[m_idsr.iidsn];
        System.DateTime startTime = Util.TimeUtil.GetServerDateTime(iid.start_time);
        System.DateTime endTime = Util.TimeUtil.GetServerDateTime(iid.end_time);
        // Both labels pass their script key as the last argument next to the formatted text.
        SetLabelText_new(m_seasonEndLabel, FormatScript("DUNGEON_SEASON_END", iid.title), "DUNGEON_SEASON_END");
        SetLabelText_new(m_dateLabel, FormatScript("ARENA_SEASON_PERIOD", startTime, endTime), "ARENA_SEASON_PERIOD");
    }

    private void SetGrade() {
        // Grade is the final phase minus one, for example phase 3 gives grade 2. The same value is
        // shown as the phase reward figure in SetReward.
        int grade = m_idsr.phase - 1;
        IDungeonGrade idungeonGrade = PrefabManager.LoadPrefab(m_gradePosition, PrefabManager.Prefab.Dungeon_InfiniteDungeonGrade).GetComponent<IDungeonGrade>();
        // The grade graphic is shown at 80% of its prefab size in this popup.
        idungeonGrade.transform.localScale = Vector3.one * 0.8f;
        idungeonGrade.ShowGrade(infoManager.infoInfiniteDungeonMap[m_idsr.iidsn], grade);
    }

    private void SetReward() {
        // Each slot gets its own reward item, paired with its category and the value it was earned
        // for. That value is the phase minus one, the total rank or the friend rank.
        RankRewardItem phaseReward = PrefabManager.LoadPrefab(m_phaseReward, PrefabManager.Prefab.Common_RankRewardItem).GetComponent<RankRewardItem>();
        phaseReward.ShowIDungeonRankingResult(m_phaseIidr, Enum.RewardCategory.Join, m_idsr.phase - 1);
        RankRewardItem totalReward = PrefabManager.LoadPrefab(m_totalReward, PrefabManager.Prefab.Common_RankRewardItem).GetComponent<RankRewardItem>();
        totalReward.ShowIDungeonRankingResult(m_totalIidr, Enum.RewardCategory.TotalRanking, m_idsr.total_rank);
        RankRewardItem friendReward = PrefabManager.LoadPrefab(m_friendReward, PrefabManager.Prefab.Common_RankRewardItem).GetComponent<RankRewardItem>();
        friendReward.ShowIDungeonRankingResult(m_friendIidr, Enum.RewardCategory.FriendRanking, m_idsr.friend_rank);
    }
}
