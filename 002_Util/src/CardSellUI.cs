/*
 * Lets the player pick up to 12 cards from their collection and sell them through the server.
 * Filter checkboxes, card clicks and deletions in the confirm popup all change m_selectedCardList,
 * and SetSellCardCnt then refreshes the count, gold total, rarity warning and OK button.
 * OnClickSell opens the confirm popup with that list, and confirming sends a request with twelve
 * fixed card slots. A successful answer updates gold and removes the sold cards from the local
 * card map. It then notifies the composition screen and the parent popup and clears the selection.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardSellUI : SelectCardCtrl
{
    [SerializeField]
    private GameObject m_rareCardAltBox;
    [SerializeField]
    private UICheckbox m_levelFilter;
    [SerializeField]
    private UICheckbox m_rareFilter;
    [SerializeField]
    private UICheckbox m_noSkillFilter;

    [SerializeField]
    private UILabel m_goldLabel;
    [SerializeField]
    private UILabel m_cardCountLabel;

    /// <summary>
    /// Matches the twelve card slots in the sell request; more selections could not be sent.
    /// </summary>
    public const int MAX_SELL_CNT = 12;

    void Awake()
    {
        base.Awake();
        AddOnClick(m_okBtn, OnClickSell);
        m_rareCardAltBox.SetActive(false);
        // Each filter refreshes the list only when its state actually changes, so repeated
        // notifications with the same value do nothing.
        m_levelFilter.onStateChange = (UICheckbox checkbox, bool state) => {
            if (m_bLevel1 != state)
            {
                m_bLevel1 = state;
                RefreshCardList(true);
            }
        };
        m_rareFilter.onStateChange = (UICheckbox checkbox, bool state) => {
            if (m_bLowRare != state)
            {
                m_bLowRare = state;
                RefreshCardList(true);
            }
        };
        m_noSkillFilter.onStateChange = (UICheckbox checkbox, bool state) => {
            if (m_bNoneSkill != state)
            {
                m_bNoneSkill = state;
                RefreshCardList(true);
            }
        };
    }

    /// <summary>
    /// InitUI must run before use because it sets sell mode and the click handler; parent must be
    /// the CardListPopup object, since a successful sale calls SetCardCnt on it.
    /// </summary>
    public void InitUI(GameObject parent)
    {
        m_parent = parent;
        m_mode = Enum.CSP_MODE.CSP_SELL;
        m_noCardMsgLabel.text = GetScript("CARDLIST_SELL_NO_CARD");
        m_subNoCardMsgLael.text = string.Empty;

        m_onClickCard = OnItemClick;
        InitCardList();
        SetSellCardCnt();
    }

    void OnItemClick(GameObject go)
    {
        // At the limit, only new selections are blocked; an already selected card can still be
        // clicked to deselect it.
        if (m_selectedCardList.Count >= MAX_SELL_CNT && go.GetComponent<CardThumbnailUI>().isSelected == false)
        {
            ShowDisable(Enum.DISABLE_REASON.DISABLE_SELL_MAX);
            return;
        }
        
        // Cards for which GetEquipmentCardChar returns a positive value cannot be selected or
        // deselected here.
        if (Util.CardUtil.GetEquipmentCardChar(go.GetComponent<CardThumbnailUI>().cardData.ucsn) > 0)
            return;

        go.GetComponent<CardThumbnailUI>().SetSelect(!go.GetComponent<CardThumbnailUI>().isSelected, false);

        if (go.GetComponent<CardThumbnailUI>().isSelected)
            AddSelectCardList(go.GetComponent<CardThumbnailUI>().cardData);
        else
            RemoveSelectCardList(go.GetComponent<CardThumbnailUI>().cardData);

        m_okBtn.GetComponent<UIImageButton>().isEnabled = m_selectedCardList.Count > 0;
    }

    void AddSelectCardList(Data.Card cardData)
    {
        // The Contains checks make adding or removing the same card twice harmless, while the
        // count is refreshed either way.
        if(!m_selectedCardList.Contains(cardData))
        {
            m_selectedCardList.Add(cardData);
            SetSelectedItem();
        }
        SetSellCardCnt();
    }
    void RemoveSelectCardList(Data.Card cardData)
    {
        if (m_selectedCardList.Contains(cardData))
        {
            m_selectedCardList.Remove(cardData);
            SetSelectedItem();
        }
        SetSellCardCnt();
    }

    void SetSellCardCnt()
    {
        m_cardCountLabel.text = FormatScript("CARDLIST_SELL_CARD_CNT", new object[] {m_selectedCardList.Count.ToString(), MAX_SELL_CNT.ToString()});
        // The label needs a TweenColor component; it plays at 12 selections and is reset and
        // disabled below that.
        if(m_selectedCardList.Count >= MAX_SELL_CNT)
        {
            m_cardCountLabel.GetComponent<TweenColor>().Play(true);
        }
        else
        {
            m_cardCountLabel.GetComponent<TweenColor>().Reset();
            m_cardCountLabel.GetComponent<TweenColor>().enabled = false;
        }
        SetGetGameMoney();

        if (m_selectedCardList.Count == 0)
            m_okBtn.GetComponent<UIImageButton>().isEnabled = false;
        else
            m_okBtn.GetComponent<UIImageButton>().isEnabled = true;
    }

    void SetGetGameMoney()
    {
        bool bRareMonster = false;
        int getGameMoney = 0;

        foreach (Data.Card item in m_selectedCardList)
        {
            Info.InfoCard infoCard = infoManager.infoCardMap[item.icsn];
            // Uses the same per-card formula as CardSellConfirmPopup, sell_gold times level plus
            // rank times 1000; rarity 3 or higher shows the warning.
            getGameMoney += infoCard.sell_gold * item.level + item.rank * 1000;
            if (infoCard.rarity >= 3)
            {
                bRareMonster = true;
            }
        }
        m_rareCardAltBox.SetActive(bRareMonster);
        m_goldLabel.text = Util.Formatter.Currency(getGameMoney);
    }

    void OnClickSell(GameObject go)
    {
        if (m_selectedCardList.Count == 0)
            return;

        GameObject popup = popupManager.Show(PopupManager.Popup.Card_CardSellConfirm);
        // Passing this object as the parent lets deletions in the confirm popup reach
        // OnDeleteItem, and the list passed is m_selectedCardList itself.
        popup.GetComponent<CardSellConfirmPopup>().ShowConfirm(m_selectedCardList, OnSellConfirm, gameObject);
    }

    void OnSellConfirm(bool bOk)
    {
        if (bOk)
        {
            // Unused slots are sent as 0; with three cards selected, slots 0 to 2 carry their ucsn
            // values and slots 3 to 11 are 0.
            Msg.ReqSellCard sellReqData = new Msg.ReqSellCard(m_selectedCardList.Count > 0 ? m_selectedCardList[0].ucsn : 0,
                m_selectedCardList.Count > 1 ? m_selectedCardList[1].ucsn : 0,
                m_selectedCardList.Count > 2 ? m_selectedCardList[2].ucsn : 0,
                m_selectedCardList.Count > 3 ? m_selectedCardList[3].ucsn : 0,
                m_selectedCardList.Count > 4 ? m_selectedCardList[4].ucsn : 0,
                m_selectedCardList.Count > 5 ? m_selectedCardList[5].ucsn : 0,
                m_selectedCardList.Count > 6 ? m_selectedCardList[6].ucsn : 0,
                m_selectedCardList.Count > 7 ? m_selectedCardList[7].ucsn : 0,
                m_selectedCardList.Count > 8 ? m_selectedCardList[8].ucsn : 0,
                m_selectedCardList.Count > 9 ? m_selectedCardList[9].ucsn : 0,
                m_selectedCardList.Count > 10 ? m_selectedCardList[10].ucsn : 0,
                m_selectedCardList.Count > 11 ? m_selectedCardList[11].ucsn : 0);

            dataManager.Request(sellReqData, OnSellAns);
        }
    }

    void OnSellAns(string serverFile, Msg.ReqSellCard requestData, string answerData, string error)
    {
        Msg.AnsSellCard ansData = Msg.AnsSellCard.Parse(answerData);
        // A positive msgCode counts as success; otherwise msgStr is shown under the common error
        // title and nothing local changes.
        if (ansData.msgCode > 0)
        {
            string msg = FormatScript("CARDLIST_SELL_RESULT", new object[] { ansData.d_gold.ToString() });
            CommonOkPopup.Show("Success", msg, (UIEventListener.VoidDelegate)null);

            dataManager.myUser.gold = ansData.c_gold;
            // Removes each sold card from the local card map by ucsn, using the same twelve slots
            // as the request.
            if (m_selectedCardList.Count > 0) dataManager.myCardMap.Remove(m_selectedCardList[0].ucsn);
            if (m_selectedCardList.Count > 1) dataManager.myCardMap.Remove(m_selectedCardList[1].ucsn);
            if (m_selectedCardList.Count > 2) dataManager.myCardMap.Remove(m_selectedCardList[2].ucsn);
            if (m_selectedCardList.Count > 3) dataManager.myCardMap.Remove(m_selectedCardList[3].ucsn);
            if (m_selectedCardList.Count > 4) dataManager.myCardMap.Remove(m_selectedCardList[4].ucsn);
            if (m_selectedCardList.Count > 5) dataManager.myCardMap.Remove(m_selectedCardList[5].ucsn);
            if (m_selectedCardList.Count > 6) dataManager.myCardMap.Remove(m_selectedCardList[6].ucsn);
            if (m_selectedCardList.Count > 7) dataManager.myCardMap.Remove(m_selectedCardList[7].ucsn);
            if (m_selectedCardList.Count > 8) dataManager.myCardMap.Remove(m_selectedCardList[8].ucsn);
            if (m_selectedCardList.Count > 9) dataManager.myCardMap.Remove(m_selectedCardList[9].ucsn);
            if (m_selectedCardList.Count > 10) dataManager.myCardMap.Remove(m_selectedCardList[10].ucsn);
            if (m_selectedCardList.Count > 11) dataManager.myCardMap.Remove(m_selectedCardList[11].ucsn);

            // UpdateParent must run before Clear because it sends m_selectedCardList to the
            // composition screen.
            UpdateParent();
            m_selectedCardList.Clear();
            SetSelectedItem();
            RefreshCardList(false);

            // Refreshes the owned count on the hosting CardListPopup, which m_parent must hold;
            // SetSellCardCnt then resets the label, gold and OK button for the empty selection.
            m_parent.GetComponent<CardListPopup>().SetCardCnt();
            SetSellCardCnt();

            uiManager.headerUI.Refresh();
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansData.msgStr, (UIEventListener.VoidDelegate)null);
        }
    }

    void UpdateParent()
    {
        GameObject currObj = null;
        // The composition screen is optional; when present its recipe badge is refreshed, and its
        // current mode object is told about the sale only while active in the hierarchy.
        if (uiManager.uiPanel.GetComponentInChildren<CardCompositionUI>())
        {
            currObj = uiManager.uiPanel.GetComponentInChildren<CardCompositionUI>().GetCompositionMode();
            uiManager.uiPanel.GetComponentInChildren<CardCompositionUI>().SetRecipeBadge();
        }

        if (currObj != null && currObj.activeInHierarchy == true)
        {
            currObj.SendMessage("OnSellCard", m_selectedCardList);
        }
    }

    /// <summary>
    /// Called by the confirm popup when a card is deleted there; it drops the card from the
    /// selection and refreshes the page and count to match.
    /// </summary>
    public void OnDeleteItem(GameObject go)
    {
        m_selectedCardList.Remove(go.GetComponent<CardThumbnailUI>().cardData);
        SetSelectedItem();
        RefreshCurrentPage();
        SetSellCardCnt();
    }

    public void CardLocked(int ucsn, bool isLock)
    {
        if(isLock)
        {
            Data.Card matched = null;
            foreach(var card in m_selectedCardList)
            {
                if (card.ucsn == ucsn)
                {
                    matched = card;
                    break;
                }
            }
            // If the locked card was not selected, matched stays null; Contains(null) is false, so
            // only the count refreshes.
            RemoveSelectCardList(matched);
        }
        m_cardListPanel.RefreshCurrentPage();
    }
}
