/*
 * Drives the guild guardian panel: the guardian model and emblem, the guardian's stats and
 * experience bar, the guild buff with a live countdown, and the guild-battle season block with its
 * apply button. ShowUI is the entry point; each call refreshes the buff, but the model, emblem and
 * battle info are built only while GuildUtil.justLoaded is set, and that flag is then cleared.
 * Once the guardian model has loaded, a repeating one-second timer runs SetupEvolution, which
 * moves the panel in and out of the evolution state based on
 * dataManager.myGuild.guardian_evol_time. ShowGiveSpiritEff and ReduceEvolTime take server
 * results, write them into the shared dataManager.myGuild fields and replay the experience, stat
 * and countdown animations.
 */
using System;
using System.Collections;
using Info;
using Msg.Guild;
using Util;
using Data;
using UnityEngine;

public class Guild_GuardianNormalUI : BaseBehaviour
{
    [SerializeField]
    GameObject m_modelBtn;                              // 모델 충돌체
    [SerializeField]
    GameObject m_emblemBtn;                             // 문장 충돌체

    [SerializeField]
    UILabel m_evolRemainTimeLabel;                      // 수호수 진화 남은 시간 레이블

    [SerializeField]
    UILabel m_guardianNameLabel;                        // 수호수 이름 레이블
    [SerializeField]
    ExpBarCtrl m_guardianExpSlider;                     // 수호수 경험치 슬라이더
    [SerializeField]
    GameObject m_guardianExpGlow;                       // 수호수 경험치 Glow
    [SerializeField]
    UILabel m_guardianLevelLabel;                       // 수호수 레벨 레이블
    [SerializeField]
    UILabel m_guardianHpLabel;                          // 수호수 HP 레이블
    [SerializeField]
    UILabel m_guardianAtkLabel;                         // 수호수 속성 공격력 레이블
    [SerializeField]
    UISprite m_guardianAttrSprite;                      // 수호수 속성 스프라이트
    [SerializeField]
    GameObject m_giveSpiritBtn;                         // 정령 주기 버튼

    [SerializeField]
    GameObject m_giveEnergyStoneBtn;                    // 소울 스톤 주기 버튼
    [SerializeField]
    UILabel m_soulStoneLabel;                           // 소울 스톤 레이블

    [SerializeField]
    GameObject m_guildBuffObj;                          // 길드 버프 오브젝트
    [SerializeField]
    GameObject m_gBuffBtn;                              // 길드 버프 충돌체
    [SerializeField]
    UITexture m_gBuffSprite;                            // 길드 버프 스프라이트
    [SerializeField]
    UILabel m_gBuffLabel;                               // 길드 버프 이름
    [SerializeField]
    UILabel m_gBuffTimeLabel;                           // 길드 버프 시간
    [SerializeField]
    GameObject m_noGuildBuffObj;                        // 길드 버프 없음

    [SerializeField]
    GameObject m_guildNewsBtn;                          // 길드 뉴스 버튼
    [SerializeField]
    GameObject m_rankingBtn;                            // 길드 랭킹 버튼
    [SerializeField]
    GameObject m_battleRecordBtn;                       // 기록 버튼
    [SerializeField]
    GameObject m_dailyAttendBtn;                        // 데일리 출석 버튼

    [SerializeField]
    GameObject m_seasonObj;                             // 시즌 오브젝트
    [SerializeField]
    UILabel m_battleStartTimeLabel;                     // 길드전 시작 시간
    [SerializeField]
    GameObject m_applyBattleBtn;                        // 길드전 신청버튼
    [SerializeField]
    GameObject m_waitObj;                               // 길드전 대기 오브젝트
    [SerializeField]
    UILabel m_ticketLabel;                              // 티켓 레이블

    [SerializeField]
    GameObject m_preSeasonObj;                          // 시즌 전 오브젝트
    [SerializeField]
    UILabel m_seasonStartLabel;                         // 다음 시즌 시작 레이블
    [SerializeField]
    GameObject m_helpBtn;                               // 도움말 버튼

    /// <summary>
    /// Borrowed from the parent's GuildMainUI in ShowUI; every model, emblem and dummy lookup goes
    /// through it, so it must be set before any Setup method runs.
    /// </summary>
    ModelViewer m_modelViewer;
    UITexture m_modelView;

    bool m_inited;

    GameObject m_model;                                 // 수호수 모델
    GameObject m_emblem;                                // 문장 모델
    GameObject m_evolutionEff;                          // 수호수 진화 이펙트

    /// <summary>
    /// Local copy of the guardian at its current level. Level-up and evolution animations tween
    /// from its stats to the next character's, then replace it.
    /// </summary>
    Character m_guardian;
    /// <summary>
    /// Id of the one-second SetupEvolution timer, kept so the timer can be stopped when evolution
    /// ends or while the boost animation runs.
    /// </summary>
    int m_guardianEvolTimer = 0;
    /// <summary>
    /// True while the panel shows the evolution state, so that SetupEvolution runs the entry and
    /// exit steps once per transition rather than on every tick.
    /// </summary>
    bool m_isEvolution = false;
    /// <summary>
    /// Cleared during feeding and evolution animations so that model clicks cannot start another
    /// clip.
    /// </summary>
    bool m_canClickGuardian = true;
    int m_tempTimerID = 0;

