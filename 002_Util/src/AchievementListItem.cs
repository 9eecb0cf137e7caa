/*
 * Fills one row of the achievement list from an AchievementItemDetail: background, point icon,
 * colours, progress text and the gold or cash reward, each drawn in a completed or
 * not-yet-completed look. For a completed achievement with ccode STORY it also shows a replay
 * button and loads the related story, mission detail and mission. Replay asks for confirmation and
 * then either builds the story party and sends a mission-battle request flagged as a story replay,
 * or opens the story UI in replay mode, depending on whether the story is a first title. Both
 * paths read the fields that SetupStoryData fills.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class AchievementListItem : ListPanelItem
{
    [SerializeField] private UISprite m_background = null;
    [SerializeField] private UISprite m_pointIcon = null;
    [SerializeField] private UILabel m_titleLabel = null;
    [SerializeField] private UILabel m_textLabel = null;
    [SerializeField] private GameObject m_goldRewardObj = null;
    [SerializeField] private UILabel m_goldLabel = null;
    [SerializeField] private GameObject m_cashRewardObj = null;
    [SerializeField] private UILabel m_cashLabel = null;
    [SerializeField] private GameObject m_goldRewardDisObj = null;
    [SerializeField] private UILabel m_goldDisLabel = null;
    [SerializeField] private GameObject m_cashRewardDisObj = null;
    [SerializeField] private UILabel m_cashDisLabel = null;
    [SerializeField] private GameObject m_replayBtn = null;

    Info.InfoAchievement m_ia = null;
    bool m_isComplete = false;

    #region Story
    /// <summary>
    /// The story fields below are filled by SetupStoryData and used only by the replay flow.
    /// </summary>
    Info.InfoStory m_is = null;
    bool m_isFirstTitle = false;
    string m_storyTitle = null;

    Info.InfoMissionDetail m_imd = null;
    Info.InfoMission2 m_im = null;

    /// <summary>
    /// Taken from Util.PartyUtil.storyParty in SetParty and read by StartMissionBattle.
    /// </summary>
    Data.Party m_party;
    #endregion

    void Awake()
    {
        AddOnClick(m_replayBtn, OnClickReplay);
    }

    public override void SetSelect(List<ListPanelItemDetail> selectedList)
    {
            
    }

    public override void SetParent(GameObject parent)
    {
    }

    public override void ShowUI(ListPanelItemDetail listPanelItemDetail)
    {
        // If the detail is missing, the row returns early and keeps whatever it showed before.
        m_ia = (listPanelItemDetail as AchievementItemDetail).infoAchievement;

        if (m_ia == null) return;

        m_isComplete = Util.AchievementUtil.IsComplete(m_ia.iasn);

        SetBackground();
        SetPointIcon();
        SetLabel();
        SetReward();
        SetReplay();
    }

    void SetBackground()
    {
        m_background.spriteName = m_isComplete ? "bg_achive_box" : "bg_achive_box2";

    }

    void SetPointIcon()
    {
        string spriteName = string.Empty;
        // Rewards of 10, 20 and 30 points have their own icons; any other value uses the 10-point
        // icon. Incomplete achievements get a gray tint.
        switch (m_ia.reward_point)
        {
            case 10: spriteName = "ico_achive_10pt"; break;
            case 20: spriteName = "ico_achive_20pt"; break;
            case 30: spriteName = "ico_achive_30pt"; break;
            default: spriteName = "ico_achive_10pt"; break;
        }

        m_pointIcon.spriteName = spriteName;
        m_pointIcon.color = m_isComplete ? Color.white : Color.gray;
    }

    void SetLabel()
    {
        m_titleLabel.text = m_ia.title;
        string strText = m_ia.description;
        if (m_isComplete)
        {
            m_titleLabel.color = new Color(1.0f, 0.81960785f, 0.03137255f, 1f);
            m_textLabel.color = Color.white;
        }
        else
        {
            m_titleLabel.color = new Color(0.9254902f, 0.9254902f, 0.9254902f, 0.8627451f);
            m_textLabel.color = new Color(0.8392157f, 0.8392157f, 0.8392157f, 0.8627451f);
            // An incomplete achievement with a target adds its progress, for example count 1500 of
            // target 3000 gives "  (1,500/3,000)", with group separators from the current culture.
            if (m_ia.ccode_val > 0)
            {
                strText = strText + "  (" + Util.AchievementUtil.GetAchieveCnt(m_ia.iasn).ToString("N0") + "/" + m_ia.ccode_val.ToString("N0") + ")";
            }
        }
        m_textLabel.text = strText;
    }

    void SetReward()
    {
        // A gold reward takes precedence over cash; if neither is positive, the reward objects
        // keep their previous active state.
        if (m_ia.reward_gold > 0)
        {
            // Exactly one of the complete and disabled variants is active, and both labels get the
            // amount.
            m_goldRewardObj.SetActive(true && m_isComplete);
            m_goldRewardDisObj.SetActive(true && !m_isComplete);
            m_cashRewardObj.SetActive(false);
            m_cashRewardDisObj.SetActive(false);

            m_goldLabel.text = m_ia.reward_gold.ToString("N0");
            m_goldDisLabel.text = m_ia.reward_gold.ToString("N0");
        }
        else if (m_ia.reward_cash > 0)
        {
            m_goldRewardObj.SetActive(false);
            m_goldRewardDisObj.SetActive(false);
            m_cashRewardObj.SetActive(true && m_isComplete);
            m_cashRewardDisObj.SetActive(true && !m_isComplete);

            m_cashLabel.text = m_ia.reward_cash.ToString("N0");
            m_cashDisLabel.text = m_ia.reward_cash.ToString("N0");
        }
    }

    void SetReplay()
    {
        // Only completed story achievements can be replayed; ccode_val2 is used as the story title
        // number.
        m_replayBtn.SetActive(m_ia.ccode == "STORY" && m_isComplete);

        if (m_ia.ccode == "STORY" && m_isComplete == true)
        {
            SetupStoryData(m_ia.ccode_val2);
        }
    }

    /// <summary>
    /// Looks up the story for the title number; m_isFirstTitle picks the title or subtitle for the
    /// confirmation text and later selects the replay path.
    /// </summary>
    void SetupStoryData(int titleNo)
    {
        Util.StoryUtil.GetStoryDataByTitleNo(titleNo, out m_is, out m_isFirstTitle);

        if (m_isFirstTitle == true)
        {
            m_storyTitle = m_is.title;
        }
        else if (m_isFirstTitle == false)
        {
            m_storyTitle = m_is.subtitle;
        }

        m_imd = Util.MissionUtil.GetInfoMissionDetailByInfoSN(m_is.imdsn);
        m_im = Util.MissionUtil.GetInfoMissionByInfoSN(m_imd.imsn);
        Info.InfoMissionArea2 ima = Util.MissionUtil.GetInfoMissionAreaByInfoSN(m_im.imasn);
    }

    void OnClickReplay(GameObject go)
    {
        if (m_ia.ccode != "STORY") return;

        // The question is formatted with the title number and story title; PlayStoryMode runs only
        // if the player answers yes.
        CommonYesNoPopup.Show(string.Empty, FormatScript("STORY_ASK_REPLAY", m_ia.ccode_val2.ToString(), m_storyTitle), PlayStoryMode, null);

    }

    /// <summary>
    /// A first title replays as a mission battle with a party; any other title goes through the
    /// story UI.
    /// </summary>
    void PlayStoryMode()
    {
        if (m_isFirstTitle == true)
        {
            StartMission();
        }
        else if (m_isFirstTitle == false)
        {
            StartStoryBattle();
        }
    }

    void StartMission()
    {
        SetParty();
        StartMissionBattle();
    }

    /// <summary>
    /// Empties the story party to four slots, then puts the story's fixed characters icsn1 to icsn4
    /// into slots one to four when the player owns them, saving after each change. Unless the
    /// story's issn is 3, it fills the remaining empty slots with owned characters not yet in the
    /// party, strongest first, until four are set.
    /// </summary>
    void SetParty()
    {
        m_party = Util.PartyUtil.storyParty;

        m_party.Clear(4);
        Util.PartyUtil.SaveStoryParty();

        if (m_is.icsn1 > 0)
        {
            if (Util.HeroUtil.GetCharacter(m_is.icsn1) != null)
            {
                m_party.char1SN = Util.HeroUtil.GetCharacter(m_is.icsn1).uhsn;
                Util.PartyUtil.SaveStoryParty();
            }
        }
        if (m_is.icsn2 > 0)
        {
            if (Util.HeroUtil.GetCharacter(m_is.icsn2) != null)
            {
                m_party.char2SN = Util.HeroUtil.GetCharacter(m_is.icsn2).uhsn;
                Util.PartyUtil.SaveStoryParty();
            }
        }
        if (m_is.icsn3 > 0)
        {
            if (Util.HeroUtil.GetCharacter(m_is.icsn3) != null)
            {
                m_party.char3SN = Util.HeroUtil.GetCharacter(m_is.icsn3).uhsn;
                Util.PartyUtil.SaveStoryParty();
            }
        }
        if (m_is.icsn4 > 0)
        {
            if (Util.HeroUtil.GetCharacter(m_is.icsn4) != null)
            {
                m_party.char4SN = Util.HeroUtil.GetCharacter(m_is.icsn4).uhsn;
                Util.PartyUtil.SaveStoryParty();
            }
        }

        // partyIndex is not reset between characters, so each search for an empty slot resumes
        // where the last fill stopped. With slots [A, 0, B, 0], the first candidate goes to slot
        // 1; the next search starts at 1, skips B and fills slot 3.
        int partyIndex = 0;
        if (m_is.issn != 3)
        {
            // Ordering by negated fight power gives the strongest characters first.
            foreach (Data.Character charData in dataManager.myCharacterMap.Values.OrderBy(chData => -Util.CharacterUtil.GetFightPower(chData)))
            {
                if (m_party.Count() >= 4) break;

                if (m_party.IndexOf(charData.uhsn) < 0)
                {
                    while (partyIndex < m_party.maxParty)
                    {
                        if (m_party[partyIndex] > 0)
                        {
                            partyIndex++;
                        }
                        else
                        {
                            m_party[partyIndex] = charData.uhsn;
                            Util.PartyUtil.SaveStoryParty();
                            break;
                        }
                    }
                }
            }
        }
    }

    void StartMissionBattle()
    {
        Msg.Mission.ReqStartMissionBattle param = new Msg.Mission.ReqStartMissionBattle();
        param.imdsn = m_imd.imdsn;
        // The request carries the first three character numbers of the party array.
        int[] partyList = Util.PartyUtil.GetCharacterArray(m_party, 4);
        param.uhsn1 = partyList[0];
        param.uhsn2 = partyList[1];
        param.uhsn3 = partyList[2];
        param.is_story_replay = "Y";

        dataManager.Request(param, OnAns_StartMissionBattle);
    }

    /// <summary>
    /// A positive msgCode means success: stamina is reset from the answer, the battle starts with
    /// the returned data, and all popups close after 0.35 s. Otherwise the server's message is
    /// shown in an error popup.
    /// </summary>
    void OnAns_StartMissionBattle(string serverFile, Msg.Mission.ReqStartMissionBattle requestData, string answerData, string error)
    {
        Msg.Mission.AnsStartMissionBattle ans = Msg.Mission.AnsStartMissionBattle.Parse(answerData);
        if (ans.msgCode > 0)
        {
            Util.UserUtil.ResetStamina(ans.c_stamina);
            missionBattleManager.StartBattle(m_im, m_imd, 0, m_is, ans.pmDataMap, ans.mbData, false);

            SetTimeout(0.35f, popupManager.DestroyAllPopup);
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr);
        }
    }

    /// <summary>
    /// Sets replay mode right after asking the UI manager to open the story's next UI state;
    /// OnStartStory and OnFinishStory are passed as callbacks.
    /// </summary>
    void StartStoryBattle()
    {
        if (m_is == null) return;

        UIManager.State nextUIState = Util.StoryUtil.GetNextUIState(m_is);

        uiManager.OpenUI(nextUIState, UIManager.Effect.FadeBlack, OnStartStory, OnFinishStory);

        Util.StoryUtil.currStoryMode = Util.StoryUtil.StoryMode.Replay;
    }

    /// <summary>
    /// Clears all popups and, if the opened UI has a WorldMapUI, shows the world for the story's
    /// mission at that mission detail's difficulty.
    /// </summary>
    void OnStartStory(GameObject go)
    {
        popupManager.DestroyAllPopup();

        WorldMapUI worldMapUI = go.GetComponent<WorldMapUI>();
        if (worldMapUI != null)
        {
            Info.InfoMissionDetail imd = Util.MissionUtil.GetInfoMissionDetailByInfoSN(m_is.imdsn);
            Info.InfoMission2 im = Util.MissionUtil.GetInfoMissionByInfoSN(imd.imsn);

            worldMapUI.ShowWorld(im, (Util.MissionUtil.Difficulty)imd.difficulty, false);
        }
    }

    /// <summary>
    /// Replaces the UI history with Main alone before showing the story script with view type
    /// Before.
    /// </summary>
    void OnFinishStory(GameObject go)
    {
        uiManager.ClearHistory();
        uiManager.AddHistory(UIManager.State.Main);

        Util.StoryUtil.ShowStoryScript(m_is, 4, (int)Util.StoryUtil.ViewType.Before, null, null);
    }
}
