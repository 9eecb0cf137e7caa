/*
 * Drives the guild creation form. It keeps the guild name, introduction, guardian name, guardian
 * character ICSN and six emblem serial numbers in fields, checks each entry locally, and sends a
 * create request once all required entries are set. Update watches input focus, so leaving a text
 * field without submitting restores its label from the stored value. The guild name must pass a
 * server duplicate check before Create is accepted, and a newly accepted name puts the check
 * button back into its unchecked state. Guardian and emblem choices arrive through the public
 * SelectGuardian and SelectEmblem methods. Create goes through a buy popup, then a server request
 * whose answer registers the new guild and the current user locally.
 */
using UnityEngine;

public class GuildCreateUI : BaseBehaviour
{
    /// <summary>
    /// Inclusive bounds on the guild name's character count: a 2-character name passes, while a
    /// 9-character name is rejected.
    /// </summary>
    private const int MIN_GUILD_NAME_LENGTH = 2;
    private const int MAX_GUILD_NAME_LENGTH = 8;

    [SerializeField] private UIInput m_guildNameInput = null;
    [SerializeField] private GameObject m_checkNameBtn = null;
    [SerializeField] private GameObject m_checkedBtn = null;
    [SerializeField] private UIInput m_introduceInput = null;

    [SerializeField] private UIInput m_guardianNameInput = null;
    [SerializeField] private GameObject m_guardianBtn = null;
    [SerializeField] private GameObject m_guardianHelpLabel = null;
    [SerializeField] private UITexture m_guardianThumbnail = null;

    [SerializeField] private GameObject m_emblemBtn = null;
    [SerializeField] private GameObject m_emblemHelpLabel = null;
    [SerializeField] private GameObject m_emblemThumbPosition = null;

    [SerializeField] private GameObject m_createBtn = null;

    [SerializeField] private UILabel m_guildCreateGoldLabel = null;

    //----------------------------------------------------------------------
    //
    //  Inner values/functions
    //
    //----------------------------------------------------------------------

    private bool    m_inited            = false;
    private string  m_guildName         = string.Empty;
    /// <summary>
    /// Set only by a successful duplicate-check answer and cleared whenever ResetCheckBtn(true)
    /// runs, so a changed name must be checked again.
    /// </summary>
    private bool    m_isGuildNameChecked = false;
    private string  m_introduce         = string.Empty;
    private string  m_guardianName      = string.Empty;

    /// <summary>
    /// Zero means no guardian is picked, and both SetGuardianData and OnClickCreate treat 0 that
    /// way.
    /// </summary>
    private int     m_guardianICSN      = 0;

    /// <summary>
    /// The six emblem values are judged together: the emblem counts as chosen only when their sum
    /// is above zero.
    /// </summary>
    private int     m_flagSN            = 0;
    private int     m_flagColorSN       = 0;
    private int     m_patternSN         = 0;
    private int     m_patternColorSN    = 0;
    private int     m_symbolSN          = 0;
    private int     m_symbolColorSN     = 0;

    /// <summary>
    /// Wires the button clicks and builds the three input labels from the still-empty fields, which
    /// shows their placeholder scripts. The cost label is formatted with N0, which adds thousands
    /// grouping and no decimals.
    /// </summary>
    private void Awake()
    {
        // Set onclick event.
        AddOnClick(m_checkNameBtn, OnClickCheckName);
        AddOnClick(m_guardianBtn, OnClickGuardian);
        AddOnClick(m_emblemBtn, OnClickEmblem);
        AddOnClick(m_createBtn, OnClickCreate);

        ResetGuildInput();
        ResetIntroInput();
        ResetGuardianNameInput();
        m_guildCreateGoldLabel.text = infoManager.infoGame.guildCostGold.ToString("N0");
    }

