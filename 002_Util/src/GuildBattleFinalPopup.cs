/*
 * Shows the result of a finished guild battle taken from GuildUtil.guildBattleReward. It covers
 * win or loss, the opposing guild, when the battle ran, the guardian's experience, the guild gold
 * earned, rank and total attack, and the personal reward thumbnails. Awake hides the gold icon and
 * calls ShowUI. If no reward is set, ShowUI returns without ever calling ShowPopup; otherwise each
 * Set step fills its part and ShowPopup comes last. SetWinLose must run before SetGuildReward and
 * SetPersonalReward, because both read m_isWin.
 */
using UnityEngine;
using System;
using Data;
using Info;
using Util;
using Msg.Guild;

public class GuildBattleFinalPopup : PopupObject {
	[SerializeField]
	private GameObject	m_closeBtn;
	[SerializeField]
	private GameObject	m_winObj;
	[SerializeField]
	private GameObject	m_loseObj;
	[SerializeField]
	private UILabel		m_opGuildNameLabel;
	[SerializeField]
	private UILabel		m_battleTimeLabel;
	[SerializeField]
	private GameObject	m_guardianObj;
	[SerializeField]
	private GameObject	m_charThumbPosition;
	[SerializeField]
	private UILabel		m_guardianNameLabel;
	[SerializeField]
	private UILabel		m_guardianExpLabel;
	[SerializeField]
	private ExpBarCtrl	m_guardianExp;
	[SerializeField]
	private GameObject	m_goldObj;
	[SerializeField]
	private UILabel		m_guildGold;
	[SerializeField]
	private UITexture	m_goldTexture;
	[SerializeField]
	private GameObject	m_loseGuardianObj;
	[SerializeField]
	private UILabel		m_rankLabel;
	[SerializeField]
	private UILabel		m_totalAtkLabel;
	[SerializeField]
	private UIGrid		m_rewardGrid;
	[SerializeField]
	private GameObject	m_noReward;
	[SerializeField]
	private GameObject	m_gotMail;

	private GuildBattleReward	m_gbr;
	private bool	m_isWin;

	private void Awake() {
		AddOnClick(m_closeBtn, OnClickClose);

		// Stays hidden until the icon-load callback in SetGuildReward reports success.
		SetActive(m_goldTexture, false);

		ShowUI();
	}

	private void OnClickClose(GameObject go) {
		popupManager.DestroyPopup(gameObject);
	}

	private void ShowUI() {
		m_gbr	= GuildUtil.guildBattleReward;
		if (m_gbr == null) {
			return;
		}

		SetWinLose();
		SetOpGuild();
		SetBattleTime();
		SetGuardian();
		SetGuildReward();
		SetRank();
		SetPersonalReward();

		ShowPopup();
	}

	private void SetWinLose() {
		// Only the exact string "Y" counts as a win; any other value, including null, is a loss.
		m_isWin	= (m_gbr.is_win == "Y");
		m_winObj.SetActive(m_isWin);
		m_loseObj.SetActive(m_isWin == false);
	}

	private void SetOpGuild() {
		m_opGuildNameLabel.text	= FormatScript("GUILD_BATTLE_REWARD_OP_GUILD", m_gbr.enemy_title);
	}

	private void SetBattleTime() {
		// igbsn_step holds the day of the month above its last digit and the battle slot in its
		// last digit. Example: 153 gives day 15 and start hour 3.
		int	step	= m_gbr.igbsn_step / 10;
		int	month	= 0;
		DateTime	today	= TimeUtil.GetServerNowDateTime();
		// A battle day later than today is taken to be in the previous month, and a month of 0
		// from January wraps to 12.
		if (step <= today.Day) {
			month	= today.Month;
		} else {
			month	= today.Month - 1;
		}
		if (month == 0) {
			month	= 12;
		}
		InfoGuildBattle	igb	= infoManager.infoGuildBattleMap[m_gbr.igbsn];
		int	hour	= 0;
		// A last digit from 1 to 4 picks the matching start hour; any other digit leaves the hour
		// at 0.
		if ((m_gbr.igbsn_step % 10) == 1) {
			hour	= igb.battle_start_hour1;
		} else if ((m_gbr.igbsn_step % 10) == 2) {
			hour	= igb.battle_start_hour2;
		} else if ((m_gbr.igbsn_step % 10) == 3) {
			hour	= igb.battle_start_hour3;
		} else if ((m_gbr.igbsn_step % 10) == 4) {
			hour	= igb.battle_start_hour4;
		}
		m_battleTimeLabel.text	= FormatScript("GUILD_BATTLE_REWARD_TIME", month.ToString(), step.ToString(), hour.ToString());
	}

