/*
 * Runs the guild battle ranking popup, with tabs for current rankings, season rewards and hall of
 * fame. Awake hides all three panels, reads the current season into m_igb and requests guild rank
 * data. Only that request's callback builds the ranking tab and shows the popup. Each tab is built
 * once, guarded by its m_init flag; later visits only switch the active panel. m_mode holds the
 * open tab so clicking it again does nothing. A null m_igb means no season is running, and the
 * ranking and reward tabs then show the next season's start date.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Util;

public class GuildRankingPopup : PopupObject
{
	[SerializeField] private GameObject m_closeBtn;
	[SerializeField] private UITabButton m_rankingTab;
	[SerializeField] private UITabButton m_rewardTab;
	[SerializeField] private UITabButton m_hallOfFameTab;


	[SerializeField] private GameObject m_rankingObj;
	[SerializeField] private UILabel m_rankingOffSeasonLabel;
	[SerializeField] private GameObject m_rankingSeasonObj;
	[SerializeField] private UILabel m_remainTimeLabel;
	[SerializeField] private UILabel m_currSeasonLabel;
	[SerializeField] private GameObject m_myRankObj;
	[SerializeField] private UILabel m_rankLabel;
	[SerializeField] private UILabel m_winLoseLabel;
	[SerializeField] private UILabel m_winRateLabel;
	[SerializeField] private GameObject m_noRankItem;
	[SerializeField] private UIGrid m_rankingGrid;


	[SerializeField] private GameObject m_rewardObj;
	[SerializeField] private UIGrid m_rewardGrid;
	[SerializeField] private UILabel m_rewardOffSeasonLabel;


	[SerializeField] private GameObject m_hallOfFameObj;
	[SerializeField] private UIGrid m_hallOfFameGrid;
	[SerializeField] private GameObject m_noHOFItem;


	private bool m_initRanking;
	private bool m_initReward;
	private bool m_initHallOfFame;

	private enum RANK_TAB
	{
		NONE = 0,
		RANK,
		REWARD,
		HALL_OF_FAME
	}
	private RANK_TAB m_mode;
	private Info.InfoGuildBattle m_igb;

	private void Awake()
	{
		AddOnClick(m_closeBtn, OnClickClose);
		AddOnClick(m_rankingTab, OnClickRankingTab);
		AddOnClick(m_rewardTab, OnClickRewardTab);
		AddOnClick(m_hallOfFameTab, OnClickHallOfFameTab);

		m_rankingObj.SetActive(false);
		m_rewardObj.SetActive(false);
		m_hallOfFameObj.SetActive(false);

		// Read once here and used by all later tab builds, though the my-guild win/loss lines call
		// GetCurrSeason again.
		m_igb = GuildUtil.GetCurrSeason();

		GetRankingData();
	}


	private void OnClickClose(GameObject go)
	{
		popupManager.DestroyPopup(gameObject);
	}


	private void GetRankingData()
	{
		GuildUtil.GetGuildRank(() => {
			ShowRanking();
			ShowPopup();
			return;
		});
	}


	private void OnClickRankingTab(GameObject go)
	{
		if (m_mode == RANK_TAB.RANK) 
			return;

		ShowRanking();
	}


	private void OnClickRewardTab(GameObject go)
	{
		if (m_mode == RANK_TAB.REWARD) 
			return;

		ShowReward();
	}


	private void OnClickHallOfFameTab(GameObject go)
	{
		if (m_mode == RANK_TAB.HALL_OF_FAME) 
			return;
		
		ShowHallOfFame();
	}


	private void ShowRanking()
	{
		if (!m_initRanking) {

			if (m_igb == null) {
				// The list, the no-rank placeholder and the season block are hidden. The message
				// names the next start as localized month and day texts joined by a space.
				m_rankingOffSeasonLabel.gameObject.SetActive(true);
				m_rankingSeasonObj.SetActive(false);
				m_noRankItem.SetActive(false);

				var nextStartTime = GuildUtil.NextSeasonStartTime();

				m_rankingOffSeasonLabel.text = FormatScript("GUILD_RANKING_OFF_SEASON_MSG", 
					FormatScript("COMMON_MONTH", nextStartTime.Month.ToString()) + " " + FormatScript("COMMON_DAY", nextStartTime.Day.ToString()));
			}
			else {
				m_rankingOffSeasonLabel.gameObject.SetActive(false);
				m_rankingSeasonObj.SetActive(true);

				foreach (var gr in dataManager.myGuildRankMap.Values) {
					GameObject go = PrefabManager.LoadPrefab(m_rankingGrid.gameObject, PrefabManager.Prefab.Guild_GuildRankItem);
					// Each row is named by its rank padded to two digits, e.g. 7 becomes "07".
					go.name = gr.rank.ToString("D2");
					go.GetComponent<GuildRankItem>().ShowUI(gr);
				}
				// Tells the grid to lay out the newly added rows.
				m_rankingGrid.repositionNow = true;

				m_noRankItem.SetActive(dataManager.myGuildRankMap.Count == 0);

				m_currSeasonLabel.text = m_igb.title;
				// Repeating one-second timer that rewrites the time left until the season's
				// end_time.
				SetTimer(1.0f, true, () => {
					string time = TimeUtil.GetRemainingTimeText(m_igb.end_time);
					FormatLabel(m_remainTimeLabel, "COMMON_REMAIN_POST", time);
				});

				// A gsn above zero is taken as the user having a guild; otherwise the my-rank
				// block is hidden.
				if (dataManager.myUser.gsn > 0) {
					m_myRankObj.SetActive(true);
					string rank = " - ";
					// A rank of 0 or below keeps the dash.
					if (dataManager.myGuildRank > 0) {
						rank = dataManager.myGuildRank.ToString("N0");
					}
					m_rankLabel.text = FormatScript("COMMON_UNIT_RANK", rank);

					// The guild's stored wins and losses count only when their season id matches
					// the current season. Otherwise both are 0, which shows a dash as the win
					// rate.
					int win = GuildUtil.GetCurrSeason().igbsn == dataManager.myGuild.igbsn ? dataManager.myGuild.igbsn_win : 0;
					int lose = GuildUtil.GetCurrSeason().igbsn == dataManager.myGuild.igbsn ? dataManager.myGuild.igbsn_lose : 0;
					m_winLoseLabel.text = FormatScript("GUILD_RANKING_WIN_LOSE", win.ToString(), lose.ToString());
			
					if (win + lose > 0) {
						float winRate = (float)win / (win + lose) * 100.0f;
						m_winRateLabel.text = FormatScript("GUILD_RANKING_WIN_RATE", winRate.ToString("N0"));
					}
					else {
						m_winRateLabel.text = FormatScript("GUILD_RANKING_WIN_RATE", " - ");
					}

				}
				else {
					m_myRankObj.SetActive(false);
				}
			}

			m_initRanking = true;
		}
		m_rankingObj.SetActive(true);
		m_rewardObj.SetActive(false);
		m_hallOfFameObj.SetActive(false);
		m_mode = RANK_TAB.RANK;
	}


	private void ShowReward()
	{
		if (!m_initReward) {

			if (m_igb == null) {
				m_rewardOffSeasonLabel.gameObject.SetActive(true);

				var nextStartTime = GuildUtil.NextSeasonStartTime();

				m_rewardOffSeasonLabel.text = FormatScript("GUILD_RANKING_OFF_SEASON_MSG", 
					FormatScript("COMMON_MONTH", nextStartTime.Month.ToString()) + " " + FormatScript("COMMON_DAY", nextStartTime.Day.ToString()));
			}
			else {
				m_rewardOffSeasonLabel.gameObject.SetActive(false);
				// rank counts only matching reward rows, so names run 01, 02 and on, in map order,
				// over the rewards whose igbsrsn equals the season's.
				int rank = 0;
				foreach (var item in infoManager.infoGuildBattleSeasonRewardMap.CastValues()) {
					if (m_igb.igbsrsn == item.igbsrsn) {
						GameObject rewardItem = PrefabManager.LoadPrefab(m_rewardGrid.gameObject, PrefabManager.Prefab.Common_RankRewardItem);
						rewardItem.name = (++rank).ToString("D2");
						// Each reward row gets the player's guild rank.
						rewardItem.GetComponent<RankRewardItem>().ShowGuildRanking(item, dataManager.myGuildRank);
					}
				}

				m_rewardGrid.repositionNow = true;
			}

			m_initReward = true;
		} 
		m_rankingObj.SetActive(false);
		m_rewardObj.SetActive(true);
		m_hallOfFameObj.SetActive(false);
		m_mode = RANK_TAB.REWARD;
	}


	private void ShowHallOfFame()
	{
		if (!m_initHallOfFame) {
			// On the first visit the data comes from the server, and the panels switch only in the
			// callback. m_init and m_mode are set at once, so a second click before the answer
			// sends no new request.
			GuildUtil.GetGuildHonor(() => {
				List<Data.GuildHonor> list = new List<Data.GuildHonor>();
				foreach(Data.GuildHonor gh in dataManager.myGuildHonorMap.Values) {
					list.Add(gh);
				}

				// Sorted with the largest igbsn first; rows are named by position with three
				// digits, e.g. 001.
				list.Sort((Data.GuildHonor x, Data.GuildHonor y) => y.igbsn.CompareTo(x.igbsn));

				int rank = 0;
				foreach(Data.GuildHonor gh in list) {
					GameObject go = PrefabManager.LoadPrefab(m_hallOfFameGrid.gameObject, PrefabManager.Prefab.Guild_GuildRankHOFItem);
					go.name = (++rank).ToString("D3");
					go.GetComponent<GuildRankHOFItem>().ShowUI(gh);
				}
				m_hallOfFameGrid.repositionNow = true;

				m_noHOFItem.SetActive(dataManager.myGuildHonorMap.Count == 0);
				
				m_rankingObj.SetActive(false);
				m_rewardObj.SetActive(false);
				m_hallOfFameObj.SetActive(true);
				return;
			});
			m_initHallOfFame = true;
		}
		else {
			m_rankingObj.SetActive(false);
			m_rewardObj.SetActive(false);
			m_hallOfFameObj.SetActive(true);
		}
		m_mode = RANK_TAB.HALL_OF_FAME;
	}
}
