/*
 * Achievement popup: on open it clears the new-achievement flag, refreshes the MainUI badge, shows
 * the total points, builds the category buttons and hides both content panels. A panel appears
 * once a category item is checked and calls ShowRecentPanel or ShowAchieveListPanel. The ranking
 * button opens the ranking popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementPopup : PopupObject {
	[SerializeField] private GameObject m_closeBtn = null;
    [SerializeField] private GameObject m_rankingBtn = null;
    [SerializeField] private UILabel m_totalPointLabel = null;
    [SerializeField] private UIGrid m_categoryGrid = null;
    [SerializeField] private GameObject m_categoryItem = null;
    [SerializeField] private AchievementListPanel m_listPanel = null;
    [SerializeField] private AchievementRecentPanel m_recentPanel = null;

    private List<AchievementCategoryItem> m_categoryList = new List<AchievementCategoryItem>();

    void Awake()
    {
        m_categoryItem.SetActive(false);

        AddOnClick(m_closeBtn, OnClickClose);
        AddOnClick(m_rankingBtn, OnClickRanking);
        InitAchievementPopup();

        // Resets the flag that AchievementBannerUI.SetAchieveBadge sets, then lets MainUI recheck
        // its badge.
        PlayerPrefs.SetInt("NewAchieve_" + dataManager.GetUSN(), 0);

        MainUI ui = uiManager.uiPanel.GetComponentInChildren<MainUI>();
        if (ui != null)
        {
            ui.CheckAchievement();
        }

        ShowPopup();
    }

    void InitAchievementPopup()
    {
        m_totalPointLabel.text = FormatScript("COMMON_UNIT_POINT", dataManager.myUser.apt.ToString());

        // Both panels start hidden until a category is selected.
        m_recentPanel.gameObject.SetActive(false);
        m_listPanel.gameObject.SetActive(false);

        SetCategoryButton();
    }

    void SetCategoryButton()
    {
        // Creates one button for each index from 0 through the map's count inclusive;
        // repositionNow then lays out the new grid children.
        for (int i = 0; i <= infoManager.infoAchievementCategoryMap.Count; i++)
        {
            AddCategoryItem(infoManager.infoAchievementCategoryMap[i]);
        }
        m_categoryGrid.repositionNow = true;
    }

    void AddCategoryItem(Info.InfoAchievementCategory iac)
    {
        GameObject item = InstantiatePrefab(m_categoryGrid.gameObject, m_categoryItem);
        item.SetActive(true);
        // The popup passes itself as the parent so the item can call back into its panel-switching
        // methods.
        item.GetComponent<AchievementCategoryItem>().SetAchievementItem(iac, m_categoryGrid.transform, gameObject);
        m_categoryList.Add(item.GetComponent<AchievementCategoryItem>());
    }

    void OnClickRanking(GameObject go)
    {
        GameObject rankingPopup = popupManager.Show(PopupManager.Popup.Achievement_AchievementRanking);
        rankingPopup.GetComponent<AchievementRankingPopup>().ShowUI();
    }

    /// <summary>
    /// Checks the item at that list position; because the items share one radio root, the others
    /// become unchecked.
    /// </summary>
    public void ShowCategory(int index)
    {
        m_categoryList[index].GetComponent<UICheckbox>().isChecked = true;
    }

    /// <summary>
    /// Exactly one of the two content panels is active after this call or ShowAchieveListPanel.
    /// </summary>
    public void ShowRecentPanel()
    {
        m_listPanel.gameObject.SetActive(false);
        m_recentPanel.gameObject.SetActive(true);
        m_recentPanel.InitUI();
    }

    public void ShowAchieveListPanel(Info.InfoAchievementCategory iac)
    {
        m_listPanel.gameObject.SetActive(true);
        m_recentPanel.gameObject.SetActive(false);
        m_listPanel.SetUI(iac);
    }

}
