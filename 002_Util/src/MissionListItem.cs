/*
 * One card in the horizontal mission list. It shows a mission's name, stamina cost, trophy
 * progress, badges, up to four monster thumbnails and its reward, and opens the party popup when
 * entered. The owning MissionListPopup calls SetParent, then ShowUI. ShowUI reads the difficulty
 * from that parent, resolves the detail record, computes the play, boss and story flags, and runs
 * the Setup steps that depend on them. Update rescales the card every frame by its distance from
 * the panel centre.
 */
using Info;
using System.Collections.Generic;
using UnityEngine;
using Util;

public class MissionListItem : ListPanelItem
{
    [SerializeField] UILabel m_stageNameLabel;

    [SerializeField] GameObject m_normalBG;
    [SerializeField] GameObject m_bossBG;
    [SerializeField] GameObject m_storyBG;

    [SerializeField] GameObject m_badgeObj;

    [SerializeField] GameObject m_newBadge;
    [SerializeField] GameObject m_bossBadge;
    [SerializeField] GameObject m_storyBadge;
    [SerializeField] GameObject m_storyBossBadge;

    [SerializeField] GameObject m_tropyObj;
    /// <summary>
    /// Three trophy slots. SetupQuestProgress lights the first N of them.
    /// </summary>
    [SerializeField] GameObject[] m_tropySprite = new GameObject[3];

    [SerializeField] UIGrid m_monsterGrid;
    /// <summary>
    /// Thumbnails are created lazily in SetupMonster and reused on later ShowUI calls.
    /// </summary>
    CharacterThumbnail[] m_monsterThumbnail = new CharacterThumbnail[4];

    [SerializeField] GameObject m_enterBtn;
    [SerializeField] UILabel m_staminaLabel;
    [SerializeField] UISprite m_staminaSprite;

    [SerializeField] GameObject m_normalRewardObj;
    [SerializeField] UILabel m_goldRewardLabel;
    [SerializeField] UILabel m_expRewardLabel;
    [SerializeField] GameObject m_storyRewardObj;
    [SerializeField] GameObject m_bossRewardObj;

    [SerializeField] GameObject m_rewardInfoBtn;

    [SerializeField] GameObject m_disableCoverObg;
    [SerializeField] GameObject m_disableBadgeCoverObj;

    InfoMission2 m_im;
    InfoMissionDetail m_imd;

    int m_order;
    GameObject m_parent;

    bool m_canPlay;
    bool m_isBoss;
    bool m_isStoryMode;
    bool m_hasBadge;

    MissionUtil.Difficulty m_difficulty = MissionUtil.Difficulty.Easy;

    public InfoMission2 im { get { return m_im; } }

    void Awake()
    {
        AddOnClick(m_enterBtn, OnClickEnter);
        AddOnClick(gameObject, OnClickGameObject);
        AddOnClick(m_rewardInfoBtn, OnClickRewardInfo);

        m_normalBG.SetActive(true);
        m_bossBG.SetActive(false);

        m_newBadge.SetActive(false);
        m_bossBadge.SetActive(false);

        m_tropySprite[0].SetActive(false);
        m_tropySprite[1].SetActive(false);
        m_tropySprite[2].SetActive(false);
    }

    void Update()
    {
        if (m_parent != null)
        {
            // With d the card's offset from the centre, scale = 1.1 − clamp01((d/450)²)·0.2. So
            // d=0 gives 1.1, d=225 gives 1.05, and |d|≥450 gives 0.9. Scale drops below 1 once |d|
            // exceeds about 318, so only side cards take clicks. A click then scrolls that card to
            // the centre.
            float scale = 1.1f - Mathf.Clamp01(Mathf.Pow((m_parent.GetComponent<MissionListPopup>().missionListPanel.transform.localPosition.x + transform.localPosition.x) / 450f, 2f)) * 0.2f;
            GetComponent<BoxCollider>().enabled = scale < 1f;
            transform.localScale = Vector3.one * scale;
        }
    }

    public override void SetParent(GameObject parent)
    {
        m_parent = parent;
    }

    public override void SetSelect(List<ListPanelItemDetail> selectedList)
    {
    }