    /// <summary>
    /// Clears the form state only on the first call. Once m_inited is true, later calls return at
    /// once and keep the previous entries.
    /// </summary>
    public void ShowUI()
    {
        if (m_inited)
            return;
        m_guildName         = string.Empty;
        m_introduce         = string.Empty;
        m_guardianName      = string.Empty;
        m_guardianICSN      = 0;
        m_flagSN            = 0;
        m_flagColorSN       = 0;
        m_patternSN         = 0;
        m_patternColorSN    = 0;
        m_symbolSN          = 0;
        m_symbolColorSN     = 0;

        // Forces the name back to needing a duplicate check.
        ResetCheckBtn(true);
        ResetGuildInput();
        // With the ICSN and all emblem values at zero, these calls show the help labels and hide
        // the thumbnails.
        SetGuardianData();
        SetEmblemData();

        m_inited    = true;
    }


    //----------------------------------------------------------------------
    //
    //  Insert text management
    //
    //----------------------------------------------------------------------

    private bool m_isGuildNameSelected = false;
    /// <summary>
    /// Per-input pairs: each Selected flag holds the input's focus state from the last frame, and
    /// each Submit flag records whether a submit arrived during the current focus.
    /// </summary>
    private bool m_isIntroSelected = false;
    private bool m_isGuardianSelected = false;
    private bool m_isGuildNameSubmit = false;
    private bool m_isIntroSubmit = false;
    private bool m_isGuardianSubmit = false;

    /// <summary>
    /// Detects focus edges on each input by comparing its selected flag with the remembered one.
    /// Gaining focus clears the submit flag. Losing focus with no submit since then rebuilds the
    /// label from the stored value and discards whatever was typed. Example: type a new guild name
    /// and tap elsewhere, and the label returns to the last accepted name or the placeholder.
    /// </summary>
    private void Update()
    {
        if (!m_isGuildNameSelected && m_guildNameInput.selected)
        {
            m_isGuildNameSelected = true;
            m_isGuildNameSubmit = false;
        }
        if (m_isGuildNameSelected && !m_guildNameInput.selected)
        {
            m_isGuildNameSelected = false;
            if (!m_isGuildNameSubmit)
                ResetGuildInput();
        }

        if (!m_isIntroSelected && m_introduceInput.selected)
        {
            m_isIntroSelected = true;
            m_isIntroSubmit = false;
        }
        if (m_isIntroSelected && !m_introduceInput.selected)
        {
            m_isIntroSelected = false;
            if (!m_isIntroSubmit)
                ResetIntroInput();
        }

        if (!m_isGuardianSelected && m_guardianNameInput.selected)
        {
            m_isGuardianSelected = true;
            m_isGuardianSubmit = false;
        }
        if (m_isGuardianSelected && !m_guardianNameInput.selected)
        {
            m_isGuardianSelected = false;
            if (!m_isGuardianSubmit)
                ResetGuardianNameInput();
        }
    }
    /// <summary>
    /// Sets the submit flag first, so Update keeps the field on focus loss. Re-submitting the
    /// stored name changes nothing, so an earlier duplicate check survives.
    /// </summary>
    private void OnSubmitGuildName(string guildName)
    {
        m_isGuildNameSubmit = true;
        if (guildName == m_guildName) return;

        // 길드이름에 심볼이 들어갈 수 없음
        if (!Util.Formatter.StringInSymbol(guildName))
        {
            CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("COMMON_CHECK_TEXT_IN_SYMBOL"));
            // Rebuilding the label one frame later puts back the last accepted name instead of the
            // rejected text.
            SetTimeoutFrame(1, ResetGuildInput);
            return;
        }