	private void SetGuardian() {
		CharacterThumbnail	ct	= PrefabManager.LoadPrefab(m_charThumbPosition, PrefabManager.Prefab.Character_CharacterThumbnail).GetComponent<CharacterThumbnail>();
		ct.InitUI(gameObject, ct.LongClickThumbnail, false, 1.1f);
		ct.SetMonster(dataManager.myGuild.guardian_icsn, dataManager.myGuild.guardian_level, false);
		m_guardianNameLabel.text	= dataManager.myGuild.guardian_title;

		// Gains of zero or more get an explicit plus sign, while negative values already carry
		// their minus from ToString.
		m_guardianExpLabel.text	= "EXP " + (m_gbr.guardian_d_exp < 0 ? string.Empty : "+") + m_gbr.guardian_d_exp.ToString("N0");
		// The bar is built from the reward's guardian level and guardian_c_exp, not from the
		// guild's stored guardian level.
		Character	c	= CharacterUtil.CreateCharacter(dataManager.myGuild.guardian_icsn, m_gbr.guardian_level);
		c.exp	= m_gbr.guardian_c_exp;
		m_guardianExp.InitGuardianExp(c);
	}

	private void OnOpened() {
	}

	private void SetGuildReward() {
		// Guardian entries are keyed in bands of ten levels, so levels 1 to 10 map to key 1 and 11
		// to 20 to key 2. Example: level 25 gives (24 / 10) + 1 = 3.
		InfoGuildBattleGuardian	igbg	= infoManager.infoGuildBattleGuardianMap[infoManager.infoGuildBattleMap[m_gbr.igbsn].igbgsn][(m_gbr.guardian_level - 1) / 10 + 1];
		int	goldCount	= 0;
		if (igbg != null) {
			goldCount	= (m_isWin ? igbg.win_guildgold : igbg.lose_guildgold);
		}
		// Gold stays 0 when no guardian entry is found, which hides the gold block.
		m_goldObj.SetActive(goldCount > 0);
		m_guildGold.text	= goldCount.ToString("N0") + GetScript("COMMON_GOLD");
		ItemShopUtil.SetItemThumb(m_goldTexture, ItemShopUtil.ItemMoneyType.Gold, goldCount, delegate(string filename, bool bSuccess) {
			SetActive(m_goldTexture, bSuccess);
		});

		// Shown only for a loss that earned no gold.
		m_loseGuardianObj.SetActive(goldCount <= 0 && !m_isWin);

		// When both the gold and the lose-guardian blocks are hidden, the guardian block is
		// recentred to fill the space.
		if (m_goldObj.activeSelf == false && m_loseGuardianObj.activeSelf == false) {
			CenterPosition(m_guardianObj, true);
		}
	}

	private void SetRank() {
		m_rankLabel.text	= m_gbr.rank.ToString();
		m_totalAtkLabel.text	= m_gbr.total_atk.ToString("N0");
	}

