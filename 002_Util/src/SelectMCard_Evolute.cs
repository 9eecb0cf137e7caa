/*
 * Lets the player pick one evolution material card from the shared list. InitUI seeds the
 * selection from the given SNs and makes the first one current. OnItemClick then toggles or swaps
 * that single current card while keeping m_selectedCardList in step, and OK passes the list to the
 * callback before closing the parent popup.
 */
using System.Collections.Generic;
using UnityEngine;
using Enum;

public class SelectMCard_Evolute : SelectCardCtrl
{
	void Awake()
	{
		// Unity calls this Awake in place of the base one, so base.Awake runs the shared setup
		// before the OK button is wired.
		base.Awake();

		AddOnClick(m_okBtn, OnClickSelect);
	}

	public void InitUI(CSP_MODE mode, int nBaseCard, List<int> listMCard, CardListPopup.OnSelectCardList func, GameObject parent)
	{
		m_mode = mode;
		m_callBack = func;

		Debug.Log("set base "+nBaseCard);
		// The base SN and preselected cards are set before InitCardList, because filtering and the
		// selected-row list read them.
		m_baseCardSN = nBaseCard;

		m_mCardList = listMCard;
		foreach (int sn in m_mCardList)
		{
			m_selectedCardList.Add(dataManager.myCardMap[sn]);
		}	

		m_parent = parent;

		m_noCardMsgLabel.text = GetScript("CARDLIST_EVOLUTE_M_NO_CARD");
		m_subNoCardMsgLael.text = GetScript("CARDLIST_EVOLUTE_M_NO_CARD_SUB");

		// Event Init
		m_onClickCard = OnItemClick;

		if(m_selectedCardList.Count > 0)
		{
			m_currSelectedCardSN = m_selectedCardList[0].ucsn;
			m_okBtn.GetComponent<UIImageButton>().isEnabled = true;
			m_okBtn.SetActive(false);
			m_okBtn.SetActive(true);
		}

		// Card List Panel Init
		InitCardList();
	}

	private void OnItemClick (GameObject go)
	{
		if(go.GetComponent<CardThumbnailUI>() == null)
			return;

		if (go.GetComponent<CardThumbnailUI>().cardData.ucsn == m_currSelectedCardSN)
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
				// A card preselected in InitUI has an SN but no m_currSelectedObject until it is
				// clicked, so only the list removal is certain here.
				if (m_currSelectedObject != null)
				{
					DeselectObject();
				}
			}

			m_currSelectedCardSN = go.GetComponent<CardThumbnailUI>().cardData.ucsn;
			m_selectedCardList.Add(dataManager.myCardMap[m_currSelectedCardSN]);						
			SelectObject( go );
		}

		SetSelectedItem();
		m_okBtn.GetComponent<UIImageButton>().isEnabled = m_currSelectedCardSN > 0;
	}

	void OnClickSelect(GameObject go)
	{
		if (m_callBack != null && m_selectedCardList.Count > 0)
		{
			m_callBack(m_selectedCardList);
		}

		// The popup closes even when there is no callback or no selection.
		popupManager.DestroyPopup(m_parent);
	}
}
