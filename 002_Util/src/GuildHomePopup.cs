/*
 * Shows a guild's home popup from an AnsGuildHome answer. ShowUI stores the answer and its parent,
 * then fills in the guild info and buff, the guardian model and stats, the emblem and the battle
 * record. Awake wires the buttons and creates the ModelViewer that both the guardian and the
 * emblem load into, so ShowUI's setup depends on Awake having run first. The apply and cancel
 * buttons send join or cancel-join requests for the guild's gsn. On success they swap which button
 * is visible and update a GuildSearchItem on the parent if there is one.
 */
using System;
using Msg.Guild;
using UnityEngine;
using Data;
using Util;

public class GuildHomePopup : PopupObject
{
    [SerializeField] private GameObject m_closeBtn;
    [SerializeField] private UILabel m_guildNameLabel;
    [SerializeField] private GameObject m_modelView;
    [SerializeField] private GameObject m_modelBtn;
    [SerializeField] private GameObject m_emblemBtn;
    [SerializeField] private UIPanel m_introPanel;
    [SerializeField] private UILabel m_introduceLabel;
    [SerializeField] private GameObject m_applyBtn;
    [SerializeField] private GameObject m_cancelBtn;
    [SerializeField] private UILabel m_guardianNameLabel;
    [SerializeField] private UILabel m_levelLabel;
    [SerializeField] private UISlider m_guardianExp;
    [SerializeField] private UILabel m_guardianHpLabel;
    [SerializeField] private UISprite m_guardianAttrSprite;
    [SerializeField] private UILabel m_guardianAtkLabel;
    [SerializeField] private UILabel m_memberCntLabel;
    [SerializeField] private UILabel m_guildGoldLabel;
    [SerializeField] private UILabel m_buffNameLabel;
    [SerializeField] private UITexture m_buffThumbnail;
    [SerializeField] private UILabel m_buffDescLabel;
    [SerializeField] private UILabel m_buffRemainTimeLabel;
    [SerializeField] private UILabel m_rankingLabel;
    [SerializeField] private UILabel m_winRateLabel;
    [SerializeField] private UIGrid m_recentResultGrid;
    [SerializeField] private GameObject m_noResultLabel;

    /// <summary>
    /// Paired slots: index i of m_recentWin and m_recentLose holds the win and lose markers for the
    /// i-th recent result, and SetupBattleInfo turns on at most one of each pair.
    /// </summary>
    [SerializeField] private GameObject[] m_recentWin = new GameObject[5];
    [SerializeField] private GameObject[] m_recentLose = new GameObject[5];

    /// <summary>
    /// This is the object passed to ShowUI; both join answer handlers look for a GuildSearchItem on
    /// it.
    /// </summary>
    GameObject m_parent;
    /// <summary>
    /// Answer kept by ShowUI and read by every Setup method and both request handlers; SetupEmblem
    /// may overwrite its emblem indices.
    /// </summary>
    AnsGuildHome m_msgAns;

    private ModelViewer m_modelViewer;
    /// <summary>
    /// Set only in the viewer callbacks, so until loading finishes the click and drag handlers find
    /// nothing and do nothing.
    /// </summary>
    private GameObject m_model;
    private GameObject m_emblem;

    private void Awake()
    {
        AddOnClick(m_closeBtn, OnClickClose);

        AddOnClick(m_applyBtn, OnClickApply);
        AddOnClick(m_cancelBtn, OnClickCancel);

        AddOnClick(m_modelBtn, OnClickGuardian);
        AddOnDrag(m_modelBtn, OnDragGuardian);
        
        AddOnClick(m_emblemBtn, OnClickEmblem);

        // The viewer must exist before ShowUI, since SetupModel and SetupEmblem load their models
        // into it.
        InitModelViewer();

        ShowPopup();
    }

    private void OnClickGuardian(GameObject go)
    {
        if (m_model && m_model.animation)
        {
            Animation anim = m_model.animation;

            // A tap gets through only when nothing is playing or only idle_battle is, so a running
            // attack, buff or skill clip is never cut off.
            if (anim.isPlaying && !anim.IsPlaying("idle_battle")) return;

            // Range with int bounds excludes the top, so rand is 1, 2 or 3; 1 picks buff and 2
            // picks skill only if the model has that clip, while 3 or a missing clip falls back to
            // attack.
            int rand = UnityEngine.Random.Range(1, 4);
            
            string sPlay = "attack";
            if (rand == 1 && (anim.GetClip("buff") != null)) sPlay = "buff";
            else if (rand == 2 && (anim.GetClip("skill") != null)) sPlay = "skill";

            anim.Play(sPlay);
            // Queued so the model goes back to idle_battle once the chosen clip ends.
            anim.PlayQueued("idle_battle");
        }
    }

