/*
 * Confirmation popup for buying one event shop entry. The entry is a card, a gacha ticket or an
 * item, paid for with the shop's own currency item. ConfirmBuy must be called after creation to
 * supply the entry and the row object that opened it. The buy button checks the currency count and
 * card capacity, then sends one of three purchase requests. Each success callback updates the
 * local data caches and overwrites the currency count with the server's value. It then refreshes
 * the shop popup and the originating row, and destroys this popup.
 */
using UnityEngine;

public class EventShopConfirmPopup : PopupObject
{
    [SerializeField] UILabel m_titleLabel;
    [SerializeField] UITexture m_itemTexture;
    [SerializeField] GameObject m_cardThumbPosition;
    [SerializeField] UILabel m_cntLabel;
    [SerializeField] UILabel m_needCntLabel;
    [SerializeField] UILabel m_infoLabel;
    [SerializeField] UILabel m_buyBtnLabel;
    [SerializeField] GameObject m_cancelBtn;
    [SerializeField] GameObject m_buyBtn;

    private Info.InfoEventShopItem m_iesi;
    /// <summary>
    /// Row object that opened this popup; UpdateParent refreshes its buyable count after a
    /// purchase.
    /// </summary>
    private GameObject m_parent;

    void Awake()
    {
        AddOnClick(m_cancelBtn, OnClickClose);
        AddOnClick(m_buyBtn, OnClickBuy);
        ShowPopup();
    }
    public void ConfirmBuy(Info.InfoEventShopItem iesi, GameObject parent)
    {
        // With a null entry the popup stays unfilled, and the buy handlers would fail on m_iesi.
        if (iesi == null)
            return;
        m_iesi = iesi;
        m_parent = parent;
        SetupLabels();
        // A card id takes precedence over an item id; with neither set, only the labels are
        // filled.
        if (m_iesi.icsn > 0)
            SetupCard();
        else if (m_iesi.iisn > 0)
            SetupItem();
    }

    void SetupLabels()
    {
        SetLabelText(m_titleLabel, m_iesi.title);
        // N0 adds group separators with no decimals; for example, 1500 shows as 1,500 under an
        // English culture.
        SetLabelText(m_needCntLabel, m_iesi.need_cnt.ToString("N0"));
        // Gacha tickets get summon wording on the button and info text instead of buy wording.
        if (Util.ItemShopUtil.IsGachaTicket(m_iesi.iisn))
        {
            SetLabelText(m_buyBtnLabel, GetScript("COMMON_SUMMON"));
            SetLabelText(m_infoLabel, GetScript("EVENTSHOP_SUMMON"));
        }
        else
        {
            SetLabelText(m_buyBtnLabel, GetScript("COMMON_BUY"));
            SetLabelText(m_infoLabel, GetScript("EVENTSHOP_BUY"));
        }
    }

