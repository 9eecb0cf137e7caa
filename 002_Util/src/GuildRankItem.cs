/*
 * Fills one guild-ranking row from a Data.GuildRank. ShowUI stores the record, then sets the
 * background, the rank badge, the emblem with name and member line, and the win/loss figures, in
 * that order. The row for the player's own guild is found by comparing its gsn with
 * dataManager.myGuild.gsn. That comparison picks the background and hides the guild-home button.
 */
using UnityEngine;

public class GuildRankItem : BaseBehaviour
{
	[SerializeField] private GameObject m_bgMine;
	[SerializeField] private GameObject m_bgOther;

	[SerializeField] private GameObject m_rank1;
	[SerializeField] private GameObject m_rank2;
	[SerializeField] private GameObject m_rank3;
	[SerializeField] private GameObject m_rankElse;
	[SerializeField] private UILabel m_rankElseLabel;

	[SerializeField] private GameObject m_emblemThumbPosition;
	[SerializeField] private UILabel m_guildNameLabel;
	[SerializeField] private UILabel m_memberLabel;
	[SerializeField] private UILabel m_winLoseLabel;
	[SerializeField] private UILabel m_winRateLabel;
	[SerializeField] private GameObject m_guildHomeBtn;

	private Data.GuildRank m_gr;

	private void Awake()
	{
		AddOnClick(m_guildHomeBtn, OnClickGuildHome);

		// 초기화 
		m_rank1.SetActive(false);
		m_rank2.SetActive(false);
		m_rank3.SetActive(false);
		m_rankElse.SetActive(false);
	}

	private void OnClickGuildHome(GameObject go)
	{
		popupManager.ShowGuildHomePopup(m_gr.gsn, gameObject);
	}


	public void ShowUI(Data.GuildRank gr)
	{
		// A null record is stored but returns before any widget changes, so the row keeps its
		// previous look.
		m_gr = gr;

		if (m_gr == null)
			return;

		SetBg();
		SetRank();
		SetGuildInfo();
		SetWinLose();

		// Nothing here shows the button again, so it stays hidden once hidden.
		if (m_gr.gsn == dataManager.myGuild.gsn) {
			m_guildHomeBtn.SetActive(false);
		}
	}


	private void SetBg()
	{
		m_bgMine.SetActive(m_gr.gsn == dataManager.myGuild.gsn);
		m_bgOther.SetActive(m_gr.gsn != dataManager.myGuild.gsn);
	}


	/// <summary>
	/// Ranks 1 to 3 have their own badge objects. Any other value, including 0, shows the generic
	/// badge with a grouped number, e.g. 1234 as "1,234" in an English culture.
	/// </summary>
	private void SetRank()
	{
		if (m_gr.rank == 1) {
			m_rank1.SetActive(true);
		}
		else if (m_gr.rank == 2) {
			m_rank2.SetActive(true);
		}
		else if (m_gr.rank == 3) {
			m_rank3.SetActive(true);
		}
		else {
			m_rankElse.SetActive(true);
			m_rankElseLabel.text = FormatScript("COMMON_UNIT_RANK", m_gr.rank.ToString("N0"));
		}
	}


	private void SetGuildInfo()
	{
		// An emblem already under the position object is reused, so repeated ShowUI calls do not
		// stack thumbnails. Only the first call loads one and scales it to 1.2.
		var emblem = m_emblemThumbPosition.GetComponentInChildren<EmblemThumbnail>();
		if (emblem == null) {
			emblem = PrefabManager.LoadPrefab(m_emblemThumbPosition, PrefabManager.Prefab.Guild_EmblemThumbnail).GetComponent<EmblemThumbnail>();
			emblem.transform.localScale = Vector3.one * 1.2f;
		}
		emblem.SetEmblem(m_gr.igefcsn, m_gr.igebsn, m_gr.igebcsn, m_gr.igessn, m_gr.igescsn);
		m_guildNameLabel.text = m_gr.title;
		m_memberLabel.text = FormatScript("GUILD_RANKING_MASTER_AND_MEMBER", m_gr.master_nick, m_gr.member_cnt.ToString());
	}


	private void SetWinLose()
	{
		m_winLoseLabel.text = FormatScript("GUILD_RANKING_WIN_LOSE", m_gr.win.ToString(), m_gr.lose.ToString());

		// Win rate is wins over games as a percent: 3 wins and 1 loss give 75. With no games, a
		// dash is shown instead of dividing by zero.
		if (m_gr.win + m_gr.lose > 0) {
			float winRate = (float)m_gr.win / (m_gr.win + m_gr.lose) * 100.0f;
			m_winRateLabel.text = FormatScript("GUILD_RANKING_WIN_RATE", winRate.ToString("N0"));
		}
		else {
			m_winRateLabel.text = FormatScript("GUILD_RANKING_WIN_RATE", " - ");
		}
	}
}