    public override void ShowUI(ListPanelItemDetail listPanelItemDetail)
    {
        m_im = (listPanelItemDetail as MissionItemDetail).infoMission;
        m_order = (listPanelItemDetail as MissionItemDetail).order;
        m_difficulty = m_parent.GetComponent<MissionListPopup>().difficulty;

        // A null mission or detail returns early and leaves the previous contents displayed.
        if (null == m_im)
            return;

        // The detail table is indexed by the difficulty enum cast to int.
        m_imd = infoManager.infoMissionDetailMap[m_im.imsn][(int)m_difficulty];

        if (null == m_imd)
            return;

        // m_order is the 1-based position assigned by the popup.
        m_stageNameLabel.text = FormatScript(Script.FORMAT_NUMBERING, m_order, m_im.title);
        m_staminaLabel.text = FormatScript("DUNGEON_ENTER", m_imd.d_stamina.ToString());

        m_canPlay = MissionUtil.CanPlay(m_im, m_difficulty);
        m_isStoryMode = StoryUtil.IsStoryMode(m_imd);
        m_isBoss = MissionUtil.IsBossStage(m_imd);

        SetupBG();
        SetupQuestProgress();
        SetupBadge();
        SetupMonster();
        SetupReward();
        SetupDisable();
    }

    void SetupBG()
    {
        m_storyBG.SetActive(m_isStoryMode);
        m_normalBG.SetActive(false == m_isStoryMode && false == m_isBoss);
        m_bossBG.SetActive(false == m_isStoryMode && m_isBoss);
    }

    void SetupQuestProgress()
    {
        // The trophy row is shown only if the mission is playable, looked up again from the
        // detail's own id and difficulty.
        m_tropyObj.SetActive(MissionUtil.CanPlay(MissionUtil.GetInfoMissionByInfoSN(m_imd.imsn), (MissionUtil.Difficulty)m_imd.difficulty));

        int cleared = MissionUtil.GetQuestProgress(m_im.imsn, m_difficulty);

        for (int i = 0; i < m_tropySprite.Length; i++)
        {
            // For example, cleared=2 lights sprites 0 and 1, and any value of 3 or more lights all
            // three.
            m_tropySprite[i].SetActive(cleared > i);
        }
    }

    void SetupBadge()
    {
        m_bossBadge.SetActive(m_isBoss && false == m_isStoryMode);

        m_storyBadge.SetActive(false == m_isBoss && m_isStoryMode);
        m_storyBossBadge.SetActive(m_isBoss && m_isStoryMode);

        // Derived from the badge states set just above. SetupDisable reads it, so SetupBadge must
        // run first.
        m_hasBadge = m_bossBadge.activeSelf || m_storyBadge.activeSelf || m_storyBossBadge.activeSelf;

        // The NEW badge shows when the per-user PlayerPrefs key holds this detail's id. A missing
        // key reads as 0.
        m_newBadge.SetActive(PlayerPrefs.GetInt("NewMission_" + dataManager.GetUSN()) == m_imd.imdsn);
    }

    void SetupMonster()
    {
        int waveCnt = 0;
        Dictionary<int, int> monsterList = MissionUtil.GetMonsterList(m_imd, out waveCnt);

        // Thumbnails follow the dictionary's key enumeration order.
        List<int> monsterIst = new List<int>(monsterList.Keys);

        MonsterInfoPopup.MonsterInfoMode monsterInfoMode = MonsterInfoPopup.MonsterInfoMode.None;

        // Each difficulty maps onto the matching info mode. Any other difficulty leaves None.
        if (m_difficulty == MissionUtil.Difficulty.Easy)
        {
            monsterInfoMode = MonsterInfoPopup.MonsterInfoMode.Easy;
        }
        else if (m_difficulty == MissionUtil.Difficulty.Normal)
        {
            monsterInfoMode = MonsterInfoPopup.MonsterInfoMode.Normal;
        }
        else if (m_difficulty == MissionUtil.Difficulty.Hard)
        {
            monsterInfoMode = MonsterInfoPopup.MonsterInfoMode.Hard;
        }

        for (int i = 0; i < m_monsterThumbnail.Length; i++)
        {
            if (null == m_monsterThumbnail[i])
            {
                m_monsterThumbnail[i] = PrefabManager.LoadPrefab(m_monsterGrid.gameObject, PrefabManager.Prefab.Character_CharacterThumbnail).GetComponent<CharacterThumbnail>();
                m_monsterThumbnail[i].InitUI(gameObject, 0.9f);
            }

            if (i < monsterIst.Count)
            {
                // The flag marks the thumbnail at index waveCnt−1. For example, waveCnt 3 marks
                // the third thumbnail, while waveCnt 0 marks none.
                m_monsterThumbnail[i].SetMonster(monsterIst[i], monsterList[monsterIst[i]], i == waveCnt - 1, monsterInfoMode);
            }
            else
            {
                m_monsterThumbnail[i].HideUI();
            }
        }

        m_monsterGrid.repositionNow = true;
        // The grid is shifted left by half of (count−1) cells to centre the row. With 3 monsters
        // and cellWidth 100, x = −100.
        m_monsterGrid.transform.localPosition = new Vector3(-(monsterIst.Count - 1) * m_monsterGrid.cellWidth / 2f, m_monsterGrid.transform.localPosition.y, m_monsterGrid.transform.localPosition.z);
    }

