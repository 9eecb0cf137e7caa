/*
 * Drives the arena tab of the PvP screen. Refresh runs whenever the tab is enabled; it fills the
 * season title and remaining time, the player's grade and record, the four-slot party and the
 * ticket count, then requests the rankings and the battle log. OnGetArenaRanking rebuilds the
 * visible ranking grid and may correct the stored record, and OnAns_GetLogArenaBattle decides
 * whether the battle-log badge is lit. The record and party come in from outside through
 * SetArenaRecord and SetArenaParty. The enter button sends an enter request only while tickets
 * remain, and static fields carry the last battle's outcome to the winning-streak popup.
 */
using System.Linq;
using UnityEngine;

public class PvPMainUIArenaTab : BaseBehaviour
{
	[SerializeField]
	private UILabel m_seasonLabel;
	[SerializeField]
	private UILabel m_seasonTimeLabel;

	[SerializeField]
	private GameObject m_rankingAllTabButton;
	[SerializeField]
	private UIDraggablePanel m_rankingAllListPanel;
	[SerializeField]
	private UIGrid m_rankingAllListGrid;

	[SerializeField]
	private GameObject m_rankingFriendTabButton;
	[SerializeField]
	private UIDraggablePanel m_rankingFListPanel;
	[SerializeField]
	private UIGrid m_rankingFListGrid;
	[SerializeField]
	private UIScrollBar m_scrollBar;

	[SerializeField]
	private GameObject m_rankingLoading;
	[SerializeField]
	private GameObject m_noRanking;

	[SerializeField]
	private GameObject m_arenaGradeIcon;
	[SerializeField]
	private UILabel m_rankNameLabel;
	[SerializeField]
	private UILabel m_nicknameLabel;
	[SerializeField]
	private UILabel m_scoreLabel;
	[SerializeField]
	private UILabel m_rankLabel;
	[SerializeField]
	private UISlider m_winRecordGauge;
	[SerializeField]
	private UIImageButton m_battleLogPopupButton;
	[SerializeField]
	private GameObject m_battleLogBadge;
	[SerializeField]
	private GameObject m_rankingRewardButton;
	[SerializeField]
	private GameObject m_hallOfFameButton;
	[SerializeField]
	private GameObject m_gradePopupButton;

	[SerializeField]
	private UILabel m_attackRecordLabel;
	[SerializeField]
	private UILabel m_defenceRecordLabel;
	[SerializeField]
	private UIGrid m_partyGrid;
	[SerializeField]
	private GameObject m_editPartyButton;

	[SerializeField]
	private UILabel m_arenaTicketLabel;
	[SerializeField]
	private UIImageButton m_enterArenaButton;

	[SerializeField]
	private GameObject m_gradeObj;
	[SerializeField]
	private GameObject m_noGradeObj;

	public enum RankingTab
	{
		AllRanking,
		FriendRanking,
	}

	/// <summary>
	/// Set outside this class. WinningStreakPopup reads them and clears showWinningStreakPopup, so
	/// the popup shows once each time the flag is raised.
	/// </summary>
	public static bool battleWin = false;
	public static int prevWinningStreak = 0;
	public static bool showWinningStreakPopup = false;

	private RankingTab m_rankingTab = RankingTab.AllRanking;
	private Data.Arena.ArenaRecord m_myArenaRecord = null;
	private Data.Arena.ArenaParty m_myArenaParty = null;
	/// <summary>
	/// Four slots, created lazily by SetArenaParty and reused afterwards.
	/// </summary>
	private CharacterThumbnail[] m_partyThumbnail = new CharacterThumbnail[4];
	private SafeDictionary<int, Data.Character> m_leaderCharMap = new SafeDictionary<int, Data.Character>();
	/// <summary>
	/// Sent as maxCount in every battle-log request; the badge check only looks at the entry with
	/// the highest ahsn among what comes back.
	/// </summary>
	private int m_maxLogCount = 1;

