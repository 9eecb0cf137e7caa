/*
 * Lists the achievements of one category in a scroll panel with a progress slider and a
 * complete/incomplete filter. SetUI stores the category, computes progress and rebuilds the list;
 * Update eases the slider toward the new ratio, and each filter change rebuilds the list for the
 * same category.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementListPanel : BaseBehaviour
{
    [SerializeField] private ScrollPanelControl m_scrollPanel = null;
    [SerializeField] private UISlider m_progressSlider = null;
    [SerializeField] private UILabel m_progressLabel = null;
    [SerializeField] private UILabel m_categoryLabel = null;
    [SerializeField] private GameObject m_achievementListItem = null;

    Info.InfoAchievementCategory m_iac = null;
    /// <summary>
    /// Slider animation state: the starting value, the target ratio and a 0-to-1 interpolation
    /// timer.
    /// </summary>
    float m_targetValue = 0;
    float m_fromValue = 0;
    float m_lerpTimer = 0;
    /// <summary>
    /// Makes OnSelectionChange ignore its first call.
    /// </summary>
    bool m_init = false;

    bool m_listInited = false;
    bool m_showComplete = true;
    bool m_showNotComplete = true;

    void Awake()
    {
        m_achievementListItem.SetActive(false);
    }

    public void SetUI(Info.InfoAchievementCategory iac)
    {
        // Selecting the category already shown changes nothing, so the list and slider are left as
        // they are.
        if (iac == m_iac) return;
        m_iac = iac;

        m_categoryLabel.text = m_iac.title;

        SetProgress();

        RefreshList();
    }

    void SetProgress()
    {
        int totalCnt = infoManager.infoAchievementMap[m_iac.iacsn].Count;
        int completedCnt = Util.AchievementUtil.GetCompleteAchieveByCategory(m_iac.iacsn);

        // Example: 3 of 8 completed gives a target of 0.375 and the label "3 / 8  (38%)".
        m_targetValue = (float)completedCnt / totalCnt;
        m_fromValue = m_progressSlider.sliderValue;
        m_lerpTimer = 0;

        m_progressLabel.text = completedCnt.ToString() + " / " + totalCnt.ToString() + "  (" + Mathf.RoundToInt((float)completedCnt / totalCnt * 100f).ToString() + "%)";
    }

    /// <summary>
    /// The timer grows by 5 per second, so a slide takes about 0.2 s, always interpolating from the
    /// value saved in SetProgress.
    /// </summary>
    void Update()
    {
        if (m_progressSlider.sliderValue != m_targetValue)
        {
            m_lerpTimer = Mathf.Clamp01(m_lerpTimer + Time.deltaTime * 5f);
            m_progressSlider.sliderValue = Mathf.Lerp(m_fromValue, m_targetValue, m_lerpTimer);
        }
    }

    /// <summary>
    /// The first call only sets m_init. An unknown value leaves both flags as they are but still
    /// refreshes the list.
    /// </summary>
    private void OnSelectionChange(string val)
    {
        if (!m_init)
        {
            m_init = true;
            return;
        }
        switch (val)
        {
            case "ACHIEVE_FILTER_ALL":
                m_showComplete = true;
                m_showNotComplete = true;
                break;
            case "ACHIEVE_FILTER_COMPLETE":
                m_showComplete = true;
                m_showNotComplete = false;
                break;
            case "ACHIEVE_FILTER_NO_COMPLETE":
                m_showComplete = false;
                m_showNotComplete = true;
                break;
        }

        RefreshList();
    }

    /// <summary>
    /// Keeps each achievement whose completion state the filter allows. The first build creates the
    /// panel from the item template; later builds refresh the current page.
    /// </summary>
    void RefreshList()
    {
        List<ListPanelItemDetail> itemList = new List<ListPanelItemDetail>();

        if (infoManager.infoAchievementMap[m_iac.iacsn] == null) return;

        foreach (Info.InfoAchievement ia in infoManager.infoAchievementMap[m_iac.iacsn].Values)
        {
            bool isComplete = Util.AchievementUtil.IsComplete(ia.iasn);
            if ((isComplete && m_showComplete) || (!isComplete && m_showNotComplete))
            {
                itemList.Add(new AchievementItemDetail(ia));
            }
        }

        if (m_listInited)
        {
            m_scrollPanel.RefreshCurrentPage(itemList);
        }
        else
        {
            m_scrollPanel.ShowPanel(m_achievementListItem, itemList, 5, new List<ListPanelItemDetail>());
            m_listInited = true;
        }
    }
}