    void SetupReward()
    {
        // The branch order is story first, then an uncleared boss, then normal. OnClickRewardInfo
        // repeats the same order. Normal gold and exp use "N0" group separators.
        if (m_isStoryMode)
        {
            m_storyRewardObj.SetActive(true);
            m_bossRewardObj.SetActive(false);
            m_normalRewardObj.SetActive(false);
        }
        else if (m_isBoss && false == MissionUtil.IsCleared(m_imd))
        {
            m_storyRewardObj.SetActive(false);
            m_bossRewardObj.SetActive(true);
            m_normalRewardObj.SetActive(false);
        }
        else
        {
            m_storyRewardObj.SetActive(false);
            m_bossRewardObj.SetActive(false);
            m_normalRewardObj.SetActive(true);

            m_goldRewardLabel.text = m_imd.reward_gold.ToString("N0");
            m_expRewardLabel.text = m_imd.reward_exp.ToString("N0");
        }
    }

    void SetupDisable()
    {
        m_disableCoverObg.SetActive(false == m_canPlay);
        m_disableBadgeCoverObj.SetActive(false == m_canPlay && m_hasBadge);

        // Unplayable cards dim the stamina sprite and every label under the enter button to this
        // alpha.
        float alpha = m_canPlay ? 1f : 0.19607843f;

        m_enterBtn.GetComponent<UIImageButton>().isEnabled = m_canPlay;

        m_staminaSprite.alpha = alpha;

        foreach (UILabel label in m_enterBtn.GetComponentsInChildren<UILabel>())
        {
            label.alpha = alpha;
        }
    }

    public void ShowParty()
    {
        // Opens the party popup with no open effect. The list popup calls this when asked to show
        // the party.
        OnClickEnter(m_enterBtn, true);
    }

    public void OnClickEnter(GameObject go)
    {
        OnClickEnter(go, false);
    }

    void OnClickEnter(GameObject go, bool openFast)
    {
        if (null == m_im)
            return;

        // Entering does nothing for an unplayable mission.
        if (m_canPlay)
        {
            GameObject popupObject;

            if (openFast)
            {
                popupObject = popupManager.Show(PopupManager.Popup.Party_Party, PopupManager.OpenEffect.None, PopupManager.CloseEffect.NoChange);
            }
            else
            {
                popupObject = popupManager.Show(PopupManager.Popup.Party_Party);
            }

            // The parent and order are passed through so the party popup can refer back to this
            // list.
            popupObject.GetComponent<PartyPopup>().Setup(m_im, m_imd, m_parent, m_order, m_isStoryMode);
        }
    }

    void OnClickGameObject(GameObject go)
    {
        m_parent.GetComponent<MissionListPopup>().SetSpringPosition(m_im);
    }

    void OnClickRewardInfo(GameObject go)
    {
       GameObject g = popupManager.Show(PopupManager.Popup.Mission_MissionReward);

        if (m_isStoryMode)
        {
            g.GetComponent<MissionRewardPopup>().ShowReward(true, true, m_imd);
        }
        else if (m_isBoss && false == MissionUtil.IsCleared(m_imd))
        {
            g.GetComponent<MissionRewardPopup>().ShowReward(true, false, m_imd);
        }
        else
        {
            g.GetComponent<MissionRewardPopup>().ShowReward(false, false, m_imd);
        }
    }


    void TutorialEnter()
    {
        tutorialManager.ClearScreen();
        tutorialManager.TutorialStartPause();

        Data.Party party = PartyUtil.missionParty;

        // Clears the mission party and saves it, then enters as if the enter button were clicked.
        party.Clear(4);
        PartyUtil.SaveMissionParty();

        OnClickEnter(m_enterBtn);
    }

    void TutorialEnter2()
    {
        tutorialManager.ClearScreen();
        tutorialManager.TutorialStartPause();

        Data.Party party = PartyUtil.missionParty;

        party.Clear(4);
        PartyUtil.SaveMissionParty();

        // The first owned character whose ihsn is 1 goes into the first slot, and the party is
        // saved again.
        foreach (Data.Character character in dataManager.myCharacterMap.Values)
        {
            if (1 == character.ihsn)
            {
                party.char1SN = character.uhsn;
                PartyUtil.SaveMissionParty();
                break;
            }
        }

        OnClickEnter(m_enterBtn);

    }

}
