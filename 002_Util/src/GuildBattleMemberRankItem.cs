/*
 * Fills one row of a guild battle member ranking with a rank badge, the member's nickname, total
 * damage and that rank's rewards. The caller passes a rank record and a win flag to ShowUI, which
 * looks up the reward row and then runs the Set steps, which read the stored record and row. Awake
 * first hides all four rank badges, so only the one SetRank turns on is seen. Reward thumbnails
 * are created as children of the reward grid, which is told to reposition after all are added.
 */
using UnityEngine;
using Enum;
using Data;
using Info;

public class GuildBattleMemberRankItem : BaseBehaviour {
	[SerializeField]
	GameObject m_rank1;
	[SerializeField]
	GameObject m_rank2;
	[SerializeField]
	GameObject m_rank3;
	[SerializeField]
	GameObject m_rankElse;
	[SerializeField]
	UILabel m_rankElseLabel;
	[SerializeField]
	UILabel m_nameLabel;
	[SerializeField]
	UILabel m_dmgLabel;
	[SerializeField]
	UIGrid m_rewardGrid;

	/// <summary>
	/// Rank record from the last ShowUI call; when it is null, ShowUI returns and nothing is drawn.
	/// </summary>
	GuildBattleRank m_gbr;
	/// <summary>
	/// Reward row for this rank; when it is null, the row keeps only its hidden badges and unfilled
	/// labels.
	/// </summary>
	InfoGuildBattleReward m_igbr;
	bool m_isWin;

	void Awake() {
		m_rank1.SetActive(false);
		m_rank2.SetActive(false);
		m_rank3.SetActive(false);
		m_rankElse.SetActive(false);
	}

	public void ShowUI(GuildBattleRank gbr, bool isWin) {
		m_gbr = gbr;
		m_isWin = isWin;
		if(m_gbr == null) {
			return;
		}

		// The battle's entry in infoGuildBattleMap gives the reward set id, and GetIGBR is called
		// with it and this rank; a null result ends ShowUI before any label is set.
		m_igbr = Util.GuildUtil.GetIGBR(infoManager.infoGuildBattleMap[m_gbr.igbsn].igbrsn, m_gbr.rank);
		if(m_igbr == null) {
			return;
		}
		
		SetRank();
		SetName();
		SetDmg();
		SetReward();
	}

	/// <summary>
	/// Ranks 1 to 3 get their own badge, and any rank above 3 shows the generic badge with its
	/// number, e.g. rank 7 shows "7". A rank of 0 or below matches no branch and leaves every badge
	/// hidden.
	/// </summary>
	void SetRank() {
		if(m_gbr.rank == 1) {
			m_rank1.SetActive(true);
		}
		else if(m_gbr.rank == 2) {
			m_rank2.SetActive(true);
		}
		else if(m_gbr.rank == 3) {
			m_rank3.SetActive(true);
		}
		else if(m_gbr.rank > 3) {
			m_rankElse.SetActive(true);
			m_rankElseLabel.text = m_gbr.rank.ToString();
		}
	}

	void SetName() {
		m_nameLabel.text = m_gbr.nick;
	}

	void SetDmg() {
		// N0 adds group separators and drops decimals, e.g. 1234567 shows as 1,234,567 under a
		// culture that uses commas.
		m_dmgLabel.text = m_gbr.total_atk.ToString("N0");
	}

