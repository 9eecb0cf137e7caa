/*
 * Shows a row of four card thumbnails in the card slot list. InitCardThumbnail creates the
 * thumbnails and wires click, drag and press to the parent's CardSlotCardList. SetData then fills
 * them from m_cardRow.cardList. SetSelect highlights each thumbnail whose card ucsn appears in any
 * selected row.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardRowForCardSlot : CardThumbnailRow {
	
	public static int NUM_OF_CARD_IN_ROW = 4;
	
	private CardThumbnailUI[] m_cardThumbnail = new CardThumbnailUI[NUM_OF_CARD_IN_ROW];
	
	public override void SetSelect(List<ListPanelItemDetail> selectedList) {
		bool[] isSelect = new bool[NUM_OF_CARD_IN_ROW];
		for(int i = 0; i < NUM_OF_CARD_IN_ROW; i++) {
			isSelect[i] = false;
			
			// Thumbnails not yet created by InitCardThumbnail, and empty ones, are skipped and get
			// no SetSelect call.
			if(m_cardThumbnail[i] == null ||
			   m_cardThumbnail[i].isEmpty)
				continue;
			foreach(ListPanelItemDetail item in selectedList) {
				CardRowItemDetail crId = item as CardRowItemDetail;
				
				foreach(Data.Card card in crId.cardList) {
					if(m_cardThumbnail[i].cardData.ucsn == card.ucsn) {
						isSelect[i] = true;
						break;
					}
				}
				
				if(isSelect[i])
					break;
			}
			
			// 버튼 선택표시
			m_cardThumbnail[i].SetSelect(isSelect[i], true);
		}
	}
	
	protected override void InitCardThumbnail() {
		for(int i = 0; i < NUM_OF_CARD_IN_ROW; i++) {
			m_cardThumbnail[i] = PrefabManager.LoadPrefab(m_cardThumbGrid.gameObject, PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
			m_cardThumbnail[i].InitUI(m_parent, m_parent.GetComponent<CardSlotCardList>().OnClickCard, true, true, true, true, false);
			// Each thumbnail's GameObject is named after its index in the row.
			m_cardThumbnail[i].gameObject.name = i.ToString();
			m_cardThumbnail[i].transform.localScale = Vector3.one * 0.8f;
			AddOnDrag(m_cardThumbnail[i].gameObject, m_parent.GetComponent<CardSlotCardList>().OnDragCard);
			AddOnPress(m_cardThumbnail[i].gameObject, m_parent.GetComponent<CardSlotCardList>().OnDragPress);
		}
		m_cardThumbGrid.Reposition();
		m_init = true;
	}
	
	protected override void SetData() {
		int slotNum = 0;
		foreach(Data.Card card in m_cardRow.cardList) {
			// A ucsn above zero means a real card; zero or less leaves the position empty with its
			// placeholder shown.
			if(card.ucsn > 0) {
				m_emptySlot[slotNum].SetActive(false);
				
				m_cardThumbnail[slotNum].SetData(card);
				m_cardThumbnail[slotNum].SetEnable();
				
			} else {
				m_emptySlot[slotNum].SetActive(true);
				
				m_cardThumbnail[slotNum].SetEmpty();
				
			}
			
			slotNum++;
		}
		
		// Positions past the end of the card list are emptied with no placeholder and renamed;
		// with three cards, position 3 becomes "3.no slot".
		for(; slotNum < NUM_OF_CARD_IN_ROW; slotNum++) {
			m_emptySlot[slotNum].SetActive(false);
			
			m_cardThumbnail[slotNum].SetEmpty();
			m_cardThumbnail[slotNum].name = slotNum.ToString() + ".no slot";
		}
	}
}
