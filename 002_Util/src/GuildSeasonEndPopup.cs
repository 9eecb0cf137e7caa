using UnityEngine;
using System;

using Data;
using Info;
using Util;

/// <summary>
/// Guild season end popup.
/// </summary>
public class GuildSeasonEndPopup : PopupObject {

	[SerializeField]
	private UILabel 			m_titleLabel		= null;
	[SerializeField]
	private UILabel				m_seasonDateLabel	= null;
	[SerializeField]
	private GameObject			m_rewardItemPosition= null;
	[SerializeField]
	private GameObject			m_checkMailLabel	= null;
	[SerializeField]
	private GameObject			m_okBtn				= null;

	private GuildBattleSeasonReward	m_gbsr	= null;
	private InfoGuildBattle 		m_igb	= null;
	private InfoGuildBattleSeasonReward	m_igbsr	= null;

	/// <summary>
	/// Awake
	/// </summary>
	private void Awake() {
		// on click close
		AddOnClick(m_okBtn, OnClickClose);
		
		// show UI
		ShowUI();
		// ShowPopup runs even when ShowUI returned early, so the popup opens without filled
		// labels.
		ShowPopup();
	}

	/// <summary>
	/// Shows the UI
	/// </summary>
	private void ShowUI() {
		// init info
		m_gbsr = GuildUtil.guildSeasonReward;
		// With no season reward stored, nothing is filled in.
		if(m_gbsr == null) {
			return;
		}

		m_igb = infoManager.infoGuildBattleMap[m_gbsr.igbsn];
		if(m_igb == null) {
			return;
		}

		// The reward row is looked up by the season's reward set and the guild's rank; it may be
		// null, which hides the mail hint.
		m_igbsr = GuildUtil.GetIGBSR(m_igb.igbsrsn, m_gbsr.rank);

		// UI
		SetTitle();
		SetDate();
		SetReward();
		SetMailLabel();
	}

	/// <summary>
	/// Sets the title of season end title.
	/// </summary>
	private void SetTitle() {
		// Season Title
		m_titleLabel.text = FormatScript("DUNGEON_SEASON_END", m_igb.title);
	}

	/// <summary>
	/// Sets the date
	/// </summary>
	private void SetDate() {
		// Season Date
		DateTime startDate		= TimeUtil.GetServerDateTime(m_igb.start_time);
		DateTime endDate		= TimeUtil.GetServerDateTime(m_igb.end_time);
		// Both dates come from the server time conversion, so the shown period is in server time.
		m_seasonDateLabel.text	= FormatScript("ARENA_SEASON_PERIOD", startDate, endDate);
	}

	/// <summary>
	/// Sets the reward.
	/// </summary>
	private void SetReward() {
		// Rank reward panel
		RankRewardItem guildBattleRewardItem = PrefabManager.LoadPrefab(m_rewardItemPosition, PrefabManager.Prefab.Common_RankRewardItem).GetComponent<RankRewardItem>();
		guildBattleRewardItem.ShowGuildRankResult(m_igbsr, m_gbsr.rank);
	}

	/// <summary>
	/// Sets the mail label.
	/// </summary>
	private void SetMailLabel() {
		// The check-mail hint only shows when a reward row exists for this rank.
		m_checkMailLabel.SetActive(m_igbsr != null);
	}
}
