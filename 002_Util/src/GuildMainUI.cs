/*
 * Drives the guild screen, which has four tabs (guardian, info, board, admin), a scrolling notice
 * banner and an admin badge counting pending applications. ShowUI stores the parent, refreshes the
 * admin tab's visibility and the badge, then opens either the remembered tab or, on first show,
 * the guardian tab. ChangeMode ignores a repeat of the current mode, so InitMode must reset to
 * GM_NONE before ShowUI will reopen a tab from scratch. Once OnOpened has run, Update shows queued
 * reward popups one at a time: battle reward first, then season reward, then attendance. It clears
 * each static flag in Util.GuildUtil so the popup appears only once, and it waits while a tutorial
 * popup is open.
 */
using UnityEngine;

public class GuildMainUI : BaseBehaviour
{
    [SerializeField] GameObject     m_noticeLabel;
    [SerializeField] UIPanel        m_noticePanel;
    [SerializeField] UITabButton    m_guardianTab;
    [SerializeField] UITabButton    m_infoTab;
    [SerializeField] UITabButton    m_boardTab;
    [SerializeField] UITabButton    m_adminTab;
    [SerializeField] GameObject     m_adminBadge;
    [SerializeField] UILabel        m_adminBadgeLabel;
    [SerializeField] GameObject     m_guardianUI;
    [SerializeField] GameObject     m_infoUI;
    [SerializeField] GameObject     m_boardUI;
    [SerializeField] GameObject     m_adminUI;
    [SerializeField] TabAnimation   m_tabControl;
    [SerializeField] GameObject     m_battleHelpBtn;

    enum GUILD_MODE
    {
        GM_NONE,
        GM_GUARDIAN,
        GM_INFO,
        GM_BOARD,
        GM_ADMIN,

    }
    GUILD_MODE m_mode = GUILD_MODE.GM_NONE;
    GameObject m_parent = null;
    /// <summary>
    /// Set only by OnOpened; until then Update shows no reward popups.
    /// </summary>
    bool m_opened;
    /// <summary>
    /// True while a reward popup opened by Update is up; reset by the callback passed to
    /// popupManager.Show.
    /// </summary>
    bool m_isShowPopup;

