/*
 * Lets the player pick up to 10 growth material cards. Three checkboxes set the base class's
 * growth-material, low-rarity and same-attribute filters and refresh the list. InitUI and every
 * selection change call UpdateComposeInfo and CheckRareCard, which rebuild the count, gold cost,
 * expected exp and rare-card notice from m_selectedCardList. OK passes the list to the callback
 * and closes the parent popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Enum;

public class SelectMCard_Growth : SelectCardCtrl
{
	private const int MAX_SELECT_CARD = 10;

	[SerializeField]UICheckbox m_growthMatFilter;
	[SerializeField]UICheckbox m_rareFilter;
	[SerializeField]UICheckbox m_attrFilter;

	[SerializeField]GameObject m_rareCardAltBox;
	[SerializeField]UILabel m_cardCountLabel;
	[SerializeField]UILabel m_goldLabel;
	[SerializeField]UILabel m_expLabel;


	void Awake()
	{
		base.Awake();

		AddOnClick(m_okBtn, OnClickSelect);
		m_rareCardAltBox.SetActive(false);

		m_growthMatFilter.onStateChange = delegate(UICheckbox checkbox, bool state)
		{
			// Refreshes only when the state really changes, and scrolls back to the top.
			if (m_bGrowthMat != state)
			{
				m_bGrowthMat = state;
				RefreshCardList(true);
			}
		};

		m_rareFilter.onStateChange = delegate(UICheckbox checkbox, bool state)
		{
			if (m_bLowRare != state)
			{
				m_bLowRare = state;
				RefreshCardList(true);
			}
		};

		m_attrFilter.onStateChange = delegate(UICheckbox checkbox, bool state)
		{
			if (m_bSameAttr != state)
			{
				m_bSameAttr = state;
				RefreshCardList(true);
			}
		};

	}

	public void InitUI(CSP_MODE mode, int nBaseCard, List<int> listMCard, CardListPopup.OnSelectCardList func, GameObject parent)
	{
		m_mode = mode;
		// selected MCARD card sn
		m_mCardList = listMCard;
		foreach (int sn in m_mCardList)
		{
			m_selectedCardList.Add(dataManager.myCardMap[sn]);
		}

		m_callBack = func;
		m_baseCardSN = nBaseCard;

		m_parent = parent;

		m_noCardMsgLabel.text = GetScript("CARDLIST_GROWTH_M_NO_CARD");
		m_subNoCardMsgLael.text = GetScript("CARDLIST_GROWTH_M_NO_CARD_SUB");

		// Event Init
		m_onClickCard = OnItemClick;

		// Card List Panel Init
		InitCardList();
		UpdateComposeInfo();
		CheckRareCard();
	}

	void UpdateComposeInfo()
	{
		m_cardCountLabel.text = m_selectedCardList.Count.ToString();

		SetCost();

		Data.Card baseCard = dataManager.myCardMap[m_baseCardSN];
		Info.InfoCard baseInfoCard = infoManager.infoCardMap[baseCard.icsn];		
		int exp = 0;
		
		// Each selected card adds compose_base_exp times its level; when its attribute matches the
		// base card's, the base exp is first raised by half and truncated. For example, base exp
		// 25 at level 3 gives (int)37.5 = 37, times 3 = 111, or 75 without a match.
		foreach (var card in m_selectedCardList)
		{
			Info.InfoCard infoCard = infoManager.infoCardMap[card.icsn];
			if (baseInfoCard.attrtype == infoCard.attrtype)
				exp += (int)(infoCard.compose_base_exp* 1.5f) * card.level;
			else
				exp += infoCard.compose_base_exp * card.level;
		}

		System.DayOfWeek dayOfWeek = Util.TimeUtil.GetServerNowDateTime().DayOfWeek;
		// && binds tighter than ||, so this tests four day/attribute pairs against the server
		// date. A match multiplies the total by 1.5 and truncates, so 111 becomes 166.
		if (dayOfWeek == System.DayOfWeek.Monday && baseInfoCard.attrtype == AttrType.Earth ||
			dayOfWeek == System.DayOfWeek.Tuesday && baseInfoCard.attrtype == AttrType.Fire ||
			dayOfWeek == System.DayOfWeek.Wednesday && baseInfoCard.attrtype == AttrType.Water ||
			dayOfWeek == System.DayOfWeek.Thursday && baseInfoCard.attrtype == AttrType.Air)
		{
			exp = (int)(exp * 1.5f);
		}


		m_expLabel.text = Util.Formatter.Currency(exp);

		m_okBtn.GetComponent<UIImageButton>().isEnabled = m_selectedCardList.Count > 0;
		m_okBtn.SetActive(false);
		m_okBtn.SetActive(true);
	}

	void SetCost()
	{
		int cost = 0;
		// The cost stays 0 when there is no base card or no selection.
		if (m_baseCardSN > 0 && m_selectedCardList.Count > 0)
		{
			Data.Card baseCard = dataManager.myCardMap[m_baseCardSN];
			Info.InfoCard infoCard = infoManager.infoCardMap[baseCard.icsn];
			cost = Util.CompositionUtil.GetGrowthPrice(infoCard.rarity, baseCard.level, m_selectedCardList.Count);
		}
		m_goldLabel.text = Util.Formatter.Currency(cost);
		m_goldLabel.GetComponent<MoneyIconPosCtrl>().Repos();
	}

	void CheckRareCard()
	{
		bool hasRareCard = false;

		foreach (var card in m_selectedCardList)
		{
			Info.InfoCard infoCard = infoManager.infoCardMap[card.icsn];
			// Any selected card with rarity above 2 turns on the rare-card notice.
			if (infoCard.rarity > 2)
			{
				hasRareCard = true;
			}
		}

		m_rareCardAltBox.SetActive(hasRareCard);
	}

	private void OnItemClick (GameObject go)
	{
		// Once 10 cards are selected, only clicks on thumbnails already selected, which deselect,
		// get through.
		if (m_selectedCardList.Count >= MAX_SELECT_CARD && !go.GetComponent<CardThumbnailUI>().isSelected)
		{
			return;
		}

		// Cards with a positive GetEquipmentCardChar can be neither selected nor deselected here.
		if (Util.CardUtil.GetEquipmentCardChar(go.GetComponent<CardThumbnailUI>().cardData.ucsn) > 0)
		{
			return;
		}

		go.GetComponent<CardThumbnailUI>().SetSelect(!go.GetComponent<CardThumbnailUI>().isSelected);

		if (go.GetComponent<CardThumbnailUI>().isSelected == true)
		{
			AddSelectCardList(go.GetComponent<CardThumbnailUI>().cardData);
		}
		else
		{
			RemoveSelectCardList(go.GetComponent<CardThumbnailUI>().cardData);
		}

		UpdateComposeInfo();
		CheckRareCard();
	}

	void AddSelectCardList(Data.Card cardData)
	{
		// The Contains guard keeps duplicates out, and the selected rows are rebuilt only when the
		// list actually changes.
		if (!m_selectedCardList.Contains(cardData))
		{
			m_selectedCardList.Add(cardData);
			SetSelectedItem();
		}
	}

	void RemoveSelectCardList(Data.Card cardData)
	{
		if(m_selectedCardList.Contains(cardData))
		{
			m_selectedCardList.Remove(cardData);
			SetSelectedItem();
		}
	}

	void OnClickSelect(GameObject go)
	{
		if (m_callBack != null && m_selectedCardList.Count > 0)
		{
			m_callBack(m_selectedCardList);
		}

		popupManager.DestroyPopup(m_parent);
	}
}