    /// <summary>
    /// Wires every button once. Drags on the model collider rotate the model, and clicks play
    /// clips.
    /// </summary>
    void Awake()
    {
        AddOnClick(m_modelBtn, OnClickGuardian);
        AddOnDrag(m_modelBtn, OnDragGuardian);
        AddOnClick(m_emblemBtn, OnClickEmblem);
        AddOnClick(m_giveSpiritBtn, OnClickGiveSpirit);
        AddOnClick(m_giveEnergyStoneBtn, OnClickGiveEnergyStone);
        AddOnClick(m_guildNewsBtn, OnClickGuildNews);
        AddOnClick(m_rankingBtn, OnClickRanking);
        AddOnClick(m_battleRecordBtn, OnClickRecord);
        AddOnClick(m_dailyAttendBtn, OnClickAttend);
        AddOnClick(m_applyBattleBtn, OnClickBattleApply);
        AddOnClick(m_gBuffBtn, OnClickGBuff);
        AddOnClick(m_helpBtn, OnClickHelp);
    }

    void OnClickHelp(GameObject go)
    {
        GameObject helpPopup = popupManager.Show(PopupManager.Popup.Help_Help);

        // The help popup gets a different set of trailing page arguments depending on whether a
        // season is running.
        if (GuildUtil.GetCurrSeason() != null)
        {
            helpPopup.GetComponent<HelpPopup>().ShowHelp(HelpPopup.HelpContent.Guild, m_helpBtn, 0, 1, 3);
        }
        else
        {
            helpPopup.GetComponent<HelpPopup>().ShowHelp(HelpPopup.HelpContent.Guild, m_helpBtn, 2, 3);
        }
    }

    void OnClickGuardian(GameObject go)
    {
        // Needs a loaded model that has an Animation component, and needs clicks to be enabled.
        if (m_model != null && m_model.animation && m_canClickGuardian)
        {
            Animation anim = m_model.animation;

            // Ignores the click while any clip other than idle_battle is playing, so a running
            // action is never cut off.
            if (anim.isPlaying && anim.IsPlaying("idle_battle") == false)
            {
                return;
            }

            int temp = UnityEngine.Random.Range(1, 4);
            String skillName = null;

            if (temp == 1 && anim.GetClip("buff") != null)
            {
                skillName = "buff";
            }
            else if (temp == 2 && anim.GetClip("skill") != null)
            {
                skillName = "skill";
            }
            else
            {
                skillName = "attack";
            }

			skillName = "buff";
			
			anim.Play(skillName);
            // Queues idle_battle so the model returns to idle when the action clip ends.
            anim.PlayQueued("idle_battle");
        }
    }

    void OnDragGuardian(GameObject go, Vector2 deltaPosition)
    {
        if (m_model != null)
        {
            // Forwards the drag delta to the model's SpinWithMouse component, which must be
            // present on the loaded model.
            m_model.GetComponent<SpinWithMouse>().OnDragFromUI(deltaPosition);
        }
    }

    void OnClickEmblem(GameObject go)
    {
        if (m_emblem != null && m_emblem.animation)
        {
            Animation anim = m_emblem.animation;

            // A click during idle02 is ignored; otherwise idle02 plays once and idle01 is queued
            // after it.
            if (anim.isPlaying && anim.IsPlaying("idle02"))
            {
                return;
            }

            anim.Play("idle02");
            anim.PlayQueued("idle01");
        }
    }

    public void ShowUI(GameObject parent)
    {
        // The buff block is refreshed on every call, before the justLoaded check, so repeat calls
        // update only the buff.
        SetupGuildBuff();

        if (GuildUtil.justLoaded == false)
        {
            return;
        }

        // The parent must carry a GuildMainUI. Its model viewer and texture are reused rather than
        // created here.
        m_modelViewer = parent.GetComponent<GuildMainUI>().GetGuildUI().m_modelViewer;
        m_modelView = parent.GetComponent<GuildMainUI>().GetGuildUI().m_modelView.GetComponent<UITexture>();
        SetupGuardian();
        SetupEmblem();

        SetupBattleInfo();

        // Once justLoaded is cleared, later ShowUI calls skip the model, emblem and battle setup
        // until the flag is set again.
        m_inited = true;

        GuildUtil.justLoaded = false;
    }

    public void SetGuardianName()
    {
        m_guardianNameLabel.text = dataManager.myGuild.guardian_title;
    }

    void SetupGuardian()
    {
        SetupModel();
        SetupStats();

    }

