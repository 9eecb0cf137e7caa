/*
 * Row of collection thumbnails used by the popup's card list. InitCardThumbnail creates
 * NUM_OF_CARD_IN_ROW thumbnails under the grid, with the new badge on and the count off. SetData
 * fills them from the row's cards and blanks the rest.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardRowForCardCollection : CardThumbnailRow {

	/// <summary>
	/// The thumbnail and empty-slot arrays are sized from this value at construction.
	/// MakeCardRowList and SetAttrBg in the popup also split rows by it.
	/// </summary>
	public static int NUM_OF_CARD_IN_ROW = 6;

	private	CardCollectionThumbnailUI[] m_cardCollectionThumb = new CardCollectionThumbnailUI[NUM_OF_CARD_IN_ROW];

	// The row's prefab holds six empty-slot frames; the base class sizes its array for four.
	CardRowForCardCollection() {
		m_emptySlot = new GameObject[NUM_OF_CARD_IN_ROW];
	}

	public override void SetSelect (List<ListPanelItemDetail> selectedList) {
		// Do Nothing
    }
	
	protected override void InitCardThumbnail () {
		for (int i = 0; i < NUM_OF_CARD_IN_ROW; i++) {
			m_cardCollectionThumb [i] = PrefabManager.LoadPrefab (m_cardThumbGrid.gameObject, PrefabManager.Prefab.Card_CardCollectionThumbnailUI).GetComponent<CardCollectionThumbnailUI> ();
			m_cardCollectionThumb [i].InitUI (m_parent, true, false);
			m_cardCollectionThumb [i].gameObject.name = i.ToString();
		}
		
		m_cardThumbGrid.Reposition ();
		
		m_init = true;
	}
	
	/// <summary>
	/// A card with icsn 0 shows an empty-slot frame. Positions past the row's cards get neither a
	/// frame nor a card and are renamed ".no slot". For example, an empty spacer row blanks every
	/// position.
	/// </summary>
	protected override void SetData() {
		int cardCnt = 0;
		foreach (Data.Card card in m_cardRow.cardList) {
			if (card.icsn > 0) {
				m_emptySlot[cardCnt].SetActive(false);
				m_cardCollectionThumb[cardCnt].SetData (card);
			}
			else {
				m_emptySlot[cardCnt].SetActive(true);
				m_cardCollectionThumb[cardCnt].SetEmpty ();
			}
			cardCnt ++;
		}
		while (cardCnt < NUM_OF_CARD_IN_ROW) {
			m_emptySlot[cardCnt].SetActive (false);
			m_cardCollectionThumb[cardCnt].SetEmpty ();
			m_cardCollectionThumb[cardCnt].gameObject.name = cardCnt.ToString() + ".no slot";
			cardCnt ++;
		}
	}
}
