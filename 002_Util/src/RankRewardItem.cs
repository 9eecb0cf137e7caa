/*
 * Fills one row of a ranking-reward list, or the player's own result panel, for arena, guild
 * battle and infinite dungeon rankings. Each Show call enables a rank badge or rank text, the
 * my-reward mark, a single money amount, and a grid of card and item thumbnails built from the
 * record's numbered slot fields. The Result variants also write a title and the player's rank.
 * When the record is null, they switch to a no-reward panel with a notice. Awake hides every part
 * and the Show methods only switch parts on, so anything a call does not enable stays hidden.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Enum;
using Info;
using Data;
using Newtonsoft.Json;
using Util;

public class RankRewardItem : BaseBehaviour {

	#region Inspector Variables
	[SerializeField] GameObject m_rank1;
	[SerializeField] GameObject m_rank2;
	[SerializeField] GameObject m_rank3;
	[SerializeField] GameObject m_rankElse;
	[SerializeField] UILabel m_rankElseLabel;

	[SerializeField] GameObject m_rankResult;
	[SerializeField] UILabel m_resultTitleLabel;
	[SerializeField] UILabel m_resultLabel;

	[SerializeField] GameObject m_rewardObj;
	[SerializeField] UILabel m_rewardMoneyLabel;
	[SerializeField] GameObject m_goldIcon;
	[SerializeField] GameObject m_cashIcon;
	[SerializeField] GameObject m_myRewardMark;

	[SerializeField] GameObject m_noRewardObj;
	[SerializeField] UILabel m_noRewardLabel;
	#endregion

	#region Member Variables
	/// <summary>
	/// Parent for the reward thumbnails that SetReward instantiates.
	/// </summary>
	[SerializeField] UIGrid m_RewardGrid;
	#endregion

	#region MonoBehaviour Function

	/// <summary>
	/// Starts with every part hidden; later calls only enable what applies to the row.
	/// </summary>
	void Awake() {
		m_rank1.SetActive(false);
		m_rank2.SetActive(false);
		m_rank3.SetActive(false);
		m_rankElse.SetActive(false);
		m_rankResult.SetActive(false);
		m_rewardObj.SetActive(false);
		m_noRewardObj.SetActive(false);
		m_myRewardMark.SetActive(false);
		m_goldIcon.SetActive(false);
		m_cashIcon.SetActive(false);
	}
	#endregion

	#region Public Function
	/// <summary>
	/// A null record leaves the row fully hidden. The caller decides isMyReward, whereas the guild
	/// variant derives it from the rank band.
	/// </summary>
	public void ShowArenaRanking(InfoArenaRankingReward iarr, bool isMyReward) {
		if (iarr == null)
			return;

		SetArenaRank(iarr);
		SetMyReward(isMyReward);
		SetRewardMoney(iarr.reward_gold, iarr.reward_cash);
		SetReward(MakeCardListFromArenaReward(iarr), MakeItemListFromArenaReward(iarr));
	}

	/// <summary>
	/// For the two ranking categories, myValue is the player's rank, with 0 meaning unranked. For
	/// Join it is passed unformatted into the participation text. The labels are set before the
	/// null check, so the result text appears even when there is no reward.
	/// </summary>
	public void ShowArenaRankingResult(InfoArenaRankingReward iarr, Enum.RewardCategory category, int myValue) {
		SetActive(m_rankResult, true);
		if (category == Enum.RewardCategory.TotalRanking) {
			SetLabelText_new(m_resultTitleLabel, GetScript("ARENA_TOTAL_RANK_REWARD"), "ARENA_TOTAL_RANK_REWARD");
			if (myValue == 0) {
				SetLabelText_new(m_resultLabel, GetScript("COMMON_NORANK"), "COMMON_NORANK");
			} else {
				SetLabelText_new(m_resultLabel, FormatScript("COMMON_UNIT_RANK", myValue.ToString("N0")), "COMMON_UNIT_RANK");
			}
		} else if (category == Enum.RewardCategory.FriendRanking) {
			SetLabelText_new(m_resultTitleLabel, GetScript("ARENA_FRIEND_RANK_REWARD"), "ARENA_FRIEND_RANK_REWARD");
			if (myValue == 0) {
				SetLabelText_new(m_resultLabel, GetScript("COMMON_NORANK"), "COMMON_NORANK");
			} else {
				SetLabelText_new(m_resultLabel, FormatScript("COMMON_UNIT_RANK", myValue.ToString("N0")), "COMMON_UNIT_RANK");
			}
		} else if (category == Enum.RewardCategory.Join) {
			SetLabelText_new(m_resultTitleLabel, GetScript("ARENA_PARTICIPATE_REWARD"), "ARENA_PARTICIPATE_REWARD");
			SetLabelText_new(m_resultLabel, FormatScript("ARENA_RANKING_REWARD_PARTICIPATION", myValue), "ARENA_RANKING_REWARD_PARTICIPATION");
		}

		// With no reward record, a friend-ranking player who holds a rank gets the FB_NOTICE text
		// built from infoGame.arena_freward_mincnt. Every other case shows the no-record text.
		if (iarr == null) {
			SetActive(m_rewardObj, false);
			SetActive(m_noRewardObj, true);
			if (category == RewardCategory.FriendRanking && myValue > 0) {
				SetLabelText_new(m_noRewardLabel, FormatScript("FB_NOTICE", infoManager.infoGame.arena_freward_mincnt.ToString()), "FB_NOTICE");
			} else {
				SetLabelText_new(m_noRewardLabel, GetScript("COMMON_NO_RECORD"), "COMMON_NO_RECORD");
			}
		} else {
			SetRewardMoney(iarr.reward_gold, iarr.reward_cash);
			SetReward(MakeCardListFromArenaReward(iarr), MakeItemListFromArenaReward(iarr));
		}
	}

	/// <summary>
	/// Collects the five card slots into a map from card info serial to count. Slots with a serial
	/// of 0 or less count as empty and are skipped. A serial already added keeps its first count:
	/// icsn1 = 101 with count 2 and icsn2 = 101 with count 5 give one entry, 101 → 2, not 7.
	/// </summary>
	SafeDictionary<int, int> MakeCardListFromArenaReward(InfoArenaRankingReward iarr) {
		SafeDictionary<int, int> cardList = new SafeDictionary<int, int>();
		if (iarr == null)
			return cardList;

		if (iarr.icsn1 > 0 && !cardList.ContainsKey(iarr.icsn1))
			cardList.Add(iarr.icsn1, iarr.icsn_cnt1);
		if (iarr.icsn2 > 0 && !cardList.ContainsKey(iarr.icsn2))
			cardList.Add(iarr.icsn2, iarr.icsn_cnt2);
		if (iarr.icsn3 > 0 && !cardList.ContainsKey(iarr.icsn3))
			cardList.Add(iarr.icsn3, iarr.icsn_cnt3);
		if (iarr.icsn4 > 0 && !cardList.ContainsKey(iarr.icsn4))
			cardList.Add(iarr.icsn4, iarr.icsn_cnt4);
		if (iarr.icsn5 > 0 && !cardList.ContainsKey(iarr.icsn5))
			cardList.Add(iarr.icsn5, iarr.icsn_cnt5);

		return cardList;
	}

	/// <summary>
	/// Applies the same skip and first-wins rules as the card list, over the three item slots.
	/// </summary>
	SafeDictionary<int, int> MakeItemListFromArenaReward(InfoArenaRankingReward iarr) {
		SafeDictionary<int, int> itemList = new SafeDictionary<int, int>();
		if (iarr == null)
			return itemList;

		if (iarr.iisn1 > 0 && !itemList.ContainsKey(iarr.iisn1))
			itemList.Add(iarr.iisn1, iarr.iisn_cnt1);
		if (iarr.iisn2 > 0 && !itemList.ContainsKey(iarr.iisn2))
			itemList.Add(iarr.iisn2, iarr.iisn_cnt2);
		if (iarr.iisn3 > 0 && !itemList.ContainsKey(iarr.iisn3))
			itemList.Add(iarr.iisn3, iarr.iisn_cnt3);

		return itemList;
	}

	/// <summary>
	/// Join rows always show the record's title text, even when rank_max is 1. Other rows pick a
	/// medal badge from rank_max alone, so a band with rank_max 3 gets the third-place badge
	/// whatever its rank_min is.
	/// </summary>
	void SetArenaRank(InfoArenaRankingReward iarr) {
		if (iarr.category == Enum.RewardCategory.Join) {
			SetActive(m_rankElse, true);
			SetLabelText_new(m_rankElseLabel, iarr.title, iarr.GetSource_title());
		} else if (iarr.rank_max == 1) {
			SetActive(m_rank1, true);
		} else if (iarr.rank_max == 2) {
			SetActive(m_rank2, true);
		} else if (iarr.rank_max == 3) {
			SetActive(m_rank3, true);
		} else {
			SetActive(m_rankElse, true);
			SetLabelText_new(m_rankElseLabel, iarr.title, iarr.GetSource_title());
		}
	}

	/// <summary>
	/// The mark shows when myRank lies in the inclusive band. For example, rank_min 11, rank_max 20
	/// and myRank 15 show it, while myRank 0 falls outside any band starting at 1.
	/// </summary>
	public void ShowGuildRanking(InfoGuildBattleSeasonReward igbsr, int myRank) {
		if (igbsr == null)
			return;

		SetGuildRank(igbsr);
		SetMyReward(igbsr.rank_min <= myRank && myRank <= igbsr.rank_max);
		SetRewardMoney(igbsr.reward_gold, igbsr.reward_cash);
		SetReward(MakeCardListFromGuildReward(igbsr), MakeItemListFromGuildReward(igbsr));
	}

	/// <summary>
	/// Unlike the arena and dungeon versions, a medal badge needs rank_min and rank_max to both
	/// equal 1, 2 or 3. Otherwise the text shows a single rank when both ends match, such as 4–4,
	/// or a range such as 4 to 10 through the GUILD_RANKING_RANK_REWARD_RANK_ELSE script, with N0
	/// digit grouping.
	/// </summary>
	void SetGuildRank(InfoGuildBattleSeasonReward igbsr) {
		if (igbsr.rank_min == 1 && igbsr.rank_max == 1) {
			m_rank1.SetActive(true);
		} else if (igbsr.rank_min == 2 && igbsr.rank_max == 2) {
			m_rank2.SetActive(true);
		} else if (igbsr.rank_min == 3 && igbsr.rank_max == 3) {
			m_rank3.SetActive(true);
		} else {
			m_rankElse.SetActive(true);
			if (igbsr.rank_min == igbsr.rank_max) {
				SetLabelText_new(m_rankElseLabel, FormatScript("COMMON_UNIT_RANK", igbsr.rank_min.ToString("N0")), "COMMON_UNIT_RANK");
			} else {
				SetLabelText_new(m_rankElseLabel, FormatScript("GUILD_RANKING_RANK_REWARD_RANK_ELSE", igbsr.rank_min.ToString("N0"), igbsr.rank_max.ToString("N0")), "GUILD_RANKING_RANK_REWARD_RANK_ELSE");
			}
		}
	}

	/// <summary>
	/// Guild results have one category, so only the total-rank title is used. A null record with a
	/// positive rank gives the guild no-reward text, and a rank of 0 gives the no-record text.
	/// </summary>
	public void ShowGuildRankResult(InfoGuildBattleSeasonReward igbsr, int myValue) {
		SetActive(m_rankResult, true);
		SetLabelText_new(m_resultTitleLabel, GetScript("GUILD_TOTAL_RANK_REWARD"), "GUILD_TOTAL_RANK_REWARD");
		if (myValue == 0) {
			SetLabelText_new(m_resultLabel, GetScript("COMMON_NORANK"), "COMMON_NORANK");
		} else {
			SetLabelText_new(m_resultLabel, FormatScript("COMMON_UNIT_RANK", myValue.ToString("N0")), "COMMON_UNIT_RANK");
		}

		if (igbsr == null) {
			SetActive(m_rewardObj, false);
			SetActive(m_noRewardObj, true);
			if (myValue > 0) {
				SetLabelText_new(m_noRewardLabel, GetScript("GUILD_TOTAL_RANK_NO_REWARD"), "GUILD_TOTAL_RANK_NO_REWARD");
			} else {
				SetLabelText_new(m_noRewardLabel, GetScript("COMMON_NO_RECORD"), "COMMON_NO_RECORD");
			}
		} else {
			SetRewardMoney(igbsr.reward_gold, igbsr.reward_cash);
			SetReward(MakeCardListFromGuildReward(igbsr), MakeItemListFromGuildReward(igbsr));
		}
	}

	/// <summary>
	/// Uses the same slot rules as the arena card list, over the guild record's five card slots.
	/// </summary>
	SafeDictionary<int, int> MakeCardListFromGuildReward(InfoGuildBattleSeasonReward igbsr) {
		SafeDictionary<int, int> cardList = new SafeDictionary<int, int>();
		if (igbsr == null)
			return cardList;

		if (igbsr.icsn1 > 0 && !cardList.ContainsKey(igbsr.icsn1))
			cardList.Add(igbsr.icsn1, igbsr.icsn_cnt1);
		if (igbsr.icsn2 > 0 && !cardList.ContainsKey(igbsr.icsn2))
			cardList.Add(igbsr.icsn2, igbsr.icsn_cnt2);
		if (igbsr.icsn3 > 0 && !cardList.ContainsKey(igbsr.icsn3))
			cardList.Add(igbsr.icsn3, igbsr.icsn_cnt3);
		if (igbsr.icsn4 > 0 && !cardList.ContainsKey(igbsr.icsn4))
			cardList.Add(igbsr.icsn4, igbsr.icsn_cnt4);
		if (igbsr.icsn5 > 0 && !cardList.ContainsKey(igbsr.icsn5))
			cardList.Add(igbsr.icsn5, igbsr.icsn_cnt5);

		return cardList;
	}

	SafeDictionary<int, int> MakeItemListFromGuildReward(InfoGuildBattleSeasonReward igbsr) {
		SafeDictionary<int, int> itemList = new SafeDictionary<int, int>();
		if (igbsr == null)
			return itemList;

		if (igbsr.iisn1 > 0 && !itemList.ContainsKey(igbsr.iisn1))
			itemList.Add(igbsr.iisn1, igbsr.iisn_cnt1);
		if (igbsr.iisn2 > 0 && !itemList.ContainsKey(igbsr.iisn2))
			itemList.Add(igbsr.iisn2, igbsr.iisn_cnt2);
		if (igbsr.iisn3 > 0 && !itemList.ContainsKey(igbsr.iisn3))
			itemList.Add(igbsr.iisn3, igbsr.iisn_cnt3);

		return itemList;
	}

	public void ShowIDungeonRanking(InfoInfiniteDungeonRanking iidr, bool isMyReward) {
		if (iidr == null)
			return;

		SetIDungeonRank(iidr);
		SetMyReward(isMyReward);
		SetRewardMoney(iidr.reward_gold, iidr.reward_cash);
		SetReward(MakeCardListFromIDungeonReward(iidr), MakeItemListFromIDungeonReward(iidr));
	}

	/// <summary>
	/// Mirrors ShowArenaRankingResult, including its arena title keys for total and friend ranking
	/// and the same arena_freward_mincnt notice. Only the Join case differs: it uses the dungeon
	/// phase texts, with myValue passed as it is.
	/// </summary>
	public void ShowIDungeonRankingResult(InfoInfiniteDungeonRanking iidr, Enum.RewardCategory category, int myValue) {
		SetActive(m_rankResult, true);
		if (category == Enum.RewardCategory.TotalRanking) {
			SetLabelText_new(m_resultTitleLabel, GetScript("ARENA_TOTAL_RANK_REWARD"), "ARENA_TOTAL_RANK_REWARD");
			if (myValue == 0) {
				SetLabelText_new(m_resultLabel, GetScript("COMMON_NORANK"), "COMMON_NORANK");
			} else {
				SetLabelText_new(m_resultLabel, FormatScript("COMMON_UNIT_RANK", myValue.ToString("N0")), "COMMON_UNIT_RANK");
			}
		} else if (category == Enum.RewardCategory.FriendRanking) {
			SetLabelText_new(m_resultTitleLabel, GetScript("ARENA_FRIEND_RANK_REWARD"), "ARENA_FRIEND_RANK_REWARD");
			if (myValue == 0) {
				SetLabelText_new(m_resultLabel, GetScript("COMMON_NORANK"), "COMMON_NORANK");
			} else {
				SetLabelText_new(m_resultLabel, FormatScript("COMMON_UNIT_RANK", myValue.ToString("N0")), "COMMON_UNIT_RANK");
			}
		} else if (category == Enum.RewardCategory.Join) {
			SetLabelText_new(m_resultTitleLabel, GetScript("DUNGEON_PHASE_REWARD"), "DUNGEON_PHASE_REWARD");
			SetLabelText_new(m_resultLabel, FormatScript("DUNGEON_RANKING_REWARD_PHASE", myValue), "DUNGEON_RANKING_REWARD_PHASE");
		}

		if (iidr == null) {
			SetActive(m_rewardObj, false);
			SetActive(m_noRewardObj, true);
			if (category == RewardCategory.FriendRanking && myValue > 0) {
				SetLabelText_new(m_noRewardLabel, FormatScript("FB_NOTICE", infoManager.infoGame.arena_freward_mincnt.ToString()), "FB_NOTICE");
			} else {
				SetLabelText_new(m_noRewardLabel, GetScript("COMMON_NO_RECORD"), "COMMON_NO_RECORD");
			}
		} else {
			SetRewardMoney(iidr.reward_gold, iidr.reward_cash);
			SetReward(MakeCardListFromIDungeonReward(iidr), MakeItemListFromIDungeonReward(iidr));
		}
	}

	/// <summary>
	/// Uses the same slot rules as the arena card list, over the dungeon record's five card slots.
	/// </summary>
	SafeDictionary<int, int> MakeCardListFromIDungeonReward(InfoInfiniteDungeonRanking iidr) {
		SafeDictionary<int, int> cardList = new SafeDictionary<int, int>();
		if (iidr == null)
			return cardList;

		if (iidr.icsn1 > 0 && !cardList.ContainsKey(iidr.icsn1))
			cardList.Add(iidr.icsn1, iidr.icsn_cnt1);
		if (iidr.icsn2 > 0 && !cardList.ContainsKey(iidr.icsn2))
			cardList.Add(iidr.icsn2, iidr.icsn_cnt2);
		if (iidr.icsn3 > 0 && !cardList.ContainsKey(iidr.icsn3))
			cardList.Add(iidr.icsn3, iidr.icsn_cnt3);
		if (iidr.icsn4 > 0 && !cardList.ContainsKey(iidr.icsn4))
			cardList.Add(iidr.icsn4, iidr.icsn_cnt4);
		if (iidr.icsn5 > 0 && !cardList.ContainsKey(iidr.icsn5))
			cardList.Add(iidr.icsn5, iidr.icsn_cnt5);

		return cardList;
	}

	SafeDictionary<int, int> MakeItemListFromIDungeonReward(InfoInfiniteDungeonRanking iidr) {
		SafeDictionary<int, int> itemList = new SafeDictionary<int, int>();
		if (iidr == null)
			return itemList;

		if (iidr.iisn1 > 0 && !itemList.ContainsKey(iidr.iisn1))
			itemList.Add(iidr.iisn1, iidr.iisn_cnt1);
		if (iidr.iisn2 > 0 && !itemList.ContainsKey(iidr.iisn2))
			itemList.Add(iidr.iisn2, iidr.iisn_cnt2);
		if (iidr.iisn3 > 0 && !itemList.ContainsKey(iidr.iisn3))
			itemList.Add(iidr.iisn3, iidr.iisn_cnt3);

		return itemList;
	}

	/// <summary>
	/// Chooses the badge the same way as SetArenaRank: Join shows the title text, and other rows
	/// pick a badge from rank_max alone.
	/// </summary>
	void SetIDungeonRank(InfoInfiniteDungeonRanking iidr) {
		if (iidr.category == Enum.RewardCategory.Join) {
			SetActive(m_rankElse, true);
			SetLabelText_new(m_rankElseLabel, iidr.title, iidr.GetSource_title());
		} else if (iidr.rank_max == 1) {
			SetActive(m_rank1, true);
		} else if (iidr.rank_max == 2) {
			SetActive(m_rank2, true);
		} else if (iidr.rank_max == 3) {
			SetActive(m_rank3, true);
		} else {
			SetActive(m_rankElse, true);
			SetLabelText_new(m_rankElseLabel, iidr.title, iidr.GetSource_title());
		}
	}

	/// <summary>
	/// Only one amount is shown, and gold takes priority. Gold 100 with cash 50 shows 100 beside
	/// the gold icon and drops the cash. With neither positive, the label reads 0 beside the gold
	/// icon.
	/// </summary>
	void SetRewardMoney(int gold, int cash) {
		if (gold > 0) {
			SetLabelText_new(m_rewardMoneyLabel, Util.Formatter.Currency(gold), null);
			m_goldIcon.SetActive(true);
		} else if (cash > 0) {
			SetLabelText_new(m_rewardMoneyLabel, Util.Formatter.Currency(cash), null);
			m_cashIcon.SetActive(true);
		} else {
			SetLabelText_new(m_rewardMoneyLabel, "0", null);
			m_goldIcon.SetActive(true);
		}
	}

	void SetMyReward(bool isMyReward) {
		m_myRewardMark.SetActive(isMyReward);
	}

	/// <summary>
	/// Instantiates one thumbnail per entry as a child of m_RewardGrid, cards first and then items,
	/// each scaled to 0.7 and using its own long-press handler as its click. Cards are built from
	/// their info serial, and item info is read from infoManager.infoItemMap by key.
	/// </summary>
	void SetReward(SafeDictionary<int, int> cardList, SafeDictionary<int, int> itemList) {
		m_rewardObj.SetActive(true);
		foreach (KeyValuePair<int, int> p in cardList) {
			CardThumbnailUI cti = PrefabManager.LoadPrefab(m_RewardGrid.gameObject, PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
			cti.InitUI(this.gameObject, cti.LongClickThumbnail, false, true, false, true, true);
			cti.SetData(Util.CardUtil.CreateCardByInfoSN(p.Key), p.Value);
			cti.transform.localScale = Vector3.one * 0.7f;
		}
		foreach (KeyValuePair<int, int> p in itemList) {
			ItemThumbnail it = PrefabManager.LoadPrefab(m_RewardGrid.gameObject, PrefabManager.Prefab.Common_ItemThumbnail).GetComponent<ItemThumbnail>();
			it.InitUI(this.gameObject, it.LongClickThumbnail, true, true);
			it.SetData(infoManager.infoItemMap[p.Key], p.Value);
			it.transform.localScale = Vector3.one * 0.7f;
		}
		// Asks the NGUI grid to lay out the newly added children on its next update.
		m_RewardGrid.repositionNow = true;
	}
	#endregion
}