    void SetupCard()
    {
        // The thumbnail prefab is created under m_cardThumbPosition and enlarged 1.5 times for
        // this popup.
        CardThumbnailUI ctui = PrefabManager.LoadPrefab(m_cardThumbPosition, PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
        ctui.InitUI();
        ctui.transform.localScale = Vector3.one * 1.5f;
        ctui.SetData(Util.CardUtil.CreateCardByInfoSN(m_iesi.icsn, m_iesi.icsn_lv, m_iesi.icsn_rank, 1));
        SetLabelText(m_cntLabel, "x" + m_iesi.icsn_cnt.ToString("N0"));
    }

    void SetupItem()
    {
        Util.ItemShopUtil.SetItemThumb(m_itemTexture, m_iesi.iisn, m_iesi.iisn_cnt, delegate(string filename, bool bSuccess) {
            // The item texture is shown only if its thumbnail loaded.
            SetActive(m_itemTexture, bSuccess);
        });
        SetLabelText(m_cntLabel, "x" + m_iesi.iisn_cnt.ToString("N0"));
    }

    void OnClickBuy(GameObject go)
    {
        // The currency is the event shop's own item (iesh.iisn), not the entry's reward item.
        Info.InfoEventShop iesh = infoManager.infoEventShopMap[m_iesi.iessn];
        if (iesh == null)
            return;

        // Fails early when the owned currency is below the price; for example, 30 owned against a
        // need_cnt of 50 shows the not-enough popup and sends nothing.
        if (m_iesi.need_cnt > Util.ItemShopUtil.GetItemCount(iesh.iisn))
        {
            CommonOkPopup.Show(GetScript("EVENTSHOP_NOT_ENOUGH"));
            return;
        }

        // 카드라면 바로 구매(구매 성공 => 성공 팝업) 아니라면 구매 -> 획득 팝업상황에 맞게
        if (m_iesi.icsn > 0)
        {
            // 카드 갯수 체크
            if (Util.CardUtil.IsExceedCard())
                popupManager.Show(PopupManager.Popup.Card_ExceedCard);
            else
            {
                Msg.ItemShop.ReqBuyEventCard req = new Msg.ItemShop.ReqBuyEventCard(m_iesi.iesisn);
                dataManager.Request(req, OnBuyCard);
            }
        }
        else if (Util.ItemShopUtil.IsGachaTicket(m_iesi.iisn))
        {
            // 카드 갯수 체크
            if (Util.CardUtil.IsExceedCard())
                popupManager.Show(PopupManager.Popup.Card_ExceedCard);
            else
            {
                Msg.ItemShop.ReqBuyEventGacha req = new Msg.ItemShop.ReqBuyEventGacha(m_iesi.iesisn);
                dataManager.Request(req, OnBuyGacha);
            }
        }
        else
        {
            Msg.ItemShop.ReqBuyEventItem req = new Msg.ItemShop.ReqBuyEventItem(m_iesi.iesisn);
            // Plain items skip the card capacity check because they add no cards.
            dataManager.Request(req, OnBuyItem);
        }
    }

    void OnBuyCard(string serverFile, Msg.ItemShop.ReqBuyEventCard req, string answerData, string error)
    {
        Msg.ItemShop.AnsBuyEventCard msgAns = Msg.ItemShop.AnsBuyEventCard.Parse(answerData);
        // A positive msgCode means success; anything else shows the server's message and keeps the
        // popup open.
        if (msgAns.msgCode > 0)
        {
            // 아이템 개별샵의 샵아이템에 대한 구매갯수 업데이트
            if (dataManager.myEventShopItemMap.ContainsKey(m_iesi.iesisn))
                dataManager.myEventShopItemMap[m_iesi.iesisn].buycnt++;
            else
                dataManager.myEventShopItemMap.Add(m_iesi.iesisn, new Data.UserESItem(m_iesi.iesisn, Util.TimeUtil.now, 1));
            if (msgAns.cDataMap != null)
            {
                foreach(Data.Card data in msgAns.cDataMap.Values)
                {
                    // Cards flagged "Y" as new are also registered in the card collection.
                    if (data.is_new == "Y")
                        Util.CardUtil.AddCardCollection(data.icsn);
                    dataManager.myCardMap.Add(data.ucsn, data);
                }
            }
            // c_cnt is the server's remaining currency and is stored as-is, not subtracted
            // locally.
            SetNeedItem(msgAns.c_cnt);
            Util.MailUtil.OnAddMailData(msgAns.mDataMap);
            Util.AchievementUtil.OnProcessAchieve(msgAns.aDataMap);
            uiManager.headerUI.Refresh();
            UpdateParent();
            CommonOkPopup.Show(FormatScript("EVENTSHOP_BUY_SUCCESS", m_iesi.title));
            popupManager.DestroyPopup(this);
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), msgAns.msgStr);
        }       
    }

    void OnBuyGacha(string serverFile, Msg.ItemShop.ReqBuyEventGacha req, string answerData, string error)
    {
        Msg.ItemShop.AnsBuyEventGacha msgAns = Msg.ItemShop.AnsBuyEventGacha.Parse(answerData);
        if (msgAns.msgCode > 0)
        {
            // The achievement banner is stopped before the card result popup opens.
            uiManager.achievementUI.StopShowingBanner();
            if (msgAns.cDataMap != null)
            {
                foreach (Data.Card data in msgAns.cDataMap.Values)
                {
                    if (data == null)
                        continue;
                    if (data.is_new == "Y")
                        Util.CardUtil.AddCardCollection(data.icsn);
                    dataManager.myCardMap.Add(data.ucsn, data);
                }
            }
            Data.Card cardData = null;
            // The first non-null card becomes the result shown.
            if (msgAns.cDataMap != null)
            foreach (Data.Card data in msgAns.cDataMap.Values) 
            {
                if (data != null) 
                {
                    cardData = data;
                    break;
                }
            }
            // The remaining work runs in the callback given to Show: mail, achievements, currency,
            // header, parent refresh and closing this popup.
            GameObject go = popupManager.Show(PopupManager.Popup.Card_CardResult, delegate(PopupManager.Popup po, GameObject popupObject) {
                popupObject.GetComponent<CardResultPopup>().ShowResult();
                Util.MailUtil.OnAddMailData(msgAns.mDataMap);
                Util.AchievementUtil.OnProcessAchieve(msgAns.aDataMap);
                Info.InfoCard iic = cardData != null ? infoManager.infoCardMap[cardData.icsn] : null;
                // Cards of rarity 5 or higher post a system chat message; for example, a rarity 5
                // card gets the name "5 " followed by its title.
                if (iic != null && iic.rarity >= 5) 
                {
                    string cardName = string.Format("{0} {1}", iic.rarity.ToString(), iic.title);
                    uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().SubmitSystemMessage(6, true, 1, dataManager.myUser.usn.ToString(), dataManager.myUser.nick, iic.icsn.ToString(), cardName);
                }
                SetNeedItem(msgAns.c_cnt);
                uiManager.headerUI.Refresh();
                UpdateParent();
                popupManager.DestroyPopup(this);
            });
            go.GetComponent<CardResultPopup>().SetTicketGachaResult(cardData);
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), msgAns.msgStr);
        }       
    }

    void OnBuyItem(string serverFile, Msg.ItemShop.ReqBuyEventItem req, string answerData, string error)
    {
        Msg.ItemShop.AnsBuyEventItem msgAns = Msg.ItemShop.AnsBuyEventItem.Parse(answerData);
        if (msgAns.msgCode > 0)
        {            
            // Inventory is updated only when the answer carries item data.
            if (msgAns.iData != null)
            {
                Util.ItemShopUtil.UpdateItem(msgAns.iData);
            }
            SetNeedItem(msgAns.c_cnt);
            UpdateParent();
            CommonOkPopup.Show(FormatScript("EVENTSHOP_BUY_SUCCESS", m_iesi.title));
            popupManager.DestroyPopup(this);
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), msgAns.msgStr);
        }       
    }

    /// <summary>
    /// Silently stops if the entry, its shop info or the currency item cannot be found.
    /// </summary>
    void SetNeedItem(int c_cnt)
    {
        if (m_iesi == null)
            return;

        Info.InfoEventShop ies = infoManager.infoEventShopMap[m_iesi.iessn];
        if (ies == null)
            return;

        Data.Item needItem = dataManager.itemMap[ies.iisn];
        if (needItem == null)
            return;
        needItem.cnt = c_cnt;
    }

    void UpdateParent()
    {
        // The shop popup is looked up under the popup panel so its currency display shows the new
        // count.
        EventShopPopup parentPopup = popupManager.popupPanel.GetComponentInChildren<EventShopPopup>();
        if (parentPopup != null)
            parentPopup.SetupItemCnt();

        if (m_parent != null)
        {
            EventShopItem shopItem = m_parent.GetComponent<EventShopItem>();
            if (shopItem != null)
                shopItem.SetupBuyableCnt();
        }
    }

}