	private void Awake()
	{
		AddOnClick(m_battleLogPopupButton, OnClick_battleLogPopupButton);
		AddOnClick(m_rankingRewardButton, OnClick_rankingRewardButton);
		AddOnClick(m_hallOfFameButton, OnClick_hallOfFameButton);
		AddOnClick(m_gradePopupButton, OnClick_gradePopupButton);

		SetActive(m_rankingLoading, true);
		SetActive(m_noRanking, false);

		AddOnClick(m_rankingAllTabButton, OnClick_rankingAllTabButton);
		AddOnClick(m_rankingFriendTabButton, OnClick_rankingFriendTabButton);

		AddOnClick(m_editPartyButton, OnClick_editPartyButton);
		AddOnClick(m_enterArenaButton, OnClick_enterArenaButton);

		// Runs once, when the tab object is created and before any Refresh.
		Battle.BattleManager.CleanupAll();
	}

	private void OnEnable()
	{
		// Skipped while dataManager is not yet available. Otherwise each reactivation redraws
		// everything and refetches rankings and logs.
		if(dataManager == null)
			return;

		Refresh();
	}

	public void SetArenaRecord(Data.Arena.ArenaRecord arenaRecord)
	{
		m_myArenaRecord = arenaRecord;
		SetArenaRecord();
	}

	public void SetArenaParty(Data.Arena.ArenaParty arenaParty)
	{
		m_myArenaParty = arenaParty;
		SetArenaParty();
	}

	public void Refresh()
	{
		if(dataManager == null)
			return;

		SetBasicInfo();
		SetArenaRecord();
		SetArenaParty();
		SetTicketCount();

		// Refresh passes forceUpdate true, while tab switches pass false.
		ShowRanking(true);
		GetLogArenaBattle();
	}
	
	public void WinningStreakPopup()
	{
		if (!showWinningStreakPopup)
			return;

		showWinningStreakPopup = false;
		ShowWinningStreakPopup();
	}

	private void ShowRanking(bool forceUpdate)
	{
		// The loading indicator stays up until OnGetArenaRanking hides it.
		m_rankingLoading.SetActive(true);
		Util.ArenaUtil.GetArenaRanking(forceUpdate, 0, 0, OnGetArenaRanking);
	}

	private void OnGetArenaRanking(Data.Arena.ArenaSeasonResult arenaSeasonResult)
	{
		m_rankingLoading.SetActive(false);

		// Only the panel for the current tab is shown, and only that panel gets the shared scroll
		// bar. The other panel's reference is cleared, so one bar never drives both lists.
		SetActive(m_rankingAllListPanel, m_rankingTab == RankingTab.AllRanking);
		SetActive(m_rankingFListPanel, m_rankingTab == RankingTab.FriendRanking);

		m_rankingFListPanel.verticalScrollBar = m_rankingTab == RankingTab.FriendRanking ? m_scrollBar : null;
		m_rankingAllListPanel.verticalScrollBar = m_rankingTab == RankingTab.AllRanking ? m_scrollBar : null;

		UIGrid targetGrid = null;
		Data.Arena.ArenaRankingMap rankingMap = null;

		if (m_rankingTab == RankingTab.AllRanking)
		{
			targetGrid = m_rankingAllListGrid;
			rankingMap = Util.ArenaUtil.allRanking;

			// Finds the player's own entry by usn in the all-ranking map and copies its rank, rank
			// ratio and score into the stored record. The record is redrawn only when one of them
			// differs, and nothing happens without both an entry and a stored record.
			var userUsn = dataManager.usn;
			var myRanking = rankingMap.Values.FirstOrDefault(ar => ar.usn == userUsn);
			if (myRanking != null && m_myArenaRecord != null)
			{
				if (m_myArenaRecord.rank != myRanking.rank || m_myArenaRecord.rank_ratio != myRanking.rank_ratio ||
				    m_myArenaRecord.score != myRanking.score)
				{
					m_myArenaRecord.rank = myRanking.rank;
					m_myArenaRecord.rank_ratio = myRanking.rank_ratio;
					m_myArenaRecord.score = myRanking.score;
					SetArenaRecord();
				}
			}
		}
		else if (m_rankingTab == RankingTab.FriendRanking)
		{
			targetGrid = m_rankingFListGrid;
			rankingMap = Util.ArenaUtil.friendRanking;
		}

		if (targetGrid != null && rankingMap != null)
		{
			// The grid is emptied and rebuilt from scratch each time, with one ranking item per
			// map entry in the map's enumeration order.
			DestroyAllChildren(targetGrid.gameObject);

			foreach (Data.Arena.ArenaRanking arenaRanking in rankingMap.Values)
			{
				var obj	= PrefabManager.LoadPrefab(targetGrid.gameObject, PrefabManager.Prefab.PvP_ArenaRankingItem);
				var item = obj.GetComponent<ArenaRankingItem>();
				item.Set(arenaRanking);

				if (m_rankingTab == RankingTab.AllRanking && arenaRanking.usn == dataManager.usn && this.m_myArenaRecord != null)
				{
					this.m_myArenaRecord.score = arenaRanking.score;
					this.m_myArenaRecord.rank = arenaRanking.rank;
					this.m_myArenaRecord.rank_ratio = arenaRanking.rank_ratio;
				}
			}
			targetGrid.repositionNow = true;

			// An empty map, or a tab with no grid or map, shows the no-ranking message.
			SetActive(m_noRanking, rankingMap.Count <= 0);
		}
		else
		{
			SetActive(m_noRanking, true);
		}

		// A non-null season result opens the season-end popup and fills it from that result.
		if (arenaSeasonResult != null)
		{
			GameObject popup = popupManager.Show(PopupManager.Popup.PvP_ArenaSeasonEnd);
			var popupScript = popup.GetComponent<ArenaSeasonEndPopup>();
			popupScript.Set(arenaSeasonResult);
		}
	}