    void Awake()
    {
        AddOnClick(m_guardianTab, OnClickTab);
        AddOnClick(m_infoTab, OnClickTab);
        AddOnClick(m_boardTab, OnClickTab);
        AddOnClick(m_adminTab, OnClickTab);
        AddOnClick(m_battleHelpBtn, OnClickBattleHelp);
        // Widens the notice clip to the screen width, measured between uiManager's bottom-left and
        // top-right anchors, while keeping x, y and height.
        m_noticePanel.clipRange = new Vector4(m_noticePanel.clipRange.x, m_noticePanel.clipRange.y, uiManager.topRight.transform.localPosition.x - uiManager.bottomLeft.transform.localPosition.x, m_noticePanel.clipRange.w);

        // ShowTab later receives one of these same four objects, so this list must contain every
        // tab root.
        m_tabControl.InitTabObject(new GameObject[] { m_guardianUI, m_infoUI, m_boardUI, m_adminUI });
    }
    void OnOpened()
    {
        m_opened = true;
        // DontRequireReceiver keeps SendMessage from logging an error when no component on the
        // guardian UI handles OnOpened.
        m_guardianUI.SendMessage("OnOpened", SendMessageOptions.DontRequireReceiver);
    }
    void Update()
    {
        if (m_opened == false) return;
        if (m_isShowPopup == true) return;
        // Reward popups are held back while any TutorialPopup sits under the popup panel.
        if (popupManager.popupPanel.GetComponentInChildren<TutorialPopup>() != null) return;

        //길드 레이드 보상 팝업
        if (Util.GuildUtil.guildBattleReward != null)
        {
            // The guard flag is set before Show so later frames don't open a second popup, and the
            // static field is nulled so this reward is not shown again.
            m_isShowPopup = true;
            GameObject popup = popupManager.Show(PopupManager.Popup.Guild_GuildBattleFinal, null, delegate (GameObject go)
            {
                m_isShowPopup = false;
            });
            Util.GuildUtil.guildBattleReward = null;
        }
        //시즌 보상 팝업
        else if (Util.GuildUtil.guildSeasonReward != null)
        {
            // Because of the else-if chain, at most one popup opens per frame; a season reward
            // waits until the battle-reward popup has closed.
            m_isShowPopup = true;
            GameObject popup = popupManager.Show(PopupManager.Popup.Guild_GuildSeasonEnd, null, delegate (GameObject go)
            {
                m_isShowPopup = false;
            });
            Util.GuildUtil.guildSeasonReward = null;
        }
        //출석 보상
        else if (Util.GuildUtil.isAttend == true)
        {
            m_isShowPopup = true;
            GameObject popup = popupManager.Show(PopupManager.Popup.Guild_GuildAttend, null, delegate (GameObject go)
            {
                m_isShowPopup = false;
            });
            // The attendance popup is also given ShowUI(true) after it is created, unlike the
            // other two.
            popup.GetComponent<GuildAttendPopup>().ShowUI(true);
            Util.GuildUtil.isAttend = false;
        }
    }
    void OnClickBattleHelp(GameObject go)
    {
        popupManager.Show(PopupManager.Popup.Guild_GuildBattleInfo);
    }
    void OnClickTab(GameObject go)
    {
        if(go == m_guardianTab.gameObject)
        {
            ChangeMode(GUILD_MODE.GM_GUARDIAN);
        }
        else if(go == m_infoTab.gameObject)
        {
            ChangeMode(GUILD_MODE.GM_INFO);
        }
        else if(go == m_boardTab.gameObject)
        {
            ChangeMode(GUILD_MODE.GM_BOARD);
        }
        else if(go == m_adminTab.gameObject)
        {
            // During a guild battle the admin tab is refused and m_mode is left alone, so the
            // current tab stays open.
            if (Util.GuildUtil.IsUnderBattle() == true)
            {
                CommonOkPopup.Show(GetScript("GUILD_BATTLE_ADMIN_DISABLE"));
                return;
            }
            ChangeMode(GUILD_MODE.GM_ADMIN);
        }
    }
    public void ShowUI(GameObject parent)
    {
        m_parent = parent;

        SetAdminTab();
        SetBadge();

        // On first show, m_mode is GM_NONE and the guardian tab opens; later calls pass the
        // current mode, and ChangeMode returns early without re-running that tab's ShowUI.
        ChangeMode(m_mode == GUILD_MODE.GM_NONE ? GUILD_MODE.GM_GUARDIAN : m_mode);
        ShowNotice();
    }

    public void SetAdminTab()
    {
        Data.GuildUser gu = dataManager.myGuildUser;
        if (gu == null)
        {
            return;
        }
        // Only the master and the submaster see the admin tab. If myGuildUser is null, the tab
        // keeps its previous visibility.
        m_adminTab.gameObject.SetActive(gu.role == Util.GuildUtil.ROLE_MASTER || gu.role == Util.GuildUtil.ROLE_SUBMASTER);
    }
    public void InitMode()
    {
        m_mode = GUILD_MODE.GM_NONE;
    }
    void ChangeMode(GUILD_MODE mode)
    {
        // This early return is why reselecting the active tab does nothing and why InitMode is
        // needed to force a refresh.
        if (m_mode == mode) return;

        m_mode = mode;
        if (m_mode == GUILD_MODE.GM_GUARDIAN)
        {
            m_tabControl.ShowTab(m_guardianUI);
            // Each tab's ShowUI receives this object as its parent, letting tabs reach back
            // through the Get...UI accessors below.
            m_guardianUI.GetComponent<Guild_GuardianUI>().ShowUI(this.gameObject);
            m_guardianTab.isSelected = true;
        }
        else if(m_mode == GUILD_MODE.GM_INFO)
        {
            m_tabControl.ShowTab(m_infoUI);
            m_infoUI.GetComponent<Guild_InfoUI>().ShowUI(this.gameObject);
            m_infoTab.isSelected = true;
        }
        else if (m_mode == GUILD_MODE.GM_BOARD)
        {
            m_tabControl.ShowTab(m_boardUI);
            m_boardUI.GetComponent<Guild_BoardUI>().ShowUI(this.gameObject);
            m_boardTab.isSelected = true;
        }
        else if (m_mode == GUILD_MODE.GM_ADMIN)
        {
            m_tabControl.ShowTab(m_adminUI);
            m_adminUI.GetComponent<Guild_AdminUI>().ShowUI(this.gameObject);
            m_adminTab.isSelected = true;
        }
    }

