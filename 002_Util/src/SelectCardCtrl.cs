/*
 * Shared base for the card-picking screens. It builds the owned card list, or in GETMAT mode one
 * card per info entry, and sorts it by the stored sort setting. It then drops cards that fail the
 * enabled filter flags and packs the rest into fixed-width thumbnail rows for the scroll panel,
 * alongside a second row list of the selected cards. Subclasses set the mode, base card,
 * preselected cards and click handler, then call InitCardList; later changes go through
 * RefreshCardList or SetSelectedItem. The sort button opens a sorting popup whose callback
 * refreshes the list, and ShowDisable flashes a fading warning.
 */
using System.Collections.Generic;
using UnityEngine;
using Enum;

public class SelectCardCtrl : BaseBehaviour {
	[SerializeField]protected GameObject m_okBtn;				//선택 버튼
	[SerializeField]protected GameObject m_sortBtn;				//정렬버튼
	[SerializeField]protected UILabel m_sortLabel;				//정렬라벨
	[SerializeField]protected GameObject m_sortStarObj;			//정렬중 star오브젝트
	[SerializeField]protected GameObject m_noCardMsgObj;		//보유카드가 없습니다 Obj
	[SerializeField]protected UILabel m_noCardMsgLabel;			//보유카드가 없습니다 Lbl
	[SerializeField]protected UILabel m_subNoCardMsgLael;		//보유카드가 없습니다 서브메시지
	[SerializeField]protected UILabel m_warningLabel;			//경고메시지 라벨
	[SerializeField]protected TweenAlpha m_warningBg;			//경고메시지 배경
	[SerializeField]protected ScrollPanelControl m_cardListPanel;

	protected CardListPopup.OnSelectCardList m_callBack;
	protected List<ListPanelItemDetail> m_cardRowList;
	/// <summary>
	/// Starts empty rather than null, so a subclass's InitUI can append preselected cards at once.
	/// </summary>
	protected List<Data.Card> m_selectedCardList = new List<Data.Card>();
	protected List<ListPanelItemDetail> m_selectedCardRowList;
	protected int m_currSelectedCardSN;
	protected GameObject m_currSelectedObject;
	/// <summary>
	/// Filter flags read by FilterCardList. Setting any of them, or m_cardSlotFilter, which
	/// FilterCardList does not test, also turns off blank padding in GetCardRowList.
	/// </summary>
	protected bool m_bLevel1;
	protected bool m_bLowRare;
	protected bool m_bNoneSkill;
	protected bool m_bGrowthMat;
	protected bool m_bTradable;
	protected bool m_bSameAttr;
	protected bool m_cardSlotFilter;
	protected AttrType m_attribution;
	protected Battle.SkillType m_skillType;

	protected UnityEngine.GameObject m_parent;
	protected CardUI m_userCardUI;
	protected CSP_MODE m_mode;
	protected UIEventListener.VoidDelegate m_onClickCard;

	/// <summary>
	/// Owned-card SN of the card being worked on. FilterCardList looks it up in myCardMap on every
	/// refresh, so it must be set before InitCardList.
	/// </summary>
	protected int m_baseCardSN;
	protected List<int> m_mCardList;

	public int currSelectedCardSN { get { return m_currSelectedCardSN; } }
	public GameObject currSelectedObject { get { return m_currSelectedObject; } set { m_currSelectedObject = value; } }
	public AttrType slotAttr { get { return m_attribution; } }
	public Battle.SkillType slotSkillType { get { return m_skillType; } }
	public CSP_MODE mode { get { return m_mode; } }
	/// <summary>
	/// Each subclass sets this to its own item-click handler in InitUI.
	/// </summary>
	public UIEventListener.VoidDelegate onClickCard { get { return m_onClickCard; } }
	public int baseCardSN { get { return m_baseCardSN; } }

	// First Init Objects
	protected void Awake()
	{
		// The OK button starts disabled and the warning starts hidden. Subclasses that declare
		// their own Awake reach this setup through base.Awake.
		m_okBtn.GetComponent<UIImageButton>().isEnabled = false;
		m_warningLabel.text = string.Empty;
		m_warningLabel.gameObject.SetActive(false);
		m_warningBg.gameObject.SetActive(false);

		// Both tweens use this object as their event receiver, where OnEndWarning can hide the
		// warning again.
		m_warningLabel.GetComponent<TweenAlpha>().eventReceiver = this.gameObject;
		m_warningBg.eventReceiver = this.gameObject;

		AddOnClick(m_sortBtn, OnClickSort);
	}

