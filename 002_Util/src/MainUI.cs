/*
 * Builds the main lobby screen: it binds every menu button to its screen or popup, assigns each
 * button its menu number and shows per-button badges computed from the player data in dataManager.
 * Awake either sends a re-login request, when the stored login time is before the daily reset, or
 * shows the UI one frame later; the re-login reply refreshes mail and daily-mission data before
 * showing the UI. Once the screen is open and the tutorial is finished, a coroutine runs the
 * startup popups in a fixed order (login bonus, roulette, menu-unlock animations, review prompt),
 * waiting on a bool flag for each that a close callback clears. A one-second timer keeps the
 * booster timers current.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainUI : BaseBehaviour
{
	[SerializeField] private MainUIButton	m_pvpBtn;
	[SerializeField] private MainUIButton	m_cardCompositionBtn;
	[SerializeField] private MainUIButton	m_gachaBtn;
	[SerializeField] private MainUIButton	m_characterBtn;
	[SerializeField] private MainUIButton	m_guildBtn;
	[SerializeField] private GameObject		m_cover;
	[SerializeField] private MainUIButton	m_optionBtn;
	[SerializeField] private MainUIButton	m_achievementBtn;
	[SerializeField] private MainUIButton	m_invenBtn;
	[SerializeField] private MainUIButton	m_mailBtn;
	[SerializeField] private MainUIButton	m_friendBtn;
	[SerializeField] private MainUIButton	m_dailyMissionBtn;
	[SerializeField] private MainUIButton	m_shopBtn;
	[SerializeField] private MainUIButton	m_ccBtn;
	[SerializeField] private GameObject		m_eventBtn;
	[SerializeField] private GameObject		m_surveyBtn;
	[SerializeField] private GameObject		m_eventShopBtn;
	[SerializeField] private UISprite		m_eventShopImg;
	[SerializeField] private UILabel		m_eventNameLabel;
	[SerializeField] private GameObject		m_hiveNoticeBtn;
	[SerializeField] private MainUIButton	m_dungeonBtn;
	[SerializeField] private MainUIButton	m_missionBtn;
	[SerializeField] private GameObject		m_googlePlayBtn;

	[SerializeField] private GameObject		m_dailyBuffMainBanner;

    [SerializeField] private UIGrid         m_boosterGrid;

    [SerializeField] private GameObject     m_expBooster;
    [SerializeField] private UILabel        m_eBoosterRemainTimeLabel;

    [SerializeField] private GameObject     m_goldBooster;
    [SerializeField] private UILabel        m_gBoosterRemainTimeLabel;

    [SerializeField] private GameObject     m_autoBooster;
    [SerializeField] private UILabel        m_aBoosterRemainTimeLabel;

    private bool                            m_isCheckingLoginBonus;
	private bool							m_isCheckingReview;
	private bool							m_isCheckingRoulette;
	/// <summary>
	/// Menu numbers whose unlock animation is still due; CheckAutoLoadUI drains it one entry at a
	/// time, and EndCheckUnlock removes each entry when its animation finishes.
	/// </summary>
	private List<int>						m_toOpenImsnList = new List<int>();
	private bool							m_isOpeningMenu;
	/// <summary>
	/// Event shop entry chosen by SetEventShopBtn; it stays null when no entry is in its time
	/// window, and OnClickEventShop then does nothing.
	/// </summary>
	private Info.InfoEventShop				m_currIes;

	/// <summary>
	/// Button numbers are set before SetMenuEnable and SetupBadge, since both read each button's
	/// imsn to test whether its menu is locked.
	/// </summary>
	private void Awake()
	{
		m_cover.SetActive(false);

		AddOnClick(m_pvpBtn, OnClickPvp);
		AddOnClick(m_cardCompositionBtn, OnClickCardComposition);
		AddOnClick(m_gachaBtn, OnClickGacha);
		AddOnClick(m_characterBtn, OnClickCharacter);
		AddOnClick(m_guildBtn, OnClickGuild);
		AddOnClick(m_eventBtn, OnClickEvent);
		AddOnClick(m_surveyBtn, OnClickSurvey);
		AddOnClick(m_eventShopBtn, OnClickEventShop);
		SetEventShopBtn();
		AddOnClick(m_hiveNoticeBtn, OnClickHiveNotice);
		AddOnClick(m_optionBtn, OnClickOption);
		AddOnClick(m_achievementBtn, OnClickAchievement);
		AddOnClick(m_invenBtn, OnClickInven);
		AddOnClick(m_mailBtn, OnClickMail);
		AddOnClick(m_friendBtn, OnClickFriend);
		AddOnClick(m_dailyMissionBtn, OnClickDailyMission);
		AddOnClick(m_shopBtn, OnClickShop);
		AddOnClick(m_ccBtn, OnClickCardCollection);
		AddOnClick(m_dungeonBtn, OnClickDungeon);
		AddOnClick(m_missionBtn, OnClickMission);
		AddOnClick(m_googlePlayBtn, OnClickGooglePlay);

		SetButtonImsn();
		SetMenuEnable();

		m_toOpenImsnList = Util.MenuUtil.GetOpenImsnList(1, new int[] { 0, 20, 60 });

		SetupBadge();
		SetAllBadge(tutorialManager.currState == TutorialManager.State.Finish);

		PrefabManager.LoadPrefab(m_dailyBuffMainBanner, PrefabManager.Prefab.DailyBuff_DailyBuffMainBanner)
			.GetComponent<DailyBuffMainBanner>().ShowUI();

		// Repeats every second and refreshes the booster icons and their remaining-time labels.
		SetTimer(1f, true, CheckForUpdate);

		// A login from before the latest reset time has stale daily data, so the server is asked
		// again; ShowUI then runs from OnReLogin instead of here.
		if (dataManager.loginTime < Util.TimeUtil.GetResetTime())
			ReLogin();
		else
			SetTimeoutFrame(1, BaseBehaviour.uiManager.ShowUI);

		// Both stored battle-history caches are removed each time this screen is created.
		LocalCache.Delete(LocalCache.Keys.BattleHistory);
		LocalCache.Delete(LocalCache.Keys.BattleHistoryGZip);
	}

	/// <summary>
	/// Picks the first event shop whose start and end times contain now, iterating the map's values
	/// in dictionary order, so with overlapping entries the first one found wins.
	/// </summary>
	void SetEventShopBtn()
	{
		foreach (Info.InfoEventShop ies in infoManager.infoEventShopMap.Values)
		{
            if (Util.TimeUtil.InTime(ies.start_time, ies.end_time))
			{
				m_currIes = ies;
				break;
			}
		}

		if(m_currIes == null)
        {
			SetActive(m_eventShopBtn, false);
			return;
        }

		// An entry flagged "N" here keeps the button hidden even when it is in its time window.
		if(m_currIes.is_android == "N")
		{
			SetActive(m_eventShopBtn, false);
			return;
		}

		SetActive(m_eventShopBtn, true);

		Info.InfoItem ii = infoManager.infoItemMap[m_currIes.iisn];
		if(ii == null)
        {
			SetActive(m_eventShopImg, false);
			return;
        }

		// The sprite name is the text between the last underscore and the last dot of the item
		// file name, e.g. "icon_summer.png" gives "summer" and the sprite "btn_event_summer".
		int startIdx = ii.filename.LastIndexOf("_") + 1;
		int endIdx = ii.filename.LastIndexOf(".");
		string fileName = ii.filename.Substring(startIdx, endIdx - startIdx);
		m_eventShopImg.spriteName = "btn_event_" + fileName;
		m_eventNameLabel.text = m_currIes.btn_title;
	}
	void OnClickEventShop(GameObject go)
    {
		if (m_currIes == null)
			return;

		// The popup is picked by name, so each prefabname in the event shop data needs a matching
		// PopupManager.Popup member; Enum.Parse throws when none matches.
		var popup = (PopupManager.Popup)System.Enum.Parse(typeof(PopupManager.Popup),
			"Event_" + m_currIes.prefabname + "EventShop");

		GameObject obj = popupManager.Show(popup);
		obj.GetComponent<EventShopPopup>().ShowEventShop(m_currIes);
	}

    /// <summary>
    /// These numbers identify each button's menu for lock checks, unlock animations and NPC
    /// scripts; CheckUnlockMenu finds a button by matching them against menu data.
    /// </summary>
    void SetButtonImsn()
	{
		m_pvpBtn.SetIMSN(10);
		m_cardCompositionBtn.SetIMSN(20);
		m_gachaBtn.SetIMSN(50);
		m_characterBtn.SetIMSN(30);
		m_guildBtn.SetIMSN(40);

		m_optionBtn.SetIMSN(80);
		m_achievementBtn.SetIMSN(90);
		m_invenBtn.SetIMSN(100);
		m_mailBtn.SetIMSN(110);
		m_friendBtn.SetIMSN(120);
		m_dailyMissionBtn.SetIMSN(130);
		m_shopBtn.SetIMSN(140);
		m_ccBtn.SetIMSN(150);

		m_dungeonBtn.SetIMSN(60);
		m_missionBtn.SetIMSN(70);
	}

	public void ReLogin()
	{
		Msg.ReqReLogin request = new Msg.ReqReLogin(dataManager.GetUSN());
		dataManager.Request(request, OnReLogin);
	}
	/// <summary>
	/// On success the login time is reset to now, so the next reset-time check passes, and mail,
	/// daily missions and login bonus are refreshed; the UI is shown one frame later whether or not
	/// the reply succeeded.
	/// </summary>
	void OnReLogin(string serverFile, Msg.ReqReLogin requestData, string answerData, string error)
	{
		Msg.AnsReLogin ans = Msg.AnsReLogin.Parse(answerData);
		if (ans.msgCode > 0)
		{
			dataManager.loginTime = Util.TimeUtil.now;

			dataManager.myMail2Map.CopyFrom(ans.umDataMap);
			dataManager.myDailyMission.CopyFrom(ans.udmData);

			dataManager.DailyMissionToList(ans.udmData);

			Util.DailyMissionUtil.UpdateDailyMission(ans.idmsn, ans.idmsn_cnt, ans.idmsn_is_clear == "Y");
			
			// Recomputed here because the daily mission list was just replaced by the server's
			// data.
			CheckDailyMission();
			Util.UserUtil.SetLoginBonus(ans.ilbsn, ans.login_month_cnt);
		}
		SetTimeoutFrame(1, BaseBehaviour.uiManager.ShowUI);
	}

	void SetupBadge()
	{
		CheckArenaTicket();
        CheckDailyGacha();
		CheckNewHero();
        CheckGuildBattle();
		CheckHiveLogin();
		CheckAchievement();
		CheckNewInvenItem();
		CheckMail();
		CheckFriend();
		CheckDailyMission();
		CheckNewShopItem();
		CheckCardCollection();
		CheckNewDungeon();
	}

	/// <summary>
	/// Shows or hides the badge objects on the listed buttons as a group; the PvP, guild and
	/// dungeon buttons keep theirs hidden while their menu is locked, even when enable is true.
	/// </summary>
	public void SetAllBadge(bool enable)
	{
		m_pvpBtn.SetBadgeObj(enable && !Util.MenuUtil.IsMenuLocked(m_pvpBtn.imsn, 1));
		m_gachaBtn.SetBadgeObj(enable);
		m_characterBtn.SetBadgeObj(enable);
		m_guildBtn.SetBadgeObj(enable && !Util.MenuUtil.IsMenuLocked(m_guildBtn.imsn, 1));
		m_invenBtn.SetBadgeObj(enable);
		m_mailBtn.SetBadgeObj(enable);
		m_friendBtn.SetBadgeObj(enable);
		m_dailyMissionBtn.SetBadgeObj(enable);
		m_shopBtn.SetBadgeObj(enable);
		m_ccBtn.SetBadgeObj(enable);
		m_dungeonBtn.SetBadgeObj(enable && !Util.MenuUtil.IsMenuLocked(m_dungeonBtn.imsn, 1));
	}

	public void CheckArenaTicket()
	{
		int count = Util.ItemShopUtil.GetItemCount(Enum.ItemSubType.ArenaTicket);
		m_pvpBtn.SetBadge(count > 0, count.ToString());
	}

    /// <summary>
    /// The count is one for the free daily draw, when no draw has happened yet today, plus the
    /// number of point-based draws affordable: with fp 250 and a price of 100 that adds 2.
    /// </summary>
    public void CheckDailyGacha()
    {
        int badgeCnt = 0;

        if(Util.TimeUtil.IsDailyFirst(dataManager.myGacha.last_igsn3_time))
        {
            badgeCnt++;
        }

        badgeCnt += Mathf.FloorToInt(dataManager.myUser.fp/Util.GachaUtil.GetFPGachaPrice());

        m_gachaBtn.SetBadge(badgeCnt > 0, badgeCnt.ToString());
    }

    void CheckNewHero()
    {
        m_characterBtn.SetBadge(false, GetScript("COMMON_BADGE_NEW"), "COMMON_BADGE_NEW");
    }

    /// <summary>
    /// A running guild battle takes priority over pending applications; the application count only
    /// shows for a guild member whose role is not the normal one.
    /// </summary>
    public void CheckGuildBattle()
    {
		bool isGuildWarBounsTime = Util.GuildUtil.IsUnderBattle();

		int guildApplyCnt = Util.GuildUtil.GetGuildApplyCnt();

		if (isGuildWarBounsTime)
		{
			m_guildBtn.SetBadge(true, GetScript("GUILD_BATTLE_BADGE"), "GUILD_BATTLE_BADGE");
			return;
		}
		else
        {
			// The application count is hidden for an ordinary guild member.
			if (guildApplyCnt > 0 && dataManager.myGuildUser.role != Util.GuildUtil.ROLE_NORMAL)
			{
				m_guildBtn.SetBadge(true, guildApplyCnt.ToString(), string.Empty);
				return;
			}
        }

		m_guildBtn.SetBadge(false, string.Empty, string.Empty);
    }

	/// <summary>
	/// The badge marks an account whose login type is anything other than "platform".
	/// </summary>
	public void CheckHiveLogin()
	{
		m_optionBtn.SetBadge(dataManager.myUserDevice.loginType != "platform", "HIVE");
	}

	public void CheckAchievement()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so a user with no stored flag sees no
		// badge.
		m_achievementBtn.SetBadge(PlayerPrefs.GetInt("NewAchieve_" + dataManager.GetUSN()) > 0, GetScript("COMMON_BADGE_NEW"), "COMMON_BADGE_NEW");
	}

	public void CheckNewInvenItem()
	{
		int badgeCnt = Util.ItemShopUtil.GetNewItemList().Count;
		m_invenBtn.SetBadge(badgeCnt > 0, GetScript("COMMON_BADGE_NEW"), "COMMON_BADGE_NEW");
	}

	public void CheckMail()
	{
		int badgeCnt = dataManager.myMail2Map.Count;
		m_mailBtn.SetBadge(badgeCnt > 0, badgeCnt.ToString());
	}

	public void CheckFriend()
	{
		m_friendBtn.SetBadge(dataManager.fwDataMap.Count > 0 || Util.FriendUtil.NewFriendCount() > 0, GetScript("COMMON_BADGE_NEW"), "COMMON_BADGE_NEW");
	}

	/// <summary>
	/// Counts missions cleared since the last reset whose reward has not been received since that
	/// reset, plus one when every daily mission is cleared and the completion reward is unclaimed:
	/// three cleared with one received and all clear gives 3.
	/// </summary>
	public void CheckDailyMission()
	{
		int badgeCnt = 0;

		foreach (DataManager.DailyMissionData dmd in dataManager.myDailyMissionList)
		{
            if(dmd.clearTime > Util.TimeUtil.GetResetTime() && dmd.receiveTime < Util.TimeUtil.GetResetTime())
            {
                ++badgeCnt;
            }
		}

		if(Util.DailyMissionUtil.IsAllDMissionClear() && dataManager.myDailyMission.complete_time < Util.TimeUtil.GetResetTime())
		{
			++badgeCnt;
		}


		m_dailyMissionBtn.SetBadge(badgeCnt > 0, badgeCnt.ToString());
	}

	public void CheckNewShopItem()
	{
		m_shopBtn.SetBadge(false, GetScript("COMMON_BADGE_NEW"), "COMMON_BADGE_NEW");
	}

	public void CheckCardCollection()
	{
		m_ccBtn.SetBadge(Util.CardUtil.HasNewCardCollection(), GetScript("COMMON_BADGE_NEW"), "COMMON_BADGE_NEW");
	}

	void CheckNewDungeon()
	{
		m_dungeonBtn.SetBadge(Util.DungeonUtil.HasNewDungeon(), GetScript("COMMON_BADGE_NEW"), "COMMON_BADGE_NEW");
	}

	/// <summary>
	/// Only the dungeon, PvP and guild buttons are lockable here; the other buttons are left open.
	/// </summary>
	void SetMenuEnable()
	{
		m_dungeonBtn.SetOpen(!Util.MenuUtil.IsMenuLocked(m_dungeonBtn.imsn, 1));
		m_pvpBtn.SetOpen(!Util.MenuUtil.IsMenuLocked(m_pvpBtn.imsn, 1));
		m_guildBtn.SetOpen(!Util.MenuUtil.IsMenuLocked(m_guildBtn.imsn, 1));
	}

	/// <summary>
	/// Plays the unlock animation for the first queued menu number on the button whose imsn equals
	/// that number or the menu's parent number, then saves the menu as opened and runs its unlock
	/// NPC script.
	/// </summary>
	void CheckUnlockMenu()
	{
		m_isOpeningMenu = true;

		int imsn = m_toOpenImsnList[0];

		Info.InfoMenu im = infoManager.infoMenuMap[imsn];
		if (im == null)
		{
			// Removing an entry with no menu data, or with no matching button, keeps the while
			// loop in CheckAutoLoadUI from retrying it forever.
			EndCheckUnlock(imsn);
			return;
		}

		MainUIButton btn = null;
		foreach (MainUIButton mainUIBtn in GetComponentsInChildren<MainUIButton>())
		{
			if (mainUIBtn.imsn == imsn || mainUIBtn.imsn == im.parent_imsn)
			{
				btn = mainUIBtn;
				break;
			}
		}
		if (btn == null)
		{
			EndCheckUnlock(imsn);
			return;
		}
		float duration = btn.ShowOpen();

		// Saving waits for the button animation, whose length ShowOpen returns, and the flag is
		// cleared only after the NPC script's callback.
		SetTimeout(duration, () =>
		{
			Util.MenuUtil.SaveOpenMenu(imsn, 1);

			Util.MenuUtil.CheckNpcScript(imsn, Util.MenuUtil.ScriptState.Unlock, (go) => 
			{
				EndCheckUnlock(imsn);
			});
		});
	}

	void EndCheckUnlock(int imsn)
	{
		m_toOpenImsnList.Remove(imsn);
		m_isOpeningMenu = false;
	}

	/// <summary>
	/// Called after the screen has opened: it ends the tutorial pause for the listed steps, starts
	/// the achievement banner, runs the startup popups only when the tutorial is finished, and
	/// always asks the plugin to restore in-app purchases.
	/// </summary>
	public void OnOpened()
	{
		tutorialManager.TutorialEndPause(TutorialManager.State.Step0_1, TutorialManager.State.Step0_2, TutorialManager.State.Step1, TutorialManager.State.Step3, TutorialManager.State.Step4, TutorialManager.State.Step5);
		BaseBehaviour.uiManager.achievementUI.StartShowingBanner();
		if (tutorialManager.currState == TutorialManager.State.Finish)
		{
			StartCoroutine(CheckAutoLoadUI());
		}

		{
			CHPlugin.GetInstance().Inapp_Restore();
		}
	}
	/// <summary>
	/// Each step waits for its flag to clear before the next starts, so only one startup popup is
	/// on screen at a time.
	/// </summary>
	IEnumerator CheckAutoLoadUI()
	{
		CheckLoginBonus();
		while (m_isCheckingLoginBonus)
		{
			yield return ConstWaitForEndOfFrame;
		}

		if(CheckRoulette())
        {
			while (m_isCheckingRoulette)
			{
				yield return ConstWaitForEndOfFrame;
			}
		}

        // The cover is shown, with a half-second pause, only when some unlock is queued, and is
        // hidden again after the queue is empty.
        if (m_toOpenImsnList.Count > 0)
        {
            m_cover.SetActive(true);
            yield return new WaitForSeconds(0.5f);
        }
        while (m_toOpenImsnList.Count > 0)
        {
			CheckUnlockMenu();
			while(m_isOpeningMenu)
            {
				yield return ConstWaitForEndOfFrame;
			}
        }

        m_cover.SetActive(false);

		CheckReview();
		while(m_isCheckingReview)
		{
			yield return ConstWaitForEndOfFrame;
		}
	}

	void CheckLoginBonus()
	{
		m_isCheckingLoginBonus = true;
		Util.UserUtil.ShowLoginBonus((go) =>
		{
			m_isCheckingLoginBonus = false;
		});
	}

	/// <summary>
	/// The review popup is shown only outside the review servers, when the stored review time
	/// equals a fixed value and the player has a count above zero on the mission found for info
	/// number 16; every other path clears the flag at once.
	/// </summary>
	void CheckReview()
	{
		m_isCheckingReview = true;
		if (!dataManager.isGoogleReviewServer && !dataManager.isIOSReviewServer)
		{
			if (dataManager.myUser.review_time == 943887600)
			{
				Info.InfoMissionDetail imd = Util.MissionUtil.GetInfoMissionDetailByInfoSN(16);

				if (dataManager.myMissionMap.ContainsKey(imd.imsn) && dataManager.myMissionMap[imd.imsn].cnt1 > 0)
				{
					BaseBehaviour.popupManager.Show(PopupManager.Popup.Option_Review, (go) =>
					{
						m_isCheckingReview = false;
					});
				}
				else
				{
					m_isCheckingReview = false;
				}
			}
			else
			{
				m_isCheckingReview = false;
			}
		}
		else
		{
			m_isCheckingReview = false;
		}
	}

	/// <summary>
	/// Returns true only when it opened the roulette popup; the caller waits on
	/// m_isCheckingRoulette only in that case, and OnCloseRoulettePopup clears it.
	/// </summary>
	bool CheckRoulette()
	{
		m_isCheckingRoulette = false;

		DateTime serverNow = Util.TimeUtil.GetServerNowDateTime();
		// Times are compared as minutes since midnight in server time: 13:30 gives 810.
		int nowMin = serverNow.Hour * 60 + serverNow.Minute;

		Info.InfoRoulette iro = null;
		int rStartMin = 0;
		int rEndMin = 0;

		foreach (Info.InfoRoulette ir in infoManager.infoRouletteMap.Values)
		{
            if (!Util.TimeUtil.InTime(ir.start_time, ir.end_time))
                continue;

			// A roulette whose daily start is later than now is skipped before its end is
			// computed, so after the loop rStartMin and rEndMin hold the chosen roulette's window,
			// e.g. 12:00 to 14:00 is 720 to 840.
			rStartMin = ir.roulette_start_hour * 60 + ir.roulette_start_minute;
			if(rStartMin > nowMin)
            {
				continue;
            }

			rEndMin = ir.roulette_end_hour * 60 + ir.roulette_end_minute;
			if (rStartMin <= nowMin && nowMin < rEndMin)
            {
				iro = ir;
				break;
            }
		}

		if (iro == null) return false;

		// A spin after today's reset that falls inside the same window blocks the popup: a spin at
		// 12:15 gives 735, which is within 720 to 840, so nothing is shown.
		if (dataManager.myUser.last_roulette_time > Util.TimeUtil.GetResetTime())
		{
			DateTime last = Util.TimeUtil.GetServerDateTime(dataManager.myUser.last_roulette_time);
			int lastMin = last.Hour * 60 + last.Minute;
			if (rStartMin <= lastMin && lastMin < rEndMin)
				return false;
		}

		m_isCheckingRoulette = true;

		var obj = BaseBehaviour.popupManager.Show(PopupManager.Popup.Roulette_Roulette, OnCloseRoulettePopup);
		obj.GetComponent<RoulettePopup>().ShowUI(iro);

		return true;
	}

    void OnCloseRoulettePopup(GameObject go)
    {
		m_isCheckingRoulette = false;
    }

    void CheckForUpdate()
    {
        SetBooster();
    }

    /// <summary>
    /// The grid is repositioned after the three boosters are updated so the visible icons close up
    /// around any that were hidden.
    /// </summary>
    void SetBooster()
    {
        Util.ItemShopUtil.SetBooster(m_expBooster, m_eBoosterRemainTimeLabel, Enum.ItemSubType.ExpBooster);
        Util.ItemShopUtil.SetBooster(m_goldBooster, m_gBoosterRemainTimeLabel, Enum.ItemSubType.GoldBooster);
        Util.ItemShopUtil.SetBooster(m_autoBooster, m_aBoosterRemainTimeLabel, Enum.ItemSubType.AutoBooster);
        m_boosterGrid.Reposition();
    }


	void OnClickPvp(GameObject go)
	{
		// The static tab is set before opening so the PvP screen starts on the arena battle tab.
		PvPMainUI.tab = PvPMainUI.Tab.ArenaBattle;
		uiManager.OpenUI(UIManager.State.PvPMain, UIManager.Effect.AnimateEach);
	}

    void OnClickCardComposition(GameObject go)
    {
		uiManager.OpenUI(UIManager.State.CardComposition, UIManager.Effect.AnimateEach, (obj) =>
		{
			obj.GetComponent<CardCompositionUI>().SetMode(CardCompositionUI.COMP_MODE.CM_GROWTH);
		});
    }

    void OnClickGacha(GameObject go)
    {
        uiManager.OpenUI(UIManager.State.GachaMain, UIManager.Effect.AnimateEach);
    }

	void OnClickCharacter(GameObject go)
	{
		uiManager.OpenUI(UIManager.State.CharacterMain, UIManager.Effect.AnimateEach);
	}

    void OnClickGuild(GameObject go)
	{
		uiManager.OpenUI(UIManager.State.Guild, UIManager.Effect.AnimateEach);
	}

	void OnClickEvent(GameObject go)
	{
		GameObject obj = popupManager.Show(PopupManager.Popup.PopupShop_PopupShop);
		// Always shows the popup shop entry with key 2.
		obj.GetComponent<PopupShopPopup>().ShowPopupShop(infoManager.infoPopupShopMap[2]);
	}

	void OnClickSurvey(GameObject go)
	{
		// The survey opens only once the highest hero level is 10 or more; otherwise a popup shows
		// the required level and no request is sent.
		int needLevel = 10;
		if (Util.CharacterUtil.GetMaxHeroLevel() < needLevel)
		{
			CommonOkPopup.Show(FormatScript("MAIN_CHAR_LEVEL_LOW_FOR_SURVEY", needLevel.ToString()));
			return;
		}

		string surveyURL = "http://crossevent.example//e/research/elunesaga_survey_20140930.php";
		Application.OpenURL(surveyURL);
		
		// The poll registration goes to the server right after the page opens; a successful reply
		// adds its mail to the mailbox.
		Msg.User.ReqRegPoll request = new Msg.User.ReqRegPoll();
		request.usn = dataManager.GetUSN();
		dataManager.Request(request, OnPollAns);
	}

	void OnPollAns(string serverFile, Msg.User.ReqRegPoll requestData, string answerData, string error)
	{
		Msg.User.AnsRegPoll ans = Msg.User.AnsRegPoll.Parse(answerData);
		if (ans.msgCode > 0)
		{
			Util.MailUtil.OnAddMailData(ans.mDataMap);
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr, null);
		}
	}
    
	void OnClickGooglePlay(GameObject go)
	{
		CHPlugin.GetInstance().ShowAchieveUI();
	}

	void OnClickHiveNotice(GameObject go)
	{
		CHPlugin.GetInstance().Promotion_Show("event", true);
	}

	void OnClickOption(GameObject go)
	{
		popupManager.Show(PopupManager.Popup.Option_Option);
	}

	void OnClickAchievement(GameObject go)
	{
		GameObject obj = popupManager.Show(PopupManager.Popup.Achievement_Achievement);
		obj.GetComponent<AchievementPopup>().ShowCategory(0);

		BaseBehaviour.audioManager.PlaySE(AudioManager.SE_SOUND.ui_achievement);
	}

	void OnClickInven(GameObject go)
	{
		popupManager.Show(PopupManager.Popup.Inventory_Inventory);
	}

	void OnClickMail(GameObject go)
	{
		popupManager.Show(PopupManager.Popup.Mail_Mail);
	}

	void OnClickFriend(GameObject go)
	{
		popupManager.Show(PopupManager.Popup.Friend_Friend);
	}

	void OnClickDailyMission(GameObject go)
	{
		popupManager.Show(PopupManager.Popup.DailyMission_DailyMission);
	}

	void OnClickShop(GameObject go)
	{
		// The shop's NPC script runs in the popup's callback, after the popup has been shown.
		popupManager.Show(PopupManager.Popup.Shop_ShopMain, (popup, go2) =>
		{
            Util.MenuUtil.CheckNpcScript(m_shopBtn.imsn, Util.MenuUtil.ScriptState.Normal, null);
		});

		audioManager.PlaySE(AudioManager.SE_SOUND.ui_shop);
	}

	void OnClickCardCollection(GameObject go)
	{
		GameObject obj = popupManager.Show(PopupManager.Popup.Card_CardCollection);
		obj.GetComponent<CardCollectionPopup>().ShowCardList();
	}

	void OnClickDungeon(GameObject go)
	{
		uiManager.OpenUI(UIManager.State.DungeonEntrance, UIManager.Effect.Cloud, (dungeonEntrance) =>
		{
			dungeonEntrance.GetComponent<DungeonEntranceUI>().ShowSelectBox(true);
		});
	}

	void OnClickMission(GameObject go)
	{
		uiManager.OpenUI(UIManager.State.WorldMap, UIManager.Effect.Cloud, (worldMapObj) =>
		{
			// With fewer than two mission entries the world map opens with its intro animation;
			// otherwise it opens directly.
			if (dataManager.myMissionMap.Count < 2)
				worldMapObj.GetComponent<WorldMapUI>().ShowWorldWithAni();
			else
				worldMapObj.GetComponent<WorldMapUI>().ShowWorld();
		});
	}
	
	/// <summary>
	/// Clears the tutorial screen and pauses the tutorial, then opens the character screen as a
	/// click on its button would; the three methods below do the same for the world map, gacha and
	/// card composition.
	/// </summary>
	void TutorialCharacterMain()
	{
		tutorialManager.ClearScreen();
		tutorialManager.TutorialStartPause();
		
		OnClickCharacter(m_characterBtn.gameObject);
	}

	void TutorialWorldMap()
	{
		tutorialManager.ClearScreen();
		tutorialManager.TutorialStartPause();
		
		OnClickMission(m_missionBtn.gameObject);
	}

	void TutorialGacha()
	{
		tutorialManager.ClearScreen();
		tutorialManager.TutorialStartPause();
		
		OnClickGacha(m_gachaBtn.gameObject);
	}
	void TutorialCardComposition()
	{
		tutorialManager.ClearScreen();
		tutorialManager.TutorialStartPause();
		
		OnClickCardComposition(m_cardCompositionBtn.gameObject);
	}
}