    public void ShowNotice()
    {
        //notice
        if (string.IsNullOrEmpty(dataManager.myGuild.notice))
        {
            // A null or empty notice hides the label and stops its scrolling tween.
            m_noticeLabel.SetActive(false);
            m_noticeLabel.GetComponent<TweenPosition>().enabled = false;
        }
        else
        {
            m_noticeLabel.SetActive(true);
            m_noticeLabel.GetComponent<TweenPosition>().enabled = true;
            m_noticeLabel.GetComponent<UILabel>().text = dataManager.myGuild.notice;
            // The tween starts just past the clip's right edge. Example: a clip width of 1280
            // gives a start x of 640 + 5 = 645.
            m_noticeLabel.GetComponent<TweenPosition>().from = new Vector3( (m_noticePanel.clipRange.z / 2f) +5f, m_noticeLabel.GetComponent<TweenPosition>().from.y, m_noticeLabel.GetComponent<TweenPosition>().from.z);
            // The tween ends once the whole label has passed the left edge. Example: a label 400
            // wide at scale 1 with a clip width of 1280 ends at -400 - 5 - 640 = -1045.
            m_noticeLabel.GetComponent<TweenPosition>().to = new Vector3((-(m_noticeLabel.GetComponent<UILabel>().relativeSize.x * m_noticeLabel.transform.localScale.x ) -5f - (m_noticePanel.clipRange.z/2f)), m_noticeLabel.GetComponent<TweenPosition>().to.y, m_noticeLabel.GetComponent<TweenPosition>().to.z);
        }
    }
    
    public void SetBadge()
    {
        // An ordinary member never sees the badge, matching the admin tab being hidden for that role.
        if (dataManager.myGuildUser.role == Util.GuildUtil.ROLE_NORMAL)
        {
            m_adminBadge.SetActive(false);
            return;
        }
        // The badge appears only for a positive count; zero or a negative value hides it.
        int cnt = Util.GuildUtil.GetGuildApplyCnt();

        if (cnt > 0)
        {
            m_adminBadgeLabel.text = cnt.ToString();
            m_adminBadge.SetActive(true);
        }
        else
        {
            m_adminBadge.SetActive(false);
        }
    }

    public GuildUI GetGuildUI()
    {
        // Reads from the parent stored by ShowUI.
        return m_parent.GetComponent<GuildUI>();
    }
    public Guild_GuardianNormalUI GetGuardianNormalUI()
    {
        // The guardian accessors go through Guild_GuardianUI, which owns the normal and battle
        // sub-views.
        return m_guardianUI.GetComponent<Guild_GuardianUI>().GetGGNormalUI();
    }
    public Guild_GuardianBattleUI GetGuardianBattleUI()
    {
        return m_guardianUI.GetComponent<Guild_GuardianUI>().GetGGBattleUI();
    }
    public Guild_InfoUI GetGuildInfoUI()
    {
        return m_infoUI.GetComponent<Guild_InfoUI>();
    }
    public Guild_BoardUI GetGuildBoardUI()
    {
        return m_boardUI.GetComponent<Guild_BoardUI>();
    }
    public Guild_AdminUI GetGuildAdminUI()
    {
        return m_adminUI.GetComponent<Guild_AdminUI>();
    }
}