	void OnClickSort(GameObject go)
	{
		// The popup's callback is OnSortCardList, which rebuilds the list from the top using
		// whatever sort the popup stored.
		GameObject sortPopup = popupManager.Show(PopupManager.Popup.Card_CardSortingSelect);
		sortPopup.GetComponent<CardSortingSelectPopup>().SetCallBack(OnSortCardList);
	}

	/// <summary>
	/// Makes ShowPanel run once per instance; later refreshes reuse the panel through
	/// RefreshCurrentPage.
	/// </summary>
	private bool m_initList = false;
	// 카드를 출력하는 Row리스트 반환
	void GetCardRowList()
	{
		m_cardRowList = new List<ListPanelItemDetail>();

		List<Data.Card> cardList = GetCardList();
		cardList = FilterCardList( cardList );

		// With any filter on, rows hold only the filtered cards. With none on, blank cells pad the
		// list up to the user's card_maxcnt: for example, 7 cards and a card_maxcnt of 12 give 12
		// cells, 5 of them blank.
		bool filterOn = m_bLevel1 || m_bLowRare || m_bNoneSkill || m_bGrowthMat || m_bTradable || m_bSameAttr || m_cardSlotFilter;
		if(filterOn)
			m_cardRowList = MakeCardRowList (cardList, cardList.Count);
		else
			m_cardRowList = MakeCardRowList (cardList, dataManager.myUser.card_maxcnt);
	}

	// 선택한 카드를 출력하는 Row리스트 반환
	void GetSelectedCardRowList()
	{
		// The null guard still yields an empty row list, so the panel never receives null.
		if(m_selectedCardList != null)
			m_selectedCardRowList = MakeCardRowList(m_selectedCardList, m_selectedCardList.Count);
		else
			m_selectedCardRowList = new List<ListPanelItemDetail>();
	}

	// 보유카드를 Row단위로 넣기
	protected List <ListPanelItemDetail> MakeCardRowList(List<Data.Card> cardList, int maxCardNum)
	{
		List <ListPanelItemDetail> tempCardRowList = new List<ListPanelItemDetail>();

		int count = 0;
		List <Data.Card> rowCardList = new List<Data.Card>();

		// 카드셀이 비어있는 칼럼도 불러와야한다. 비어있다는 것은 Info카드 SN이 0인 카드를 넣어주는 것.
		foreach (var card in cardList)
		{
			rowCardList.Add(card);

			// A row closes when the 1-based cell number count+1 is a multiple of the row width.
			if ((count+1)%CardThumbnailRow.NUM_OF_CARD_IN_ROW == 0)
			{
				tempCardRowList.Add(new CardRowItemDetail(rowCardList));
				rowCardList = new List<Data.Card>();
			}

			count++;
		}

		// count is not reset, so blanks keep filling the last partial row of real cards.
		for (; count < maxCardNum; count++)
		{
			rowCardList.Add(new Data.Card()); // 비어있는 카드

			if ((count+1)%CardThumbnailRow.NUM_OF_CARD_IN_ROW == 0)
			{
				tempCardRowList.Add(new CardRowItemDetail(rowCardList));
				rowCardList = new List<Data.Card>();
			}
		}

		if (rowCardList.Count > 0)
		{
			tempCardRowList.Add(new CardRowItemDetail(rowCardList));
		}

		return tempCardRowList;
	}