    void SetupModel()
    {
        m_modelViewer.ClearModel();
        // The loaded model reaches the callback, where it is stored and sized. m_model keeps its
        // old value until the callback runs.
        m_modelViewer.SetModel(infoManager.infoCharacterMap[dataManager.myGuild.guardian_icsn].modeling, (model) =>
        {
            m_model = model;

            // Scale and click collider grow with the level band. For example, level 15 falls in
            // the under-21 band, giving scale 1.9 and a 160×200 collider centred 55 units up.
            if (dataManager.myGuild.guardian_level < 11)
            {
                m_model.transform.localScale = Vector3.one * 2f;
                m_modelBtn.GetComponent<BoxCollider>().size = new Vector3(150, 180, 1);
                m_modelBtn.GetComponent<BoxCollider>().center = new Vector3(0, 15, 0);
            }
            else if (dataManager.myGuild.guardian_level < 21)
            {
                m_model.transform.localScale = Vector3.one * 1.9f;
                m_modelBtn.GetComponent<BoxCollider>().size = new Vector3(160, 200, 1);
                m_modelBtn.GetComponent<BoxCollider>().center = new Vector3(0, 55, 0);
            }
            else if (dataManager.myGuild.guardian_level < 31)
            {
                m_model.transform.localScale = Vector3.one * 1.3f;
                m_modelBtn.GetComponent<BoxCollider>().size = new Vector3(305, 200, 1);
                m_modelBtn.GetComponent<BoxCollider>().center = new Vector3(0, -45, 0);
            }
            else
            {
                m_model.transform.localScale = Vector3.one;
                m_modelBtn.GetComponent<BoxCollider>().size = new Vector3(330, 340, 1);
                m_modelBtn.GetComponent<BoxCollider>().center = new Vector3(0, 10, 0);
            }

            // Each model load starts a new repeating timer and overwrites the stored id. The
            // evolution state is therefore checked only once a model exists for the effects to
            // attach to.
            m_guardianEvolTimer = SetTimer(1.0f, true, SetupEvolution);
        }
        );
    }

    void SetupStats()
    {
        m_guardianNameLabel.text = dataManager.myGuild.guardian_title;
        m_guardianLevelLabel.text = dataManager.myGuild.guardian_level.ToString();

        m_guardianHpLabel.text = dataManager.myGuild.guardian_hp.ToString("N0");

        // The first attribute with a positive attack wins, in the order earth, fire, air, water.
        // If all four are zero, the label and sprite keep whatever they showed before.
        if (dataManager.myGuild.guardian_atk_earth > 0)
        {
            m_guardianAtkLabel.text = dataManager.myGuild.guardian_atk_earth.ToString("N0");
            m_guardianAttrSprite.spriteName = "ico_atk_earth";
        }
        else if (dataManager.myGuild.guardian_atk_fire > 0)
        {
            m_guardianAtkLabel.text = dataManager.myGuild.guardian_atk_fire.ToString("N0");
            m_guardianAttrSprite.spriteName = "ico_atk_fire";
        }
        else if (dataManager.myGuild.guardian_atk_air > 0)
        {
            m_guardianAtkLabel.text = dataManager.myGuild.guardian_atk_air.ToString("N0");
            m_guardianAttrSprite.spriteName = "ico_atk_air";
        }
        else if (dataManager.myGuild.guardian_atk_water > 0)
        {
            m_guardianAtkLabel.text = dataManager.myGuild.guardian_atk_water.ToString("N0");
            m_guardianAttrSprite.spriteName = "ico_atk_water";
        }

        // The character is rebuilt from the icsn and level, then given the stored exp so the bar
        // starts where the server left it.
        m_guardian = CharacterUtil.CreateCharacter(dataManager.myGuild.guardian_icsn, dataManager.myGuild.guardian_level);
        m_guardian.exp = dataManager.myGuild.guardian_exp;
        
        // OnLevelUp and OnFinishAni are handed to the bar as its level-up and finish callbacks.
        m_guardianExpSlider.InitGuardianExp(m_guardian, null, null, OnLevelUp, OnFinishAni);
    }

    void SetupEvolution()
    {
        // The evolution time is in the future, so the guardian is still evolving.
        if (dataManager.myGuild.guardian_evol_time > TimeUtil.now)
        {
            // Entry steps run on the first tick of an evolution only: the glow is shown, the feed
            // button becomes the soul-stone boost button, model clicks are locked and the
            // evolution effect starts.
            if (!m_isEvolution)
            {
                m_guardianExpGlow.SetActive(true);
                m_guardianExpGlow.GetComponent<TweenAlpha>().Play(true);

                m_giveSpiritBtn.SetActive(false);
                m_giveEnergyStoneBtn.SetActive(true);

                m_isEvolution = true;
                m_canClickGuardian = false;

                StartEvolutionAni();
            }

            // The price and remaining time are refreshed on every tick, because both depend on the
            // time left.
            SetEvolutionPrice();
            m_evolRemainTimeLabel.text = GetRemainEvolTimeString();
        }
        else
        {
            // Only a real transition out of evolution plays the finish sequence. A first tick with
            // no evolution just sets up the normal state.
            if (m_isEvolution)
            {
                ShowEvolutionEndEff();
            }

            m_isEvolution = false;

            m_guardianExpGlow.GetComponent<TweenAlpha>().Reset();
            m_guardianExpGlow.GetComponent<TweenAlpha>().enabled = false;
            m_guardianExpGlow.SetActive(false);

            m_giveSpiritBtn.SetActive(true);
            m_giveEnergyStoneBtn.SetActive(false);

            m_evolRemainTimeLabel.text = string.Empty;
            // The tick stops once evolution is over. SetupModel or OnFinishAni start it again when
            // needed.
            StopTimer(m_guardianEvolTimer);
        }
    }