	private void SetPersonalReward() {
		// Personal rewards depend on the player's rank within the battle's reward table. With no
		// entry, this returns before the grid, the no-reward object or the got-mail object is
		// touched.
		InfoGuildBattleReward	igbr	= GuildUtil.GetIGBR(infoManager.infoGuildBattleMap[m_gbr.igbsn].igbrsn, m_gbr.rank);
		if (igbr == null) {
			return;
		}

		// Each Add call skips ids or amounts that are not above zero, so only the filled slots out
		// of two money, five card and three item slots add thumbnails.
		if (m_isWin) {
			AddMoneyReward(igbr.win_reward_gold, igbr.win_reward_cash);
			AddCardReward(igbr.win_icsn1, igbr.win_icsn_cnt1);
			AddCardReward(igbr.win_icsn2, igbr.win_icsn_cnt2);
			AddCardReward(igbr.win_icsn3, igbr.win_icsn_cnt3);
			AddCardReward(igbr.win_icsn4, igbr.win_icsn_cnt4);
			AddCardReward(igbr.win_icsn5, igbr.win_icsn_cnt5);
			AddItemReward(igbr.win_iisn1, igbr.win_iisn_cnt1);
			AddItemReward(igbr.win_iisn2, igbr.win_iisn_cnt2);
			AddItemReward(igbr.win_iisn3, igbr.win_iisn_cnt3);
		} else {
			AddMoneyReward(igbr.lose_reward_gold, igbr.lose_reward_cash);
			AddCardReward(igbr.lose_icsn1, igbr.lose_icsn_cnt1);
			AddCardReward(igbr.lose_icsn2, igbr.lose_icsn_cnt2);
			AddCardReward(igbr.lose_icsn3, igbr.lose_icsn_cnt3);
			AddCardReward(igbr.lose_icsn4, igbr.lose_icsn_cnt4);
			AddCardReward(igbr.lose_icsn5, igbr.lose_icsn_cnt5);
			AddItemReward(igbr.lose_iisn1, igbr.lose_iisn_cnt1);
			AddItemReward(igbr.lose_iisn2, igbr.lose_iisn_cnt2);
			AddItemReward(igbr.lose_iisn3, igbr.lose_iisn_cnt3);
		}

		m_rewardGrid.repositionNow	= true;
		// Centring is delayed by one frame so the grid can apply repositionNow first.
		SetTimeoutFrame(1, delegate() {
			CenterPosition(m_rewardGrid.gameObject, true);
		});

		// Children are counted right after they are created, so choosing between no-reward and
		// got-mail does not wait for the reposition.
		m_noReward.SetActive(m_rewardGrid.transform.childCount == 0);
		m_gotMail.SetActive(m_rewardGrid.transform.childCount > 0);
	}

	/// <summary>
	/// Gold and cash each add a separate thumbnail only when they are above zero, with gold placed
	/// first.
	/// </summary>
	private void AddMoneyReward(int gold, int cash) {
		if (gold > 0) {
			ItemThumbnail	itUI	= PrefabManager.LoadPrefab(m_rewardGrid.gameObject, PrefabManager.Prefab.Common_ItemThumbnail).GetComponent<ItemThumbnail>();
			itUI.InitUI(gameObject, itUI.LongClickThumbnail, true, true);
			itUI.transform.localScale	= Vector3.one * 0.8f;
			itUI.SetDataByType(ItemShopUtil.ItemMoneyType.Gold, gold);
		}
		if (cash > 0) {
			ItemThumbnail	itUI	= PrefabManager.LoadPrefab(m_rewardGrid.gameObject, PrefabManager.Prefab.Common_ItemThumbnail).GetComponent<ItemThumbnail>();
			itUI.InitUI(gameObject, itUI.LongClickThumbnail, true, true);
			itUI.transform.localScale	= Vector3.one * 0.8f;
			itUI.SetDataByType(ItemShopUtil.ItemMoneyType.SoulStone, cash);
		}
	}

	private void AddCardReward(int icsn, int cnt) {
		if (icsn > 0) {
			CardThumbnailUI	itUI	= PrefabManager.LoadPrefab(m_rewardGrid.gameObject, PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
			itUI.InitUI(gameObject, itUI.LongClickThumbnail, false, true, false, true, true);
			itUI.transform.localScale	= Vector3.one * 0.8f;
			itUI.SetData(CardUtil.CreateCardByInfoSN(icsn), cnt);
		}
	}

	private void AddItemReward(int iisn, int cnt) {
		if (iisn > 0) {
			ItemThumbnail	itUI	= PrefabManager.LoadPrefab(m_rewardGrid.gameObject, PrefabManager.Prefab.Common_ItemThumbnail).GetComponent<ItemThumbnail>();
			itUI.InitUI(gameObject, itUI.LongClickThumbnail, true, true);
			itUI.transform.localScale	= Vector3.one * 0.8f;
			itUI.SetData(infoManager.infoItemMap[iisn], cnt);
		}
	}
}