	List<Data.Card> GetCardList()
	{
		// GETMAT mode returns every info card and skips the tutorial sort override and the
		// star/label switch below.
		if (m_mode == CSP_MODE.GETMAT)
		{
			return GetAllCardList();
		}

		// During these two tutorial steps the stored sort is forced to get time before it is read
		// back.
		if (tutorialManager.currState == TutorialManager.State.Step0_1 ||
			tutorialManager.currState == TutorialManager.State.Step0_2)
			Util.CardUtil.SetSort(Util.CardUtil.CARD_SORT.CS_GETTIME);

		int	nSortType = Util.CardUtil.GetSort();
		// The rarity-high sort is shown by the star object instead of label text.
		if (nSortType == ((int)Util.CardUtil.CARD_SORT.CS_RARITYHIGH))
		{
			m_sortLabel.gameObject.SetActive(false);
			m_sortStarObj.SetActive(true);
		}
		else
		{
			m_sortLabel.gameObject.SetActive(true);
			m_sortStarObj.SetActive(false);

			m_sortLabel.text = CardSortingSelectPopup.GetSortString( (Util.CardUtil.CARD_SORT)nSortType);
		}
		Data.Card baseCard = dataManager.myCardMap[m_baseCardSN];
		List<Data.Card> newList = new List<Data.Card>();
		// Copies the map's cards into a new list, so sortCard works on a list separate from
		// myCardMap.
		foreach (var card in dataManager.myCardMap.Values)
		{
			newList.Add(card);
		}

		return Util.CardUtil.sortCard(newList, (Util.CardUtil.CARD_SORT)nSortType, CSP_MODE.CSP_NONE, null);

	}

	List<Data.Card> FilterCardList( List<Data.Card> list )
	{
		List<Data.Card> resultList = new List<Data.Card>();

		Data.Card baseCard = dataManager.myCardMap[m_baseCardSN];
		// The base info card is only needed for the same-attribute test. If the base lookup yields
		// no card, this stays null and that test lets every card through.
		Info.InfoCard baseInfoCard = baseCard ? infoManager.infoCardMap[baseCard.icsn] : null;

		//필터 돌며 출력대상 제외 해주고
		foreach( Data.Card card in list )
		{
			// Cards with no info entry are dropped whatever the filters. Each enabled flag then
			// removes failing cards: level above 10, rarity above 2, a type other than Material or
			// Growth, trade-disabled cards or those with a positive GetEquipmentCardChar, or an
			// attribute different from the base card's.
			Info.InfoCard	infoCard = infoManager.infoCardMap[ card.icsn ];
			if (infoCard == null)
				continue;
			if ( m_bLevel1 )
			{
				if ( card.level > 10 )
					continue;
			}
			if ( m_bLowRare )
			{
				if ( infoCard.rarity > 2 )
					continue;
			}
			if ( m_bNoneSkill )
			{
				if ( infoCard.cardtype != CardType.Material )
					continue;
			}
			if ( m_bGrowthMat )
			{
				if ( infoCard.cardtype != CardType.Growth )
					continue;
			}
			if ( m_bTradable )
			{
				if (infoCard.tradetype == Util.CardUtil.TRADETYPE_DISABLE_GET)
					continue;
				if (Util.CardUtil.GetEquipmentCardChar(card.ucsn) > 0)
					continue;
			}
			if (m_bSameAttr)
			{
				if (baseInfoCard && (baseInfoCard.attrtype != infoCard.attrtype))
					continue;
			}

			resultList.Add( card );
		}

		return resultList;//필터링된 리스트 반환
	}

	protected void InitCardList()
	{
		m_cardListPanel.SetParent(this.gameObject);
		RefreshCardList( true );
	}

	protected void SetSelectedItem()
	{
		GetSelectedCardRowList();
		m_cardListPanel.SetSelectedItem(m_selectedCardRowList);
	}

	protected void RefreshCardList( bool goTop )
	{
		// Both row lists are rebuilt first. The first call builds the panel with both lists; later
		// calls pass only the card rows, and a goTop of false keeps the scroll position.
		GetCardRowList();
		GetSelectedCardRowList();

		if(m_initList == false)
		{
			m_cardListPanel.ShowPanel(PrefabManager.Prefab.Card_CardThumbnailRow, m_cardRowList, 4, m_selectedCardRowList);
			m_initList = true;
		}
		else
		{
			if (goTop)
				m_cardListPanel.RefreshCurrentPage(m_cardRowList);
			else
				m_cardListPanel.RefreshCurrentPage(m_cardRowList, ScrollPanelControl.ScrollBarPosition.Stay);
		}

		// Blank padding counts as rows, so with no filter on the message shows only when there are
		// no cards and card_maxcnt is 0.
		if (m_cardRowList.Count > 0)
			m_noCardMsgObj.SetActive(false);
		else
			m_noCardMsgObj.SetActive(true);
	}