    void SetEvolutionPrice()
    {
        // The soul-stone cost comes from GuildUtil.GetEvolReduceCash and is formatted with
        // thousands separators.
        m_soulStoneLabel.text = FormatScript("GUILD_GUARDIAN_EVOL_NEED_SOULSTONE", GuildUtil.GetEvolReduceCash().ToString("N0"));
    }

    String GetRemainEvolTimeString()
    {
        TimeSpan remainingTime = TimeUtil.GetRemainingTime(dataManager.myGuild.guardian_evol_time);

        // Under a minute shows a fixed text instead of "0" minutes.
        if (remainingTime.TotalSeconds < 60)
        {
            return GetScript("GUILD_GUARDIAN_REMAIN_EVOLUTION_TIME_LESS_MINUTE");
        }

        // Hours and zero-padded minutes are used. For example, 2 h 7 min left gives "2" and "07".
        return FormatScript("GUILD_GUARDIAN_REMAIN_EVOLUTION_TIME", remainingTime.Hours.ToString(), remainingTime.Minutes.ToString("D2"));
    }

    void StartEvolutionAni()
    {
        // Effects attach to the d_body_c dummy. Without it, no effect or material change is
        // applied.
        Transform bodyC = m_modelViewer.FindDummy(m_model, "d_body_c");
        

        if (bodyC != null)
        {
            // 수호수 진화 단계 : 소울 스톤 1, 수호견 2, 수호수 3, 신성 수호수 4
            if (infoManager.infoGuildGuardianMap[dataManager.myGuild.guardian_icsn].step < 3)
            {
                m_evolutionEff = PrefabManager.LoadUIEffectLoop(bodyC.gameObject, PrefabManager.UIEffect.Guild_GuardianEvolution1Effect);
            }
            else
            {
                m_evolutionEff = PrefabManager.LoadUIEffectLoop(bodyC.gameObject, PrefabManager.UIEffect.Guild_GuardianEvolution2Effect);
            }
            
            // Material indexes 0 and 1 are used, so the skinned mesh needs at least two materials,
            // and it also needs an NcUvAnimation component.
            SkinnedMeshRenderer skin = m_model.GetComponentInChildren<SkinnedMeshRenderer>();

            if (skin.materials[1].HasProperty("_TintColor"))
            {
                Color cl = skin.materials[1].GetColor("_TintColor");
                skin.materials[1].SetColor("_TintColor", new Color(cl.r, cl.g, cl.b, 0.5f));
            }

            if (skin.materials[0].HasProperty("_RimColor"))
            {
                skin.materials[0].SetColor("_RimColor", Color.white);
            }

            if (skin.materials[0].HasProperty("_RimPower"))
            {
                skin.materials[0].SetFloat("_RimPower", 0.8f);
            }

            skin.GetComponent<NcUvAnimation>().enabled = true;
        }
    }

    void ShowEvolutionEndEff()
    {
        // The evolved guardian is obtained from GuildUtil using the current guardian's ihsn.
        Character nextGuardian = GuildUtil.GetEvolutedGuardian(m_guardian.ihsn);

        StartCoroutine(ShowEvolutionEnd(nextGuardian));
    }

