/*
 * A single-choice card picker for trading, built on SelectCardCtrl. InitUI switches to trade mode,
 * places the card preview and loads the list. Tapping a card toggles it as the one selection, and
 * OK closes the parent popup only while a card is selected. The tradeable checkbox updates
 * m_bTradable and reloads the list.
 */
using UnityEngine;

public class CardTradeUI : SelectCardCtrl
{
	[SerializeField] UICheckbox m_tradeableFilter;

	GameObject m_tradeUI;

	#region Awake
	void Awake()
	{
		base.Awake();
		m_tradeableFilter.onStateChange = (checkbox, state) => 
		{
			// Reloads only on a real change, so setting the checkbox to its current state causes
			// no refresh.
			if(m_bTradable != state)
			{
				m_bTradable = state;
				RefreshCardList(true);				
			}
		};

		BaseBehaviour.AddOnClick(m_okBtn, OnClickSelect);
	}
	#endregion	

	public void InitUI(GameObject parent, GameObject tradeUI)
	{		
		m_mode = Enum.CSP_MODE.CSP_TRADE;
        m_parent = parent;
		m_tradeUI = tradeUI;

		InitCardUI(new Vector3(329.0f, -57.0f, -5.0f), 0.4f);

		m_noCardMsgLabel.text = BaseBehaviour.GetScript("CARDLIST_TRADE_NO_CARD");
		m_subNoCardMsgLael.text = string.Empty;

		m_onClickCard = OnItemClick;

		InitCardList();
	}

	// 카드 선택
	void OnItemClick(GameObject go)
	{
		// Tapping the selected card clears the selection. Tapping another card replaces it, so
		// m_selectedCardList never holds more than this one card.
		if (go.GetComponent<CardThumbnailUI>().cardData.ucsn == m_currSelectedCardSN)
		{
			m_selectedCardList.Remove(BaseBehaviour.dataManager.myCardMap[m_currSelectedCardSN]);
			m_currSelectedCardSN = 0;
			go.GetComponent<CardThumbnailUI>().SetSelect(false, false);
			m_currSelectedObject = null;
		}
		else
		{	
			if (m_currSelectedCardSN > 0)
			{
				m_selectedCardList.Remove(BaseBehaviour.dataManager.myCardMap[m_currSelectedCardSN]);
				if (m_currSelectedObject != null)
				{
					DeselectObject();
				}
			}

			m_currSelectedCardSN = go.GetComponent<CardThumbnailUI>().cardData.ucsn;
			m_selectedCardList.Add(BaseBehaviour.dataManager.myCardMap[m_currSelectedCardSN]);
			SelectObject(go);
		}

		SetSelectedItem();
		// OK is clickable only while a card is selected.
		m_okBtn.GetComponent<UIImageButton>().isEnabled = (m_currSelectedCardSN > 0);
		
		ShowSelectCardInfo(m_currSelectedCardSN);
	}

	private void OnClickSelect(GameObject go)
	{
		if(m_currSelectedCardSN > 0)
			BaseBehaviour.popupManager.DestroyPopup(m_parent);
	}	
}