	protected void RefreshCurrentPage()
	{
		m_cardListPanel.RefreshCurrentPage();
	}

	// 선택한 카드 출력위치 설정
	protected void InitCardUI( Vector3 position, float scaleFactor )
	{
		// The prefab is loaded once, and the position and scale passed to later calls are ignored.
		if(m_userCardUI == null)
		{
			GameObject cardUIGo = PrefabManager.LoadPrefab(gameObject, PrefabManager.Prefab.Card_CardDragUI);
			cardUIGo.transform.localPosition = position;

			m_userCardUI = cardUIGo.GetComponent<CardUI>();

			m_userCardUI.InitCardUI(scaleFactor, "CardListCardUI");
		}
	}

	// 선택한 카드에 대한 정보 출력(CardUI컴포넌트에서)
	protected bool ShowSelectCardInfo(int sn)
	{
		// SN 0 or an SN not in myCardMap hides the card UI and returns false.
		if (sn == 0 || !dataManager.myCardMap.ContainsKey(sn))
		{
			m_userCardUI.HideCardUI();
			return false;
		}

		Data.Card card = dataManager.myCardMap[sn];
		Info.InfoCard infoCard = infoManager.infoCardMap[card.icsn];

		m_userCardUI.SetCardUI( card, true );
		return true;
	}

	protected void DeselectObject()
	{
		// Needs a non-null m_currSelectedObject that has a CardThumbnailUI.
		m_currSelectedObject.GetComponent<CardThumbnailUI>().SetSelect(false);
		m_currSelectedObject = null;
	}

	protected void SelectObject( GameObject go )
	{
		// Does not clear any earlier highlight, so callers deselect the old object first.
		m_currSelectedObject = go;
		m_currSelectedObject.GetComponent<CardThumbnailUI>().SetSelect(true);
	}

	void OnSortCardList()
	{
		RefreshCardList( true );
	}

	List<Data.Card> GetAllCardList()
	{
		List<Data.Card> allCards = new List<Data.Card>();

		foreach (var info in infoManager.infoCardMap.Values)
		{
			// Each info entry becomes a synthetic card whose ucsn is its info SN plus 1000000, so
			// info SN 5 gives 1000005. It is added to myCardMap only if that key is absent, which
			// lets later ucsn lookups find it and keeps the first entry on repeated calls.
			Data.Card data = Util.CardUtil.CreateCardByInfoSN(info.icsn);
			data.ucsn = info.icsn + 1000000;
			data.usn = dataManager.GetUSN();

			if (dataManager.myCardMap.ContainsKey(data.ucsn) == false)
				dataManager.myCardMap.Add(data.ucsn, data);

			allCards.Add(data);
		}

		// Only the label text is updated here, without the star/label switch that GetCardList
		// does.
		int	nSortType = Util.CardUtil.GetSort();
		m_sortLabel.text = CardSortingSelectPopup.GetSortString((Util.CardUtil.CARD_SORT)nSortType);
		allCards = Util.CardUtil.sortCard(allCards, (Util.CardUtil.CARD_SORT)nSortType, CSP_MODE.CSP_NONE, null);

		return allCards;
	}

	public void ShowDisable(DISABLE_REASON disableReason)
	{
		// DISABLE_NONE is a no-op, so no warning flashes.
		if (disableReason == DISABLE_REASON.DISABLE_NONE)
			return;

		// The script key is CARDLIST_ followed by the enum member's name.
		m_warningLabel.text = GetScript("CARDLIST_" + disableReason.ToString());
		m_warningLabel.gameObject.SetActive(true);
		m_warningBg.gameObject.SetActive(true);

		// Reset before Play restarts both fades, so a warning raised during a running fade replays
		// from the start.
		m_warningLabel.GetComponent<TweenAlpha>().Reset();
		m_warningLabel.GetComponent<TweenAlpha>().Play(true);
		m_warningBg.Reset();
		m_warningBg.Play(true);
	}

	void OnEndWarning()
	{
		// Hides the warning label and background that ShowDisable turned on.
		m_warningLabel.gameObject.SetActive(false);
		m_warningBg.gameObject.SetActive(false);
	}
}
