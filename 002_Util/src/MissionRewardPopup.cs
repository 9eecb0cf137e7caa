/*
 * Shows a mission's rewards as rows of at most five thumbnails. Each row is a copy of a hidden
 * MissionRewardItem template placed in a grid. ShowReward picks either the first-clear (special)
 * layout or the repeat (normal) layout. Both gather cards and items into shared buffer lists and
 * call SetRewardItem after every addition. That call emits a row and clears the buffers as soon as
 * five entries have built up, and a final forced call flushes whatever is left. Special rewards
 * come from the first-reward table, together with gold and exp labels; normal rewards come from
 * delimited card and item strings in the reward table.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionRewardPopup : PopupObject
{
	[SerializeField] private GameObject m_closeBtn;

	[SerializeField] private GameObject m_normalRewardObj;
	[SerializeField] private UIGrid m_normalRewardGrid;

	[SerializeField] private GameObject m_specialRewardObj;
	[SerializeField] private GameObject m_bossMode;
	[SerializeField] private GameObject m_storyMode;
	[SerializeField] private UILabel m_goldLabel;
	[SerializeField] private UILabel m_expLabel;
	[SerializeField] private UIGrid m_specialRewardGrid;

	[SerializeField] private GameObject m_missionRewardItem;

	//=====================================================
	// private
	//=====================================================
	private Info.InfoMissionDetail m_imd;

	private void Awake()
	{
		// The template stays hidden; SetRewardItem activates each copy it makes.
		m_missionRewardItem.SetActive(false);

		AddOnClick(m_closeBtn, OnClickClose);

		m_normalRewardObj.SetActive(false);
		m_specialRewardObj.SetActive(false);

		ShowPopup();
	}

	public void ShowReward(bool isFirst, bool isStory, Info.InfoMissionDetail imd)
	{
		// With a null imd nothing is shown and m_imd keeps its previous value.
		if (imd == null) return;

		m_imd = imd;

		if (isFirst) SetupSpecialReward(isStory);
		else SetupNormalReward();
	}

	private void SetupSpecialReward(bool isStory)
	{
		m_specialRewardObj.SetActive(true);

		// Indexed by the mission's imdsn, so a first-reward entry must exist for it.
		Info.InfoMissionFirstReward imfr = infoManager.infoMissionFirstRewardMap[m_imd.imdsn];

		m_storyMode.SetActive(isStory);
		m_bossMode.SetActive(!isStory);

		// Labels show the base mission reward plus the first-clear bonus, e.g. 1000 + 500 gold is
		// shown as 1500 with N0 group separators.
		int gold = m_imd.reward_gold + imfr.add_reward_gold;
		int exp = m_imd.reward_exp + imfr.add_reward_exp;
		SetLabelText_new(m_goldLabel, gold.ToString("N0"));
		SetLabelText_new(m_expLabel, exp.ToString("N0"));

		List<Data.Card> cardListAll = CreateCardList(imfr);

		List<Data.Card> cardList = new List<Data.Card>();
		List<Data.Item> itemList = new List<Data.Item>();

		if (imfr.add_reward_cash > 0)
		{
			// The cash bonus is added as item 92, with the bonus amount as its count, ahead of the
			// cards so it opens the first row.
			itemList.Add(new Data.Item(92, imfr.add_reward_cash, 0, 0, "N"));
			SetRewardItem(cardList, itemList, true, m_specialRewardGrid);
		}

		foreach (Data.Card card in cardListAll)
		{
			cardList.Add(card);
			// Every addition is followed by a check, so a row breaks at exactly five entries; e.g.
			// cash plus four cards fills one row and the first item starts the next.
			SetRewardItem(cardList, itemList, true, m_specialRewardGrid);
		}

		// Item slots one to four are added in slot order, and only when their iisn is positive.
		if (imfr.iisn1 > 0)
		{
			itemList.Add(new Data.Item(imfr.iisn1, imfr.iisn_cnt1, 0, 0, "N"));
			SetRewardItem(cardList, itemList, true, m_specialRewardGrid);
		}
		if (imfr.iisn2 > 0)
		{
			itemList.Add(new Data.Item(imfr.iisn2, imfr.iisn_cnt2, 0, 0, "N"));
			SetRewardItem(cardList, itemList, true, m_specialRewardGrid);
		}
		if (imfr.iisn3 > 0)
		{
			itemList.Add(new Data.Item(imfr.iisn3, imfr.iisn_cnt3, 0, 0, "N"));
			SetRewardItem(cardList, itemList, true, m_specialRewardGrid);
		}
		if (imfr.iisn4 > 0)
		{
			itemList.Add(new Data.Item(imfr.iisn4, imfr.iisn_cnt4, 0, 0, "N"));
			SetRewardItem(cardList, itemList, true, m_specialRewardGrid);
		}

		// Forced flush of the remaining entries; if the buffers are empty, no row is made.
		SetRewardItem(cardList, itemList, true, m_specialRewardGrid, true);
		m_specialRewardGrid.repositionNow = true;
	}

	private void SetupNormalReward()
	{
		m_normalRewardObj.SetActive(true);
		Info.InfoMissionReward imr = infoManager.infoMissionRewardMap[m_imd.imdsn];

		List<Data.Card> cardList = CreateCardList(imr.card_str);
		List<Info.InfoItem> infoItemList = CreateItemList(imr.item_str, imr.reward_spirit);

		List<Data.Card> resultCardList = new List<Data.Card>();
		List<Data.Item> resultItemList = new List<Data.Item>();

		foreach (Data.Card card in cardList)
		{
			resultCardList.Add(card);
			// Normal layout: cards first, then items, with counts hidden (showCnt false).
			SetRewardItem(resultCardList, resultItemList, false, m_normalRewardGrid);
		}
		foreach (Info.InfoItem infoItem in infoItemList)
		{
			// Each normal-reward item is shown with count 1.
			resultItemList.Add(new Data.Item(infoItem.iisn, 1, 0, 0, "N"));
			SetRewardItem(resultCardList, resultItemList, false, m_normalRewardGrid);
		}

		SetRewardItem(resultCardList, resultItemList, false, m_normalRewardGrid, true);
		m_normalRewardGrid.repositionNow = true;
	}

	private void SetRewardItem(List<Data.Card> cardList, List<Data.Item> itemList, bool showCnt, UIGrid parentGrid)
	{
		// Five entries per row; below that the entries stay buffered for later calls.
		if (cardList.Count + itemList.Count >= 5)
		{
			SetRewardItem(cardList, itemList, showCnt, parentGrid, true);
		}
	}

	private void SetRewardItem(List<Data.Card> cardList, List<Data.Item> itemList, bool showCnt, UIGrid parentGrid, bool makePrefab)
	{
		if (makePrefab && cardList.Count + itemList.Count > 0)
		{
			GameObject rewardItem = InstantiatePrefab(parentGrid.gameObject, m_missionRewardItem);
			rewardItem.SetActive(true);
			rewardItem.GetComponent<MissionRewardItem>().SetReward(cardList, itemList, showCnt);

			// Clearing the same list instances the callers keep adding to starts the next row;
			// SetReward reads the lists synchronously before this clear.
			cardList.Clear();
			itemList.Clear();
		}
	}

	private List<Data.Card> CreateCardList(Info.InfoMissionFirstReward imfr)
	{
		List<Data.Card> list = new List<Data.Card>();

		if (imfr.icsn1 > 0) list.Add(Util.CardUtil.CreateCardByInfoSN(imfr.icsn1, imfr.level1, imfr.rank1, imfr.skill_lv1));
		if (imfr.icsn2 > 0) list.Add(Util.CardUtil.CreateCardByInfoSN(imfr.icsn2, imfr.level2, imfr.rank2, imfr.skill_lv2));
		if (imfr.icsn3 > 0) list.Add(Util.CardUtil.CreateCardByInfoSN(imfr.icsn3, imfr.level3, imfr.rank3, imfr.skill_lv3));
		if (imfr.icsn4 > 0) list.Add(Util.CardUtil.CreateCardByInfoSN(imfr.icsn4, imfr.level4, imfr.rank4, imfr.skill_lv4));

		// Sorted by rarity, highest first, then by icsn, highest first; each card's icsn must be
		// present in infoCardMap.
		list.Sort((Data.Card x, Data.Card y) =>
		{
			int ret = infoManager.infoCardMap[y.icsn].rarity.CompareTo(infoManager.infoCardMap[x.icsn].rarity);
			if (ret == 0) ret = y.icsn.CompareTo(x.icsn);
			return ret;
		});

		return list;
	}

	private List<Data.Card> CreateCardList(string cardListString)
	{
		List<Data.Card> list = new List<Data.Card>();
		Dictionary<int, int> cardBySN = new Dictionary<int, int>();

		// Expected format is "sn,level|sn,level"; e.g. "101,3|101,5|202,1" yields card 101 at
		// level 5 and card 202 at level 1.
		string[] cardListSplit = cardListString.Split('|');
		foreach (string cardInfo in cardListSplit)
		{
			string[] cardInfoSplit = cardInfo.Split(',');

			//빈 문자열 생성될 가능성이 있으므로 길이 체크 필요
			if (cardInfoSplit.Length < 2)
				continue;

			int cardSN = int.Parse(cardInfoSplit[0]);
			int cardLevel = int.Parse(cardInfoSplit[1]);

			// Duplicate serial numbers collapse into one card at the highest level listed.
			if (cardBySN.ContainsKey(cardSN))
			{
				if (cardBySN[cardSN] < cardLevel)
				{
					cardBySN[cardSN] = cardLevel;
				}
			}
			else
			{
				cardBySN.Add(cardSN, cardLevel);
			}
		}

		foreach (KeyValuePair<int, int> pair in cardBySN)
		{
			// Normal-reward cards are built with rank 0 and skill level 1.
			list.Add(Util.CardUtil.CreateCardByInfoSN(pair.Key, pair.Value, 0, 1));
		}

		list.Sort((Data.Card x, Data.Card y) =>
		{
			int ret = infoManager.infoCardMap[y.icsn].rarity.CompareTo(infoManager.infoCardMap[x.icsn].rarity);
			if (ret == 0) ret = y.icsn.CompareTo(x.icsn);
			return ret;
		});

		return list;
	}

	private List<Info.InfoItem> CreateItemList(string itemListString, int spirit)
	{
		List<Info.InfoItem> list = new List<Info.InfoItem>();
		string[] itemListSplit = itemListString.Split('|');

		// A positive spirit reward puts item 7 at the front of the list, ahead of the parsed
		// items.
		if (spirit > 0) list.Add(infoManager.infoItemMap[7]);

		foreach (string itemInfo in itemListSplit)
		{
			// Empty pieces from splitting on '|' are skipped; every other piece must parse as an
			// int that is a key of infoItemMap.
			if (string.IsNullOrEmpty(itemInfo))
				continue;

			list.Add(infoManager.infoItemMap[int.Parse(itemInfo)]);
		}

		return list;
	}
}