	private void SetBasicInfo()
	{
		var infoArena = Util.ArenaUtil.GetInfoCurrentSeason();
		SetLabelText(m_seasonLabel, FormatScript(Script.ARENA_RANKING_TITLE, infoArena.sn));

		string timeStr = Util.TimeUtil.GetRemainingTimeText(infoArena.seasonEndTime);
		SetLabelText(m_seasonTimeLabel, timeStr);

		// The badge stays hidden until the battle-log answer reaches SetBattleLogBadge.
		SetActive(m_battleLogBadge, false);
		
	}

	private void SetArenaRecord()
	{
		int battleCount = 0;
		Info.InfoArenaGrade curArenaGrade = null;
		if (m_myArenaRecord != null)
		{
			// A record counts as graded only when its rank is nonzero or it is in tutorial. In any
			// other case, or with no record at all, the no-grade view is shown.
			if (m_myArenaRecord.rank != 0 || m_myArenaRecord.is_tutorial)
			{
				battleCount = m_myArenaRecord.win + m_myArenaRecord.lose;
				curArenaGrade = Util.ArenaUtil.GetRankingGrade(m_myArenaRecord);
			}
		}
		
		if (curArenaGrade != null)
		{
			m_gradeObj.SetActive(true);
			m_noGradeObj.SetActive(false);
			SetRankIcon(curArenaGrade);
		
			SetLabelText(m_rankNameLabel, curArenaGrade.title);
			SetLabelText(m_nicknameLabel, dataManager.myUser.nick);

			// Tutorial records show placeholder texts for score and rank instead of numbers.
			if(m_myArenaRecord.is_tutorial)
			{
				SetLabelText(m_scoreLabel, GetScript(Script.ARENA_NO_SCORE));
				SetLabelText(m_rankLabel, GetScript(Script.ARENA_NO_RANKING));
			}
			else
			{
				SetLabelText(m_scoreLabel, m_myArenaRecord.score.ToString("N0"));

				// Ranks 1 to 9999 are shown as a place. Ranks of 10000 and above are shown as a
				// percentage from rank_ratio with two decimals, so 0.0123 becomes "1.23". Anything
				// else shows as no ranking.
				if (m_myArenaRecord.rank > 0 && m_myArenaRecord.rank < 10000)
				{
					SetLabelText(m_rankLabel, FormatScript(Script.ARENA_RANKING, m_myArenaRecord.rank));
				}
				else if (m_myArenaRecord.rank >= 10000)
				{
					SetLabelText(m_rankLabel, FormatScript("ARENA_SEASON_RANK_RATIO", (m_myArenaRecord.rank_ratio * 100f).ToString("N2")));
				}
				else
				{
					SetLabelText(m_rankLabel, GetScript(Script.ARENA_NO_RANKING));
				}
			}

			// With no battles both counts are zero, and 0/0 yields NaN, which is replaced by 0.
			// For 3 wins and 1 loss the rate is 3/4*100 = 75.
			float attackWinRate = (float)(m_myArenaRecord.win) / (float)(m_myArenaRecord.win + m_myArenaRecord.lose) * 100f;
			if (float.IsNaN(attackWinRate))
				attackWinRate = 0f;

			float defenceWinRate = (float)(m_myArenaRecord.d_win) / (float)(m_myArenaRecord.d_win + m_myArenaRecord.d_lose) * 100f;
			if (float.IsNaN(defenceWinRate))
				defenceWinRate = 0f;

			SetLabelText(m_attackRecordLabel, FormatScript(Script.ARENA_ATTACK_RECORD, m_myArenaRecord.win, m_myArenaRecord.lose, attackWinRate));
			SetLabelText(m_defenceRecordLabel, FormatScript(Script.ARENA_DEFENSE_RECORD, m_myArenaRecord.d_win, m_myArenaRecord.d_lose, defenceWinRate));

			// The gauge counts each win as one hundredth, so 37 wins gives 0.37.
			float gaugeValue = m_myArenaRecord.win * 0.01f;
			SetSliderValue(m_winRecordGauge, gaugeValue);
		}
		else
		{
			SetActive(m_gradeObj, false);
			SetActive(m_noGradeObj, true);
		}
	}

