/*
 * Fills in an achievement banner: Start plays the achievement sound, and SetBanner or SetBannerDM
 * first hides every icon, then shows one icon or the daily mission marker, tints the background
 * and writes the title and description labels.
 */
using UnityEngine;

public class AchievementBanner : BaseBehaviour {

	void Start () {
        audioManager.PlaySE(AudioManager.SE_SOUND.sfx_achievement);
	}

    public void SetBanner(int score, string title, string desc)
    {
        foreach(var icon in m_Icon)
            icon.enabled = false;
        m_dailyMissionIcon.SetActive(false);
        
        // Score 10, 20 or 30 turns on icon 0, 1 or 2 with its own background tint; any other score
        // leaves every icon hidden and keeps the previous background color.
        switch (score)
        {
            case 10:
                m_Icon[0].enabled = true;
                m_bgTexture.color = new Color(1f, 0.69803923f, 0.42745098f, 1f);
                break;
            case 20:
                m_Icon[1].enabled = true;
                m_bgTexture.color = new Color(0.654902f, 0.8352941f, 1f, 1f);
                break;
            case 30:
                m_Icon[2].enabled = true;
                m_bgTexture.color = new Color(1f, 0.8784314f, 0.36078432f, 1f);
                break;
            default:
                break;
        }

        m_TitleLabel.text = title;
        m_DescLabel.text = desc;
    }

    public void SetBannerDM(int idm)    //  Daily Mission
    {
        foreach(var icon in m_Icon)
            icon.enabled = false;
        m_dailyMissionIcon.SetActive(true);
        m_bgTexture.color = new Color(0.9254902f, 0.47058824f, 1f, 1f);
        int clearDMCount = 0;
        foreach(var data in dataManager.myDailyMissionList)
        {
            // Counts missions cleared at or after the current reset time; with 3 of 5 cleared so,
            // the title ends in (3/5).
            if(data.clearTime >= Util.TimeUtil.GetResetTime())
            {
                clearDMCount++;
            }
        }

        m_TitleLabel.text = GetScript("ACHIEVE_BANNER_DAILY_MISSION") + "(" + clearDMCount.ToString() + "/" + dataManager.myDailyMissionList.Count.ToString() + ")";
        // The description comes from the mission info keyed by idm, not from the player's own
        // mission list.
        m_DescLabel.text = infoManager.infoDailyMissionMap[idm].title;
    }

    [SerializeField]
    private GameObject m_dailyMissionIcon;
    [SerializeField]
    private UITexture m_bgTexture;

    public UILabel m_TitleLabel;
    public UILabel m_DescLabel;
    /// <summary>
    /// SetBanner indexes elements 0 to 2, and both setters touch every element, so the array needs
    /// at least three assigned sprites.
    /// </summary>
    public UISprite[] m_Icon = new UISprite[3];
}