	/// <summary>
	/// Each reward field has a win and a lose variant, picked by m_isWin. Slots with an amount or
	/// id of 0 or below create nothing, so the grid holds only the rewards this rank gives. The
	/// call order sets creation order: gold, cash, up to five cards, then up to three items.
	/// </summary>
	void SetReward() {
		SetMoneyReward(m_isWin ? m_igbr.win_reward_gold : m_igbr.lose_reward_gold, true);
		SetMoneyReward(m_isWin ? m_igbr.win_reward_cash : m_igbr.lose_reward_cash, false);
		
		SetCardReward(m_isWin ? m_igbr.win_icsn1 : m_igbr.lose_icsn1, m_isWin ? m_igbr.win_icsn_cnt1 : m_igbr.lose_icsn_cnt1);
		SetCardReward(m_isWin ? m_igbr.win_icsn2 : m_igbr.lose_icsn2, m_isWin ? m_igbr.win_icsn_cnt2 : m_igbr.lose_icsn_cnt2);
		SetCardReward(m_isWin ? m_igbr.win_icsn3 : m_igbr.lose_icsn3, m_isWin ? m_igbr.win_icsn_cnt3 : m_igbr.lose_icsn_cnt3);
		SetCardReward(m_isWin ? m_igbr.win_icsn4 : m_igbr.lose_icsn4, m_isWin ? m_igbr.win_icsn_cnt4 : m_igbr.lose_icsn_cnt4);
		SetCardReward(m_isWin ? m_igbr.win_icsn5 : m_igbr.lose_icsn5, m_isWin ? m_igbr.win_icsn_cnt5 : m_igbr.lose_icsn_cnt5);
		
		SetItemReward(m_isWin ? m_igbr.win_iisn1 : m_igbr.lose_iisn1, m_isWin ? m_igbr.win_iisn_cnt1 : m_igbr.lose_iisn_cnt1);
		SetItemReward(m_isWin ? m_igbr.win_iisn2 : m_igbr.lose_iisn2, m_isWin ? m_igbr.win_iisn_cnt2 : m_igbr.lose_iisn_cnt2);
		SetItemReward(m_isWin ? m_igbr.win_iisn3 : m_igbr.lose_iisn3, m_isWin ? m_igbr.win_iisn_cnt3 : m_igbr.lose_iisn_cnt3);

		m_rewardGrid.repositionNow = true;
	}

	/// <summary>
	/// Creates one item thumbnail for a money amount, and nothing when the amount is 0 or below.
	/// </summary>
	void SetMoneyReward(int amount, bool isGold) {
		if(amount > 0) {
			ItemThumbnail itemThumbnail = PrefabManager.LoadPrefab(m_rewardGrid.gameObject, PrefabManager.Prefab.Common_ItemThumbnail).GetComponent<ItemThumbnail>();
			itemThumbnail.InitUI(gameObject, itemThumbnail.LongClickThumbnail, true, true);
			// Shrinks the thumbnail to 0.64 of its prefab size; card and item rewards use the same
			// scale so the row stays even.
			itemThumbnail.transform.localScale = Vector3.one * 0.64f;
			// The false flag shows the amount as the SoulStone money type, used here for the cash
			// reward.
			itemThumbnail.SetDataByType(isGold ? Util.ItemShopUtil.ItemMoneyType.Gold : Util.ItemShopUtil.ItemMoneyType.SoulStone, amount);
		}
	}

	/// <summary>
	/// Creates a card thumbnail only when icsn is above 0, building a card from that info id just
	/// for display, with cnt as its count.
	/// </summary>
	void SetCardReward(int icsn, int cnt) {
		if(icsn > 0) {
			CardThumbnailUI cardThumbnailUI = PrefabManager.LoadPrefab(m_rewardGrid.gameObject, PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
			cardThumbnailUI.InitUI(gameObject, cardThumbnailUI.LongClickThumbnail, false, true, false, true, true);
			cardThumbnailUI.transform.localScale = Vector3.one * 0.64f;
			cardThumbnailUI.SetData(Util.CardUtil.CreateCardByInfoSN(icsn), cnt);
		}
	}

	/// <summary>
	/// Creates an item thumbnail for item id iisn with cnt as its count, and nothing when iisn is 0
	/// or below.
	/// </summary>
	void SetItemReward(int iisn, int cnt) {
		if(iisn > 0) {
			ItemThumbnail itemThumbnail = PrefabManager.LoadPrefab(m_rewardGrid.gameObject, PrefabManager.Prefab.Common_ItemThumbnail).GetComponent<ItemThumbnail>();
			itemThumbnail.InitUI(gameObject, itemThumbnail.LongClickThumbnail, true, true);
			itemThumbnail.transform.localScale = Vector3.one * 0.64f;
			itemThumbnail.SetData(infoManager.infoItemMap[iisn], cnt);
		}
	}
}