    IEnumerator ShowEvolutionEnd(Character nextGuardian)
    {
        PrefabManager.LoadUIEffect(gameObject, PrefabManager.UIEffect.Guild_GuardianEvolFinishEffect);

        // The stat tweens wait 0.9 s after the finish effect spawns.
        yield return new WaitForSeconds(0.9f);

        NumberIncreaseCtrl.GO(
                        m_guardianHpLabel,
                        m_guardian.hp,
                        nextGuardian.hp, 2f);

        // The old guardian's attribute decides which attack value is tweened, over 2 s from the
        // old value to the evolved one.
        if (infoManager.infoCharacterMap[m_guardian.ihsn].attribution == AttrType.Earth)
        {
            NumberIncreaseCtrl.GO(
                            m_guardianAtkLabel,
                            m_guardian.atk_earth,
                            nextGuardian.atk_earth, 2f);
        }
        else if (infoManager.infoCharacterMap[m_guardian.ihsn].attribution == AttrType.Fire)
        {
            NumberIncreaseCtrl.GO(
                            m_guardianAtkLabel,
                            m_guardian.atk_fire,
                            nextGuardian.atk_fire, 2f);
        }
        else if (infoManager.infoCharacterMap[m_guardian.ihsn].attribution == AttrType.Air)
        {
            NumberIncreaseCtrl.GO(
                            m_guardianAtkLabel,
                            m_guardian.atk_air,
                            nextGuardian.atk_air, 2f);
        }
        else if (infoManager.infoCharacterMap[m_guardian.ihsn].attribution == AttrType.Water)
        {
            NumberIncreaseCtrl.GO(
                            m_guardianAtkLabel,
                            m_guardian.atk_water,
                            nextGuardian.atk_water, 2f);
        }

        m_guardianLevelLabel.text = nextGuardian.level.ToString();

        // From here the evolved guardian replaces the local copy, and each of its stats is written
        // back into dataManager.myGuild so later reads see the new form.
        m_guardian = nextGuardian;

        dataManager.myGuild.guardian_icsn = nextGuardian.ihsn;
        dataManager.myGuild.guardian_level = nextGuardian.level;
        dataManager.myGuild.guardian_exp = nextGuardian.exp;
        dataManager.myGuild.guardian_hp = nextGuardian.hp;
        dataManager.myGuild.guardian_atk_earth = nextGuardian.atk_earth;
        dataManager.myGuild.guardian_atk_fire = nextGuardian.atk_fire;
        dataManager.myGuild.guardian_atk_air = nextGuardian.atk_air;
        dataManager.myGuild.guardian_atk_water = nextGuardian.atk_water;
        dataManager.myGuild.guardian_def = nextGuardian.def;
        
        // Reloading the model also starts a new evolution timer in its callback.
        SetupModel();

        m_guardianExpSlider.InitGuardianExp(m_guardian, null, null, OnLevelUp, OnFinishAni);

        yield return new WaitForSeconds(0.5f);
        // Clicks are re-enabled 0.5 s after the reload, so the new model settles before it can be
        // tapped.
        m_canClickGuardian = true;

        yield return new WaitForSeconds(0.5f);
    }

    public void SetupEmblem()
    {
        m_modelViewer.ClearEmblem();
        // The emblem slides from a fixed start position to a fixed target at 2.5× scale and cannot
        // be controlled by the user. Flag, pattern and symbol colours are applied only when the
        // loaded object has a GuildEmblemModel.
        m_modelViewer.SetEmblemModel(
            // 수호수 문양 파일명
            infoManager.infoGuildEmblemFlagMap[dataManager.myGuild.igefsn].filename,
            // 모델링 시작 위치
            new Vector3(-38, 0, 36),
            // 모델링 목표 위치
            new Vector3(0f, 18, 0),
            // 모델링 크기
            Vector3.one * 2.5f,
            // 모델링 컨트롤 가능 여부
            false,
            (emblem) => {
                m_emblem = emblem;

                if (m_emblem.GetComponent<GuildEmblemModel>() != null)
                {
                    m_emblem.GetComponent<GuildEmblemModel>().SetFlagColor(GuildUtil.GetFlagColor(infoManager.infoGuildEmblemFlagColorMap[dataManager.myGuild.igefcsn]));
                    m_emblem.GetComponent<GuildEmblemModel>().SetPattern(infoManager.infoGuildEmblemBGMap[dataManager.myGuild.igebsn].filename, null, null);
                    m_emblem.GetComponent<GuildEmblemModel>().SetPatternColor(GuildUtil.GetPatternColor(infoManager.infoGuildEmblemBGColorMap[dataManager.myGuild.igebcsn]));
                    m_emblem.GetComponent<GuildEmblemModel>().SetSymbol(infoManager.infoGuildEmblemSymMap[dataManager.myGuild.igessn].filename, null);
                    m_emblem.GetComponent<GuildEmblemModel>().SetSymbolColor(GuildUtil.GetSymbolColor(infoManager.infoGuildEmblemSymColorMap[dataManager.myGuild.igescsn]));
                }
            }
        );
    }

    public void SetupBattleInfo()
    {
        InfoGuildBattle currSeason = GuildUtil.GetCurrSeason();

        // No current season: the pre-season block shows the next season's start as formatted month
        // and day, and the season block stays hidden.
        if (currSeason == null)
        {
            m_seasonObj.SetActive(false);
            m_preSeasonObj.SetActive(true);

            DateTime nextSeasonStartTime = GuildUtil.NextSeasonStartTime();
            m_seasonStartLabel.text = FormatScript("GUILD_GUARDIAN_NEXT_SEASON_START",
                                                   FormatScript("COMMON_MONTH", nextSeasonStartTime.Month.ToString()) + " "
                                                    + FormatScript("COMMON_DAY", nextSeasonStartTime.Day.ToString()));
            return;
        }

        m_seasonObj.SetActive(true);
        m_preSeasonObj.SetActive(false);

        m_battleStartTimeLabel.text = GuildUtil.GetNextBattleTimeString(currSeason);

        // The apply button and the waiting marker are mutually exclusive, both driven by
        // GuildUtil.IsBattleApplied.
        m_applyBattleBtn.SetActive(!GuildUtil.IsBattleApplied());
        m_waitObj.SetActive(GuildUtil.IsBattleApplied());

        SetTicket();
    }

