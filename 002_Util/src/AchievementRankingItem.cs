/*
 * Fills one row of the achievement-point ranking: a medal object for ranks 1 to 3 or a numbered
 * label for the rest, the nickname, the point total, and a separate background for the current
 * user's own row.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementRankingItem : ListPanelItem
{
    [SerializeField] private GameObject m_rank1 = null;
    [SerializeField] private GameObject m_rank2 = null;
    [SerializeField] private GameObject m_rank3 = null;
    [SerializeField] private GameObject m_rankElse = null;
    [SerializeField] private UILabel m_rankElseLabel = null;
    [SerializeField] private GameObject m_bgMine = null;
    [SerializeField] private GameObject m_bg = null;
    [SerializeField] private UILabel m_nickLabel = null;
    [SerializeField] private UILabel m_pointLabel = null;

    private Data.AchievementPoint m_ap = null;
    private GameObject m_parent = null;

    void Awake()
    {
        
    }

    public override void SetParent(GameObject parent)
    {
        m_parent = parent;
    }

    /// <summary>
    /// Before ShowUI has run there is no data and the name is left unchanged; afterwards the name
    /// is the prefix followed by the rank, such as "item" and 12 giving "item12".
    /// </summary>
    public override void SetName(string preName)
    {
        if (m_ap == null) return;

        gameObject.name = preName + m_ap.rank.ToString();
    }

    public override void ShowUI(ListPanelItemDetail listPanelItemDetail)
    {
        m_ap = (listPanelItemDetail as AchieveRankListItemDetail).aPoint;

        SetRank();
        SetNick();
        SetPoint();
        SetBG();
    }

    public override void SetSelect(List<ListPanelItemDetail> selectedList)
    {

    }

    void SetRank()
    {
        m_rank1.SetActive(m_ap.rank == 1);
        m_rank2.SetActive(m_ap.rank == 2);
        m_rank3.SetActive(m_ap.rank == 3);
        // Ranks above 3 use the numbered label; a rank of 0 or below shows none of the four
        // objects.
        m_rankElse.SetActive(m_ap.rank > 3);

        m_rankElseLabel.text = FormatScript("COMMON_UNIT_RANK", m_ap.rank.ToString("N0"));
    }

    void SetNick()
    {
        m_nickLabel.text = m_ap.nick;
    }

    void SetPoint()
    {
        m_pointLabel.text = m_ap.apt.ToString("N0");
    }

    void SetBG()
    {
        // Compares the row's user number with the current user's so that exactly one of the two
        // backgrounds is active.
        m_bgMine.SetActive(m_ap.usn == dataManager.GetUSN());
        m_bg.SetActive(m_ap.usn != dataManager.GetUSN());
    }
}
