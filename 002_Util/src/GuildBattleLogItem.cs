/*
 * Renders one past guild battle in the battle log. It shows the listed guild's emblem, name,
 * master and member count, the result, the start time, the total damage and the rank. ShowUI
 * stores the history entry that both buttons later read. The home button opens that guild's home
 * popup, and the reward button requests the battle's member ranking from the server and shows it
 * in a popup.
 */
using UnityEngine;
using System;
using Data;
using Info;
using Util;
using Msg;
using Msg.Guild;

public class GuildBattleLogItem : BaseBehaviour {
	[SerializeField]
	private GameObject	m_emblemThumbPosition;
	[SerializeField]
	private UILabel		m_guildNameLabel;
	[SerializeField]
	private UILabel		m_memberLabel;
	[SerializeField]
	private GameObject	m_guildHomeBtn;
	[SerializeField]
	private GameObject	m_resultWin;
	[SerializeField]
	private GameObject	m_resultLose;
	[SerializeField]
	private UILabel		m_battleTimeLabel;
	[SerializeField]
	private UILabel		m_totalDmgLabel;
	[SerializeField]
	private UILabel		m_rankLabel;
	[SerializeField]
	private GameObject	m_rewardBtn;

	private GuildBattleHistory	m_gbh;

	private void Awake() {
		AddOnClick(m_guildHomeBtn, OnClickGuildHome);
		AddOnClick(m_rewardBtn, OnClickReward);
	}

	private void OnClickGuildHome(GameObject go) {
		popupManager.ShowGuildHomePopup(m_gbh.gsn, gameObject, null, null);
	}

	private void OnClickReward(GameObject go) {
		ReqGuildBattleRank	req	= new ReqGuildBattleRank(m_gbh.gbsn);
		dataManager.Request(req, delegate(string serverFile, ReqGuildBattleRank requestData, string answerData, string error) {
			AnsGuildBattleRank	ans	= AnsGuildBattleRank.Parse(answerData);
			// A positive msgCode means success. The not-a-member code gets its own handler, and
			// any other code shows the server message in an error popup.
			if (ans.msgCode > 0) {
				GameObject	go2	= popupManager.Show(PopupManager.Popup.Guild_GuildBattleMemberRank);
				go2.GetComponent<GuildBattleMemberRankPopup>().ShowUI(ans.gbrDataMap, m_gbh.title, m_gbh.is_win == "Y");
			} else if (ans.msgCode == GuildUtil.MSGCODE_GUILD_NOTUSER) {
				GuildUtil.NoGuildError(ans.msgStr);
			} else {
				CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr);
			}
		});
	}

	public void ShowUI(GuildBattleHistory gbh) {
		m_gbh	= gbh;
		SetGuildInfo();
		SetBattleInfo();
	}

	private void SetGuildInfo() {
		EmblemThumbnail	emblem	= m_emblemThumbPosition.GetComponentInChildren<EmblemThumbnail>();
		// The emblem is created only once and reused when ShowUI runs again on the same row.
		if (emblem == null) {
			emblem	= PrefabManager.LoadPrefab(m_emblemThumbPosition, PrefabManager.Prefab.Guild_EmblemThumbnail).GetComponent<EmblemThumbnail>();
			emblem.transform.localScale	= Vector3.one * 1.6f;
		}
		emblem.SetEmblem(m_gbh.igefcsn, m_gbh.igebsn, m_gbh.igebcsn, m_gbh.igessn, m_gbh.igescsn);
		m_guildNameLabel.text	= m_gbh.title;
		m_memberLabel.text	= FormatScript("GUILD_BATTLE_LOG_MASTER_AND_MEMBER", m_gbh.master_nick, m_gbh.member_cnt.ToString());
	}

	private void SetBattleInfo() {
		m_resultWin.SetActive(m_gbh.is_win == "Y");
		m_resultLose.SetActive(m_gbh.is_win != "Y");
		DateTime	dt	= TimeUtil.GetServerDateTime(m_gbh.start_time);
		// Produces year.month.day on one line and hour:minute below it, with minutes padded to two
		// digits, so five past nine reads 9:05.
		m_battleTimeLabel.text	= dt.Year.ToString() + "." + dt.Month.ToString() + "." + dt.Day.ToString() + "\n" + dt.Hour.ToString() + ":" + dt.Minute.ToString("D2");
		m_totalDmgLabel.text	= m_gbh.total_atk.ToString("N0");
		m_rankLabel.text	= FormatScript("COMMON_UNIT_RANK", m_gbh.rank.ToString("N0"));
	}
}