    public void SetTicket()
    {
        InfoGuildBattle currSeason = GuildUtil.GetCurrSeason();

        if (currSeason == null)
        {
            return;
        }      

        // Shows available tickets over the season's initial count. For example, an initial 3 plus
        // 2 reward tickets gives "5 / 3".
        m_ticketLabel.text = (currSeason.init_gticket + GuildUtil.GetMyRewardGuildTicketCnt()) + " / " + currSeason.init_gticket;
    }

    void OnClickGiveSpirit(GameObject go)
    {
        // Feeding is blocked once the guild has applied and the server time is within 30 minutes
        // of the next battle or past it. For a battle at 20:00, this applies from 19:30.
        if (GuildUtil.IsBattleApplied() && TimeUtil.GetServerNowDateTime()
            > GuildUtil.GetNextBattleTimeStamp(GuildUtil.GetCurrSeason()).AddMinutes(-30))
        {
            CommonOkPopup.Show(GetScript("GUILD_GIVE_SPIRIT_DURING_BATTLE_ERROR"));
            return;
        }

        GameObject giveSpiritPopup = popupManager.Show(PopupManager.Popup.Guild_GuildGiveGoods);
        giveSpiritPopup.GetComponent<GuildGiveGoodsPopup>().GiveSpirit(this.gameObject);
    }

    public void SetupGuildBuff()
    {
        if (GuildUtil.GuildBuffAvailable())
        {
            m_guildBuffObj.SetActive(true);
            m_noGuildBuffObj.SetActive(false);

            // The active buff's skill id picks both the thumbnail and the name. The thumbnail is
            // shown only if the image loaded.
            int skillSn = dataManager.myGuild.buff_issn;

            resourceManager.SetImage(m_gBuffSprite,
                infoManager.infoSkillMap[skillSn].thumbnail, (filename, bSuccess) =>
                {
                    SetActive(m_gBuffSprite, bSuccess);
                }
            );

            m_gBuffLabel.text = SkillUtil.GetSkillName(infoManager.infoSkillMap[skillSn]);
            // A new repeating timer starts on each call, so the countdown label updates every
            // second.
            SetTimer(1.0f, true, SetupGuildBuffTimeLabel);
        }
        else
        {
            m_guildBuffObj.SetActive(false);
            m_noGuildBuffObj.SetActive(true);
        }
    }

    void OnClickGBuff(GameObject go)
    {
        uiManager.toolTipUI.ShowGBuffToolTip(dataManager.myGuild.buff_issn, dataManager.myGuild.buff_end_time);
    }

    void SetupGuildBuffTimeLabel()
    {
        TimeSpan tempTime = TimeUtil.GetRemainingTime(dataManager.myGuild.buff_end_time);
        int tempSn = dataManager.myGuild.buff_issn;
        
        // This constant is treated as "no end time", and the countdown label is left empty.
        if (dataManager.myGuild.buff_end_time == 1577804400) //2020.01.01 (NULL)
        {
            m_gBuffTimeLabel.text = string.Empty;
        }
        else
        {
            // On expiry, the end time is set to that constant and the buff falls back to the
            // guardian's default buff. The recursive call then takes the empty-label branch once
            // and returns.
            if (tempTime.TotalSeconds <= 0)
            {
                dataManager.myGuild.buff_end_time = 1577804400; //2020.01.01 (NULL)
                dataManager.myGuild.buff_issn = infoManager.infoGuildGuardianMap[dataManager.myGuild.guardian_icsn].default_buff_issn;
                SetupGuildBuffTimeLabel();
                return;
            }

            // The countdown is formatted as hours:mm:ss. For example, 1 h 5 min 9 s gives
            // "1:05:09".
            m_gBuffTimeLabel.text = FormatScript("COMMON_REMAIN_POST", tempTime.Hours + ":" + tempTime.Minutes.ToString("D2") + ":" + tempTime.Seconds.ToString("D2"));
        }
    }