        // Message if name range is NOT proper.
        if (guildName.Length < MIN_GUILD_NAME_LENGTH ||
            guildName.Length > MAX_GUILD_NAME_LENGTH)
        {
            CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("GUILD_CREATE_INPUT_NAME_ERROR"));
            SetTimeoutFrame(1, ResetGuildInput);
            return;
        }

        // if name is valid name, waiting to check.
        ResetCheckBtn(true);
        // The stored name changes only after both checks pass. The check state was reset just
        // before, so Create demands a fresh duplicate check.
        m_guildName = guildName;
        SetTimeoutFrame(1, ResetGuildInput);
    }
    /// <summary>
    /// Shows the stored value when there is one, otherwise the placeholder script.
    /// useLabelTextAtStart is true only when a value is stored. ResetIntroInput and
    /// ResetGuardianNameInput follow the same pattern.
    /// </summary>
    private void ResetGuildInput()
    {
        m_guildNameInput.defaultText    = string.IsNullOrEmpty(m_guildName) ? GetScript("GUILD_CREATE_INPUT_GUILD_NAME") : m_guildName;
        m_guildNameInput.useLabelTextAtStart = !string.IsNullOrEmpty(m_guildName);
        m_guildNameInput.label.text     = m_guildNameInput.defaultText;
    }
    /// <summary>
    /// needCheck true shows the check button and marks the name unchecked. False shows the checked
    /// indicator and marks the name checked.
    /// </summary>
    private void ResetCheckBtn(bool needCheck)
    {
        m_isGuildNameChecked = !needCheck;
        if (needCheck)
        {
            m_checkNameBtn.SetActive(true);
            m_checkedBtn.SetActive(false);
        }
        else
        {
            m_checkNameBtn.SetActive(false);
            m_checkedBtn.SetActive(true);
        }
    }
    /// <summary>
    /// Checks only that a name has been accepted, since the length and symbol rules were already
    /// applied on submit. The server answer is handled in OnCheckNameAns.
    /// </summary>
    private void OnClickCheckName(GameObject go)
    {
        // Inspect name over name range.
        if (string.IsNullOrEmpty(m_guildName))
        {
            CommonOkPopup.Show(GetScript("GUILD_CREATE_ERROR_NO_GUILD_NAME"));
            return;
        }

        // Check name duplicate.
        Msg.Guild.ReqCheckNameGuild req = new Msg.Guild.ReqCheckNameGuild(m_guildName);
        dataManager.Request(req, OnCheckNameAns);
    }
    private void OnCheckNameAns(string serverFile, Msg.Guild.ReqCheckNameGuild requestData, 
                                string answerData, string error)
    {
        // A positive msgCode means success. Zero or below is an error, and its msgStr is shown to
        // the user.
        Msg.Guild.AnsCheckNameGuild ans = Msg.Guild.AnsCheckNameGuild.Parse(answerData);

        // Normal case
        if (ans.msgCode > 0)
        {
            CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("GUILD_CREATE_CHECK_GUILD_NAME_OK"));
            ResetCheckBtn(false);
        }
        // Error case
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr);
            // A rejected name is dropped entirely, so the user must type and submit a new name
            // before checking again.
            m_guildName = string.Empty;
            ResetGuildInput();
        }
    }

    /// <summary>
    /// The introduction is trimmed and stripped of symbols before it is compared and stored, so
    /// typed symbols are removed silently rather than rejected. The allowed length after stripping
    /// is 2 to 16 characters.
    /// </summary>
    private void OnSubmitIntroduce(string introduce)
    {
        m_isIntroSubmit = true;

        // strip symbol
        introduce = NGUITools.StripSymbols(introduce.Trim());
        if (m_introduce == introduce) return;

        // Message if name range is NOT proper.
        if (introduce.Length < 2 || introduce.Length > 16)
        {
            // Unlike the guild name path, no label reset is scheduled here.
            CommonOkPopup.Show(GetScript("GUILD_ADMIN_ERROR_INTRODUCE_LENGTH"));
            return;
        }

        m_introduce = introduce;
        SetTimeoutFrame(1, ResetIntroInput);
    }
    private void ResetIntroInput()
    {
        m_introduceInput.defaultText    = string.IsNullOrEmpty(m_introduce) ? GetScript("GUILD_CREATE_INPUT_INTRO") : m_introduce;
        m_introduceInput.useLabelTextAtStart = !string.IsNullOrEmpty(m_introduce);
        m_introduceInput.label.text     = m_introduceInput.defaultText;
    }

    /// <summary>
    /// Guardian name rules check length first (2 to 8 characters) and then the symbol test.
    /// </summary>
    private void OnSubmitGuardianName(string guardianName)
    {
        m_isGuardianSubmit = true;
        if (m_guardianName == guardianName) return;

        // inspect guardian name length
        if (guardianName.Length < 2 || guardianName.Length > 8)
        {
            CommonOkPopup.Show(GetScript("GUILD_ADMIN_ERROR_GUARDIAN_NAME_LENGTH"));
            return;
        }

        // 길드수호신 이름에 심볼이 들어갈 수 없음
        if (!Util.Formatter.StringInSymbol(guardianName))
        {
            CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("COMMON_CHECK_TEXT_IN_SYMBOL"));
            // One frame later, the label is set back to the input's current defaultText, which is
            // the last accepted guardian name or the placeholder.
            SetTimeoutFrame(1, () =>
            {
                string text = m_guardianNameInput.defaultText;
                m_guardianNameInput.label.text = text;
                return text;
            });
            return;
        }

        m_guardianName = guardianName;
        SetTimeoutFrame(1, ResetGuardianNameInput);
    }
    private void ResetGuardianNameInput()
    {
        m_guardianNameInput.defaultText     = string.IsNullOrEmpty(m_guardianName) ? 
                                                GetScript("GUILD_CREATE_INPUT_GUARDIAN_NAME") : 
                                                m_guardianName;
        m_guardianNameInput.useLabelTextAtStart = !string.IsNullOrEmpty(m_guardianName);
        m_guardianNameInput.label.text     = m_guardianNameInput.defaultText;
    }
    //----------------------------------------------------------------------
    //
    //  Guardian
    //
    //----------------------------------------------------------------------
    private void OnClickGuardian(GameObject go)
    {
        GameObject goPopup = popupManager.Show(PopupManager.Popup.Guild_GuildSelectGuardian);
        GuildSelectGuardianPopup ui = goPopup.GetComponent<GuildSelectGuardianPopup>();
        ui.ShowUI(gameObject, m_guardianICSN);
    }

    /// <summary>
    /// Select Guardian which has ICSN. If Invalid ICSN is given, select empty thumbnail.
    /// </summary>
    /// <param name="icsn"></param>
    public void SelectGuardian(int icsn)
    {
        m_guardianICSN = icsn;
        SetGuardianData();
    }
    /// <summary>
    /// Hides the thumbnail first. For ICSN 0 it shows the help label; otherwise it looks up the
    /// character and loads its thumbnail. The thumbnail becomes visible only when loading reports
    /// success, so a failed load leaves both the thumbnail and the help label hidden.
    /// </summary>
    private void SetGuardianData()
    {
        BaseBehaviourBase.SetActive(m_guardianThumbnail, false);
        if (m_guardianICSN == 0)
        {
            m_guardianHelpLabel.SetActive(true);
            return;
        }

        // A nonzero ICSN must be a key of infoCharacterMap, because the indexer is used here with
        // no lookup check.
        Info.InfoCharacter infoCharacter = infoManager.infoCharacterMap[m_guardianICSN];
        SetCharThumb(m_guardianThumbnail, infoCharacter, (filename, bSuccess) =>
        {
            BaseBehaviourBase.SetActive(m_guardianThumbnail, bSuccess);
        });
        m_guardianHelpLabel.SetActive(false);
    }

    //----------------------------------------------------------------------
    //
    //  Emblem
    //
    //----------------------------------------------------------------------
    private void OnClickEmblem(GameObject go)
    {
        GameObject goPopup = popupManager.Show(PopupManager.Popup.Guild_GuildEmblem);
        GuildEmblemPopup ui = goPopup.GetComponent<GuildEmblemPopup>();
        ui.SelectEmblem(m_flagSN, m_flagColorSN, 
                        m_patternSN, m_patternColorSN, 
                        m_symbolSN, m_symbolColorSN, gameObject);
    }
    /// <summary>
    /// Stores the six values and redraws the preview. If all six are zero, the preview goes back to
    /// its empty state.
    /// </summary>
    public void SelectEmblem(int flagSN, int flagColorSN, int patternSN, int patternColorSN, int symbolSN, int symbolColorSN)
    {
        m_flagSN = flagSN;
        m_flagColorSN = flagColorSN;
        m_patternSN = patternSN;
        m_patternColorSN = patternColorSN;
        m_symbolSN = symbolSN;
        m_symbolColorSN = symbolColorSN;
        SetEmblemData();
    }
    private void SetEmblemData()
    {
        // Reuses a thumbnail already under the anchor and creates and scales one only when none is
        // found, so repeated calls do not stack copies.
        EmblemThumbnail emblemThum = m_emblemThumbPosition.GetComponentInChildren<EmblemThumbnail>();
        if (emblemThum == null)
        {
            emblemThum = PrefabManager.LoadPrefab(m_emblemThumbPosition, PrefabManager.Prefab.Guild_EmblemThumbnail).GetComponent<EmblemThumbnail>();
            emblemThum.transform.localScale = Vector3.one * 2.3f;
        }

        // Set empty emblem when there is no selected emblem.
        int emblemDataSum = m_flagSN + m_flagColorSN + m_patternSN + m_patternColorSN + m_symbolSN + m_symbolColorSN;
        // Example: flagSN 3 with everything else 0 gives a sum of 3, so the emblem is drawn. All
        // six at 0 give 0 and the empty state.
        if ( emblemDataSum <= 0)
        {
            emblemThum.SetEmptyEmblem();
            emblemThum.gameObject.SetActive(false);
            m_emblemHelpLabel.SetActive(true);
            return;
        }

        // Emblem exists.
        emblemThum.gameObject.SetActive(true);
        m_emblemHelpLabel.SetActive(false);
        emblemThum.SetEmblem(m_flagColorSN, 
                             m_patternSN, m_patternColorSN, 
                             m_symbolSN, m_symbolColorSN);
    }

    //----------------------------------------------------------------------
    //
    //  [Create] button action
    //
    //----------------------------------------------------------------------
    private void OnClickCreate(GameObject go)
    {
        // The rejoin limit is in hours and is scaled by 60*60 to seconds before being compared
        // with the time since the user last left a guild. Example: a limit of 24 gives 86400, so
        // having left 10 hours earlier blocks creation.
        if (Util.TimeUtil.now - dataManager.myUser.guild_out_time < infoManager.infoGame.guild_rejoin_limit_hour * 60 * 60)
        {
            CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), 
                               FormatScript("GUILD_CREATE_ERROR_REJOIN_LIMIT", 
                                            infoManager.infoGame.guild_rejoin_limit_hour.ToString()));
            return;
        }
        // 길드이름 설정이 안되어 있음 or 빈칸
        if (m_guildName.Length == 0)
        {
            CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("GUILD_CREATE_ERROR_NO_NAME"));
            return;
        }
        // 길드이름 중복체크 하지 않았음
        if (!m_isGuildNameChecked)
        {
            CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("GUILD_CREATE_ERROR_NAME_CHECK"));
            return;
        }
        // 길드수호신을 정하지 않았음
        if (m_guardianICSN == 0)
        {
            CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("GUILD_CREATE_ERROR_SELECT_GUARDIAN"));
            return;
        }
        // 길드수호신 이름을 설정하지 않음 or 빈칸
        if (m_guardianName.Length == 0)
        {
            CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("GUILD_CREATE_ERROR_NO_GUARDIAN_NAME"));
            return;
        }
        // 문장을 정하지 않았음
        if (m_flagSN + m_flagColorSN + m_patternSN + m_patternColorSN + m_symbolSN + m_symbolColorSN <= 0)
        {
            CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("GUILD_CREATE_ERROR_SELECT_EMBLEM"));
            return;
        }

        // All local checks have passed at this point. The buy popup is given OnCreateGuild as its
        // callback.
        GameObject goPopup = popupManager.Show(PopupManager.Popup.Common_CommonBuy);
        CommonBuyPopup buyUI = goPopup.GetComponent<CommonBuyPopup>();
        buyUI.CreateGuild(OnCreateGuild);
    }

    /// <summary>
    /// Only gold payment is checked against the local balance here. A shortfall offers a move to
    /// the gold shop and sends no request, while any other money type goes straight to the request.
    /// </summary>
    private void OnCreateGuild(int sn, Enum.MoneyType moneyType)
    {
        if (moneyType == Enum.MoneyType.Gold &&
            dataManager.myUser.gold < infoManager.infoGame.guildCostGold)
        {
            CommonYesNoPopup.Show(string.Empty, GetScript("COMMON_GOLD_NOT_ENOUGH"), GetScript("COMMON_MOVETO"), 
            ()=> { ShopMainPopup.Show(Enum.ShopCategory.ChargeGold); }, null);
            return;
        }

        RequestCreateGuild();
    }

    private void RequestCreateGuild()
    {
        // Sends every stored field. The introduction may still be empty, because OnClickCreate
        // does not require it.
        Msg.Guild.ReqCreateGuild req
            = new Msg.Guild.ReqCreateGuild(m_guildName, m_introduce, m_guardianICSN,
                                           m_flagSN, m_flagColorSN, 
                                           m_patternSN, m_patternColorSN, 
                                           m_symbolSN, m_symbolColorSN, 
                                           m_guardianName);
        dataManager.Request(req, OnCreateAns);
    }
    private void OnCreateAns(string serverFile, Msg.Guild.ReqCreateGuild requestData, 
                             string answerData, string error)
    {
        // Success is a positive msgCode, as with the name check.
        Msg.Guild.AnsCreateGuild ans = Msg.Guild.AnsCreateGuild.Parse(answerData);
         
        // Normal case
        if (ans.msgCode > 0)
        {
            // Achievement message check.
            Util.AchievementUtil.OnProcessAchieve(ans.aDataMap);

            // Mail. new coming
            Util.MailUtil.OnAddMailData(ans.mDataMap);

            // Regist Guild Data
            dataManager.myGuild = ans.gData;
            // The user's guild serial and a new member entry are built from the answer and local
            // data, with no further server request.
            dataManager.myUser.gsn = dataManager.myGuild.gsn;
            Data.GuildUser gUser    = new Data.GuildUser();
            gUser.usn               = dataManager.GetUSN();
            gUser.gsn               = ans.gData.gsn;
            gUser.role              = 3;
            gUser.donate_spirit     = 0;
            gUser.donate_gold       = ans.d_gold;
            gUser.ihsn              = Util.CharacterUtil.GetMainCharacter().ihsn;
            gUser.ihsn_lv           = Util.CharacterUtil.GetMainCharacter().level;
            gUser.nick              = dataManager.myUser.nick;
            gUser.create_time       = Util.TimeUtil.now;
            gUser.last_glogin_time  = Util.TimeUtil.now;
            gUser.last_login_time   = dataManager.myUser.last_login_time;
            gUser.last_spirit_time  = 0;
            gUser.last_gold_time    = Util.TimeUtil.now;
            gUser.glogin_cnt        = 1;
            gUser.battle_cnt        = 0;
            gUser.gticket_buycnt    = 0;
            dataManager.myGuildUserMap.Add(gUser.usn, gUser);

            // refresh gold and cash
            if (ans.d_gold > 0)     Util.UserUtil.updateGold(ans.c_gold);

            // The header refresh runs after the gold update, so it reflects the new balance.
            uiManager.headerUI.Refresh();

            // send just loaded signal
            Util.GuildUtil.isAttend = true;
            Util.GuildUtil.justLoaded = true;

            // The guild screen switches in the popup's callback, so the change happens only after
            // the success popup is answered.
            CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), 
                                GetScript("GUILD_CREATE_SUCCESS"), 
                                (go) => { uiManager.uiPanel.GetComponentInChildren<GuildUI>().ChangeUI(); });

            // 채팅서버 길드채팅 재접속
            uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().ReconnectGuild(0);
        }
        // Error case
        else
        {
            // On failure no local state changes, and the server's message is shown.
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr);
        }
    }
}