	private void SetRankIcon(Info.InfoArenaGrade infoArenaGrade)
	{
		// Reuses an icon already under the holder, and only instantiates one, at half scale, the
		// first time.
		ArenaGradeIcon icon = m_arenaGradeIcon.GetComponentInChildren<ArenaGradeIcon>();
		if(icon == null)
		{
			icon = PrefabManager.LoadPrefab( m_arenaGradeIcon, PrefabManager.Prefab.PvP_ArenaGradeIcon ).GetComponent<ArenaGradeIcon>();
			icon.transform.localScale = Vector3.one * 0.5f;
		}
		icon.SetArenaGradeIcon( infoArenaGrade );
	}

	private void SetArenaParty()
	{
		// The thumbnails are created once, and the grid is repositioned only then; later calls
		// just refill the slots.
		if(m_partyThumbnail[0] == null)
		{
			for(int i = 0; i < m_partyThumbnail.Length; i++)
			{
				m_partyThumbnail[i] = PrefabManager.LoadPrefab(m_partyGrid.gameObject, PrefabManager.Prefab.Character_CharacterThumbnail ).GetComponent< CharacterThumbnail >();
				m_partyThumbnail[i].InitUI(gameObject);
			}

			m_partyGrid.repositionNow = true;
		}
		
		if(m_myArenaParty != null)
		{
			// Each slot looks up the player's own character by the party's uhsn1 to uhsn4. With no
			// party, all four slots are shown empty.
			m_partyThumbnail[0].SetHero( dataManager.myCharacterMap[m_myArenaParty.uhsn1], dataManager.myUser.arena_iagsn, dataManager.GetUSN(), showMain:true, showEmpty:true );
			m_partyThumbnail[1].SetHero( dataManager.myCharacterMap[m_myArenaParty.uhsn2], dataManager.myUser.arena_iagsn, dataManager.GetUSN(), showMain:true, showEmpty:true );
			m_partyThumbnail[2].SetHero( dataManager.myCharacterMap[m_myArenaParty.uhsn3], dataManager.myUser.arena_iagsn, dataManager.GetUSN(), showMain:true, showEmpty:true );
			m_partyThumbnail[3].SetHero( dataManager.myCharacterMap[m_myArenaParty.uhsn4], dataManager.myUser.arena_iagsn, dataManager.GetUSN(), showMain:true, showEmpty:true );
		}
		else
		{
			m_partyThumbnail[0].SetHero( null, dataManager.myUser.arena_iagsn, dataManager.GetUSN(), showMain:true, showEmpty:true);
			m_partyThumbnail[1].SetHero( null, dataManager.myUser.arena_iagsn, dataManager.GetUSN(), showMain:true, showEmpty:true);
			m_partyThumbnail[2].SetHero( null, dataManager.myUser.arena_iagsn, dataManager.GetUSN(), showMain:true, showEmpty:true);
			m_partyThumbnail[3].SetHero( null, dataManager.myUser.arena_iagsn, dataManager.GetUSN(), showMain:true, showEmpty:true);
		}
	}

