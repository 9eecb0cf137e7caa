/*
 * Builds and runs the game's options popup, which has three tabs: account and server info, support
 * links, and device settings. Awake wires every button and slider in InitUI, then SetUI fills the
 * controls from the audio manager, game manager and cached user data. Start opens the info tab and
 * shows the popup. Slider changes go straight to the game and audio managers. Push-notification
 * toggles go through a server request, and the buttons are redrawn from the stored config once the
 * answer arrives. Account withdrawal is a chain of popups that ends in a server request and a
 * logout.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class OptionPopup : PopupObject
{
    [SerializeField] GameObject m_closeBtn = null;

    [SerializeField] GameObject m_infoTabBtn = null;
    [SerializeField] GameObject m_spTabBtn = null;
    [SerializeField] GameObject m_configTabBtn = null;

    [SerializeField] GameObject m_infoTab = null;
    [SerializeField] GameObject m_spTab = null;
    [SerializeField] GameObject m_configTab = null;

    //계정
    [SerializeField] GameObject m_hiveBtn = null;
    [SerializeField] GameObject m_termsBtn = null;
    [SerializeField] UILabel m_currentServerLabel = null;
    [SerializeField] GameObject m_selectServerBtn = null;

    [SerializeField] GameObject m_loginUserObj = null;
    [SerializeField] UITexture m_hiveThumbnail = null;
    [SerializeField] UILabel m_hiveIDLabel = null;
    [SerializeField] UILabel m_hiveNickLabel = null;
    [SerializeField] GameObject m_logoutBtn = null;

    [SerializeField] GameObject m_guestUserObj = null;
    [SerializeField] UITexture m_guestThumbnail = null;
    [SerializeField] UILabel m_guestNickLabel = null;
    [SerializeField] GameObject m_loginHiveBtn = null;

    //이용지원
    [SerializeField] UIGrid m_topGrid = null;
    [SerializeField] GameObject m_policyBtn = null;
    [SerializeField] GameObject m_communityBtn = null;
    [SerializeField] GameObject m_qnaBtn = null;

    [SerializeField] UIGrid m_bottomGrid = null;
    [SerializeField] GameObject m_selectLangBtn = null;
    [SerializeField] GameObject m_couponBtn = null;
    [SerializeField] GameObject m_openingBtn = null;
    [SerializeField] GameObject m_creditsButton = null;

    [SerializeField] UILabel m_versionLabel = null;
    [SerializeField] UILabel m_csCodeLabel = null;

    //허용 선언
    [SerializeField] GameObject m_ralraTiaBtn = null;
    [SerializeField] GameObject m_licenseBtn = null;
    [SerializeField] GameObject m_withdrawBtn = null;
    /// <summary>
    /// Static, so every instance shares it and it keeps its value after the popup closes. While it
    /// is false, the credits button shows a coming-soon notice instead of the credits popup.
    /// </summary>
    public static bool s_isCreditAvailable = false;

    //환경설정
    [SerializeField] UISlider m_bgmSlider = null;
    [SerializeField] UISlider m_seSlider = null;

    [SerializeField] GameObject m_staminaPushOffButton = null;
    [SerializeField] GameObject m_staminaPushOnButton = null;

    [SerializeField] GameObject m_dungeonPushOffButton = null;
    [SerializeField] GameObject m_dungeonPushOnButton = null;

    [SerializeField] GameObject m_eventPushOffButton = null;
    [SerializeField] GameObject m_eventPushOnButton = null;

    [SerializeField] GameObject m_guildBattlePushOffButton = null;
    [SerializeField] GameObject m_guildBattlePushOnButton = null;

    [SerializeField] GameObject m_autoScreenModeOffButton = null;
    [SerializeField] GameObject m_autoScreenModeOnButton = null;

    [SerializeField] GameObject m_battleEndButtons = null;
    [SerializeField] GameObject m_battleEndOffButton = null;
    [SerializeField] GameObject m_battleEndOnButton = null;

    [SerializeField] UISlider m_fpsSlider = null;
    [SerializeField] UILabel m_fpsSliderLabel = null;
    [SerializeField] UISlider m_graphicSlider = null;
    [SerializeField] UILabel m_graphicSliderLabel = null;
    [SerializeField] UISlider m_uiSlider = null;
    [SerializeField] UILabel m_uiSliderLabel = null;
    [SerializeField] UISlider m_effectSlider = null;
    [SerializeField] UILabel m_effectSliderLabel = null;

    float m_bgmVol = 0f;
    float m_seVol = 0f;

    /// <summary>
    /// Local copies of the four push flags and the two device modes. The paired On/Off buttons are
    /// drawn from these, and LoadPushAndModeButtons refreshes them from their sources.
    /// </summary>
    bool m_staminaPush = false;
    bool m_dungeonPush = false;
    bool m_eventPush = false;
    bool m_guildBattlePush = false;
    bool m_autoScreenMode = false;
    bool m_notifyBattleEnd = false;


    /// <summary>
    /// Handlers are attached before SetUI assigns slider values. Each SetXSlider helper detaches
    /// and reattaches its own handler anyway.
    /// </summary>
    void Awake()
    {
        InitUI();
        SetUI();
    }

    /// <summary>
    /// Registers click, value and press handlers and sets which buttons are visible. Current values
    /// are filled in afterwards by SetUI.
    /// </summary>
    private void InitUI()
    {
        AddOnClick(m_closeBtn, OnClickClose);

        AddOnClick(m_infoTabBtn, OnClick_infoTabBtn);
        AddOnClick(m_spTabBtn, OnClick_spTabBtn);
        AddOnClick(m_configTabBtn, OnClick_configTabBtn);

        SetHiveObj();
        SetServer();
        AddOnClick(m_termsBtn, OnClickTerms);
        AddOnClick(m_hiveBtn, OnClickHive);

        SetActive(m_selectServerBtn, true);
        if (gameManager.useServerSelect)
        {
            AddOnClick(m_selectServerBtn, OnClickSelectServer);
        }
        AddOnClick(m_logoutBtn, OnClickHiveLogout);
        AddOnClick(m_loginHiveBtn, OnClickHiveLogin);

        AddOnClick(m_policyBtn, OnClickPolicy);
        // The policy button appears only when the language code is "ko" or "en".
        m_policyBtn.SetActive((gameManager.getLangCode(false) == "ko" || gameManager.getLangCode(false) == "en"));

        AddOnClick(m_communityBtn, OnClick_communityButton);
        AddOnClick(m_qnaBtn, OnClick_supportButton);
        // Flagging the grid and centering it one frame later gives the grid a frame to lay out the
        // buttons whose visibility was just set.
        m_topGrid.repositionNow = true;
        // refresh the position of gameobjects.
        SetTimeoutFrame(1, BaseBehaviour.CenterPosition, m_topGrid.gameObject, true, false);

        AddOnClick(m_selectLangBtn, OnClickSelectLang);

        AddOnClick(m_couponBtn, OnClickCoupon);
        // The coupon button is shown when the login allows coupons (is_coupon).
        m_couponBtn.SetActive(gameManager.showCoupon);

        AddOnClick(m_openingBtn, OnClickOpening);
        // The opening replay button is shown only when OpeningPopup reports an opening is
        // available.
        m_openingBtn.SetActive(OpeningPopup.OpeningAvailable);

        AddOnClick(m_creditsButton, OnClick_creditsButtons);
        m_bottomGrid.repositionNow = true;
        // refresh the position of gameobjects.
        SetTimeoutFrame(1, BaseBehaviour.CenterPosition, m_bottomGrid.gameObject, true, false);

        AddOnClick(m_ralraTiaBtn, OnClickRalraTia);
        AddOnClick(m_licenseBtn, OnClickLicense);
        AddOnClick(m_withdrawBtn, OnClickWithdraw);

        // 환경설정
        {
            // Plain assignment, not an added listener, so each slider has exactly one value
            // handler.
            m_bgmSlider.onValueChange = OnValueChange_bgmSlider;
            m_seSlider.onValueChange = OnValueChange_seSlider;
            m_fpsSlider.onValueChange = OnValueChange_fpsSlider;
            m_graphicSlider.onValueChange = OnValueChange_graphicSlider;
            m_uiSlider.onValueChange = OnValueChange_uiSlider;
            // Press events on the UI-quality slider drive the restart notice in OnPressUISlider.
            AddOnPress(m_uiSlider, OnPressUISlider);
            m_effectSlider.onValueChange = OnValueChange_effectSlider;

            // Both buttons of each On/Off pair share one handler. Only the button matching the
            // current state is visible, so clicking either one means toggle.
            AddOnClick(m_staminaPushOffButton, OnClick_staminaPushButton);
            AddOnClick(m_staminaPushOnButton, OnClick_staminaPushButton);

            AddOnClick(m_dungeonPushOffButton, OnClick_dungeonPushButton);
            AddOnClick(m_dungeonPushOnButton, OnClick_dungeonPushButton);

            AddOnClick(m_eventPushOffButton, OnClick_eventPushButton);
            AddOnClick(m_eventPushOnButton, OnClick_eventPushButton);

            AddOnClick(m_guildBattlePushOffButton, OnClick_guildBattlePushButton);
            AddOnClick(m_guildBattlePushOnButton, OnClick_guildBattlePushButton);

            AddOnClick(m_autoScreenModeOffButton, OnClick_autoScreenModeButton);
            AddOnClick(m_autoScreenModeOnButton, OnClick_autoScreenModeButton);

            // The battle-end pair is hidden and left unwired on devices that cannot vibrate.
            // SetPushAndModeButtons also leaves those buttons alone in that case.
            SetActive(m_battleEndButtons, MobileManager.CanVibrate);
            if (MobileManager.CanVibrate)
            {
                AddOnClick(m_battleEndOffButton, OnClick_battleEndButton);
                AddOnClick(m_battleEndOnButton, OnClick_battleEndButton);
            }
        }
    }


    /// <summary>
    /// UI quality as of the last check. OnPressUISlider compares it with the game manager's current
    /// value to decide whether to show the restart notice.
    /// </summary>
    GameManager.GQ_UI curr_gqui;

    /// <summary>
    /// UI 설정
    /// </summary>
    void SetUI()
    {
        // The sliders start from the audio manager's stored volumes.
        m_bgmVol = audioManager.volumnBGM;
        m_bgmSlider.sliderValue = m_bgmVol;

        m_seVol = audioManager.volumnSE;
        m_seSlider.sliderValue = m_seVol;

        SetFpsSlider(gameManager.maxFPS);
        SetGQRESlider(gameManager.gq_re);
        SetGQUISlider(gameManager.gq_ui);
        SetGQEFSlider(gameManager.gq_ef);

        SetLabelText(m_versionLabel, GameManager.version);


        // Loads the flags first, then draws the buttons from them.
        LoadPushAndModeButtons();
        SetPushAndModeButtons();
    }


    /// <summary>
    /// Every time the popup opens it starts on the info tab, whichever tab was last selected.
    /// </summary>
    void Start()
    {
        OnClick_infoTabBtn(m_infoTabBtn);
        ShowPopup();
    }

    /// <summary>
    /// Maps High to 1, Middle to 0.5 and Low to 0, and sets the matching label. Any other value
    /// leaves the slider and label unchanged.
    /// </summary>
    private void SetFpsSlider(GameManager.MaxFPS maxFPS)
    {
        // The handler is detached so that setting the value here cannot run
        // OnValueChange_fpsSlider and write the setting back to the game manager.
        m_fpsSlider.onValueChange = null;
        if (maxFPS == GameManager.MaxFPS.High)
        {
            m_fpsSlider.sliderValue = 1f;
            FormatLabel(m_fpsSliderLabel, "COMMON_HIGH");
        }
        else if (maxFPS == GameManager.MaxFPS.Middle)
        {
            m_fpsSlider.sliderValue = 0.5f;
            FormatLabel(m_fpsSliderLabel, "COMMON_MIDDLE");
        }
        else if (maxFPS == GameManager.MaxFPS.Low)
        {
            m_fpsSlider.sliderValue = 0f;
            FormatLabel(m_fpsSliderLabel, "COMMON_LOW");
        }

        m_fpsSlider.onValueChange = OnValueChange_fpsSlider;
    }


    /// <summary>
    /// Only High (1) and Low (0) exist for this slider. Any other value leaves it where it is.
    /// </summary>
    private void SetGQRESlider(GameManager.GQ_RE gqre)
    {
        m_graphicSlider.onValueChange = null;

        if (gqre == GameManager.GQ_RE.High) { m_graphicSlider.sliderValue = 1f; FormatLabel(m_graphicSliderLabel, "COMMON_HIGH"); }
        else if (gqre == GameManager.GQ_RE.Low) { m_graphicSlider.sliderValue = 0f; FormatLabel(m_graphicSliderLabel, "COMMON_LOW"); }

        m_graphicSlider.onValueChange = OnValueChange_graphicSlider;
    }

    private void SetGQUISlider(GameManager.GQ_UI gqui)
    {
        // Records the starting UI quality so OnPressUISlider can tell whether the user changed it.
        curr_gqui = gqui;

        m_uiSlider.onValueChange = null;

        if (gqui == GameManager.GQ_UI.High) { m_uiSlider.sliderValue = 1f; FormatLabel(m_uiSliderLabel, "COMMON_HIGH"); }
        else if (gqui == GameManager.GQ_UI.Low) { m_uiSlider.sliderValue = 0f; FormatLabel(m_uiSliderLabel, "COMMON_LOW"); }

        m_uiSlider.onValueChange = OnValueChange_uiSlider;
    }

    /// <summary>
    /// Unlike the other helpers, any value that is not High or Mid falls through to Low and 0.
    /// </summary>
    private void SetGQEFSlider(GameManager.GQ_EF gqef)
    {
        m_effectSlider.onValueChange = null;

        if (gqef == GameManager.GQ_EF.High) { m_effectSlider.sliderValue = 1f; FormatLabel(m_effectSliderLabel, "COMMON_HIGH"); }
        else if (gqef == GameManager.GQ_EF.Mid) { m_effectSlider.sliderValue = 0.5f; FormatLabel(m_effectSliderLabel, "COMMON_MIDDLE"); }
        else { m_effectSlider.sliderValue = 0f; FormatLabel(m_effectSliderLabel, "COMMON_LOW"); }

        m_effectSlider.onValueChange = OnValueChange_effectSlider;
    }


    /// <summary>
    /// The four push flags come from the cached user config, auto screen mode from the game
    /// manager, and battle-end vibration from BattleUtil.
    /// </summary>
    private void LoadPushAndModeButtons()
    {
        m_staminaPush = dataManager.myUserConfig.is_push_notify1;
        m_dungeonPush = dataManager.myUserConfig.is_push_notify2;
        m_eventPush = dataManager.myUserConfig.is_push_notify3;
        m_guildBattlePush = dataManager.myUserConfig.is_push_notify4;
        m_autoScreenMode = gameManager.autoScreenMode;
        m_notifyBattleEnd = Util.BattleUtil.notifyBattleEnd;
    }

    /// <summary>
    /// 푸시알림 및 모드 ON/OFF에 따른 표시 설정
    /// </summary>
    private void SetPushAndModeButtons()
    {
        // 푸시알림
        {
            SetActive(m_staminaPushOnButton, m_staminaPush);
            SetActive(m_staminaPushOffButton, !m_staminaPush);

            SetActive(m_dungeonPushOnButton, m_dungeonPush);
            SetActive(m_dungeonPushOffButton, !m_dungeonPush);

            SetActive(m_eventPushOnButton, m_eventPush);
            SetActive(m_eventPushOffButton, !m_eventPush);

            SetActive(m_guildBattlePushOnButton, m_guildBattlePush);
            SetActive(m_guildBattlePushOffButton, !m_guildBattlePush);
        }

        SetActive(m_autoScreenModeOnButton, m_autoScreenMode);
        SetActive(m_autoScreenModeOffButton, !m_autoScreenMode);

        // Skipped on devices that cannot vibrate, because their battle-end buttons stay hidden.
        if (MobileManager.CanVibrate)
        {
            SetActive(m_battleEndOnButton, m_notifyBattleEnd);
            SetActive(m_battleEndOffButton, !m_notifyBattleEnd);
        }
    }

    /// <summary>
    /// 안내 탭 클릭
    /// </summary>
    /// <param name="go">Go.</param>
    void OnClick_infoTabBtn(GameObject go)
    {
        // Each tab handler hides the other two tabs and shows its own. The clicked object is not
        // used.
        SetActive(m_spTab, false);
        SetActive(m_configTab, false);
        SetActive(m_infoTab, true);
    }

    /// <summary>
    /// SP 탭 클릭
    /// </summary>
    /// <param name="go">Go.</param>
    void OnClick_spTabBtn(GameObject go)
    {
        SetActive(m_infoTab, false);
        SetActive(m_configTab, false);
        SetActive(m_spTab, true);
    }

    /// <summary>
    /// 환경설정 탭 클릭
    /// </summary>
    /// <param name="go">Go.</param>
    void OnClick_configTabBtn(GameObject go)
    {
        SetActive(m_infoTab, false);
        SetActive(m_spTab, false);
        SetActive(m_configTab, true);
    }

    /// <summary>
    /// "platform" logins show the account panel: the device nickname, the game nickname and a
    /// downloaded profile image. Every other login type shows the guest panel with the main
    /// character's thumbnail.
    /// </summary>
    void SetHiveObj()
    {
        if (dataManager.myUserDevice.loginType == "platform")
        {
            m_guestUserObj.SetActive(false);
            m_loginUserObj.SetActive(true);

            m_hiveIDLabel.text = dataManager.myUserDevice.nickName;
            m_hiveNickLabel.text = dataManager.myUser.nick;

            StartCoroutine(SetHiveImage(m_hiveThumbnail, dataManager.myUserDevice.profileImageURL));
        }
        else
        {
            m_guestUserObj.SetActive(true);
            m_loginUserObj.SetActive(false);

            // The guest thumbnail stays hidden until SetCharThumb's callback reports success, so a
            // failed load leaves nothing on screen.
            SetActive(m_guestThumbnail, false);
            SetCharThumb(m_guestThumbnail, infoManager.infoCharacterMap[Util.CharacterUtil.GetMainCharacter().ihsn], (filename, bSuccess) =>
                {
                    SetActive(m_guestThumbnail, bSuccess);
                });

            m_guestNickLabel.text = dataManager.myUser.nick;
        }

        // The vid is shown for both account and guest users.
        m_csCodeLabel.text = dataManager.myUserDevice.vid;
    }

    /// <summary>
    /// Returns early if there is no texture target or the URL is null or empty. Otherwise it
    /// downloads the image and waits for it across frames.
    /// </summary>
    IEnumerator SetHiveImage(UITexture uiTex, string filename)
    {
        if (uiTex == null) {
            yield break;
        }

        if (string.IsNullOrEmpty(filename))
        {
            yield break;
        }

        WWW www = new WWW(filename);
        yield return www;

        // On a download error the texture keeps whatever it showed before.
        if (string.IsNullOrEmpty(www.error))
        {
            uiTex.mainTexture = www.texture;
        }
    }

    /// <summary>
    /// 서버 선택 버튼 클릭
    /// </summary>
    /// <param name="go">Go.</param>
    void OnClickSelectServer(GameObject go)
    {
        popupManager.Show(PopupManager.Popup.Option_ServerSelect);
    }

    /// <summary>
    /// 계정센터 클릭
    /// </summary>
    /// <param name="go">Go.</param>
    void OnClickHive(GameObject go)
    {
        CHPlugin.GetInstance().ShowHiveHome();
    }

    /// <summary>
    /// 약관보기 클릭
    /// </summary>
    /// <param name="go">Go.</param>
    void OnClickTerms(GameObject go)
    {
        CHPlugin.GetInstance().ShowTerms();
    }

    /// <summary>
    /// 계정센터 로그아웃 클릭
    /// </summary>
    /// <param name="go">Go.</param>
    void OnClickHiveLogout(GameObject go)
    {
        CHPlugin.GetInstance().Sns_Logout();
    }

    /// <summary>
    /// 계정센터 로그인 클릭
    /// </summary>
    /// <param name="go">Go.</param>
    void OnClickHiveLogin(GameObject go)
    {
        CHPlugin.GetInstance().Login();
    }

    /// <summary>
    /// Finds the server zone whose domain equals the current base URL and shows its title. The loop
    /// stops at the first match.
    /// </summary>
    void SetServer()
    {
        Info.InfoServerZone currZone = null;

        foreach (var zone in infoManager.infoServerZoneMap.Values)
        {
            if (zone.domain == dataManager.baseUrl)
            {
                currZone = zone;
                break;
            }
        }

        if (currZone)
        {
            SetLabelText(m_currentServerLabel, currZone.title);
        }
        else
        {
            // With no matching zone, the label shows the text before the first dot of the base
            // URL, e.g. "a.b.c" gives "a".
            SetLabelText(m_currentServerLabel, dataManager.baseUrl.Split('.').FirstOrDefault());
        }
    }

    /// <summary>
    /// 개인정보취급방침 클릭
    /// </summary>
    /// <param name="go">Go.</param>
    void OnClickPolicy(GameObject go)
    {
        CHPlugin.GetInstance().ShowTerms();
    }

    void OnClick_communityButton(GameObject go)
    {
        Application.OpenURL(BaseBehaviour.infoManager.cafe_url);
    }

    void OnClick_supportButton(GameObject go)
    {
        // An "en" language code opens an external support page in the browser. Every other
        // language opens the personal Q&A view.
        string curr_langcode = BaseBehaviour.gameManager.getLangCode(true);

        if (curr_langcode == "en")
            Application.OpenURL("http://support.example/");
        else
            CHPlugin.GetInstance().ShowPersonalQnA();
    }

    /// <summary>
    /// 언어선택 클릭
    /// </summary>
    /// <param name="go">Go.</param>
    void OnClickSelectLang(GameObject go)
    {
        popupManager.Show(PopupManager.Popup.Option_LanguageSelect);
    }

    void OnClickCoupon(GameObject go)
    {
        popupManager.Show(PopupManager.Popup.Option_Coupon);
    }

    /// <summary>
    /// 오프닝 다시보기
    /// </summary>
    /// <param name="go">Go.</param>
    void OnClickOpening(GameObject go)
    {
        // Show returns the popup's GameObject. The OpeningPopup on it is then told to play the
        // opening with false.
        var obj = popupManager.Show(PopupManager.Popup.StartUp_Opening);
        obj.GetComponent<OpeningPopup>().ShowOpening(false);
    }

    void OnClick_creditsButtons(GameObject go)
    {
        if (s_isCreditAvailable == true)
        {
            popupManager.Show(PopupManager.Popup.Option_Credits);
        }
        else
        {
            CommonOkPopup.Show(BaseBehaviour.GetScript("COMMON_COMING_SOON"));
        }
    }

    void OnClickRalraTia(GameObject go)
    {
    }

    void OnClickLicense(GameObject go)
    {
        var urlstr = "http://www.example/license/apache/";
        Application.OpenURL(urlstr);
    }

    /// <summary>
    /// Withdrawal runs as a chain: confirm, then ShowNickInput asks for the nickname, then
    /// CheckNick4Withdraw compares it and sends the request, then OnWithdraw handles the answer.
    /// </summary>
    void OnClickWithdraw(GameObject go)
    {
        CommonYesNoPopup.Show(string.Empty, GetScript("OPTION_WITHDRAW_MSG"), GetScript("OPTION_WITHDRAW_BTN"), ShowNickInput);
    }

    void ShowNickInput()
    {
        CommonInputPopup.Show(string.Empty, GetScript("OPTION_WITHDRAW_INPUT_NICK"), GetScript("OPTION_WITHDRAW_BTN"), CheckNick4Withdraw, null);
    }

    void CheckNick4Withdraw(GameObject popupGO)
    {
        // Exact, case-sensitive string comparison. Any mismatch shows the wrong-nickname notice
        // and sends nothing.
        if (dataManager.myNick == popupGO.GetComponent<CommonInputPopup>().input)
        {
            Msg.User.ReqUserOut sendMsg = new Msg.User.ReqUserOut();
            dataManager.Request(sendMsg, OnWithdraw);
        }
        else
        {
            CommonOkPopup.Show(GetScript("OPTION_WITHDRAW_WRONG_NICK"));
        }
    }

    void OnWithdraw(string serverFile, Msg.User.ReqUserOut requestData, string answerData, string error)
    {
        var recvMsg = Msg.User.AnsUserOut.Parse(answerData);
        // A positive msgCode counts as success. Logout runs only when the user closes the
        // confirmation popup.
        if (recvMsg.msgCode > 0)
        {
            CommonOkPopup.Show(string.Empty, GetScript("OPTION_WITHDRAW_OK"), go => gameManager.Logout());
        }
        else
        {
            
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), recvMsg.msgStr, null);
        }
    }

    /// <summary>
    /// Reads the volume back from the audio manager, so the slider shows whatever value the manager
    /// kept.
    /// </summary>
    void OnValueChange_bgmSlider(float value)
    {
        audioManager.volumnBGM = value;
        m_bgmSlider.sliderValue = audioManager.volumnBGM;
    }

    void OnValueChange_seSlider(float value)
    {
        // The tap sound plays only when the volume actually changes, and it plays at the new
        // volume as a preview.
        if (audioManager.volumnSE != value)
        {
            audioManager.volumnSE = value;
            audioManager.PlaySE(AudioManager.SE_SOUND.ui_tap_02);
        }

        m_seSlider.sliderValue = audioManager.volumnSE;
    }


    /// <summary>
    /// The slider has three stops. Below 0.01 gives Low, above 0.99 gives High, and anything
    /// between gives Middle, so 0.5 maps to Middle.
    /// </summary>
    void OnValueChange_fpsSlider(float value)
    {
        GameManager.MaxFPS max;

		if (value < 0.01f)
		{
			max = GameManager.MaxFPS.Low;
            FormatLabel(m_fpsSliderLabel, "COMMON_LOW");
		}
	    else if (value > 0.99f)
	    {
		    max = GameManager.MaxFPS.High;
            FormatLabel(m_fpsSliderLabel, "COMMON_HIGH");
	    }
	    else
	    {
		    max = GameManager.MaxFPS.Middle;
            FormatLabel(m_fpsSliderLabel, "COMMON_MIDDLE");
	    }

		gameManager.maxFPS = max;
    }

    /// <summary>
    /// Two stops: below 0.5 gives Low, and 0.5 or more gives High.
    /// </summary>
    void OnValueChange_graphicSlider(float value)
    {
        GameManager.GQ_RE gqre;

        if (value < 0.5f)
        {
            gqre = GameManager.GQ_RE.Low;
            FormatLabel(m_graphicSliderLabel, "COMMON_LOW");
        }
        else
        {
            gqre = GameManager.GQ_RE.High;
            FormatLabel(m_graphicSliderLabel, "COMMON_HIGH");
        }

        gameManager.gq_re = gqre;
    }

    /// <summary>
    /// Same two-stop mapping as the graphic slider. The restart notice for this setting appears on
    /// release, not here.
    /// </summary>
    void OnValueChange_uiSlider(float value)
    {
        GameManager.GQ_UI gqui;

        if (value < 0.5f)
        {
            gqui = GameManager.GQ_UI.Low;
            FormatLabel(m_uiSliderLabel, "COMMON_LOW");
        }
        else
        {
            gqui = GameManager.GQ_UI.High;
            FormatLabel(m_uiSliderLabel, "COMMON_HIGH");
        }

        gameManager.gq_ui = gqui;
    }

    void OnPressUISlider(GameObject go, bool isPress)
    {
        if (isPress)
        {

        }
        else
        {
            // Compares the setting on release with the value recorded earlier. Updating curr_gqui
            // afterwards means one change produces one notice, not one per press.
            if (curr_gqui != gameManager.gq_ui)
            {
                CommonOkPopup.Show(GetScript("OPTION_NEED_REBOOT"));
                curr_gqui = gameManager.gq_ui;
            }
        }
    }

    /// <summary>
    /// Three bands: below 0.33 gives Low, 0.33 up to 0.66 gives Mid, and 0.66 or more gives High.
    /// For example, 0.5 gives Mid and 0.7 gives High.
    /// </summary>
    void OnValueChange_effectSlider(float value)
    {
        GameManager.GQ_EF gqef;

        if (value < 0.33f)
        {
            gqef = GameManager.GQ_EF.Low;
            FormatLabel(m_effectSliderLabel, "COMMON_LOW");
        }
        else if (0.33f <= value && value < 0.66f)
        {
            gqef = GameManager.GQ_EF.Mid;
            FormatLabel(m_effectSliderLabel, "COMMON_MIDDLE");
        }
        else
        {
            gqef = GameManager.GQ_EF.High;
            FormatLabel(m_effectSliderLabel, "COMMON_HIGH");
        }

        gameManager.gq_ef = gqef;
    }

    /// <summary>
    /// Each push handler flips its own flag and resends the other three unchanged. The local flag
    /// stays as it is until the server answers.
    /// </summary>
    void OnClick_staminaPushButton(GameObject go)
    {
        ReqSetPush(!m_staminaPush, m_dungeonPush, m_eventPush, m_guildBattlePush);
    }

    void OnClick_dungeonPushButton(GameObject go)
    {
        ReqSetPush(m_staminaPush, !m_dungeonPush, m_eventPush, m_guildBattlePush);
    }

    void OnClick_eventPushButton(GameObject go)
    {
        ReqSetPush(m_staminaPush, m_dungeonPush, !m_eventPush, m_guildBattlePush);
    }

    void OnClick_guildBattlePushButton(GameObject go)
    {
        ReqSetPush(m_staminaPush, m_dungeonPush, m_eventPush, !m_guildBattlePush);
    }

    /// <summary>
    /// Auto screen mode is local only. The flag is read back from the game manager, not assumed,
    /// before the buttons are redrawn.
    /// </summary>
    void OnClick_autoScreenModeButton(GameObject go)
    {
        gameManager.SetAutoScreenMode(!m_autoScreenMode);

        m_autoScreenMode = gameManager.autoScreenMode;

        SetPushAndModeButtons();
    }

    /// <summary>
    /// Battle-end vibration is kept in BattleUtil. It is flipped and read back the same way as auto
    /// screen mode.
    /// </summary>
    void OnClick_battleEndButton(GameObject go)
    {
        Util.BattleUtil.notifyBattleEnd = !m_notifyBattleEnd;

        m_notifyBattleEnd = Util.BattleUtil.notifyBattleEnd;

        SetPushAndModeButtons();
    }

    /// <summary>
    /// The request always carries all four flags, so the server receives the complete push config
    /// each time.
    /// </summary>
    private void ReqSetPush(bool staminaPush, bool dungeonPush, bool eventPush, bool guildBattlePush)
    {
        Msg.User.ReqPushConfig sendMsg = new Msg.User.ReqPushConfig();
        sendMsg.is_push_notify1 = staminaPush;
        sendMsg.is_push_notify2 = dungeonPush;
        sendMsg.is_push_notify3 = eventPush;
        sendMsg.is_push_notify4 = guildBattlePush;
        // 길드전 알림을 변경함에 따라서 기본 길드 푸시는 항상 false로 설정함.
        sendMsg.is_push_notify5 = false;

        dataManager.Request(sendMsg, OnAnsPushConfig);
    }

    /// <summary>
    /// Handles the answer to ReqSetPush. The requested flags are copied into the cached config only
    /// on success.
    /// </summary>
    private void OnAnsPushConfig(string serverFile, Msg.User.ReqPushConfig requestData, string answerData, string error)
    {
        var recvMsg = Msg.User.AnsPushConfig.Parse(answerData);
        
        // On failure, the message from the server is preferred and the transport error is the
        // fallback. With neither present, nothing is shown.
        if (recvMsg.msgCode > 0)
        {
            dataManager.myUserConfig.is_push_notify1 = requestData.is_push_notify1;
            dataManager.myUserConfig.is_push_notify2 = requestData.is_push_notify2;
            dataManager.myUserConfig.is_push_notify3 = requestData.is_push_notify3;
            dataManager.myUserConfig.is_push_notify4 = requestData.is_push_notify4;
        }
        else if (!string.IsNullOrEmpty(recvMsg.msgStr))
        {
            CommonOkPopup.Show(recvMsg.msgStr);
        }
        else if (!string.IsNullOrEmpty(error))
        {
            CommonOkPopup.Show(error);
        }

        // The buttons are redrawn from the cached config in every case. After a failure they go
        // back to the previous state.
        LoadPushAndModeButtons();
        SetPushAndModeButtons();
    }
}
