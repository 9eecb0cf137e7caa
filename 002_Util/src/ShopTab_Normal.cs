/*
 * Shop tab that lists one category's on-sale entries in a grid, shows the selected entry's details
 * and buys it. Set rebuilds everything: it clears the selection, animates the gold and cash
 * labels, fills the grid in ascending sort order, and marks the first entry as selected. Checking
 * a grid item calls SetSelected. The buy button opens the common buy popup, which calls back into
 * BuyItem. BuyItem sends a single-item or package request, and its answer handler updates the
 * user's items and balances, then calls Refresh to redraw the currency labels and the details of
 * the current selection.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Util;

public class ShopTab_Normal : BaseBehaviour
{
    [SerializeField]
    UILabel m_goldLabel;
    [SerializeField]
    GameObject m_chargeGoldButton;
    [SerializeField]
    UILabel m_cashLabel;
    [SerializeField]
    GameObject m_chargeCashButton;

    [SerializeField]
    UIGrid m_itemGrid;
    [SerializeField]
    GameObject m_itemPrefab;

    [SerializeField]
    UISprite m_selectedThumb;
    [SerializeField]
    UILabel m_selectedQuantityLabel;
    [SerializeField]
    UILabel m_selectedPeriodLabel;
    [SerializeField]
    UILabel m_selectedTitle;
    [SerializeField]
    UILabel m_selectedDesc;
    [SerializeField]
    GameObject m_selectedPackInfoButton;
    [SerializeField]
    GameObject m_selectedMyItem;
    [SerializeField]
    UILabel m_selectedMyItemQuantity;
    [SerializeField]
    UIGrid m_selectedPriceGrid;
    [SerializeField]
    GameObject m_selectedPriceGold;
    [SerializeField]
    UILabel m_selectedPriceGoldLabel;
    [SerializeField]
    GameObject m_selectedPriceCash;
    [SerializeField]
    UILabel m_selectedPriceCashLabel;
    [SerializeField]
    GameObject m_buyButton;

    /// <summary>
    /// Category passed to the last Set call; m_infoShop is the entry whose details are on screen,
    /// and BuyItem acts on it.
    /// </summary>
    Enum.ShopCategory m_category = Enum.ShopCategory.Normal;
    Info.InfoShop m_infoShop;

    ShopMainPopup m_shopMainPopup;
    UIDraggablePanel m_itemGridPanel;

    /// <summary>
    /// Last currency values handed to the label animation, so the next SetAssets animates from what
    /// is already shown.
    /// </summary>
    int m_gold;
    int m_cash;

    /// <summary>
    /// Looked up once in the parent hierarchy and cached; the charge buttons switch that popup's
    /// category through it.
    /// </summary>
    ShopMainPopup shopMainPopup
    {
        get
        {
            if (!m_shopMainPopup)
            {
                m_shopMainPopup = NGUITools.FindInParents<ShopMainPopup>(gameObject);
            }
            return m_shopMainPopup;
        }
    }

    /// <summary>
    /// Nearest draggable panel above the grid, cached; SetGrid uses it to scroll back to the start
    /// after a rebuild.
    /// </summary>
    UIDraggablePanel itemGridPanel
    {
        get
        {
            if (!m_itemGridPanel)
            {
                m_itemGridPanel = NGUITools.FindInParents<UIDraggablePanel>(m_itemGrid.gameObject);
            }
            return m_itemGridPanel;
        }
    }

    void Awake()
    {
        AddOnClick(m_chargeGoldButton, OnClick_chargeGoldButton);
        AddOnClick(m_chargeCashButton, OnClick_chargeCashButton);
        AddOnClick(m_selectedPackInfoButton, OnClick_packInfoButton);
        AddOnClick(m_buyButton, OnClick_buyButton);
    }

    /// <summary>
    /// Clearing m_infoShop first lets SetGrid pick the first listed entry as the new selection.
    /// SetSelected must run after SetGrid, because only then is that entry known.
    /// </summary>
    public void Set(Enum.ShopCategory category)
    {
        m_category = category;
        m_infoShop = null;

        SetAssets();
        SetGrid(category);
        SetSelected(m_infoShop);
    }

    /// <summary>
    /// Keeps the current selection and rereads the balances, so the owned count and prices of the
    /// selected entry are redrawn after a purchase.
    /// </summary>
    void Refresh()
    {
        SetAssets();
        SetSelected(m_infoShop);
    }

    void SetAssets()
    {
        // The stored value and the current balance go to the animation, then the balance is
        // stored. On the first call the stored values are 0, and later calls start from the last
        // shown balance, e.g. 100 then 250 after a purchase.
        NumberIncreaseCtrl.GO(m_goldLabel, m_gold, dataManager.myUser.gold, 0.4f);
        NumberIncreaseCtrl.GO(m_cashLabel, m_cash, dataManager.myUser.cash, 0.4f);

        m_gold = dataManager.myUser.gold;
        m_cash = dataManager.myUser.cash;
    }

    void OnClick_chargeGoldButton(GameObject go)
    {
        shopMainPopup.Set(Enum.ShopCategory.ChargeGold);
    }

    void OnClick_chargeCashButton(GameObject go)
    {
        shopMainPopup.Set(Enum.ShopCategory.ChargeCash);
    }

    void SetGrid(Enum.ShopCategory category)
    {
        // The query is lazy, so Count and the loop below each run it again against the info maps.
        var infoShopList = GetSortedInfoShop(category);
        var infoShopCount = infoShopList.Count();
        SetGridItem(m_itemGrid, m_itemPrefab, infoShopCount);

        // i walks the grid children in step with the sorted entries, so child n shows the n-th
        // entry.
        int i = 0;
        var gridTransform = m_itemGrid.transform;
        foreach (var infoShop in infoShopList)
        {
            var itemTransform = gridTransform.GetChild(i++);
            if (!itemTransform)
            {
                continue;
            }

            var item = itemTransform.GetComponent<ShopTab_NormalItem>();
            if (item)
            {
                // Only the first entry that has an item component becomes the selection when
                // nothing is selected, so exactly that checkbox starts checked.
                if (!m_infoShop)
                {
                    m_infoShop = infoShop;
                }
                item.Set(infoShop);
                var checkbox = itemTransform.GetComponent<UICheckbox>();
                checkbox.isChecked = (m_infoShop == infoShop);
                AddOnStateChange(checkbox, OnState_item);

                SetActive(item, true);
            }
            else
            {
                SetActive(item, false);
            }
        }

        // Scrolls the panel back to its start and lays out the children again for the new item
        // count.
        itemGridPanel.ResetPosition();
        m_itemGrid.Reposition();
    }

    /// <summary>
    /// Entries of the category that are on sale and whose iisn resolves in the item map (the
    /// package map for packages), ordered by ascending sort. The query is lazy and runs each time
    /// it is enumerated.
    /// </summary>
    IEnumerable<Info.InfoShop> GetSortedInfoShop(Enum.ShopCategory category)
    {
        var temp = from infoShop in infoManager.infoShopMap.Values
               where (infoShop.shopcat == category) && ItemShopUtil.IsInSale(infoShop)
                   && ((infoShop.is_package && infoManager.infoItemPackageMap[infoShop.iisn]) || (!infoShop.is_package && infoManager.infoItemMap[infoShop.iisn]))
               select infoShop;

        var infoShopList = from infoShop in temp
                            orderby infoShop.sort
                            select infoShop;

        return infoShopList;
    }

    void OnClick_item(GameObject go)
    {
    }

    void OnState_item(UICheckbox checkbox, bool state)
    {
        // A checkbox also reports going unchecked; only the newly checked item may change the
        // details.
        if (!state)
        {
            return;
        }

        var item = checkbox.GetComponent<ShopTab_NormalItem>();
        if (!item)
        {
            return;
        }

        SetSelected(item.infoShop);
    }

    void SetSelected(Info.InfoShop infoShop)
    {
        // The selection is stored before drawing, so the buy button acts on whatever is displayed.
        // A null entry changes nothing on screen.
        m_infoShop = infoShop;
        if (infoShop)
        {
            SetLabelText(m_selectedTitle, infoShop.title);
            // A package shows its own art and description with the pack info button, and hides the
            // owned-count and quantity labels. A single item shows its quantity or period instead.
            if (infoShop.is_package)
            {
                var infoItemPackage = infoManager.infoItemPackageMap[infoShop.iisn];
                SetSpriteName(m_selectedThumb, infoItemPackage.filename);
                SetActive(m_selectedMyItem, false);
                SetActive(m_selectedMyItemQuantity, false);
                SetLabelText(m_selectedDesc, infoItemPackage.description);
                SetActive(m_selectedPackInfoButton, true);
                SetActive(m_selectedQuantityLabel, false);
                SetActive(m_selectedPeriodLabel, false);
            } 
            else
            {
                var infoItem = infoManager.infoItemMap[infoShop.iisn];
                SetSpriteName(m_selectedThumb, infoItem.filename);

                // The same shop string goes into the period label for period items and into the
                // quantity label otherwise; the other label is hidden.
                var quantityString = ItemShopUtil.GetShopCountLabelString(infoShop);
                if (infoItem.usetype == Enum.ItemUseType.Period)
                {
                    SetLabelText(m_selectedPeriodLabel, quantityString);
                    SetActive(m_selectedQuantityLabel, false);
                    SetActive(m_selectedPeriodLabel, true);
                }
                else
                {
                    SetLabelText(m_selectedQuantityLabel, quantityString);
                    SetActive(m_selectedQuantityLabel, true);
                    SetActive(m_selectedPeriodLabel, false);
                }

                SetLabelText(m_selectedDesc, infoItem.description2);

                var item = dataManager.itemMap[infoShop.iisn];
                if (item)
                {
                    string myItemString = null;
                    if (infoItem.usetype == Enum.ItemUseType.Period)
                    {
                        // Integer division by 3600 gives whole hours, truncated toward zero: a
                        // difference of 9000 gives 2.
                        int remainTime = (item.due_time - Util.TimeUtil.now) / 3600;
                        myItemString = ItemShopUtil.GetItemPeriodString(remainTime);
                    }
                    else
                    {
                        myItemString = ItemShopUtil.GetItemCountString(item.cnt);
                    }
                    SetLabelText(m_selectedMyItemQuantity, myItemString);
                }
                else
                {
                    // When the player does not own the item, the owned line shows the common "not
                    // exists" text instead of a count.
                    SetLabelText(m_selectedMyItemQuantity, GetScript(Script.COMMON_NOT_EXISTS));
                }

                SetActive(m_selectedMyItem, true);
                SetActive(m_selectedMyItemQuantity, true);
                SetActive(m_selectedPackInfoButton, false);
            }

            var priceGold = ItemShopUtil.GetPriceGold(infoShop);
            var priceCash = ItemShopUtil.GetPriceCash(infoShop);

            // Each price block is shown only when its price is above zero, so an entry priced in
            // one currency shows one block. Repositioning the grid afterwards packs the visible
            // blocks together.
            SetActive(m_selectedPriceGold, priceGold > 0);
            SetActive(m_selectedPriceCash, priceCash > 0);

            SetLabelText(m_selectedPriceGoldLabel, Formatter.Currency(priceGold));
            SetLabelText(m_selectedPriceCashLabel, Formatter.Currency(priceCash));
            m_selectedPriceGrid.Reposition();
        }
        else
        {
        }
    }

    void OnClick_packInfoButton(GameObject go)
    {
    }

    void OnClick_buyButton(GameObject go)
    {
        // Without a selection the button does nothing.
        if (!m_infoShop)
        {
            return;
        }
        var popupObject = popupManager.Show(PopupManager.Popup.Common_CommonBuy);
        var popup = popupObject.GetComponent<CommonBuyPopup>();
        // The popup later calls BuyItem with the shop id and the currency the player chose.
        popup.BuyItem(m_infoShop, BuyItem);
    }

    void BuyItem(int issn, Enum.MoneyType moneyType)
    {
        // The entry is looked up again by the id that came back from the popup, not taken from
        // m_infoShop.
        var infoShop = infoManager.infoShopMap[issn];
        if (!infoShop)
        {
            return;
        }

        // Only the chosen currency is checked against its matching price; a failed check ends the
        // purchase before any request is sent.
        if (moneyType == Enum.MoneyType.Cash && !ItemShopUtil.CheckMoney(moneyType, ItemShopUtil.GetPriceCash(infoShop)))
        {
            return;
        }
        if (moneyType == Enum.MoneyType.Gold && !ItemShopUtil.CheckMoney(moneyType, ItemShopUtil.GetPriceGold(infoShop)))
        {
            return;
        }

        // Packages and single items use different requests and answer handlers; both buy a count
        // of 1.
        if (infoShop.is_package)
        {
            var request = new Msg.ItemShop.ReqBuyItemPackage();
            request.issn = issn;
            request.imsn = moneyType;
            request.cnt = 1;
            dataManager.Request(request, OnAnsBuyItemPackage);
        }
        else
        {
            var request = new Msg.ItemShop.ReqBuyItem();
            request.issn = issn;
            request.imsn = moneyType;
            request.cnt = 1;
            dataManager.Request(request, OnAnsBuyItem);
        }
    }

    void OnAnsBuyItem(string serverFile, Msg.ItemShop.ReqBuyItem requestData, string answerData, string error)
    {
        var answer = Msg.ItemShop.AnsBuyItem.Parse(answerData);
        // Only a positive message code counts as success, and an item record must also come back.
        // Otherwise the server's message text is shown in an error popup.
        if (answer.msgCode > 0)
        {
            if (answer.iData)
            {
                Util.ItemShopUtil.UpdateItem(answer.iData);
                // Only the spent currency's balance is overwritten from the answer.
                if (requestData.imsn == Enum.MoneyType.Gold)
                {
                    dataManager.myUser.gold = answer.c_gold;
                }
                else if (requestData.imsn == Enum.MoneyType.Cash)
                {
                    dataManager.myUser.cash = answer.c_cash;
                }

                // The header and this tab are both redrawn, so the new balance animates and the
                // owned count updates.
                uiManager.headerUI.Refresh();
                Refresh();

                string message;

                var infoShop = infoManager.infoShopMap[requestData.issn];
                var item = infoManager.infoItemMap[answer.iData.iisn];
                // The three booster types get the boost success text and every other item gets the
                // plain one, each prefixed with the shop title in brackets.
                switch (item.itemeffect)
                {
                    case Enum.ItemSubType.ExpBooster:
                    case Enum.ItemSubType.GoldBooster:
                    case Enum.ItemSubType.BattleAccelerator:
                        message = string.Format("[{0}] {1}", infoShop.title, GetScript("SHOP_SUCCESS_BUY_BOOST"));
                        break;
                    default:
                        message = string.Format("[{0}] {1}", infoShop.title, GetScript("SHOP_SUCCESS_BUY"));
                        break;
                }

                CommonOkPopup.Show(message);
            }
            else
            {
                CommonOkPopup.Show(GetScript("COMMON_ERROR"), answer.msgStr);
            }
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), answer.msgStr);
        }
    }

    void OnAnsBuyItemPackage(string serverFile, Msg.ItemShop.ReqBuyItemPackage requestData, string answerData, string error)
    {
        var answer = Msg.ItemShop.AnsBuyItemPackage.Parse(answerData);
        if (answer.msgCode > 0)
        {
            if (answer.iDataMap != null)
            {
                // Only records whose is_gift is "N" are added to the owned items.
                foreach (var item in answer.iDataMap.Values)
                {
                    if (item.is_gift == "N")
                    {
                        ItemShopUtil.UpdateItem(item);
                    }
                }
            }

            // Both balances are overwritten here, whichever currency was used.
            dataManager.myUser.gold = answer.c_gold;
            dataManager.myUser.cash = answer.c_cash;

            uiManager.headerUI.Refresh();
            Refresh();

            ShowPackageResultPopup(requestData.issn);
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), answer.msgStr);
        }
    }

    void ShowPackageResultPopup(int issn)
    {
        // The result popup is keyed by the package id stored on the shop entry, not by the shop
        // id.
        var infoShop = infoManager.infoShopMap[issn];
        var iisn = infoShop.iisn;

        var popupObject = popupManager.Show(PopupManager.Popup.Shop_PackageResult);
        var popup = popupObject.GetComponent<PackageResultPopup>();
        if (popup)
        {
            popup.ShowUI(iisn);
        }
    }
}