	private void SetTicketCount()
	{
		// Item id 5 supplies both the owned count and, through infoItemMap, the maximum shown
		// beside it.
		int ticketCount = Util.ItemShopUtil.GetItemCount(5);

		var arenaTicketInfo = infoManager.infoItemMap[5];

		SetLabelText(m_arenaTicketLabel, FormatScript(Script.ARENA_TICKET_COUNT, ticketCount, arenaTicketInfo.have_maxcnt));

		// The label twinkles only while the count is zero or below, and its color is reset to
		// white either way.
		var twinkle = UITwinkle.Get(m_arenaTicketLabel);
		if( twinkle )
		{
			twinkle.enabled = ticketCount <= 0;
		}

		SetWidgetColor(m_arenaTicketLabel, Color.white);
	}

	private void ShowWinningStreakPopup()
	{
		GameObject objectPopup = popupManager.Show(PopupManager.Popup.PvP_ArenaWinningStreak);
		if (objectPopup)
		{
			var popupScript = objectPopup.GetComponent<ArenaWinningStreakPopup>();
			if (popupScript)
			{
				popupScript.Set(battleWin, prevWinningStreak);
			}
		}
	}

	private void OnClick_rankingRewardButton(GameObject go)
	{
		popupManager.Show(PopupManager.Popup.PvP_ArenaRankingReward);
	}

	private void OnClick_rankingAllTabButton(GameObject go)
	{
		// Clicking the tab that is already active does nothing; switching tabs reloads through
		// ShowRanking with forceUpdate false.
		if(m_rankingTab == RankingTab.AllRanking)
			return;

		m_rankingTab = RankingTab.AllRanking;
		ShowRanking(false);
	}

	private void OnClick_rankingFriendTabButton(GameObject go)
	{
		if(m_rankingTab == RankingTab.FriendRanking)
			return;

		m_rankingTab = RankingTab.FriendRanking;
		ShowRanking(false);
	}

	private void OnClick_hallOfFameButton(GameObject go)
	{
		ArenaHallOfFamePopup.Open();
	}

	private void OnClick_gradePopupButton(GameObject go)
	{
		popupManager.Show( PopupManager.Popup.PvP_ArenaGrade );
	}

	private void OnClick_battleLogPopupButton(GameObject go)
	{
		if (m_myArenaRecord == null)
		{
			// Without a record, the message shows the season's full preStage count. During
			// tutorial it shows preStage minus battles played, so preStage 5 with 2 wins and 1
			// loss shows 2.
			CommonOkPopup.Show(FormatScript("ARENA_NO_BATTLE_LOG_TUTORIAL", Util.ArenaUtil.GetInfoCurrentSeason().preStage.ToString()));
			return;
		}

		if(m_myArenaRecord.is_tutorial)
		{
			CommonOkPopup.Show(FormatScript("ARENA_NO_BATTLE_LOG_TUTORIAL", (Util.ArenaUtil.GetInfoCurrentSeason().preStage - m_myArenaRecord.win - m_myArenaRecord.lose).ToString()));
			return;
		}

		// The log popup opens only when the last successful fetch left entries in the map.
		if (dataManager.myLogArenaBattleMap.Count == 0)
		{
			CommonOkPopup.Show(GetScript("ARENA_NO_BATTLE_LOG"));
			return;
		}

		popupManager.Show(PopupManager.Popup.PvP_ArenaBattleLog);
	}

	private void OnClick_editPartyButton(GameObject go)
	{
		GameObject partyPopupGobj = popupManager.Show( PopupManager.Popup.Party_Party);
		partyPopupGobj.GetComponent<PartyPopup>().Setup(PartyPopup.BattleType.PvP);
		var popupScript = LifeCycleEventListener.Get( partyPopupGobj );
		if( popupScript == null )
			return;
		// When the party popup is destroyed, the party slots are redrawn from m_myArenaParty.
		// Without a LifeCycleEventListener, no redraw is hooked.
		popupScript.onDestroy += OnCloseArenaPartyPopup;
	}

	private void OnCloseArenaPartyPopup( GameObject go )
	{
		SetArenaParty();
	}

	private void OnClick_enterArenaButton(GameObject go)
	{
		var ret = ReqEnterArena();
		// The button is disabled once a request is sent and re-enabled only by a failed answer.
		// With no tickets it stays enabled, and a prompt to the shop is shown instead.
		m_enterArenaButton.isEnabled = !ret ;
	}

