/*
 * Shows a scrollable picker of cards or recipes for composition screens and hands thumbnail clicks
 * to a delegate supplied by the caller. SetCardList chooses one of two ScrollPanelControl panels
 * by mode and records the base card serial and the already chosen cards. RefreshCardList then
 * gathers candidates through GetCardList, sorts them with CardUtil and splits them into rows with
 * MakeCardRowList. SetRecipeList does the same for recipes in a third panel. Each panel is built
 * with ShowPanel on its first use and only refreshed after that, which per-panel flags track.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Info;
using Data;
using Enum;
using Util;

public class CompositionCardList : BaseBehaviour
{
	[SerializeField] private UILabel m_titleLabel;
	
	[SerializeField] private GameObject m_baseCardListObj;
	[SerializeField] private GameObject m_cardSortObj;
	[SerializeField] private GameObject m_cardSortBtn;
	[SerializeField] private UILabel m_cardSortLabel;
	[SerializeField] private GameObject m_cardSortStarObj;

	[SerializeField] private ScrollPanelControl m_baseCardListPanel;

	[SerializeField] private GameObject m_mCardListObj;
	[SerializeField] private ScrollPanelControl m_mCardListPanel;
	
	[SerializeField] private GameObject m_recipeListObj;
	[SerializeField] private ScrollPanelControl m_recipeListPanel;
	
	[SerializeField] private UILabel m_warningLabel;
	[SerializeField] private TweenAlpha m_warningBg;

	/// <summary>
	/// Last mode set, exposed through the mode property; m_bCardSN is 0 when no base card is given.
	/// </summary>
	private CSP_MODE m_mode;
	private int m_bCardSN;
	/// <summary>
	/// Replaced on every SetCardList or SetRecipeList call, so only the latest caller receives
	/// thumbnail clicks.
	/// </summary>
	private UIEventListener.VoidDelegate OnClickThumbnail;
	
	List<ListPanelItemDetail> m_cardRowList = new List<ListPanelItemDetail>();
	List<ListPanelItemDetail> m_selectedCardRowList = new List<ListPanelItemDetail>();
	
	/// <summary>
	/// Holds the caller's list reference as passed in, not a copy of its contents.
	/// </summary>
	List<Card> m_mCardList = new List<Card>();
	private InfoCardRecipe m_icr;
	
	/// <summary>
	/// One flag per panel, so ShowPanel runs once per panel and later updates go through
	/// RefreshCurrentPage.
	/// </summary>
	bool m_initedBList = false;
	bool m_initedMList = false;
	bool m_initedRecipe = false;
	
	private bool m_isBaseCard;
	
	#region 프로퍼티
	public CSP_MODE mode
	{
		get
		{
			return m_mode;
		}
	}
	
	public int bCardSN
	{
		get
		{
			return m_bCardSN;
		}
	}
	
	public List<Card> mCardList
	{
		get
		{
			return m_mCardList;
		}
	}
	#endregion
	
	/// <summary>
	/// The warning label and its background start hidden with empty text, and their tweens report
	/// to this object.
	/// </summary>
	private void Awake()
	{
		AddOnClick(m_cardSortBtn, OnClickCardSort);
		
		m_warningLabel.text = string.Empty;
		m_warningLabel.gameObject.SetActive(false);
		m_warningBg.gameObject.SetActive(false);
		
		m_warningLabel.GetComponent<TweenAlpha>().eventReceiver = this.gameObject;
		m_warningBg.eventReceiver = this.gameObject;
		
		m_baseCardListPanel.SetParent(this.gameObject);
		m_mCardListPanel.SetParent(this.gameObject);
		m_recipeListPanel.SetParent(this.gameObject);
	}
	
	public void SetCardList(string title, CSP_MODE mode, bool refreshList, int baseCardSN, List<Card> mCardList, UIEventListener.VoidDelegate OnClick)
	{
		m_mode = mode;

		// Only the four BASECARD modes use the base panel; every other card mode uses the M panel.
		m_isBaseCard = m_mode == CSP_MODE.CSP_BASECARD_GROWTH || m_mode == CSP_MODE.CSP_BASECARD_STRENG || 
					   m_mode == CSP_MODE.CSP_BASECARD_EVOL || m_mode == CSP_MODE.CSP_BASECARD_AWAKE;

		m_baseCardListObj.SetActive(m_isBaseCard);
		m_mCardListObj.SetActive(!m_isBaseCard);
		m_recipeListObj.SetActive(false);
		
		m_bCardSN = baseCardSN;
		
		m_mCardList = mCardList;
		
		m_titleLabel.text = title;
		OnClickThumbnail = OnClick;
		
		RefreshCardList(refreshList);
		
		// The sort button is hidden for monster selection and quest material modes.
		m_cardSortObj.SetActive(m_mode != CSP_MODE.COMPOSITION_SELECT_MONSTER && m_mode != CSP_MODE.COMPOSITION_QUEST_MATERIAL);
	}
	
	public void SetRecipeList(UIEventListener.VoidDelegate OnClick, InfoCardRecipe icr, bool refreshList)
	{
		m_baseCardListObj.SetActive(false);
		m_mCardListObj.SetActive(false);
		m_recipeListObj.SetActive(true);
		
		m_mode = CSP_MODE.CSP_SELECT_RECIPE;
		m_icr = icr;

		m_titleLabel.text = GetScript("COMPOSITION_SELECT_RECIPE");
		
		OnClickThumbnail = OnClick;
		
		RefreshRecipeList(refreshList);
		
		m_cardSortObj.SetActive(false);
	}
	
	#region 레시피 리스트
	/// <summary>
	/// The selected list holds m_icr when it is set, and each entry of infoCardRecipeMap becomes
	/// one row. After the first build, needRefresh true scrolls to the top and false keeps the
	/// current position.
	/// </summary>
	private void RefreshRecipeList(bool needRefresh)
	{
		List<ListPanelItemDetail> selectedRecipeList = new List<ListPanelItemDetail>();
		if (m_icr != null)
		{
			CardRecipeItemDetail itemDetail = new CardRecipeItemDetail(m_icr);
			selectedRecipeList.Add(itemDetail);
		}
		
		List<InfoCardRecipe> icrList = new List<InfoCardRecipe>();
		List<ListPanelItemDetail> recipeRowList = new List<ListPanelItemDetail>();
		foreach (InfoCardRecipe infoCardRecipe in infoManager.infoCardRecipeMap.Values)
		{
			icrList.Add(infoCardRecipe);
		}
		
		foreach (InfoCardRecipe infoCardRecipe in icrList)
		{
			CardRecipeItemDetail itemDetail = new CardRecipeItemDetail(infoCardRecipe);
			recipeRowList.Add(itemDetail);
		}
		
		if (m_initedRecipe)
		{
			m_recipeListPanel.SetSelectedItem(selectedRecipeList);
			
			if (needRefresh)
			{
				m_recipeListPanel.RefreshCurrentPage(recipeRowList, ScrollPanelControl.ScrollBarPosition.Top);
			}
			else
			{
				m_recipeListPanel.RefreshCurrentPage(recipeRowList, ScrollPanelControl.ScrollBarPosition.Stay);
			}
		}
		else
		{
			m_recipeListPanel.ShowPanel(PrefabManager.Prefab.Card_CardRecipeItem, recipeRowList, 4, selectedRecipeList, 0, 0, ScrollPanelControl.ScrollBarPosition.Top);
			
			m_initedRecipe = true;
		}
	}
	#endregion
	
	/// <summary>
	/// Also updates the sort button's look: the rarity-high sort shows the star icon, and any other
	/// sort shows its name as text.
	/// </summary>
	List<Card> GetCardList()
	{
		int sort = CardUtil.GetSort();
		var cardSort = (CardUtil.CARD_SORT) sort;
		
		if (cardSort == CardUtil.CARD_SORT.CS_RARITYHIGH) 
		{
			m_cardSortLabel.gameObject.SetActive(false);
			m_cardSortStarObj.SetActive(true);
		} 
		else 
		{
			m_cardSortLabel.gameObject.SetActive(true);
			m_cardSortStarObj.SetActive(false);
			m_cardSortLabel.text = CardSortingSelectPopup.GetSortString(cardSort);
		}

		List<Card> cardList = new List<Card>();
		// Monster mode lists new cards created from every MONSTER entry in the info data, rather
		// than owned cards.
		if (m_mode == CSP_MODE.COMPOSITION_SELECT_MONSTER)
		{
			foreach (InfoCard ic in infoManager.infoCardMap.Values)
			{
				if (ic.cardtype == CardType.MONSTER)
				{
					cardList.Add(CardUtil.CreateCardByInfoSN(ic.icsn));
				}
			}
		}
		else
		{
			foreach (Card card in dataManager.myCardMap.Values)
			{
				if (m_mode == CSP_MODE.COMPOSITION_QUEST_MATERIAL)
				{
					// Quest material mode keeps only owned Material or QUEST cards that are not
					// locked.
					if ((infoManager.infoCardMap[card.icsn].cardtype != CardType.Material && infoManager.infoCardMap[card.icsn].cardtype != CardType.QUEST) || card.is_lock == "Y")
					{
						continue;
					}
				}
				cardList.Add(card);
			}
		}
		
		cardList = CardUtil.sortCard(cardList, (CardUtil.CARD_SORT) sort, m_mode, dataManager.myCardMap[bCardSN]);	
		return cardList;
	}
	
	/// <summary>
	/// Splits cards into rows of NUM_OF_CARD_IN_ROW and pads with empty Card objects up to
	/// maxCardNum. With a row size of 4, ten cards and a maxCardNum of 10 give rows of 4, 4 and 2,
	/// while a maxCardNum of 12 adds two blanks and gives 4, 4 and 4.
	/// </summary>
	List<ListPanelItemDetail> MakeCardRowList(List<Card> cardList, int maxCardNum)
	{
		List<ListPanelItemDetail> cardRowList = new List<ListPanelItemDetail>();
		
		int index = 0;
		List<Card> rowList = new List<Card>();
		foreach (Card card in cardList)
		{
			rowList.Add(card);
			
			if ((index + 1) % CardRowForComposition.NUM_OF_CARD_IN_ROW == 0)
			{
				cardRowList.Add(new CardRowItemDetail(rowList));
				rowList = new List<Card>();
			}
			
			index++;
		}
		
		for (; index < maxCardNum; index++)
		{
			rowList.Add(new Card());
			if ((index + 1) % CardRowForComposition.NUM_OF_CARD_IN_ROW == 0)
			{
				cardRowList.Add(new CardRowItemDetail(rowList));
				rowList = new List<Card>();
			}
		}
		
		// Appends a final partial row when the count is not a multiple of the row size.
		if (rowList.Count > 0)
		{
			cardRowList.Add(new CardRowItemDetail(rowList));
		}
		
		return cardRowList;
	}
	
	void OnClickCardSort(GameObject go)
	{
		GameObject obj = popupManager.Show(PopupManager.Popup.Card_CardSortingSelect);
		
		// After the sort changes, the list is rebuilt and scrolled to the top.
		obj.GetComponent<CardSortingSelectPopup>().SetCallBack(
			delegate()
			{
				RefreshCardList(true);
			}
		);
	}
	
	/// <summary>
	/// Selected rows hold the base card first, when its serial is positive, followed by the chosen
	/// cards, and the panel highlights them. Candidate rows are rebuilt from scratch on each call.
	/// </summary>
	public void RefreshCardList(bool needRefresh)
	{
		List<Card> selectedCardList = new List<Card>();
		if (m_bCardSN > 0)
		{
			selectedCardList.Add(dataManager.myCardMap[m_bCardSN]);
		}
		foreach (Card mCard in m_mCardList)
		{
			selectedCardList.Add(mCard);
		}
		
		if (selectedCardList.Count > 0)
		{
			m_selectedCardRowList = MakeCardRowList(selectedCardList, selectedCardList.Count);
		}
		else
		{
			m_selectedCardRowList = new List<ListPanelItemDetail>();
		}
		
		m_cardRowList = new List<ListPanelItemDetail>();
		List<Card> cachedCardList = GetCardList();
		m_cardRowList = MakeCardRowList(cachedCardList, cachedCardList.Count);

		if (m_isBaseCard)
		{
			if (!m_initedBList)
			{
				m_baseCardListPanel.ShowPanel(PrefabManager.Prefab.Card_CardRowForComposition, m_cardRowList, 4, m_selectedCardRowList, 0, 0, ScrollPanelControl.ScrollBarPosition.Top);
				
				m_initedBList = true;
			}
			else
			{
				m_baseCardListPanel.SetSelectedItem(m_selectedCardRowList);
				
				if (needRefresh)
				{
					m_baseCardListPanel.RefreshCurrentPage(m_cardRowList, ScrollPanelControl.ScrollBarPosition.Top);
				}
				else
				{
					m_baseCardListPanel.RefreshCurrentPage(m_cardRowList, ScrollPanelControl.ScrollBarPosition.Stay);
				}
			}
		}
		else
		{
			if (!m_initedMList)
			{
				m_mCardListPanel.ShowPanel(PrefabManager.Prefab.Card_CardRowForComposition, m_cardRowList, 4, m_selectedCardRowList, 0, 0, ScrollPanelControl.ScrollBarPosition.Top);
				
				m_initedMList = true;
			}
			else
			{
				m_mCardListPanel.SetSelectedItem(m_selectedCardRowList);
				
				if (needRefresh)
				{
					m_mCardListPanel.RefreshCurrentPage(m_cardRowList, ScrollPanelControl.ScrollBarPosition.Top);
				}
				else
				{
					m_mCardListPanel.RefreshCurrentPage(m_cardRowList, ScrollPanelControl.ScrollBarPosition.Stay);
				}
			}
		}
	}
	
	/// <summary>
	/// Thumbnail clicks are ignored while no delegate has been set.
	/// </summary>
	public void OnClickCard(GameObject go)
	{
		if(OnClickThumbnail != null)
		{
			OnClickThumbnail(go);
		}
	}
	
	/// <summary>
	/// The text key is "CARDLIST_" plus the enum name. Resetting each tween before Play restarts
	/// the fade on every call, even if a previous warning is still showing.
	/// </summary>
	public void ShowDisable(DISABLE_REASON disableReason)
	{
		if (disableReason == DISABLE_REASON.DISABLE_NONE)
		{
			return;
		}
		
		m_warningLabel.text = GetScript("CARDLIST_" + disableReason.ToString());
		
		m_warningLabel.gameObject.SetActive(true);
		m_warningBg.gameObject.SetActive(true);
		m_warningLabel.GetComponent<TweenAlpha>().Reset();
		m_warningLabel.GetComponent<TweenAlpha>().Play();
		m_warningBg.Reset();
		m_warningBg.Play();
	}
}