    public void ShowGiveSpiritEff(AnsGiveSpiritGuild msgAns)
    {
        // Clicks stay locked until OnFinishAni runs at the end of the exp bar animation.
        m_canClickGuardian = false;

        Character newGuardian = CharacterUtil.CreateCharacter(dataManager.myGuild.guardian_icsn, msgAns.c_level);
        newGuardian.exp = msgAns.c_exp;
        // The bar animates toward the level and exp from the server answer. Level-ups along the
        // way reach OnLevelUp.
        m_guardianExpSlider.PlayGuardianExpAni(newGuardian, ExpBarCtrl.SpeedType.CONST_STEP, 1);

        ShowGuardianEat();

        // The server's new stats and level are written to the shared guild data after the
        // animation starts. OnFinishAni later copies the exp from here into m_guardian.
        dataManager.myGuild.guardian_def = msgAns.guardian_def;
        dataManager.myGuild.guardian_hp = msgAns.guardian_hp;
        dataManager.myGuild.guardian_atk_earth = msgAns.guardian_atk_earth;
        dataManager.myGuild.guardian_atk_fire = msgAns.guardian_atk_fire;
        dataManager.myGuild.guardian_atk_air = msgAns.guardian_atk_air;
        dataManager.myGuild.guardian_atk_water = msgAns.guardian_atk_water;

        dataManager.myGuild.guardian_level = msgAns.c_level;
        dataManager.myGuild.guardian_exp = msgAns.c_exp;

        // A new evolution time from the server is picked up by SetupEvolution once OnFinishAni
        // restarts its timer.
        dataManager.myGuild.guardian_evol_time = msgAns.guardian_evol_time;
    }

    void OnLevelUp(bool isLevelUp)
    {
        if (isLevelUp)
        {
            // Advances exactly one level from the local copy, so several level-ups in one
            // animation step through the levels one at a time, each tweening HP and attack over
            // 0.5 s.
            Character newGuardian = CharacterUtil.CreateCharacter(m_guardian.ihsn, m_guardian.level + 1);

            NumberIncreaseCtrl.GO(
                        m_guardianHpLabel,
                        m_guardian.hp,
                        newGuardian.hp, 0.5f);

            if (infoManager.infoCharacterMap[m_guardian.ihsn].attribution == AttrType.Earth)
            {
                NumberIncreaseCtrl.GO(
                            m_guardianAtkLabel,
                            m_guardian.atk_earth,
                            newGuardian.atk_earth, 0.5f);
            }
            else if (infoManager.infoCharacterMap[m_guardian.ihsn].attribution == AttrType.Fire)
            {
                NumberIncreaseCtrl.GO(
                            m_guardianAtkLabel,
                            m_guardian.atk_fire,
                            newGuardian.atk_fire, 0.5f);
            }
            else if (infoManager.infoCharacterMap[m_guardian.ihsn].attribution == AttrType.Air)
            {
                NumberIncreaseCtrl.GO(
                            m_guardianAtkLabel,
                            m_guardian.atk_air,
                            newGuardian.atk_air, 0.5f);
            }
            else if (infoManager.infoCharacterMap[m_guardian.ihsn].attribution == AttrType.Water)
            {
                NumberIncreaseCtrl.GO(
                            m_guardianAtkLabel,
                            m_guardian.atk_water,
                            newGuardian.atk_water, 0.5f);
            }

            m_guardianLevelLabel.text = newGuardian.level.ToString();
            m_guardian = newGuardian;

            ShowGuardianLevelUp();
        }
    }

    void ShowGuardianEat()
    {
        Transform bodyC = m_modelViewer.FindDummy(m_model, "d_body_c");
        if (bodyC != null)
        {
            GameObject guardianEat = PrefabManager.LoadUIEffect(bodyC.gameObject, PrefabManager.UIEffect.Guild_GuardianFoodEffect);
            // The food effect is sized by the guardian's evolution step.
            guardianEat.GetComponent<GuildGuardianFood>().SetSize(infoManager.infoGuildGuardianMap[dataManager.myGuild.guardian_icsn].step);
        }
    }

    void ShowGuardianLevelUp()
    {
        // The level-up effect attaches to the d_ground dummy rather than d_body_c.
        Transform bodyC = m_modelViewer.FindDummy(m_model, "d_ground");
        if (bodyC != null)
        {
            GameObject guardianEat = PrefabManager.LoadUIEffect(bodyC.gameObject, PrefabManager.UIEffect.Guild_GuardianLevelUpEffect);
            guardianEat.GetComponent<GuildGuardianLevelUp>().SetSize(infoManager.infoGuildGuardianMap[dataManager.myGuild.guardian_icsn].step);
        }
    }

    void OnFinishAni()
    {
        // Restarts the evolution tick, which feeding may have stopped, so an evolution triggered
        // by this feed is shown on the next second.
        m_guardianEvolTimer = SetTimer(1.0f, true, SetupEvolution);
        m_guardian.exp = dataManager.myGuild.guardian_exp;
        m_canClickGuardian = true;
    }

    void OnClickGiveEnergyStone(GameObject go)
    {
        GameObject giveSpiritPopup = popupManager.Show(PopupManager.Popup.Guild_GuildGiveGoods);
        giveSpiritPopup.GetComponent<GuildGiveGoodsPopup>().BoostEvol(this.gameObject);
    }

    public void ReduceEvolTime(int newEvolTime)
    {
        // Stops the one-second tick so it does not compete with the countdown animation, which
        // restarts it when done.
        StopTimer(m_guardianEvolTimer);
        StartCoroutine(ReduceEvolTimeAni(newEvolTime));

        SetEvolutionPrice();
    }