    void OnDragGuardian(GameObject go, Vector2 deltaPosition)
    {
        if (m_model != null)
        {
            m_model.GetComponent<SpinWithMouse>().OnDragFromUI(deltaPosition);
        }
    }

    private void OnClickEmblem(GameObject go)
    {
        if (m_emblem && m_emblem.animation)
        {
            Animation anim = m_emblem.animation;

            // A tap while idle02 plays is ignored; otherwise idle02 plays once with idle01 queued
            // after it.
            if (anim.isPlaying && anim.IsPlaying("idle02")) return;

            anim.Play("idle02");
            anim.PlayQueued("idle01");
        }
    }

    private void InitModelViewer()
    {
        m_modelViewer =
            PrefabManager.LoadPrefab(null, PrefabManager.Prefab.ModelViewer_ModelViewer).GetComponent<ModelViewer>();
        m_modelViewer.gameObject.name = "GuildHomeModelViewer";
        m_modelViewer.SetParent(gameObject);

        m_modelViewer.SetupGuildHomeView(m_modelView);
    }

    private void OnDestroy()
    {
        if (m_modelViewer != null)
        {
            // The viewer is a separate prefab instance loaded in InitModelViewer, so it is
            // destroyed together with the popup.
            Destroy(m_modelViewer.gameObject);
        }
    }

    private void OnClickClose(GameObject go)
    {
        popupManager.DestroyPopup(gameObject);
    }

    public void ShowUI(GameObject parent, AnsGuildHome msgAns)
    {
        m_parent = parent;
        m_msgAns = msgAns;

        SetupGuildInfo();

        SetupGuardian();
        SetupEmblem();
        SetupBattleInfo();
    }

    private void SetupGuildInfo()
    {
        m_guildNameLabel.text = m_msgAns.gData.title;

        SetupApplyBtn();
        // Must follow SetupApplyBtn, because the intro width is compared with the clip width that
        // call sets.
        SetupIntroLabel();

        // Members over infoGame.minMemberCNT; 7 members and a value of 10 show "7 / 10".
        m_memberCntLabel.text = string.Format("{0} / {1}", m_msgAns.gData.member_cnt, infoManager.infoGame.minMemberCNT);
        m_guildGoldLabel.text = m_msgAns.gData.gold.ToString("N0");

        SetupBuff();
    }

    private void SetupApplyBtn()
    {
        // A positive gsn hides both buttons and widens the intro panel to x 53, clip width 450;
        // otherwise it sits at x -20, width 303, and join_status -1 shows only cancel while any
        // other value shows only apply.
        if (dataManager.myUser.gsn > 0)
        {
            m_applyBtn.SetActive(false);
            m_cancelBtn.SetActive(false);
            m_introPanel.transform.localPosition = new Vector3(53, m_introPanel.transform.localPosition.y, m_introPanel.transform.localPosition.z);
            m_introPanel.clipRange = new Vector4(m_introPanel.clipRange.x, m_introPanel.clipRange.y, 450, m_introPanel.clipRange.w);
            return;
        }

        m_cancelBtn.SetActive(m_msgAns.join_status == -1);
        m_applyBtn.SetActive(m_msgAns.join_status != -1);
        m_introPanel.transform.localPosition = new Vector3(-20, m_introPanel.transform.localPosition.y, m_introPanel.transform.localPosition.z);
        m_introPanel.clipRange = new Vector4(m_introPanel.clipRange.x, m_introPanel.clipRange.y, 303, m_introPanel.clipRange.w);
    }

    private void SetupIntroLabel()
    {
        m_introduceLabel.text = m_msgAns.gData.introduce;
        
        float width = m_introduceLabel.relativeSize.x * m_introduceLabel.transform.localScale.x;

        if (width < m_introPanel.clipRange.z)
        {
            m_introduceLabel.GetComponent<TweenPosition>().enabled = false;
        }
        else
        {
            TweenPosition tp = m_introduceLabel.GetComponent<TweenPosition>();
            
            // Text wider than the clip scrolls left from width + 10 right of its spot by width +
            // clip + 10; width 500 and clip 303 run from x + 510 to x - 303.
            tp.from = m_introduceLabel.transform.localPosition + (Vector3.right * (width + 10));    
            tp.to = tp.from - (Vector3.right * (width + m_introPanel.clipRange.z + 10));

            tp.Play(true);
        }       
    }

