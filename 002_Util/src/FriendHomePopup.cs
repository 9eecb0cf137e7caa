/*
 * Shows another user's home profile in a popup: their characters, the chosen character's model,
 * card slots and stats, plus guild, arena, infinite-dungeon, achievement and card-collection
 * summaries, and buttons for friend and guild-invite actions. Awake wires every button and starts
 * a reset-time check, and the caller then passes the server answer to ShowFriendHome.
 * ShowFriendHome copies the answer's maps into dataManager's friendHome maps, builds the slots and
 * model viewer, and fills each section; OnDestroy clears those maps again. Picking a thumbnail
 * changes m_selectedHeroUHSN, and SetHero redraws the model, slots and stats from the shared maps.
 * Each friend or guild action sends a request through dataManager.Request, and its answer handler
 * updates dataManager's maps, recomputes the buttons through SetReqFriendBtn or SetGuildInviteBtn,
 * and refreshes any other open popup that shows the same data.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendHomePopup : PopupObject
{
    [SerializeField] private GameObject m_closeBtn;

    [SerializeField] private UIPanel m_charListPanel;
    [SerializeField] private UIGrid m_charListGrid;
    [SerializeField] private UIScrollBar m_scrollBar;
    [SerializeField] private GameObject m_topRight;
    [SerializeField] private GameObject m_bottomLeft;
    [SerializeField] private UILabel m_friendNameLabel;
    [SerializeField] private UILabel m_loginTimeLabel;

    [SerializeField] private UILabel m_levelLabel;
    [SerializeField] private UILabel m_charNameLabel;
    [SerializeField] private GameObject m_statBtn;

    /// <summary>
    /// OnClickStat slides these two panels in and out in turn, following m_infoState.
    /// </summary>
    [SerializeField] private TweenScale m_hpAtkTween;
    [SerializeField] private TweenScale m_battleStatTween;

    [SerializeField]
    private UILabel m_hpLabel;
    [SerializeField]
    private UILabel m_totalAtkLabel;
    [SerializeField]
    private UILabel m_atkEarthLabel;
    [SerializeField]
    private UILabel m_atkFireLabel;
    [SerializeField]
    private UILabel m_atkAirLabel;
    [SerializeField]
    private UILabel m_atkWaterLabel;
    [SerializeField]
    private UILabel m_defenceLabel;
    [SerializeField]
    private GameObject m_defenceBtn;
    [SerializeField] 
    private UILabel m_dodgeRateLabel;
    [SerializeField]
    private UILabel m_hitRateLabel;
    [SerializeField]
    private GameObject m_hitRateBtn;
    [SerializeField]
    private UILabel m_critRateLabel;
    [SerializeField]
    private GameObject m_critRateBtn;
    [SerializeField]
    private UILabel m_speedLabel;
    [SerializeField]
    private UILabel m_fightPowerLabel;
    
    [SerializeField] private GameObject m_reqFriendBtn;
    [SerializeField] private GameObject m_cancelReqBtn;
    [SerializeField] private GameObject m_giveFpBtn;
    [SerializeField] private GameObject m_giveStaminaBtn;
    [SerializeField] private GameObject m_rejectBtn;
    [SerializeField] private GameObject m_acceptBtn;
    
    [SerializeField] private GameObject m_modelView;
    [SerializeField] private GameObject m_modelBtn;
    
    /// <summary>
    /// Anchor objects for the six card slots; index i positions m_cardSlotList[i], which shows slot
    /// number i + 1.
    /// </summary>
    [SerializeField][Tooltip("Card Slot 6 Total")]
    private GameObject[] m_cardSlotPosition = new GameObject[6];
    [SerializeField] private GameObject m_cardSlotObj;
    [SerializeField] private GameObject m_emblemThumbPosition;
    [SerializeField] private UILabel m_guildNameLabel;
    [SerializeField] private UILabel m_guildRoleLabel;
    [SerializeField] private GameObject m_guildInfoBtn;
    [SerializeField] private GameObject m_guildInviteBtn;
    [SerializeField] private GameObject m_cancelInviteBtn;
    
    [SerializeField] private UISprite m_arenaGradeMark;
    /// <summary>
    /// Star sprites for the arena grade; SetArenaData shows only the first star_cnt of them.
    /// </summary>
    [SerializeField] private UISprite[] m_arenaGradeStar = new UISprite[3];
    [SerializeField] private UILabel m_arenaGradeLabel;
    [SerializeField] private UILabel m_arenaRankLabel;
    [SerializeField] private UILabel m_arenaPointLabel;
    
    [SerializeField] private GameObject m_iDungeonGradePosition;
    [SerializeField] private UILabel m_iDungeonRankLabel;
    [SerializeField] private UILabel m_iDungeonScoreLabel;

    [SerializeField] private UILabel m_achievementRankLabel;
    
    [SerializeField] private UILabel m_cardCollectionLabel;

    /// <summary>
    /// Created by InitModelViewer and destroyed explicitly in OnDestroy.
    /// </summary>
    private ModelViewer m_modelViewer;
    /// <summary>
    /// Stays null until OnLoadModel delivers a model, so the drag and click handlers check it
    /// before use.
    /// </summary>
    private GameObject m_model;

    /// <summary>
    /// The user id passed to ShowFriendHome; every friend and guild request and every friend-map
    /// lookup in this popup uses it.
    /// </summary>
    private int m_fusn;
    private Msg.User.AnsUserHome m_ansData;
    /// <summary>
    /// Chooses the initial selection in SetCharList: 0 selects the main character, and a positive
    /// value selects the character with that ihsn.
    /// </summary>
    private int m_firstIHSN;

    private GameObject m_selectedHero;
    /// <summary>
    /// Key into friendHomeCharacterMap and friendHomeCharCardSlotMap that SetHero reads; it is set
    /// together with m_selectedHero.
    /// </summary>
    private int m_selectedHeroUHSN;
    private Data.Character m_character;
    private Info.InfoCharacter m_infoCharacter;
    private Data.CharCardSlot m_charCardSlotData;
    /// <summary>
    /// Created once by InitCardSlot and then refilled by SetCardSlot for each selected character.
    /// </summary>
    private CardSlotItem[] m_cardSlotList = new CardSlotItem[6];

    /// <summary>
    /// Stat panel cycle: 0 means both panels are closed, 1 means the HP/attack panel is open, 2
    /// means the battle-stat panel is open.
    /// </summary>
    private int m_infoState;

    /// <summary>
    /// Last reset time seen by CheckDayChange; when it changes, the gift-button states are
    /// recomputed.
    /// </summary>
    private int m_todayResetTime;

    private void Awake()
    {
        AddOnClick(m_closeBtn, OnClickClose);

        AddOnClick(m_reqFriendBtn, OnClickReqFriend);
        AddOnClick(m_cancelReqBtn, OnClickCancelFriend);
        AddOnClick(m_giveFpBtn, OnClickGiveFp);
        AddOnClick(m_giveStaminaBtn, OnClickGiveStamina);
        AddOnClick(m_rejectBtn, OnClickReject);
        AddOnClick(m_acceptBtn, OnClickAccept);
        
        AddOnClick(m_statBtn, OnClickStat);
        // Snaps both panels to their tween start scale so that they begin closed, which matches
        // m_infoState 0.
        m_hpAtkTween.transform.localScale = m_hpAtkTween.from;
        m_battleStatTween.transform.localScale = m_battleStatTween.from;
        
        //Model Rotate
        AddOnDrag(m_modelBtn, OnDragModel);
        AddOnClick(m_modelBtn, OnClickModel);

        AddOnClick(m_guildInfoBtn, OnClickGuildInfo);
        AddOnClick(m_guildInviteBtn, OnClickGuildInvite);
        AddOnClick(m_cancelInviteBtn, OnClickCancelInvite);

        m_todayResetTime = Util.TimeUtil.GetResetTime();
        // Runs CheckDayChange after one second so the friend buttons can follow a change of the
        // reset time while the popup stays open.
        SetTimer(1f, false, CheckDayChange);

        ShowPopup();
    }

    /// <summary>
    /// Compares the current reset time with the stored one; on a change, SetReqFriendBtn
    /// re-evaluates the gift buttons against the new boundary, and then the new value is stored.
    /// </summary>
    private void CheckDayChange()
    {
        int newResetTime = Util.TimeUtil.GetResetTime();
        if(m_todayResetTime != newResetTime)
        {
            SetReqFriendBtn();
            m_todayResetTime = newResetTime;
        }
    }

    /// <summary>
    /// Passes the drag delta from the invisible model button to the model's SpinWithMouse
    /// component, if the model has one.
    /// </summary>
    private void OnDragModel(GameObject go, Vector2 deltaPosition)
    {
        if(m_model)
        {
            SpinWithMouse spinMouse = m_model.GetComponent<SpinWithMouse>();
            if(spinMouse)
            {
                spinMouse.OnDragFromUI(deltaPosition);
            }
        }
    }
    private void OnClickModel(GameObject go)
    {
        if(m_model != null)
        {
            // Looks up infoHeroMap by the info character's sn, so that key must exist for the
            // selected character.
            m_modelViewer.OnClickModel(m_model, infoManager.infoHeroMap[m_infoCharacter.sn]);
        }
    }
    
    private void OnClickGuildInfo(GameObject go)
    {
        // A guild sn above 0 means the user is in a guild, the same test that SetGuildData uses to
        // show this button.
        if(m_ansData.gsn > 0)
        {
            popupManager.ShowGuildHomePopup(m_ansData.gsn, gameObject);
        }
    }
    private void OnClickGuildInvite(GameObject go)
    {
        //가입 대상자 중 캐릭터 레벨 중 맥스값이 2종 기능의 개방 레벨보다 낮은 캐릭터가 없어야 초대 가능
        int highestLevel = 0;
        // Finds the highest level among all of the user's characters; with no characters the
        // result stays 0.
        foreach(Data.Character character in m_ansData.chDataMap.Values)
        {
            if(character.level > highestLevel)
                highestLevel = character.level;
        }
        // Example: character levels 12, 30 and 25 with open_lv 20 give 30, which is not below 20,
        // so the invite goes ahead; if open_lv were 35, the low-level message would show and
        // nothing would be sent.
        if(highestLevel < infoManager.infoMenuMap[40].open_lv)
        {
            CommonOkPopup.Show(FormatScript("FRIENDHOME_GUILD_LOW_LEVEL", m_ansData.nick));
            return;
        }

        //정말 초대하시겠습니까?
        CommonYesNoPopup.Show(string.Empty, FormatScript("FRIENDHOME_GUILD_INVITE", m_ansData.nick), 
            GetScript(Script.CONFIRM),
            delegate() {
            // Sent only after the user confirms, and addressed by nickname rather than by m_fusn.
            Msg.Guild.ReqInviteUserGuild reqInviteUserGuild = new Msg.Guild.ReqInviteUserGuild(m_ansData.nick);
            dataManager.Request(reqInviteUserGuild, OnInviteAns);
        });
    }
    
    private void OnInviteAns(string serverFile, Msg.Guild.ReqInviteUserGuild requestData, string answerData, string error)
    {
        Msg.Guild.AnsInviteUserGuild ansInviteUserGuild = Msg.Guild.AnsInviteUserGuild.Parse(answerData);
        if (ansInviteUserGuild.msgCode > 0)
        {
            // Records the new invite under the invited user in myGuildJoinUserMap, keyed by its
            // is_invite value; SetGuildInviteBtn then reads the "Y" key of that entry to switch
            // from the invite button to the cancel button.
            dataManager.myGuildJoinUserMap[ansInviteUserGuild.gjuData.usn].Add(ansInviteUserGuild.gjuData.is_invite, ansInviteUserGuild.gjuData);
            SetGuildInviteBtn();
            Guild_AdminUI guild_AdminUI = uiManager.uiPanel.GetComponentInChildren<Guild_AdminUI>();
            if (guild_AdminUI != null)
            { // 길드 관리 UI 활성화 중 갱신
                guild_AdminUI.ShowApplyList();
            }

            // The success text uses the nickname carried in the request, not the one in m_ansData.
            CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), FormatScript("GUILD_ADMIN_INVITE_SUCCESS", requestData.nick), null);
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansInviteUserGuild.msgStr, null);
        }
    }
    
    private void OnClickCancelInvite(GameObject go)
    {
        // Sent without a confirmation step; the answer handler removes the "Y" invite entry for
        // the request's usn.
        Msg.Guild.ReqGuildInviteCancel reqGuildInviteCancel = new Msg.Guild.ReqGuildInviteCancel(m_fusn);
        dataManager.Request(reqGuildInviteCancel, OnCancelInvite);
    }

    private void OnCancelInvite(string serverFile, Msg.Guild.ReqGuildInviteCancel requestData, string answerData, string error)
    {
        Msg.Guild.AnsGuildInviteCancel ansGuildInviteCancel = Msg.Guild.AnsGuildInviteCancel.Parse(answerData);
        if (ansGuildInviteCancel.msgCode > 0)
        {
            // Removing the "Y" entry makes SetGuildInviteBtn show the invite button again instead
            // of the cancel button.
            dataManager.myGuildJoinUserMap.Remove(requestData.usn, "Y");
            SetGuildInviteBtn();
            Guild_AdminUI guild_AdminUI = uiManager.uiPanel.GetComponentInChildren<Guild_AdminUI>();
            if (guild_AdminUI != null)
            { // 길드 관리 UI 활성화 중 갱신
                guild_AdminUI.ShowApplyList();
            }
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansGuildInviteCancel.msgStr, null);
        }
    }
    
    private void OnDestroy()
    {
        // These shared maps are filled only by ShowFriendHome, so clearing them here keeps one
        // viewed user's data from carrying over into the next popup.
        dataManager.friendHomeCardMap.Clear();
        dataManager.friendHomeCharacterMap.Clear();
        dataManager.friendHomeCharCardSlotMap.Clear();

        if (m_modelViewer != null)
        {
            Destroy(m_modelViewer.gameObject);
        }
    }

    /// <summary>
    /// Entry point after Awake: stores the arguments and then fills every section. It returns
    /// without any change when fusn is 0 or less or the answer is null.
    /// </summary>
    public void ShowFriendHome(int fusn, Msg.User.AnsUserHome ansUserHome, int firstShowIHSN)
    {
        if (fusn <= 0 || ansUserHome == null)
        {
            return;
        }

        m_fusn = fusn;
        m_ansData = ansUserHome;
        m_firstIHSN = firstShowIHSN;

        // Copies the characters into a list and sorts it by ihsn in ascending order, so they are
        // added to friendHomeCharacterMap in that order; SetCharList builds its thumbnails by
        // iterating that map.
        List<Data.Character> list = new List<Data.Character>();
        foreach (Data.Character character in m_ansData.chDataMap.Values)
        {
            list.Add(character);
        }
        list.Sort(delegate(Data.Character x, Data.Character y) {
            return x.ihsn.CompareTo(y.ihsn);
        });
        foreach (Data.Character character in list)
        {
            dataManager.friendHomeCharacterMap.Add(character.uhsn, character);
        }
        
        // The three friendHome maps have to be filled before SetCharList, because SetHero reads
        // characters and card slot data from them.
        dataManager.friendHomeCharacterMap.CopyFrom(m_ansData.chDataMap); // 친구의 캐릭터 데이터
        dataManager.friendHomeCardMap.CopyFrom(m_ansData.cDataMap); // 친구의 보유 카드 데이터
        dataManager.friendHomeCharCardSlotMap.CopyFrom(m_ansData.chSlotDataMap); //친구의 캐릭터 카드 슬롯 데이터
        
        // InitUI has to run before SetCharList, because SetCharList ends in SetHero, which uses
        // m_modelViewer and m_cardSlotList.
        InitUI();
        SetUserDefaultData();
        SetCharList();
        SetGuildData();
        SetArenaData();
        SetInfiniteDungeonData();
        SetAchievementData();
        SetCardCollectionData();
    }
    private void InitUI()
    {
        InitCardSlot();
        InitModelViewer();
    }

    private void InitCardSlot()
    {
        // The slots are built only once; a later call finds slot 0 already present and keeps the
        // existing objects.
        if (m_cardSlotList[0] != null)
        {
            return;
        }
        for (int i = 0; i < m_cardSlotList.Length; i++ )
        {
            m_cardSlotList[i] = PrefabManager.LoadPrefab(m_cardSlotObj, PrefabManager.Prefab.Card_CardSlotItem).GetComponent<CardSlotItem>();
            m_cardSlotList[i].name = "CardSlot " + i;
            // Slot numbers passed to InitUI are 1-based, so index 0 becomes slot 1.
            m_cardSlotList[i].InitUI(i + 1);
        }
    }
    private void InitModelViewer()
    {
        // Loaded with no parent and then attached to this popup through SetParent.
        m_modelViewer = PrefabManager.LoadPrefab(null, PrefabManager.Prefab.ModelViewer_ModelViewer).GetComponent<ModelViewer>();
        m_modelViewer.gameObject.name = "FriendHomeModelViewer";
        m_modelViewer.SetParent(this.gameObject);
        m_modelViewer.SetupFriendHomeView(m_modelView);
    }
    
    private void SetUserDefaultData()
    {
        SetLabelText(m_friendNameLabel, m_ansData.nick);
        FormatLabel(m_loginTimeLabel, "PARTY_LOGIN_TIME_POST", Util.TimeUtil.GetPostTimeText(m_ansData.last_login_time));
        SetReqFriendBtn();
    }
    /// <summary>
    /// Chooses one of four button sets, checked in this order: an existing friend (in fDataMap)
    /// gets the two gift buttons; a key in frDataMap gets the cancel-request button; a key in
    /// fwDataMap gets reject and accept; anyone else gets the request button.
    /// </summary>
    private void SetReqFriendBtn()
    {
        if (dataManager.fDataMap.ContainsKey(m_fusn))
        {
            m_reqFriendBtn.SetActive(false);
            m_cancelReqBtn.SetActive(false);
            m_giveFpBtn.SetActive(true);
            m_giveStaminaBtn.SetActive(true);
            m_rejectBtn.SetActive(false);
            m_acceptBtn.SetActive(false);

            // Each gift button is enabled only while its stored gift time is below the current
            // reset time, so a new stamp and a later reset change its state.
            m_giveFpBtn.GetComponent<UIImageButton>().isEnabled = dataManager.fDataMap[m_fusn].fp_gift_time < Util.TimeUtil.GetResetTime();
            m_giveStaminaBtn.GetComponent<UIImageButton>().isEnabled = dataManager.fDataMap[m_fusn].es_gift_time < Util.TimeUtil.GetResetTime();
        }
        else if (dataManager.frDataMap.ContainsKey(m_fusn))
        {
            m_reqFriendBtn.SetActive(false);
            m_cancelReqBtn.SetActive(true);
            m_giveFpBtn.SetActive(false);
            m_giveStaminaBtn.SetActive(false);
            m_rejectBtn.SetActive(false);
            m_acceptBtn.SetActive(false);
        }
        else if (dataManager.fwDataMap.ContainsKey(m_fusn))
        {
            m_reqFriendBtn.SetActive(false);
            m_cancelReqBtn.SetActive(false);
            m_giveFpBtn.SetActive(false);
            m_giveStaminaBtn.SetActive(false);
            m_rejectBtn.SetActive(true);
            m_acceptBtn.SetActive(true);
        }
        else
        {
            m_reqFriendBtn.SetActive(true);
            m_cancelReqBtn.SetActive(false);
            m_giveFpBtn.SetActive(false);
            m_giveStaminaBtn.SetActive(false);
            m_rejectBtn.SetActive(false);
            m_acceptBtn.SetActive(false);
        }
    }
    private void OnClickReqFriend(GameObject go)
    {
        // frDataMap's count is capped by maxFriendRequestCnt; at or above the cap, the limit
        // message is shown with the cap filled in, and no request is sent.
        if (dataManager.frDataMap.Count >= infoManager.infoGame.maxFriendRequestCnt)
        {
            string msgStr = GetScript("FRIEND_REQUEST_MAX");
            msgStr = string.Format(msgStr, infoManager.infoGame.maxFriendRequestCnt);
            CommonOkPopup.Show(msgStr);
            return;
        }
        dataManager.RequestFriend(m_fusn, OnAnsReqFriend);
    }
    private void OnAnsReqFriend(int fusn, int msgCode)
    {
        // On failure nothing happens here. On success the buttons are recomputed, an open
        // FriendPopup reloads its list, and an open ArenaBattleLogPopup is told that this user was
        // requested (true).
        if (msgCode > 0)
        {
            SetReqFriendBtn();
            FriendPopup friendPopup = popupManager.popupPanel.GetComponentInChildren<FriendPopup>();
            if (friendPopup != null && friendPopup.gameObject.activeSelf)
            {
                friendPopup.RefreshList();
            }
            ArenaBattleLogPopup arenaBattleLogPopup = popupManager.popupPanel.GetComponentInChildren<ArenaBattleLogPopup>();
            if (arenaBattleLogPopup != null && arenaBattleLogPopup.gameObject.activeSelf)
            {
                arenaBattleLogPopup.OnRequestFriend(fusn, true);
            }
        }
    }
    private void OnClickCancelFriend(GameObject go)
    {
        CommonYesNoPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("FRIEND_REQUEST_CANCEL"), 
            delegate() {
            Msg.Friend.ReqRequestCancelFriend packet = new Msg.Friend.ReqRequestCancelFriend(m_fusn);
            dataManager.Request(packet, OnRequestCancelFriend);
            }
        );
    }
    private void OnRequestCancelFriend(string serverFile, Msg.Friend.ReqRequestCancelFriend requestData, string answerData, string error)
    {
        Msg.Friend.AnsRequestCancelFriend ansRequestCancelFriend = Msg.Friend.AnsRequestCancelFriend.Parse(answerData);
        if (ansRequestCancelFriend.msgCode > 0)
        {
            // Removes the user named in the answer from frDataMap before recomputing, so the
            // request button shows again; the arena log popup gets false for the same user.
            if (dataManager.frDataMap.ContainsKey(ansRequestCancelFriend.f_usn))
            {
                dataManager.frDataMap.Remove(ansRequestCancelFriend.f_usn);
            }
            SetReqFriendBtn();
            FriendPopup friendPopup = popupManager.popupPanel.GetComponentInChildren<FriendPopup>();
            if (friendPopup != null && friendPopup.gameObject.activeSelf)
            {
                friendPopup.RefreshList();
            }
            ArenaBattleLogPopup arenaBattleLogPopup = popupManager.popupPanel.GetComponentInChildren<ArenaBattleLogPopup>();
            if (arenaBattleLogPopup != null && arenaBattleLogPopup.gameObject.activeSelf)
            {
                arenaBattleLogPopup.OnRequestFriend(ansRequestCancelFriend.f_usn, false);
            }
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansRequestCancelFriend.msgStr);
        }
    }
    private void OnClickGiveFp(GameObject go)
    {
        Msg.Friend.ReqGiveFP packet = new Msg.Friend.ReqGiveFP(m_fusn);
        dataManager.Request(packet, OnGiveFP);
    }
    /// <summary>
    /// On success the answer's daily mission, achievement and mail data are applied, and the
    /// friend's fp_gift_time is stamped with the current time so that SetReqFriendBtn recomputes
    /// the FP gift button.
    /// </summary>
    private void OnGiveFP(string serverFile, Msg.Friend.ReqGiveFP reqSendMail, string answerData, string error)
    {
        Msg.Friend.AnsGiveFP ansGiveFP = Msg.Friend.AnsGiveFP.Parse(answerData);
        if (ansGiveFP.msgCode > 0)
        {
            Util.DailyMissionUtil.UpdateDailyMission(ansGiveFP.dmDataMap);
            Util.AchievementUtil.OnProcessAchieve(ansGiveFP.aDataMap);

            Util.MailUtil.OnAddMailData(ansGiveFP.mDataMap);
            dataManager.fDataMap[m_fusn].fp_gift_time = Util.TimeUtil.now;
            SetReqFriendBtn();
            FriendPopup friendPopup = popupManager.popupPanel.GetComponentInChildren<FriendPopup>();
            if (friendPopup != null && friendPopup.gameObject.activeSelf)
            {
                friendPopup.RefreshList();
            }
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansGiveFP.msgStr);
        }
    }
    private void OnClickGiveStamina(GameObject go)
    {
        // Blocks the gift when today's count has reached the money table's daily limit; for
        // example, with a limit of 10 and 10 given, the limit message shows the 10 and no request
        // is sent.
        if (infoManager.infoMoneyMap[(int)Enum.MoneyType.StaminaStone].today_friendgift_maxcnt <= Util.FriendUtil.GetGiveStaminaStoneCnt())
        {
            CommonOkPopup.Show(FormatScript("FRIEND_LIMIT_STAMINA_STONE", infoManager.infoMoneyMap[(int)Enum.MoneyType.StaminaStone].today_friendgift_maxcnt.ToString()));
            return;
        }

        Msg.Friend.ReqGiveStaminaStone reqgivestaminastone = new Msg.Friend.ReqGiveStaminaStone(m_fusn);
        dataManager.Request(reqgivestaminastone, OnAnsGiveStaminaStone);
    }
    private void OnAnsGiveStaminaStone(string serverFile, Msg.Friend.ReqGiveStaminaStone reqData, string answerData, string error)
    {
        Msg.Friend.AnsGiveStaminaStone ansData = Msg.Friend.AnsGiveStaminaStone.Parse(answerData);
        if (ansData.msgCode > 0)
        {
            // Takes today's count from the server answer instead of adding to it locally, and
            // stamps both the user's own gift time and the friend's gift time with the current
            // time.
            dataManager.myUser.today_es_cnt = ansData.cnt;
            dataManager.myUser.es_gift_time = Util.TimeUtil.now;
            dataManager.fDataMap[m_fusn].es_gift_time = Util.TimeUtil.now;
            SetReqFriendBtn();
            FriendPopup friendPopup = popupManager.popupPanel.GetComponentInChildren<FriendPopup>();
            if (friendPopup != null && friendPopup.gameObject.activeSelf)
            {
                friendPopup.RefreshList();
            }
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansData.msgStr);
        }
    }
    private void OnClickReject(GameObject go)
    {
        string message = GetScript("FRIEND_REQUEST_REJECT");
        // Reads the nickname from fwDataMap[m_fusn], so this relies on the user still being in
        // that map; the button is visible only in that state.
        message = string.Format(message, dataManager.fwDataMap[m_fusn].f_nick);
        CommonYesNoPopup.Show(GetScript("COMMON_CONFIRM"), message, GetScript("COMMON_REJECT"),
            delegate() {
                Msg.Friend.ReqRequestDeclineFriend reqPacket = new Msg.Friend.ReqRequestDeclineFriend(m_fusn);
                dataManager.Request(reqPacket, OnRequestRejectFriend);
            }
        );
    }
    private void OnRequestRejectFriend(string serverFile, Msg.Friend.ReqRequestDeclineFriend requestData, string answerData, string error)
    {
        Msg.Friend.AnsRequestDeclineFriend ansData = Msg.Friend.AnsRequestDeclineFriend.Parse(answerData);
        if (ansData.msgCode > 0)
        {
            // The confirmation text is built before the entry is removed, because the removal
            // would lose the nickname it needs.
            string message = GetScript("FRIEND_REJECT_CONFIRM");
            message = string.Format(message, dataManager.fwDataMap[ansData.f_usn].f_nick);
            CommonOkPopup.Show(message);
            dataManager.fwDataMap.Remove(ansData.f_usn);
            SetReqFriendBtn();
            FriendPopup friendPopup = popupManager.popupPanel.GetComponentInChildren<FriendPopup>();
            if (friendPopup != null && friendPopup.gameObject.activeSelf)
            {
                friendPopup.RefreshList();
            }
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansData.msgStr);
        }
    }
    private void OnClickAccept(GameObject go)
    {
        // Two caps are checked in order: first the game-wide maxFriendCNT, which only shows a
        // message, and then the user's own friend_maxcnt, which offers to buy more room.
        if (dataManager.fDataMap.Count >= infoManager.infoGame.maxFriendCNT)
        {
            CommonOkPopup.Show(string.Empty, FormatScript("FRIEND_LIMIT", infoManager.infoGame.maxFriendCNT));
            return;
        }
        if (dataManager.fDataMap.Count >= dataManager.myUser.friend_maxcnt)
        {
            string message1 = GetScript("FRIEND_EXCEED_NUMBER1");
            // Example: friend_maxcnt 30, addFriendCNT 5 and maxFriendCNT 50 give the texts "30"
            // and "35" plus the cap of 50.
            string message2 = FormatScript("FRIEND_EXCEED_NUMBER2",
            dataManager.myUser.friend_maxcnt.ToString(),
            (dataManager.myUser.friend_maxcnt + infoManager.infoGame.addFriendCNT).ToString(),
            infoManager.infoGame.maxFriendCNT);
            CommonChargePopup.Show(message1, message2, 0, infoManager.infoGame.addFriendCash, GetScript("COMMON_EXPAND"),
            delegate() {
                // Without enough cash, the user is offered the cash shop and no expansion request
                // is sent.
                if (dataManager.myUser.cash < infoManager.infoGame.addFriendCash)
                {
                    CommonYesNoPopup.Show(string.Empty, GetScript("COMMON_CASH_NOT_ENOUGH"), GetScript("COMMON_MOVETO"),
                    delegate ()
                    {
                        ShopMainPopup.Show(Enum.ShopCategory.ChargeCash);
                    });
                    return;
                }
                // Sends the current limit; once the expansion succeeds, the accept itself still
                // needs another tap.
                Msg.Friend.ReqIncreaseFriend packet = new Msg.Friend.ReqIncreaseFriend(dataManager.myUser.friend_maxcnt);
                dataManager.Request(packet, OnIncreaseFriend);
            });
            return;
        }
        string message = GetScript("FRIEND_REQUEST_ACCEPT");
        message = string.Format(message, dataManager.fwDataMap[m_fusn].f_nick);
        CommonYesNoPopup.Show(GetScript("COMMON_CONFIRM"), message, GetScript("COMMON_ACCEPT"),
            delegate()
            {
                Msg.Friend.ReqRequestAcceptFriend packet = new Msg.Friend.ReqRequestAcceptFriend(m_fusn);
                dataManager.Request(packet, OnRequestAcceptFriend);
            }
        );
    }
    private void OnIncreaseFriend(string serverFile, Msg.Friend.ReqIncreaseFriend requestData, string answerData, string error)
    {
        Msg.Friend.AnsIncreaseFriend ansIncreaseFriend = Msg.Friend.AnsIncreaseFriend.Parse(answerData);
        if (ansIncreaseFriend.msgCode > 0)
        {
            // Cash is updated from c_cash only when the answer reports d_cash above 0; the limit
            // is always replaced with the server's value.
            if (ansIncreaseFriend.d_cash > 0)
            {
                Util.UserUtil.updateCash(ansIncreaseFriend.c_cash);
            }
            dataManager.myUser.friend_maxcnt = ansIncreaseFriend.friend_maxcnt;
            uiManager.headerUI.Refresh();

            FriendPopup friendPopup = popupManager.popupPanel.GetComponentInChildren<FriendPopup>();
            if (friendPopup != null && friendPopup.gameObject.activeSelf)
            {
                friendPopup.SetFriendCnt();
            }
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansIncreaseFriend.msgStr);
        }
    }
    private void OnRequestAcceptFriend(string serverFile, Msg.Friend.ReqRequestAcceptFriend requestData, string answerData, string error)
    {
        Msg.Friend.AnsRequestAcceptFriend ansReqAcceptFriend = Msg.Friend.AnsRequestAcceptFriend.Parse(answerData);
        if (ansReqAcceptFriend.msgCode > 0)
        {
            // Stores the entry from fwDataMap as a JSON string and loads it into a new FriendData,
            // so fDataMap gets its own object. This has to happen before the entry is removed from
            // fwDataMap.
            string jsonString = dataManager.fwDataMap[ansReqAcceptFriend.f_usn].Store();
            Data.FriendData tempFD = new Data.FriendData();
            tempFD.Load(jsonString);
            dataManager.fwDataMap.Remove(ansReqAcceptFriend.f_usn);
            dataManager.fDataMap.Add(ansReqAcceptFriend.f_usn, tempFD);
            Util.MailUtil.OnAddMailData(ansReqAcceptFriend.mDataMap);
            Util.AchievementUtil.OnProcessAchieve(ansReqAcceptFriend.aDataMap);


            SetReqFriendBtn();
            FriendPopup friendPopup = popupManager.popupPanel.GetComponentInChildren<FriendPopup>();
            if (friendPopup != null && friendPopup.gameObject.activeSelf)
            {
                friendPopup.RefreshList();
                friendPopup.SetFriendCnt();
            }
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansReqAcceptFriend.msgStr);
        }
    }

    private void SetCharList()
    {
        // index counts the thumbnails and ends as their total; firstIndex records the position of
        // the initially selected one for scrolling.
        int index = 0;
        int firstIndex = 0;
        foreach (Data.Character character in dataManager.friendHomeCharacterMap.Values)
        {
            CharacterThumbnail ctObj = PrefabManager.LoadPrefab(m_charListGrid.gameObject, PrefabManager.Prefab.Character_CharacterThumbnail).GetComponent<CharacterThumbnail>();
            ctObj.InitUI(this.gameObject, OnClickHeroThumb, false);
            ctObj.SetHero(character, m_ansData.arena_iagsn, m_fusn, true, false);
            // The main character is marked as main in every case, but it is selected only when no
            // particular character was requested (m_firstIHSN is 0).
            if (character.uhsn == m_ansData.main_uhsn)
            {
                ctObj.SetMainChar(true);
                if (m_firstIHSN == 0)
                {
                    firstIndex = index;
                    ctObj.SetSelect(true); //메인 캐릭터가 초기 선택 값
                    m_selectedHero = ctObj.gameObject;
                    m_selectedHeroUHSN = character.uhsn;
                }
            }
            // A requested ihsn selects its character. If no character matches, no thumbnail is
            // selected and m_selectedHeroUHSN keeps its earlier value.
            if (m_firstIHSN > 0 && character.ihsn == m_firstIHSN)
            {
                firstIndex = index;
                ctObj.SetSelect(true); //특정 영웅이 초기 선택 값
                m_selectedHero = ctObj.gameObject;
                m_selectedHeroUHSN = character.uhsn;
            }

            // Two-digit names such as "00" and "01" keep the thumbnails in creation order when
            // they are sorted by name.
            ctObj.name = index.ToString("D2");
            index++;
        }

        //스크롤 박스크기
        m_charListGrid.repositionNow = true;
        // Collider height: every row takes cellHeight, and the first row gets 18 extra. Example:
        // cellHeight 100 and 5 children give overCell 118 and boxHeight 4*100+118 = 518, with
        // center y at -259+59 = -200.
        float overCell = m_charListGrid.cellHeight + 18f;
        float boxHeight = (m_charListGrid.transform.childCount - 1) * m_charListGrid.cellHeight + overCell;
        m_charListGrid.GetComponent<BoxCollider>().center = new Vector3(0, - boxHeight / 2f + overCell/2, 0);
        m_charListGrid.GetComponent<BoxCollider>().size = new Vector3(120, boxHeight, 0);
        // Places the scroll bounds at the top and bottom of that box: with the numbers above, the
        // top is at grid y + 59 and the bottom at grid y - 518 + 59 = grid y - 459.
        m_topRight.transform.localPosition = new Vector3(m_topRight.transform.localPosition.x, m_charListGrid.transform.localPosition.y + overCell / 2f, m_topRight.transform.localPosition.z);
        m_bottomLeft.transform.localPosition = new Vector3(m_bottomLeft.transform.localPosition.x, m_charListGrid.transform.localPosition.y - boxHeight + overCell / 2f, m_bottomLeft.transform.localPosition.z);
        
        // Runs one frame later, after the grid reposition that was requested above. The scroll is
        // changed only when there are more than 6 thumbnails; for example, 10 thumbnails with
        // firstIndex 3 give 3/9, about 0.33.
        SetTimeoutFrame(1, delegate {
            if (index > 6)
            {
                m_scrollBar.scrollValue = (float)firstIndex / (float)(index - 1);
            }
        });

        SetHero();
    }
    private void OnClickHeroThumb(GameObject go)
    {
        // Tapping the thumbnail that is already selected does nothing.
        if (m_selectedHero == go)
        {
            return;
        }
        
        if (m_selectedHero != null)
        {
            m_selectedHero.GetComponent<CharacterThumbnail>().SetSelect(false);
        }
        go.GetComponent<CharacterThumbnail>().SetSelect(true);
        
        m_selectedHero = go;
        m_selectedHeroUHSN = go.GetComponent<CharacterThumbnail>().character.uhsn;

        // Closes both stat panels before the new character is shown.
        InitInfoState();

        SetHero();
    }
    private void SetHero()
    {
        // Reads the character, its info, and its card slot data; if any of them is null, SetHero
        // stops without changing the labels, model or slots.
        m_character = dataManager.friendHomeCharacterMap[m_selectedHeroUHSN];
        if (m_character == null)
        {
            return;
        }

        m_infoCharacter = infoManager.infoCharacterMap[m_character.ihsn];
        m_charCardSlotData = dataManager.friendHomeCharCardSlotMap[m_selectedHeroUHSN];
        if (m_infoCharacter == null || m_charCardSlotData == null)
        {
            return;
        }
        
        m_charNameLabel.text = m_infoCharacter.name;
        m_levelLabel.text = m_character.level.ToString();
        
        SetModel();
        SetCardSlot();
        SetHpAtk();
        SetBattleStat();        
    }
    
    private void SetModel()
    {
        // Clears the previous model and stops all sound effects before loading the new one; the
        // loaded model is delivered to OnLoadModel.
        m_modelViewer.ClearModel();
        audioManager.StopAllSE();
        m_modelViewer.SetModel(m_infoCharacter.modeling, OnLoadModel);
    }
    private void OnLoadModel(GameObject model)
    {
        // Stores the model so that dragging and tapping can use it, then applies the character's
        // weapon effect to it.
        m_model = model;
        m_modelViewer.SetWeaponEffect(m_model, m_character);
    }
    
    private void SetCardSlot()
    {
        SetCardSlotPosition();
        // The positions are set first, and the slots are filled only when InitCardSlot has created
        // them.
        if(m_cardSlotList[0] == null)
        {
            return;
        }

        Info.InfoHeroCardSlot infoSlotData = null;
        int[] arrCardsn = MakeCardSNArray();
        
        for (int i = 0; i < m_cardSlotList.Length; i++)
        {
            // The hero card-slot table is keyed by ihsn and then by the 1-based slot number.
            infoSlotData = infoManager.infoHeroCardSlotMap[m_character.ihsn][i+1];
            m_cardSlotList[i].SetUI(infoSlotData, m_character); //카드 슬롯만 초기화

            // Three cases for each slot: an empty slot gets the card inserted; a slot holding a
            // different ucsn has that card removed and the new one inserted; a slot already
            // holding the same ucsn is left alone. A value of 0 or below clears the slot.
            if(arrCardsn[i] > 0)
            {// 장비중인 카드
                if(m_cardSlotList[i].cardUI.cardData == null)
                {
                    m_cardSlotList[i].InsertCard(arrCardsn[i]);
                }
                else if(m_cardSlotList[i].cardUI.cardData.ucsn != arrCardsn[i])
                {
                    m_cardSlotList[i].RemoveCard();
                    m_cardSlotList[i].InsertCard(arrCardsn[i]);
                }
            }
            else
            {
                m_cardSlotList[i].RemoveCard();
            }
        }
    }
    /// <summary>
    /// Moves each slot item onto its anchor; this expects both arrays to hold six objects.
    /// </summary>
    private void SetCardSlotPosition()
    {
        m_cardSlotList[0].transform.localPosition = m_cardSlotPosition[0].transform.localPosition;
        m_cardSlotList[1].transform.localPosition = m_cardSlotPosition[1].transform.localPosition;
        m_cardSlotList[2].transform.localPosition = m_cardSlotPosition[2].transform.localPosition;
        m_cardSlotList[3].transform.localPosition = m_cardSlotPosition[3].transform.localPosition;
        m_cardSlotList[4].transform.localPosition = m_cardSlotPosition[4].transform.localPosition;
        m_cardSlotList[5].transform.localPosition = m_cardSlotPosition[5].transform.localPosition;
    }
    private int[] MakeCardSNArray()
    {
        // MAX_SLOT has to be at least 6 for the six fixed assignments below.
        int[] arrCardsn = new int[Util.CharacterUtil.MAX_SLOT];
        arrCardsn[0] = m_charCardSlotData.slot_ucsn1;
        arrCardsn[1] = m_charCardSlotData.slot_ucsn2;
        arrCardsn[2] = m_charCardSlotData.slot_ucsn3;
        arrCardsn[3] = m_charCardSlotData.slot_ucsn4;
        arrCardsn[4] = m_charCardSlotData.slot_ucsn5;
        arrCardsn[5] = m_charCardSlotData.slot_ucsn6;

        return arrCardsn;
    }

    /// <summary>
    /// Fills the HP, the total and per-element attack, and the fight power; the per-element values
    /// are truncated to int before display and before the fight-power calculation.
    /// </summary>
    private void SetHpAtk()
    {      
        if(m_character == null || m_infoCharacter == null)
        {
            return;
        }
        
        //Hp
        int totalHp = Util.CharacterUtil.GetTotalHp(m_character);
        m_hpLabel.text = Util.Formatter.Currency(totalHp);

        //Atk
        AttrValueSet atkSumInt = Util.CharacterUtil.GetTotalAtk(m_character);
        // The total uses sumToInt from the attack set, while each element label casts its own
        // value.
        m_totalAtkLabel.text = Util.Formatter.Currency(atkSumInt.sumToInt);
        m_atkEarthLabel.text = Util.Formatter.Currency((int)atkSumInt.earth);
        m_atkFireLabel.text = Util.Formatter.Currency((int)atkSumInt.fire);
        m_atkAirLabel.text = Util.Formatter.Currency((int)atkSumInt.air);
        m_atkWaterLabel.text = Util.Formatter.Currency((int)atkSumInt.water);

        //Fight
        m_fightPowerLabel.text = Util.Formatter.Currency(Util.CharacterUtil.GetFightPower(totalHp, (int)atkSumInt.earth, (int)atkSumInt.fire, (int)atkSumInt.air, (int)atkSumInt.water));
    }
    
    private void SetBattleStat()
    {
        Util.HeroUtil.SetHaveBuffDefence(m_character, m_defenceLabel, m_defenceBtn, true);
        // Uses a percent format, which multiplies by 100 and rounds to a whole number: a base
        // dodge rate of 0.153 shows as "15%".
        m_dodgeRateLabel.text = string.Format("{0:0%}", m_infoCharacter.baseDodgeRate);
        Util.HeroUtil.SetHaveBuffHitRate(m_infoCharacter, m_hitRateLabel, m_hitRateBtn, true);
        Util.HeroUtil.SetHaveBuffCrit(m_infoCharacter, m_critRateLabel, m_critRateBtn, true);
        m_speedLabel.text = m_infoCharacter.speed.ToString();
    }
    
    private void SetGuildData()
    {
        // Reuses an emblem that already exists under this popup and loads a new one only when none
        // is found.
        EmblemThumbnail emblem = GetComponentInChildren<EmblemThumbnail>();
        if (emblem == null)
        {
            emblem = PrefabManager.LoadPrefab(m_emblemThumbPosition, PrefabManager.Prefab.Guild_EmblemThumbnail).GetComponent<EmblemThumbnail>();
        }
        // With a guild, the emblem, name, role and info button are shown and the invite button is
        // hidden; without one, the empty emblem and no-guild text are shown, and SetGuildInviteBtn
        // decides between invite and cancel.
        if(m_ansData.gsn > 0)
        {
            emblem.SetEmblem(m_ansData.igefcsn, m_ansData.igebsn, m_ansData.igebcsn, m_ansData.igessn, m_ansData.igescsn);
            m_guildNameLabel.text = m_ansData.guildname;
            m_guildRoleLabel.text = Util.GuildUtil.GetRoleText(m_ansData.guild_role);
            m_guildInfoBtn.SetActive(true);
            m_guildInviteBtn.SetActive(false);
        }
        else
        {
            emblem.SetEmptyEmblem();
            m_guildNameLabel.text = GetScript("FRIENDHOME_NOGUILD");
            m_guildRoleLabel.text = string.Empty;
            m_guildInfoBtn.SetActive(false);
            
            SetGuildInviteBtn();
        }
    }

    private void SetGuildInviteBtn()
    {
        // The buttons show only when the current user is in myGuildUserMap and their guild role is
        // not 1; otherwise both are hidden.
        if(dataManager.myGuildUserMap.ContainsKey(dataManager.GetUSN()) && dataManager.myGuildUser.role != 1)
        {
            // Exactly one of the two is shown: cancel if the viewed user's join entry has a "Y"
            // key, invite if it does not.
            m_guildInviteBtn.SetActive(!dataManager.myGuildJoinUserMap[m_fusn].ContainsKey("Y"));
            m_cancelInviteBtn.SetActive(dataManager.myGuildJoinUserMap[m_fusn].ContainsKey("Y"));
        }
        else
        {
            m_guildInviteBtn.SetActive(false);
            m_cancelInviteBtn.SetActive(false);
        }
    }

    private void SetArenaData()
    {
        // The first argument is true when the arena rank is 0, which is also the case that shows
        // the no-ranking text below.
        Info.InfoArenaGrade infoArenaGrade = Util.ArenaUtil.GetRankingGrade(m_ansData.arena_rank == 0, m_ansData.arena_rank, m_ansData.arena_rank_ratio);
        m_arenaGradeMark.spriteName = infoArenaGrade.filename;
        for(int i=0; i<m_arenaGradeStar.Length; i++)
        {
            m_arenaGradeStar[i].spriteName = infoArenaGrade.star_filename;
            // Example: star_cnt 2 shows stars 0 and 1 and hides star 2; all three stars get the
            // same sprite.
            m_arenaGradeStar[i].gameObject.SetActive(i<infoArenaGrade.star_cnt);
        }
        m_arenaGradeLabel.text = infoArenaGrade.title;
        if(m_ansData.arena_rank == 0)
        {
            m_arenaRankLabel.text = GetScript("ARENA_NO_RANKING");
        }
        else
        {
            // "N0" adds group separators without decimals, so a rank of 12345 shows as "12,345" in
            // cultures that use commas.
            m_arenaRankLabel.text = FormatScript("ARENA_RANKING", m_ansData.arena_rank.ToString("N0"));
        }
        m_arenaPointLabel.text = m_ansData.arena_score.ToString();
    }
    
    private void SetInfiniteDungeonData()
    {
        // The phase is passed to the grade display minus one; for example, phase 3 is shown as
        // grade step 2.
        int playPhase = m_ansData.idungeon_phase - 1;

        IDungeonGrade grade = PrefabManager.LoadPrefab(m_iDungeonGradePosition, PrefabManager.Prefab.Dungeon_InfiniteDungeonGrade).GetComponent<IDungeonGrade>();
        // Each call loads a new grade object under the anchor and scales it to 70 percent.
        grade.transform.localScale = Vector3.one * 0.7f;
        grade.ShowGrade(Util.DungeonUtil.GetInfiniteDungeon(), playPhase);

        if (m_ansData.idungeon_rank == 0)
        {
            m_iDungeonRankLabel.text = GetScript("ARENA_NO_RANKING");
        }
        else
        {
            m_iDungeonRankLabel.text = FormatScript("ARENA_RANKING", m_ansData.idungeon_rank.ToString("N0"));
        }
        m_iDungeonScoreLabel.text = m_ansData.idungeon_score.ToString("N0");
    }
    
    private void SetAchievementData()
    {
        // Ranks of 0 or above 99999 show the no-rank text; for example, 100000 shows no rank and
        // 42 shows as a ranking.
        if(m_ansData.apt_rank > 99999 || m_ansData.apt_rank == 0)
        {
            m_achievementRankLabel.text = GetScript("FRIENDHOME_ACHIEVE_NO_RANK");
        }
        else
        {
            m_achievementRankLabel.text = FormatScript(Script.ARENA_RANKING, m_ansData.apt_rank);
        }
    }
    
    private void SetCardCollectionData()
    {
        int totalCardCnt = 0;		
        foreach (Info.InfoCard infoCard in infoManager.infoCardMap.Values)
		{
			// Only cards marked exactly "N" are left out, so any other value counts toward the
			// total.
			if(infoCard.is_collection == "N")
			{
				continue;
			}
			totalCardCnt++;
		}

        // Example: 120 cards with 20 marked "N" give a total of 100, and a count of 37 displays
        // "37 / 100".
        m_cardCollectionLabel.text = m_ansData.cardcollection_cnt.ToString() + " / " + totalCardCnt;
    }

    private void OnClickClose(GameObject go)
    {
        // Stops sound effects before the popup is destroyed; destruction then runs OnDestroy,
        // which clears the shared maps.
        audioManager.StopAllSE();
        popupManager.DestroyPopup(this.gameObject);
    }

    private void OnClickStat(GameObject go)
    {
        // Cycles 0 → 1 → 2 → 0: the first tap opens the HP/attack panel, the second swaps it for
        // the battle-stat panel, and the third closes that panel as well.
        if (m_infoState == 0)
        {
            m_hpAtkTween.Play(true);
            m_infoState = 1;
        }
        else if (m_infoState == 1)
        {
            m_hpAtkTween.Play(false);
            m_battleStatTween.Play(true);
            m_infoState = 2;
        }
        else if (m_infoState == 2)
        {
            m_battleStatTween.Play(false);
            m_infoState = 0;
        }
    }

    /// <summary>
    /// Returns the cycle to 0 and plays both tweens backward, so both panels close when a different
    /// character is chosen.
    /// </summary>
    private void InitInfoState()
    {
        m_infoState = 0;
        m_hpAtkTween.Play(false);
        m_battleStatTween.Play(false);
    }

}