    IEnumerator ReduceEvolTimeAni(int newEvolTime)
    {
        // Average frame rate since the level loaded. Dividing 3600 by it makes the displayed time
        // drop by about an hour per real second; at 60 fps, 60 seconds come off each frame.
        float fps = Time.frameCount / Time.timeSinceLevelLoad;

        int reduceValue = Mathf.RoundToInt(3600 / fps);
        Debug.Log(dataManager.myGuild.guardian_evol_time + "    " + newEvolTime);
        // Counts down one frame at a time until the stored time reaches the new value.
        while (dataManager.myGuild.guardian_evol_time > newEvolTime)
        {
            m_evolRemainTimeLabel.text = GetRemainEvolTimeString();
            dataManager.myGuild.guardian_evol_time -= reduceValue;

            yield return ConstWaitForEndOfFrame;
        }

        // Snaps to the exact server value, since the last step may overshoot, and then resumes the
        // normal tick.
        dataManager.myGuild.guardian_evol_time = newEvolTime;
        m_guardianEvolTimer = SetTimer(1.0f, true, SetupEvolution);
    }

    void OnClickGuildNews(GameObject go)
    {
        popupManager.Show(PopupManager.Popup.Guild_GuildNews);
    }

    void OnClickRanking(GameObject go)
    {
        popupManager.Show(PopupManager.Popup.Guild_GuildRanking);
    }

    void OnClickRecord(GameObject go)
    {
        popupManager.Show(PopupManager.Popup.Guild_GuildBattleLog);
    }

    void OnClickAttend(GameObject go)
    {
        GameObject attendPopup = popupManager.Show(PopupManager.Popup.Guild_GuildAttend);
        attendPopup.GetComponent<GuildAttendPopup>().ShowUI(false);
    }

    void OnClickBattleApply(GameObject go)
    {
        InfoGuildBattle currSeason = GuildUtil.GetCurrSeason();

        if (currSeason == null)
        {
            return;
        }            

        // An ordinary member may not sign up for battles.
        if (dataManager.myGuildUser.role == GuildUtil.ROLE_NORMAL)
        {
            CommonOkPopup.Show(GetScript("GUILD_BATTLE_ERROR_APPLY_NO_RIGHT"));
            return;
        }

        if (m_isEvolution)
        {
            CommonOkPopup.Show(GetScript("GUILD_BATTLE_ERROR_APPLY_DURING_EVOLUTION"));
            return;
        }

        if (dataManager.myGuild.guardian_level < currSeason.guardian_level)
        {
            CommonOkPopup.Show(GetScript("GUILD_BATTLE_ERROR_APPLY_MIN_GUARDIAN_LEVEL"));
            return;
        }

        // Applying closes 30 minutes before the next battle, the same window that blocks feeding.
        if (TimeUtil.GetServerNowDateTime()
            > GuildUtil.GetNextBattleTimeStamp(currSeason).AddMinutes(-30))
        {
            CommonOkPopup.Show(GetScript("GUILD_BATTLE_ERROR_APPLY_TOO_LATE"));
            return;
        }

        if (dataManager.myGuild.gold
                < infoManager.infoGuildBattleGuardianMap[currSeason.igbgsn][(dataManager.myGuild.guardian_level - 1) / 10 + 1].join_d_gold)
        {
            CommonOkPopup.Show(GetScript("GUILD_BATTLE_ERROR_APPLY_NO_GOLD"));
            return;
        }

        ReqRegGuildBattle msg = new ReqRegGuildBattle();
        msg.igbsn = currSeason.igbsn;
        // The step combines the next battle's day with its slot. On day 17 with slot 2 it is 172.
        msg.igbsn_step = GuildUtil.GetNextBattleTimeStamp(currSeason).Day * 10 + GuildUtil.GetNextBattleTimeStep(currSeason);

        dataManager.Request(msg, OnApplyBattleAns);
    }

    void OnApplyBattleAns(string serverFile, ReqRegGuildBattle requestData, string answerData, string error)
    {
        AnsRegGuildBattle ansMsg = AnsRegGuildBattle.Parse(answerData);
        // A positive msgCode means success: the guild gold and applied step come from the answer,
        // and the apply button and waiting marker are swapped.
        if (ansMsg.msgCode > 0)
        {
            dataManager.myGuild.gold = ansMsg.c_guildgold;
            GuildUtil.battleApplyInfo = ansMsg.igbsn_step;

            m_applyBattleBtn.SetActive(!GuildUtil.IsBattleApplied());
            m_waitObj.SetActive(GuildUtil.IsBattleApplied());
        }
        else if (ansMsg.msgCode == GuildUtil.MSGCODE_GUILD_NOTUSER)
        {
            GuildUtil.NoGuildError(ansMsg.msgStr);
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansMsg.msgStr, null);
        }
    }
}