    private void SetupBuff()
    {
        // Seconds left on the buff, shown as hours and zero-padded minutes: 5400 becomes "1:30".
        int nRemainTime = m_msgAns.gData.buff_end_time - Util.TimeUtil.now;
        int nBuffSkillSn = m_msgAns.gData.buff_issn;

        // For this exact end time the remaining time label stays empty.
        if (m_msgAns.gData.buff_end_time == 1577804400)
        {
            m_buffRemainTimeLabel.text = string.Empty;
        }
        else
        {
            m_buffRemainTimeLabel.text = FormatScript("COMMON_REMAIN_POST",
                (nRemainTime / 3600) + ":" + ((nRemainTime % 3600) / 60).ToString("D2"));
        }

        var skillinfo = infoManager.infoSkillMap[nBuffSkillSn];
        // 스킬 이름
        m_buffNameLabel.text = SkillUtil.GetSkillName(skillinfo);
        // 스킬 설명
        m_buffDescLabel.text = SkillUtil.GetSkillDescription(skillinfo);

        // 스킬 아이콘
        SetActive(m_buffThumbnail, false);
        // The thumbnail stays hidden while the image loads and is shown only if the load
        // succeeded.
        resourceManager.SetImage(m_buffThumbnail, skillinfo.thumbnail,
            delegate (string filename, bool bSuccess)
            {
                SetActive(m_buffThumbnail, bSuccess);
            }
        );
    }

    private void SetupGuardian()
    {
        SetupModel();
        SetupStats();
    }

    private void SetupModel()
    {
        // 가디언 모델
        m_modelViewer.ClearModel();
        // The model arrives through the callback, so scaling and collider sizing wait until
        // loading completes.
        m_modelViewer.SetModel(infoManager.infoCharacterMap[m_msgAns.gData.guardian_icsn].modeling, delegate(GameObject model)
        {
            m_model = model;
            
            // Higher levels get a smaller model and a larger tap box: below 11 the scale is 2.0,
            // 11 to 20 is 1.9, 21 to 30 is 1.3, and 31 and up is 1. Level 15, for example, gets
            // 1.9 with a 0.25 by 0.3 box.
            if (m_msgAns.gData.guardian_level < 11)
            {
                m_model.transform.localScale = Vector3.one * 2.0f;
                m_modelBtn.GetComponent<BoxCollider>().size = new Vector3(0.2f, 0.3f, 1.0f);
                m_modelBtn.GetComponent<BoxCollider>().center = new Vector3(-0.175f, 0.02f, 0.0f);
            }
            else if (11 <= m_msgAns.gData.guardian_level && m_msgAns.gData.guardian_level < 21)
            {
                m_model.transform.localScale = Vector3.one * 1.9f;
                m_modelBtn.GetComponent<BoxCollider>().size = new Vector3(0.25f, 0.3f, 1.0f);
                m_modelBtn.GetComponent<BoxCollider>().center = new Vector3(-0.175f, 0.06f, 0.0f);
            }
            else if (21 <= m_msgAns.gData.guardian_level && m_msgAns.gData.guardian_level < 31)
            {
                m_model.transform.localScale = Vector3.one * 1.3f;
                m_modelBtn.GetComponent<BoxCollider>().size = new Vector3(0.3f, 0.4f, 1.0f);
                m_modelBtn.GetComponent<BoxCollider>().center = new Vector3(-0.175f, -0.1f, 0.0f);
            }
            else
            {
                m_model.transform.localScale = Vector3.one;
                m_modelBtn.GetComponent<BoxCollider>().size = new Vector3(0.4f, 0.6f, 1.0f);
                m_modelBtn.GetComponent<BoxCollider>().center = new Vector3(-0.175f, 0.04f, 0.0f);
            }
        });
    }

