/*
 * Confirms a pending card sale by listing the chosen cards as deletable thumbnails, totalling
 * their gold and warning when any has rarity above 2. ShowConfirm must be called after creation,
 * because it supplies the card list, the result callback and the sell view that deletions are
 * reported to. Deleting a card tells that sell view first, then recomputes the totals and closes
 * the popup once no cards remain.
 */
using UnityEngine;
using System.Collections.Generic;

/*************************************************************************************
 * 카드판매 팝업.
 */
public class CardSellConfirmPopup : PopupObject
{
	[SerializeField]
	private GameObject	m_closeBtn;
	[SerializeField]
	private GameObject	m_sellBtn;
	[SerializeField]
	private UIGrid	m_cardListGrid;
	[SerializeField]
	private GameObject	m_rareAltBox;
	[SerializeField]
	private UILabel	m_cardCountLabel;
	[SerializeField]
	private UILabel	m_goldLabel;

	public delegate void OnSellFunc(bool bSell);
	private OnSellFunc	m_OnSellFunc;

	private GameObject m_parent;

	/// <summary>
	/// Holds the caller's list object itself, so removals here and in the caller act on the same
	/// list.
	/// </summary>
	private List<Data.Card>	m_listCard;
	private List<CardThumbnailUI>	m_cardThumbnailList = new List<CardThumbnailUI>();

	void Awake()
	{
		AddOnClick(m_closeBtn, OnClickClose);
		AddOnClick(m_sellBtn, OnClickSell);
		m_rareAltBox.SetActive(false);

		ShowPopup();
	}

	void OnClickClose(GameObject go)
	{
		popupManager.DestroyPopup(gameObject);
	}

	void OnClickSell(GameObject go)
	{
		// Without a callback the sell button does nothing and the popup stays open; closing
		// through m_closeBtn never invokes the callback.
		if (m_OnSellFunc != null)
		{
			m_OnSellFunc(true);
			popupManager.DestroyPopup(gameObject);
		}
	}

	public void ShowConfirm(List<Data.Card> listCard, OnSellFunc func, GameObject parent)
	{
		m_parent = parent;
		m_OnSellFunc = func;
		m_listCard = listCard;
		addCardList();
	}

	void addCardList()
	{
		foreach(Data.Card item in m_listCard)
        {
			Info.InfoCard infoCard = infoManager.infoCardMap[item.icsn];
			if (infoCard == null)
				continue;

			CardThumbnailUI thumbnailUI = PrefabManager.LoadPrefab(m_cardListGrid.gameObject
				, PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
			thumbnailUI.InitUI(gameObject, OnDeleteCard, false, true);
			thumbnailUI.SetData(item);
			thumbnailUI.gameObject.name = item.ucsn.ToString();

			thumbnailUI.ShowDeleteBtn(true, OnDeleteCard);

			m_cardThumbnailList.Add(thumbnailUI);
		}
		m_cardListGrid.Reposition();
		SetSellData();
	}

	void SetSellData()
	{
		int getGameMoney = 0;
		bool bRareMoster = false;

		foreach(Data.Card item in m_listCard)
        {
			Info.InfoCard infoCard = infoManager.infoCardMap[item.icsn];
			if (infoCard == null)
				continue;

			// Each card yields sell_gold times level plus 1000 per rank; sell_gold 200, level 5
			// and rank 2 give 1000 + 2000 = 3000.
			getGameMoney += infoCard.sell_gold* item.level + item.rank* 1000;
			if(infoCard.rarity > 2)
            {
				bRareMoster = true;
            }
		}
		m_cardCountLabel.text = FormatScript("CARDLIST_SELL_CARD_CNT", new object[] {m_listCard.Count.ToString(), CardSellUI.MAX_SELL_CNT.ToString()});
		m_goldLabel.text = Util.Formatter.Currency(getGameMoney);

		m_rareAltBox.SetActive(bRareMoster);
	}

	void OnDeleteCard(GameObject go)
	{
		if(m_parent != null)
        {
			m_parent.GetComponent<CardSellUI>().OnDeleteItem(go);
        }

		// Destroy only takes effect at the end of the frame, so the grid is repositioned a frame
		// later and go's components can still be read below.
		Destroy(go);
		SetTimeoutFrame(1, () => {
			m_cardListGrid.Reposition();
		});
		m_cardThumbnailList.Remove(go.GetComponent<CardThumbnailUI>());
		m_listCard.Remove(go.GetComponent<CardThumbnailUI>().cardData);
		SetSellData();
		if (m_listCard.Count == 0)
		{
			popupManager.DestroyPopup(gameObject);
		}
	}

	public void CardLocked(int ucsn, bool isLock)
	{
		if(isLock)
        {
			foreach(var card in m_cardThumbnailList)
            {
				if(card.cardData.ucsn == ucsn)
                {
					OnDeleteCard(card.gameObject);
					// Stopping here is required because OnDeleteCard removes from
					// m_cardThumbnailList, and continuing the foreach after that change would
					// throw.
					break;
                }
            }
        }
	}
}