	private bool ReqEnterArena()
	{
		int ticketCount = Util.ItemShopUtil.GetItemCount(Enum.ItemSubType.ArenaTicket);

		if(ticketCount > 0)
		{
			Msg.Arena.ReqEnterArena req = new Msg.Arena.ReqEnterArena();
			
			req.usn = dataManager.GetUSN();
			
			dataManager.Request< Msg.Arena.ReqEnterArena >( req, OnAns_EnterArena, true, true );
			
			return true;
		}
		else
		{
			var title = GetScript("COMMON_CONFIRM");
			var content = GetScript("ARENA_NO_TICKET");
			var okCallbackText = GetScript("COMMON_GO_SHOP");

			CommonYesNoPopup.Show(
				title,
				content,
				okCallbackText,
				() =>
				{
					// Closing the shop reruns SetTicketCount, so a purchase shows up in the label
					// at once.
					var popup = ShopMainPopup.Show(Enum.ShopCategory.Consumable);
					popup.SetSubTab(Enum.ShopCategory.Consumable);
					popup.onClose = OnCloseShopPopup;
				},
				null);
			return false;
		}
	}

	private void OnCloseShopPopup(GameObject go)
	{
		SetTicketCount();
	}

	private void OnAns_EnterArena( string serverFile, Msg.Arena.ReqEnterArena requestData, string answerData, string error )
	{
		var ansEnterArena = Msg.Arena.AnsEnterArena.Parse(answerData);
		// A positive msgCode is success: the returned characters are loaded, the battle starts,
		// and the local count of item 5 drops by one. On failure the server message is shown.
		if (ansEnterArena.msgCode > 0)
		{
			Util.CharacterUtil.Load( ansEnterArena.chDataMap );

			arenaBattleManager.StartBattle( ansEnterArena );

			Util.ItemShopUtil.DecreaseItemCount( 5, 1 );
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansEnterArena.msgStr );
			m_enterArenaButton.isEnabled = true;
		}
	}

	private void GetLogArenaBattle()
	{
		Msg.Arena.ReqGetLogArenaBattle req = new Msg.Arena.ReqGetLogArenaBattle();

		req.season = Util.ArenaUtil.GetCurrentSeason();
		req.maxCount = m_maxLogCount;

		dataManager.Request< Msg.Arena.ReqGetLogArenaBattle >( req, OnAns_GetLogArenaBattle );
	}

	private void OnAns_GetLogArenaBattle( string serverFile, Msg.Arena.ReqGetLogArenaBattle requestData, string answerData, string error )
	{
		var ansGetLogArenaBattle = Msg.Arena.AnsGetLogArenaBattle.Parse(answerData);
		// On success the local log map is replaced wholesale, and on failure it is kept. The badge
		// is reevaluated either way.
		if (ansGetLogArenaBattle.msgCode > 0)
		{
			// 클라 배틀로그 리스트 세팅
			dataManager.myLogArenaBattleMap.Clear();
			dataManager.myLogArenaBattleMap.CopyFrom( ansGetLogArenaBattle.logArenaBattleMap );

		}
		SetBattleLogBadge();
	}

	private void SetBattleLogBadge()
	{
		bool isBadge = false;

		// 최신 배틀로그 가져오기
		Log.LogArenaBattle lastLogArenaBattle = dataManager.myLogArenaBattleMap.Values.OrderBy(a => a.ahsn).LastOrDefault();

		// The badge lights only when the newest log was created after the time stored under
		// LastArenaBattleTime. With no logs it stays off.
		if(lastLogArenaBattle != null)
		{
			// 최신 배틀시간
			int lastArenaBattleTime = LocalCache.GetInt("LastArenaBattleTime");

			// 최신 배틀로그와 최신 배틀시간을 비교 뱃지 활성화
			if( lastLogArenaBattle.create_time > lastArenaBattleTime)
			{
				isBadge = true;
			}
		}
		SetActive(m_battleLogBadge, isBadge);
	}

	/// <summary>
	/// Lets other code turn the badge on or off directly, bypassing the log comparison.
	/// </summary>
	public void ForceLogBadge(bool isEnable)
	{
		SetActive(m_battleLogBadge, isEnable);
	}
}