    private void SetupStats() 
    {
        m_guardianNameLabel.text = m_msgAns.gData.guardian_title;
        m_levelLabel.text = m_msgAns.gData.guardian_level.ToString();
        
        // A Character is built from icsn, level and the server exp so GuildUtil.GetExpRatio can
        // give the slider fill.
        Character character = CharacterUtil.CreateCharacter(m_msgAns.gData.guardian_icsn, m_msgAns.gData.guardian_level);
        character.exp = m_msgAns.gData.guardian_exp;

        m_guardianExp.sliderValue = GuildUtil.GetExpRatio(character);

        m_guardianHpLabel.text = m_msgAns.gData.guardian_hp.ToString("N0");
        
        // Only the first positive attack in the order earth, fire, air, water is shown, with its
        // icon; if none is positive, the label and sprite keep their prior values.
        if (0 < m_msgAns.gData.guardian_atk_earth)
        {
            m_guardianAtkLabel.text = m_msgAns.gData.guardian_atk_earth.ToString("N0");
            m_guardianAttrSprite.spriteName = "ico_atk_earth";
        }
        else if (0 < m_msgAns.gData.guardian_atk_fire)
        {
            m_guardianAtkLabel.text = m_msgAns.gData.guardian_atk_fire.ToString("N0");
            m_guardianAttrSprite.spriteName = "ico_atk_fire";
        }
        else if (0 < m_msgAns.gData.guardian_atk_air)
        {
            m_guardianAtkLabel.text = m_msgAns.gData.guardian_atk_air.ToString("N0");
            m_guardianAttrSprite.spriteName = "ico_atk_air";
        }
        else if (0 < m_msgAns.gData.guardian_atk_water)
        {
            m_guardianAtkLabel.text = m_msgAns.gData.guardian_atk_water.ToString("N0");
            m_guardianAttrSprite.spriteName = "ico_atk_water";
        }
    }

    private void SetupEmblem()
    {
        // When GuildUtil reports the emblem as unknown, all six flag, pattern and symbol indices
        // in the stored answer become 1, so the lookups below use entry 1.
        if (GuildUtil.IsUnknownEmblem(m_msgAns.gData))
        {
            m_msgAns.gData.igefsn = 1;
            m_msgAns.gData.igefcsn = 1;
            m_msgAns.gData.igebsn = 1;
            m_msgAns.gData.igebcsn = 1;
            m_msgAns.gData.igessn = 1;
            m_msgAns.gData.igescsn = 1;
        }

        m_modelViewer.ClearEmblem();
        // The flag loads with a fixed position, rotation and 2.5 scale; colors, pattern and symbol
        // are applied only if the loaded object has a GuildEmblemModel.
        m_modelViewer.SetEmblemModel(infoManager.infoGuildEmblemFlagMap[m_msgAns.gData.igefsn].filename, new Vector3(-31, 0, 45), new Vector3(0, 18, 0), 2.5f * Vector3.one, false,
            delegate(GameObject emblem)
            {
                m_emblem = emblem;

                if (m_emblem.GetComponent<GuildEmblemModel>() != null)
                {
                    m_emblem.GetComponent<GuildEmblemModel>().SetFlagColor(
                        GuildUtil.GetFlagColor(infoManager.infoGuildEmblemFlagColorMap[m_msgAns.gData.igefcsn]));

                    m_emblem.GetComponent<GuildEmblemModel>().SetPattern(infoManager.infoGuildEmblemBGMap[m_msgAns.gData.igebsn].filename, null, null);
                    m_emblem.GetComponent<GuildEmblemModel>().SetPatternColor(
                        GuildUtil.GetPatternColor(infoManager.infoGuildEmblemBGColorMap[m_msgAns.gData.igebcsn]));

                    m_emblem.GetComponent<GuildEmblemModel>().SetSymbol(infoManager.infoGuildEmblemSymMap[m_msgAns.gData.igessn].filename, null); 
                    m_emblem.GetComponent<GuildEmblemModel>().SetSymbolColor(
                        GuildUtil.GetSymbolColor(infoManager.infoGuildEmblemSymColorMap[m_msgAns.gData.igescsn]));
                }
            });
    }

