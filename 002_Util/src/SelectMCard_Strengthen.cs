/*
 * Lets the player pick one strengthen material. A clicked thumbnail's info SN goes to
 * GetStrengMCard, and the card it returns becomes the single current selection. InitUI seeds the
 * selection, shows the base card's strengthen cost and the base success rate, and sets up the
 * panel through InitStrengthenMList rather than InitCardList, with the sort control and no-card
 * message hidden. OK refuses a first card with a positive GetEquipmentCardChar.
 */
using System.Collections.Generic;
using UnityEngine;
using Enum;

public class SelectMCard_Strengthen : SelectCardCtrl
{
	[SerializeField]GameObject m_sortObj;
	[SerializeField]UILabel m_costLabel;

	[SerializeField]UILabel m_successRateLabel;

	// Use this for initialization
	void Awake () 
	{
		base.Awake();

		m_sortObj.SetActive(false);
		AddOnClick(m_okBtn, OnClickSelect);
	}

	public void InitUI(CSP_MODE mode, int nBaseCard, List<int> listMCard, CardListPopup.OnSelectCardList func, GameObject parent)
	{
		m_mode = mode;
		m_callBack = func;

		Debug.Log("set base "+nBaseCard);
		m_baseCardSN = nBaseCard;

		m_mCardList = listMCard;
		foreach (int sn in m_mCardList)
		{
			m_selectedCardList.Add(dataManager.myCardMap[sn]);
		}

		m_parent = parent;

		m_noCardMsgObj.SetActive(false);

		// Event Init
		m_onClickCard = OnItemClick;

		if(m_selectedCardList.Count > 0)
		{
			m_currSelectedCardSN = m_selectedCardList[0].ucsn;
			m_okBtn.GetComponent<UIImageButton>().isEnabled = true;
			m_okBtn.SetActive(false);
			m_okBtn.SetActive(true);
		}

		Data.Card baseCard = dataManager.myCardMap[m_baseCardSN];
		m_costLabel.text = Util.Formatter.Currency(Util.CompositionUtil.GetStrengthenCost(baseCard));
		m_costLabel.GetComponent<MoneyIconPosCtrl>().Repos();
		// The SN passed here is 0 when nothing was preselected.
		m_successRateLabel.text = Util.CompositionUtil.GetStrengthenBaseSuccessRate(m_baseCardSN, m_currSelectedCardSN).ToString() + "%";

		InitStrengthenMList();
	}

	void OnItemClick (GameObject go)
	{
		Debug.Log(m_currSelectedObject == null);
		if (go.GetComponent<CardThumbnailUI>() == null)
			return;


	
		// The stored SN comes from the card GetStrengMCard returns, not from the thumbnail's own
		// cardData. A null result ignores the click.
		Data.Card mCard = Util.CardUtil.GetStrengMCard(go.GetComponent<CardThumbnailUI>().cardData.icsn);
		
		if (mCard == null)
			return;
	
		if (mCard.ucsn == m_currSelectedCardSN)
		{
			m_selectedCardList.Remove(dataManager.myCardMap[m_currSelectedCardSN]);
			m_currSelectedCardSN = 0;
			go.GetComponent<CardThumbnailUI>().SetSelect(false);
			m_currSelectedObject = null;
		}
		else
		{
			if (m_currSelectedCardSN > 0)
			{
				m_selectedCardList.Remove(dataManager.myCardMap[m_currSelectedCardSN]);
				if (m_currSelectedObject != null)
				{
					DeselectObject();
				}
			}

			m_currSelectedCardSN = mCard.ucsn;
			m_selectedCardList.Add(dataManager.myCardMap[m_currSelectedCardSN]);
			SelectObject( go );
		}

		SetSelectedItem();
		// The rate is recomputed after every change, with SN 0 after a deselect.
		m_successRateLabel.text = Util.CompositionUtil.GetStrengthenBaseSuccessRate(m_baseCardSN, m_currSelectedCardSN).ToString() + "%";
		m_okBtn.GetComponent<UIImageButton>().isEnabled = m_currSelectedCardSN > 0;
	}

	void OnClickSelect(GameObject go)
	{
		if (m_callBack != null && m_selectedCardList.Count > 0)
		{
			// Only the first selected card is checked. The early return skips DestroyPopup, so the
			// popup stays open after the notice.
			if (Util.CardUtil.GetEquipmentCardChar(m_selectedCardList[0].ucsn) > 0)
			{
				CommonOkPopup.Show(GetScript("CARDLIST_SELECT_M_STRENG_EQUIP"));
				return;
			}

			m_callBack(m_selectedCardList);
		}

		popupManager.DestroyPopup(m_parent);
	}

	//강화용 재료카드 리스트 갱신
	void InitStrengthenMList()
	{
		m_cardListPanel.SetParent(this.gameObject);
		GetStrengthenMCardRowList();
		GetSelectedMCardRowList();
	}

	void GetStrengthenMCardRowList()
	{

	}

	void GetSelectedMCardRowList()
	{

	}
}
