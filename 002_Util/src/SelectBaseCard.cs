/*
 * A single-choice picker for the base card in growth or strengthening. InitUI stores the mode,
 * material list, callback, preselected serial and parent, and a positive serial preselects that
 * card before the list loads. Taps toggle or replace the one selection and refresh the OK button,
 * preview and help label. OK passes the selection to the callback only when it is non-empty, then
 * closes the parent popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectBaseCard : SelectCardCtrl
{
	[SerializeField] UILabel m_helpLabel;

	#region Awake
	void Awake()
	{
		base.Awake();
		BaseBehaviour.AddOnClick(m_okBtn, OnClickSelect);		
	}
	#endregion

	public void InitUI(Enum.CSP_MODE mode, int nSelectCard, List<int> listMCard, CardListPopup.OnSelectCardList func, GameObject parent)
	{
		m_mode = mode;
		m_mCardList = listMCard;
        m_callBack = func;
        m_baseCardSN = nSelectCard;
        m_parent = parent;
		
		InitCardUI(new Vector3(328.0f, -13.0f, -5.0f), 0.42f);

		// Only these two modes set the no-card texts; any other mode keeps the labels' current
		// text.
		if(m_mode == Enum.CSP_MODE.CSP_BASECARD_GROWTH)
		{
			m_noCardMsgLabel.text = BaseBehaviour.GetScript("CARDLIST_SELECT_B_NO_CARD_GROWTH");
			m_subNoCardMsgLael.text = BaseBehaviour.GetScript("CARDLIST_SELECT_B_NO_CARD_GROWTH_SUB");
		}
		else if(m_mode == Enum.CSP_MODE.CSP_BASECARD_STRENG)
		{
			m_noCardMsgLabel.text = BaseBehaviour.GetScript("CARDLIST_SELECT_B_NO_CARD_STRENG");
			m_subNoCardMsgLael.text = BaseBehaviour.GetScript("CARDLIST_SELECT_B_NO_CARD_STRENG_SUB");
		}

		m_onClickCard = OnItemClick;

		// A serial of 0 means no preselection, leaving OK in its inherited state.
		if(m_baseCardSN > 0)
		{
			m_currSelectedCardSN = m_baseCardSN;
			m_selectedCardList.Add(BaseBehaviour.dataManager.myCardMap[m_baseCardSN]);

			ShowSelectCardInfo(m_currSelectedCardSN);
			m_okBtn.GetComponent<UIImageButton>().isEnabled = true;

			// NGUI Bug
			m_okBtn.SetActive(false);
			m_okBtn.SetActive(true);
		}

		InitCardList();

		SetHelpLabel();
	}

	// 카드 선택
	void OnItemClick(GameObject go)
	{
		// Toggle-or-replace keeps at most one entry in m_selectedCardList.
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

		SetHelpLabel();
		
		m_okBtn.GetComponent<UIImageButton>().isEnabled = (m_currSelectedCardSN > 0);
		ShowSelectCardInfo(m_currSelectedCardSN);
	}

	private void SetHelpLabel()
	{
		// The label is hidden whenever nothing is selected.
		if(m_currSelectedCardSN == 0)
		{
			m_helpLabel.gameObject.SetActive(false);
			return;
		}

		m_helpLabel.gameObject.SetActive(true);
		string msg = string.Empty;
		Color color = Color.white;
		
		Data.Card card = BaseBehaviour.dataManager.myCardMap[m_currSelectedCardSN];
		// If the serial is missing from myCardMap, the label stays active with its previous text.
		if(card == null) return;
		
		// Outside strengthen mode the message stays empty and white. At max strengthen the label
		// reports evolution; otherwise it depends on HasStrengthenMCard and turns gray when no
		// material exists.
		if(m_mode == Enum.CSP_MODE.CSP_BASECARD_STRENG)
		{
			if(Util.CardUtil.IsMaxStrengthen(card))
			{
				msg = BaseBehaviour.GetScript("COMPOSITION_EVOLUTION_AVAILABLE");	
			}
			else
			{
				if(Util.CardUtil.HasStrengthenMCard(card))
				{
					msg = BaseBehaviour.GetScript("COMPOSITION_STRENGTHEN_AVAILABLE");
				}
				else
				{
					msg = BaseBehaviour.GetScript("COMPOSITION_STRENGTHEN_NO_M_CARD");
					color = Color.gray;
				}
				
			}			
		}
		
		m_helpLabel.text = msg;
		m_helpLabel.color = color;
	}

	private void OnClickSelect(GameObject go)
	{
		// The popup closes whether or not the callback ran.
		if(m_callBack != null && m_selectedCardList.Count > 0)
        	m_callBack(m_selectedCardList);

        BaseBehaviour.popupManager.DestroyPopup(m_parent);
	}
}