    private void SetupBattleInfo()
    {
        // 랭킹
        if ( m_msgAns.gbattle_rank == 0 )
        {
            // A rank of 0 shows the no-rank text.
            m_rankingLabel.text = GetScript( "COMMON_NORANK" );
        }
        else
        {
            m_rankingLabel.text = FormatScript(Script.ARENA_RANKING, m_msgAns.gbattle_rank);
        }
        
        if (0 < m_msgAns.gData.win + m_msgAns.gData.lose)
        {
            // Integer percentage, rounded down: 3 wins and 4 losses give 300 / 7 = 42, shown as
            // "42%". With no battles the else branch avoids dividing by zero.
            m_winRateLabel.text = ((m_msgAns.gData.win * 100) / (m_msgAns.gData.win + m_msgAns.gData.lose)).ToString("N0") + "%";
        }
        else
        {
            m_winRateLabel.text = "0%";
        }
   
        int i = 0;
        // Results fill slots in the map's iteration order; is_win "Y" shows the win marker, and
        // any other value shows the lose marker.
        foreach (GuildBattleResult result in m_msgAns.gbrDataMap.Values)
        {
            SetActive(m_recentWin[i], result.is_win == "Y");
            SetActive(m_recentLose[i], result.is_win != "Y");
            i++;
        }

        // Slots past the last result are hidden so markers from earlier data don't linger.
        for (; i < m_recentWin.Length; i++)
        {
            SetActive(m_recentWin[i], false);
            SetActive(m_recentLose[i], false);
        }

        m_recentResultGrid.repositionNow = true;
        // Centering waits one frame so it runs after the grid has applied repositionNow.
        SetTimeoutFrame(1, () => { CenterPosition(m_recentResultGrid.gameObject); });

        m_noResultLabel.SetActive(m_msgAns.gbrDataMap.Count == 0);
    }


    // 가입 신청

    private void OnClickApply(GameObject go)
    {
        // The highest hero level must reach menu entry 40's open_lv; below it a notice shows and
        // no join popup opens.
        if (CharacterUtil.GetMaxHeroLevel() < infoManager.infoMenuMap[40].open_lv)
        {
            CommonOkPopup.Show(FormatScript("GUILD_HOME_LOW_LEVEL", infoManager.infoMenuMap[40].open_lv));
            return;
        }

        GameObject popup = popupManager.Show(PopupManager.Popup.Guild_GuildRequestJoin);
        popup.GetComponent<GuildRequestJoinPopup>().ShowUI(gameObject);
    }

    /// <summary>
    /// Sends a join request with the shown guild's gsn and the given message, and OnJoinAns handles
    /// the answer.
    /// </summary>
    public void RequestJoinGuild(string sMsg)
    {
        ReqJoinGuild msgReq = new ReqJoinGuild(m_msgAns.gData.gsn, sMsg);
        dataManager.Request(msgReq, OnJoinAns);
    }

    private void OnJoinAns(string serverFile, ReqJoinGuild requestData, string answerData, string error)
    {
        AnsJoinGuild msgAns = AnsJoinGuild.Parse(answerData);

        // A positive msgCode counts as success and swaps apply for cancel; otherwise msgStr is
        // shown as an error.
        if (0 < msgAns.msgCode)
        {
            m_applyBtn.SetActive(false);
            m_cancelBtn.SetActive(true);

            GuildSearchItem guildSearchItem = m_parent.GetComponent<GuildSearchItem>();
            if (guildSearchItem != null)
            {
                guildSearchItem.UpdateOnJoin();
            }
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), msgAns.msgStr);
        }
    }

    // 가입 신청 취소
    private void OnClickCancel(GameObject go)
    {
        // The cancel request goes out only when the user confirms.
        CommonYesNoPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("GUILD_SEARCH_CANCEL_JOIN"), GetScript("COMMON_CONFIRM"),
            delegate
            {
                ReqCancelJoinGuild msgReq = new ReqCancelJoinGuild(m_msgAns.gData.gsn);
                dataManager.Request(msgReq, OnCancelJoinAns);
            }, null);
    }

    private void OnCancelJoinAns(string serverFile, ReqCancelJoinGuild requestData, string answerData, string error)
    {
        AnsCancelJoinGuild msgAns = AnsCancelJoinGuild.Parse(answerData);

        // Mirrors OnJoinAns: on success apply returns, cancel hides and the parent's
        // GuildSearchItem learns of the cancel.
        if (0 < msgAns.msgCode)
        {
            m_applyBtn.SetActive(true);
            m_cancelBtn.SetActive(false);
            
            GuildSearchItem guildSearchItem = m_parent.GetComponent<GuildSearchItem>();
            if (guildSearchItem != null)
            {
                guildSearchItem.UpdateOnCancel();
            }
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), msgAns.msgStr);
        }
    }
}
