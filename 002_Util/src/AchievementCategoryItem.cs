/*
 * Sets up one radio-style category button in the achievement popup, showing its name and a
 * finished/total count. When the button is checked, it tells the parent AchievementPopup which
 * panel to show. A null category stands for the summary entry, which counts all achievements and
 * opens the recent panel.
 */
using UnityEngine;

public class AchievementCategoryItem : BaseBehaviour
{
    [SerializeField] private UILabel m_nameLabel = null;
    [SerializeField] private UILabel m_countLabel = null;

    private Info.InfoAchievementCategory m_iac = null;
    private GameObject m_parent = null;
    private int m_order = 0;
    private int m_totalCnt = 0;
    private int m_finishedCnt = 0;

    public void SetAchievementItem(Info.InfoAchievementCategory iac, Transform root, GameObject parent)
    {
        m_parent = parent;
        m_iac = iac;
        // Sharing the grid transform as radioButtonRoot makes the items in one grid act as a
        // single radio group.
        gameObject.GetComponent<UICheckbox>().radioButtonRoot = root;
        gameObject.GetComponent<UICheckbox>().instantTween = false;

        if (m_iac == null)
        {
            SetLabelText_new(m_nameLabel, GetScript("ACHIEVE_CATEGORY_SUMMARY"), "ACHIEVE_CATEGORY_SUMMARY");
            m_order = 0;
            m_totalCnt = Util.AchievementUtil.GetTotalAchievementCnt();
            m_finishedCnt = dataManager.myAchieveCompleteMap.Count;
        }
        else
        {
            SetLabelText_new(m_nameLabel, m_iac.title, m_iac.GetSource_title());
            m_order = m_iac.sort;
            m_totalCnt = infoManager.infoAchievementMap[m_iac.iacsn].Count;
            m_finishedCnt = Util.AchievementUtil.GetCompleteAchieveByCategory(m_iac.iacsn);

            // Only real categories are forced to start unchecked; the summary entry keeps the
            // prefab's startsChecked setting.
            gameObject.GetComponent<UICheckbox>().startsChecked = false;
        }

        SetLabelText_new(m_countLabel, m_finishedCnt.ToString() + "/" + m_totalCnt.ToString());
        // The object name becomes the sort value padded to two digits (sort 3 gives "03", the
        // summary gives "00"), so string order matches numeric order up to 99.
        name = m_order.ToString("D2");
    }

    /// <summary>
    /// Reacts only when the item becomes checked; unchecking does nothing.
    /// </summary>
    private void OnSelectCategory(bool isChecked)
    {
        if (isChecked)
        {
            if (m_iac == null)
            {
                m_parent.GetComponent<AchievementPopup>().ShowRecentPanel();
            }
            else
            {
                m_parent.GetComponent<AchievementPopup>().ShowAchieveListPanel(m_iac);
            }
        }
    }
}
