/*
 * Popup with two tabs, a card list grouped by attribute and a list of card collections. Each tab
 * builds its scroll panel the first time it is shown. m_initCardList and m_initCollection guard
 * this, so later tab switches only toggle visibility. For the card list, GetAllCardList gathers
 * collection cards at max level and sorts them. MakeCardRowList then splits them into rows with
 * spacer rows and per-attribute counts, and SetAttrBg lays out the attribute headers from those
 * counts. Collection items call SetCollectionBadge after a reward, and OnDestroy asks the main UI
 * to recheck collections.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardCollectionPopup : PopupObject {

	[SerializeField] private GameObject m_closeBtn;

	[SerializeField] private GameObject m_cardListBtn;
	[SerializeField] private GameObject m_collectionBtn;
	[SerializeField] private GameObject m_collectionBadge;

	[SerializeField] private GameObject m_cardListObj;
	[SerializeField] private ScrollPanelControl m_cardListPanel;
	[SerializeField] private GameObject[] m_attrObj = new GameObject[4];
	[SerializeField] private GameObject[] m_attrBg = new GameObject[4];
	[SerializeField] private UILabel[]    m_attrCntLabel = new UILabel[4];

	[SerializeField] private GameObject m_collectionObj;
	[SerializeField] private ScrollPanelControl m_collectionPanel;

	private List<ListPanelItemDetail> m_cardRowList;
	private List<ListPanelItemDetail> m_selectedCardRowList;
	private List<int> m_attrCnt;

	/// <summary>
	/// Each flag is set after its tab's first build. SetAttrBg moves headers relative to their
	/// current position, so building the card list twice would shift them again.
	/// </summary>
	private bool m_initCardList = false;
	private bool m_initCollection = false;

	protected UIEventListener.VoidDelegate m_onClickCard;

	public UIEventListener.VoidDelegate onClickCard {
		get { return m_onClickCard; }
	}
	
	void Awake () {
		AddOnClick (m_closeBtn, OnClickClose);

		AddOnClick (m_cardListBtn, OnClickCardList);
		AddOnClick (m_collectionBtn, OnClickCollection);

		// The badge is set once at Awake and then again only when SetCollectionBadge is called
		// from outside.
		SetCollectionBadge ();

		ShowPopup ();
	}

	#region Popup
	/// <summary>
	/// Collects the icsn of every card whose is_collection is not "N" and passes ShowPopup as the
	/// callback for PreloadCardThumbnails.
	/// </summary>
	void PreloadThumbnail() {
		List<int> cardIcsnList = new List<int> ();

		foreach (Info.InfoCard card in infoManager.infoCardMap.Values) {
			if (card.is_collection == "N")
				continue;

			cardIcsnList.Add(card.icsn);
		}

		resourceManager.PreloadCardThumbnails (cardIcsnList, ShowPopup);
	}
	#endregion

	#region NewCardCollection
	public void SetCollectionBadge() {
		m_collectionBadge.SetActive (Util.CardUtil.HasNewCardCollection ());
	}

	void OnDestroy() {
		// Skips the refresh when uiManager is null or no MainUI is found under its panel.
		if (uiManager != null && uiManager.uiPanel.GetComponentInChildren<MainUI> () != null) {
			uiManager.uiPanel.GetComponentInChildren<MainUI> ().CheckCardCollection ();
		}
	}
	#endregion

	#region OnClick
	void OnClickClose (GameObject go) {
		popupManager.DestroyPopup (gameObject);
	}

	void OnClickCardList(GameObject go) {
		ShowCardList (); 
	}

	void OnClickCollection(GameObject go) {
		ShowCollection ();
	}
	#endregion

	#region CardList
	public void ShowCardList() {
		m_cardListObj.SetActive(true);
		m_collectionObj.SetActive(false);

		// The objects above are toggled on every call, but the panel is built only on the first
		// call.
		if (m_initCardList)
			return;

		m_cardListPanel.SetParent (gameObject);

		GetCardRowList ();

		m_cardListPanel.ShowPanel (PrefabManager.Prefab.Card_CardRowForCardCollection, m_cardRowList, 4, new List<ListPanelItemDetail> (), 88, 0, ScrollPanelControl.ScrollBarPosition.Top);

		// Must run after GetCardRowList, because it reads the m_attrCnt list that MakeCardRowList
		// fills.
		SetAttrBg ();

		m_initCardList = true;
	}

	void GetCardRowList() {
		m_cardRowList = new List<ListPanelItemDetail> ();

		List<Data.Card> cardList = GetAllCardList ();

		m_cardRowList = MakeCardRowList (cardList, cardList.Count);
	}
	
	/// <summary>
	/// Cards flagged "N" for is_collection are left out. The rest are created at max level and
	/// sorted by SortCardCollection, and MakeCardRowList relies on that order to group cards by
	/// attribute.
	/// </summary>
	List<Data.Card> GetAllCardList() {
		List<Data.Card> cardList = new List<Data.Card> ();

		foreach (Info.InfoCard card in infoManager.infoCardMap.Values) {
			if (card.is_collection == "N")
				continue;

			Data.Card insertCard = Util.CardUtil.CreateCardByInfoSNMaxLv(card.icsn);
			cardList.Add (insertCard);
		}
		
		cardList = Util.CardUtil.SortCardCollection (cardList);
		
		return cardList;
	}

	/// <summary>
	/// Expects cards sorted by attribute in AttrType order, starting at EARTH. Each attribute change
	/// closes the partial row and then inserts one empty row as a header spacer. This assumes
	/// consecutive attribute values with none skipped, since type only advances by one. m_attrCnt
	/// receives one count per attribute, with the last one added after the loop.
	/// </summary>
	List<ListPanelItemDetail> MakeCardRowList (List<Data.Card> cardList, int maxCardNum) {
		m_attrCnt = new List<int> ();

		List<ListPanelItemDetail> cardRowList = new List<ListPanelItemDetail>();
		
		int cardCnt = 0;
		AttrType type = AttrType.Earth;

		List<Data.Card> rowList = new List<Data.Card> ();

		foreach (Data.Card card in cardList) {
			// The attribute comes from infoManager.infoCardMap by icsn, not from the card object.
			if (infoManager.infoCardMap[card.icsn].attrtype != type) {
				type = type + 1;

				if(rowList.Count > 0) {
					cardRowList.Add (new CardRowItemDetail (rowList));
					rowList = new List<Data.Card> ();
				}
				// This empty row is the spacer that separates attribute groups.
				cardRowList.Add (new CardRowItemDetail (rowList));
				rowList = new List<Data.Card> ();

				m_attrCnt.Add (cardCnt);
				cardCnt = 0;
			}

			rowList.Add(card);

			// cardCnt restarts at 0 for each attribute, so every attribute starts on a fresh row.
			// Example: with 6 per row, an attribute with 8 cards closes a row at its sixth card.
			// The remaining two are closed at the next attribute change, followed by a spacer.
			if ((cardCnt + 1) % CardRowForCardCollection.NUM_OF_CARD_IN_ROW == 0) {
				cardRowList.Add (new CardRowItemDetail (rowList));
				rowList = new List<Data.Card> ();
			}

			cardCnt++;
		}
		
		if (rowList.Count > 0) {
			cardRowList.Add (new CardRowItemDetail (rowList));
		}
		m_attrCnt.Add (cardCnt);

		return cardRowList;
	}
	
	/// <summary>
	/// Example: counts of 8 and then 3. Index 0 gets heightCnt ceil(8/6)=2, no offset, a background
	/// height of 60+2*130=320, and cnt becomes 3. Index 1 moves down 130*3=390, gets heightCnt 1
	/// and height 190, and cnt becomes 5. m_attrCnt needs at least as many entries as m_attrObj, or
	/// the index throws.
	/// </summary>
	void SetAttrBg() {
		float height = 60f;
		float margin = 130f;
		int cnt = 0;
		for(int index = 0 ; index < m_attrObj.Length ; index ++) {
		
			int heightCnt = Mathf.CeilToInt ((float)m_attrCnt [index] / (float)CardRowForCardCollection.NUM_OF_CARD_IN_ROW);
			
			m_attrObj[index].transform.localPosition -= new Vector3(0, margin * cnt, 0);
			m_attrBg[index].transform.localScale = new Vector3(m_attrBg[index].transform.localScale.x, height + (margin * heightCnt), m_attrBg[index].transform.localScale.z);

			// The owned count is looked up by (AttrType)(index + 1) and shown against the total
			// from m_attrCnt.
			m_attrCntLabel[index].text = Util.CardUtil.GetCardCollectionAttrCnt((AttrType)(index + 1)).ToString() + " / " + m_attrCnt[index];

			cnt += heightCnt + 1;
		}
		
		m_cardListPanel.bottomRight.transform.localPosition += new UnityEngine.Vector3 (0f, 88f, 0f);
	}
	#endregion

	#region Collection
	void ShowCollection() {
		m_cardListObj.SetActive(false);
		m_collectionObj.SetActive(true);

		if (m_initCollection)
			return;

		m_collectionPanel.SetParent (gameObject);

		List<Info.InfoCardCollection> iccList = new List<Info.InfoCardCollection> ();
		iccList.AddRange (infoManager.infoCardCollectionMap.Values);
		// Complete but unrewarded collections rank -1 and come first. Incomplete ones rank 0, and
		// rewarded ones rank 1 and come last. Ties are ordered by ascending iccsn.
		iccList.Sort(delegate(Info.InfoCardCollection x, Info.InfoCardCollection y) {
			int xRewardNum = Util.CardUtil.GotRewardCardCollection(x) ? 1 : (Util.CardUtil.IsCompleteCardCollection(x) ? -1 : 0) ;
			int yRewardNum = Util.CardUtil.GotRewardCardCollection(y) ? 1 : (Util.CardUtil.IsCompleteCardCollection(y) ? -1 : 0) ;

			int rewardCompareTo = xRewardNum.CompareTo (yRewardNum);
			if (rewardCompareTo == 0) {
				return x.iccsn.CompareTo (y.iccsn);
			}
			return rewardCompareTo;
		});

		List<ListPanelItemDetail> iccItemList = new List<ListPanelItemDetail> ();
		foreach (Info.InfoCardCollection icc in iccList) {
			iccItemList.Add (new CardCollectionItemDetail (icc));
		}

		m_collectionPanel.ShowPanel (PrefabManager.Prefab.Card_CardCollectionItem, iccItemList, 3, new List<ListPanelItemDetail> (), 0, 0, ScrollPanelControl.ScrollBarPosition.Top);

		m_initCollection = true;
	}
	#endregion
}
