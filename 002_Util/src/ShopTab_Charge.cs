/*
 * Builds the cash and gold charge grids of the shop and turns a tap on an entry into a purchase.
 * Set shows the grid for the given category, and SetGrid fills its children from the gold charge
 * map or from sorted cash charges, wiring each child to a click handler. Gold entries go through a
 * confirm popup to a server request whose answer updates the user's gold and cash, the header and
 * the parent ShopMainPopup's labels. Cash entries go through a confirm or gift list popup to a
 * check request whose answer starts a store purchase through CHPlugin.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

public class ShopTab_Charge : ShopTab_Base
{
  [SerializeField]
  private UIGrid m_chargeCashItemGrid;
  [SerializeField]
  private GameObject m_chargeCashItemPrefab;
  [SerializeField]
  private GameObject m_freeCashItem;
  [SerializeField]
  private UIGrid m_chargeGoldItemGrid;
  [SerializeField]
  private GameObject m_chargeGoldItemPrefab;

  private UIDraggablePanel m_chargeCashItemGridPanel;
  private UIDraggablePanel m_chargeGoldItemGridPanel;

  /// <summary>
  /// Records the category last passed to Set.
  /// </summary>
  private Enum.ShopCategory m_category = Enum.ShopCategory.ChargeGold;

  /// <summary>
  /// Looks up the draggable panel above the grid on first use and caches it afterwards.
  /// </summary>
  private UIDraggablePanel chargeCashItemGridPanel
  {
    get { if (!m_chargeCashItemGridPanel) m_chargeCashItemGridPanel = NGUITools.FindInParents<UIDraggablePanel>(m_chargeCashItemGrid.gameObject); return m_chargeCashItemGridPanel; }
  }

  private UIDraggablePanel chargeGoldItemGridPanel
  {
    get { if (!m_chargeGoldItemGridPanel) m_chargeGoldItemGridPanel = NGUITools.FindInParents<UIDraggablePanel>(m_chargeGoldItemGrid.gameObject); return m_chargeGoldItemGridPanel; }
  }


//
// Public Methods
//
  public void Set(Enum.ShopCategory category)
  {
    m_category = category;

    SetActive(m_chargeCashItemGrid, category == Enum.ShopCategory.ChargeCash);
    SetActive(m_chargeCashItemGridPanel, category == Enum.ShopCategory.ChargeCash);
    SetActive(m_chargeGoldItemGrid, category == Enum.ShopCategory.ChargeGold);
    SetActive(m_chargeGoldItemGridPanel, category == Enum.ShopCategory.ChargeGold);

    SetGrid(category);
  }

  private void SetGrid(Enum.ShopCategory category)
  {
    if (category == Enum.ShopCategory.ChargeGold)
    {
      // The loop below takes child n for the n-th map entry, so the grid must hold at least as
      // many children as the count passed here.
      SetGridItem(m_chargeGoldItemGrid, m_chargeGoldItemPrefab, infoManager.infoGoldChargeMap.Count);

      int n = 0;
      Transform gridTrans = m_chargeGoldItemGrid.transform;
      // Entries are used in the map's own enumeration order, not sorted.
      foreach (var infoGoldCharge in infoManager.infoGoldChargeMap.Values)
      {
        Transform tr = gridTrans.GetChild(n++);
        ShopTab_ChargeGoldItem item = tr.GetComponent<ShopTab_ChargeGoldItem>();
        item.Set(infoGoldCharge);
        AddOnClick(item, OnClick_chargeGoldItem);
      }

      // Scroll position is reset before the grid lays its children out again.
      chargeGoldItemGridPanel.ResetPosition();
      m_chargeGoldItemGrid.Reposition();
    }
    else if (category == Enum.ShopCategory.ChargeCash)
    {
      string os = "a";
      // Drops entries that test false, keeps only those whose os equals the literal above, and
      // sorts by ascending sort value.
      var infoCharges = from infoCharge in infoManager.infoChargeMap.Values
                        where infoCharge && infoCharge.os == os orderby infoCharge.sort ascending select infoCharge;
      // A queue hands out charges in sort order as matching grid children are reached.
      Queue<Info.InfoCharge> infoChargeQueue = new Queue<Info.InfoCharge>(infoCharges);

      // One more than the charge count, matching the free cash item that the loop below skips.
      SetGridItem(m_chargeCashItemGrid, m_chargeCashItemPrefab, infoChargeQueue.Count + 1);

      Transform gridTrans = m_chargeCashItemGrid.transform;
      for (int n = 0, cnt = gridTrans.childCount; n < cnt; n++)
      {
        Transform tr = gridTrans.GetChild(n);
        if (tr == m_freeCashItem.transform)
          continue;

        ShopTab_ChargeCashItem item = tr.GetComponent<ShopTab_ChargeCashItem>();
        // Children without a cash item component are hidden and do not consume a charge from the
        // queue.
        if (!item)
        {
          SetActive(tr, false);
        }
        else
        {
          Info.InfoCharge infoCharge = infoChargeQueue.Dequeue();
          item.Set(infoCharge);
          // The index is padded to two digits, so child 3 is named "03 [os] title".
          item.name = string.Format("{0:D2} [{1}] {2}", n, infoCharge.os, infoCharge.title);
          AddOnClick(item, OnClick_chargeCashItem);
        }
      }

      if (gameManager.isCPI)
      {
        // Uses the child count as its index, so with 7 children it becomes "07 Free Cash" and
        // sorts after every name from the loop.
        m_freeCashItem.name = string.Format("{0:D2} Free Cash", gridTrans.childCount);
        ShopTab_ChargeCashItem freeCashItem = m_freeCashItem.GetComponent<ShopTab_ChargeCashItem>();
        freeCashItem.SetFree();
        AddOnClick(m_freeCashItem, OnClick_freeCashItem);
      }
      // The free cash item is shown only when gameManager.isCPI is true.
      SetActive(m_freeCashItem, gameManager.isCPI);

      chargeCashItemGridPanel.ResetPosition();
      m_chargeCashItemGrid.Reposition();
    }
  }

  private void OnClick_chargeGoldItem(GameObject go)
  {
    GameObject container = popupManager.Show(PopupManager.Popup.Shop_BuyConfirm);
    ShopBuyConfirmPopup p = container.GetComponent<ShopBuyConfirmPopup>();
    ShopTab_ChargeGoldItem item = go.GetComponent<ShopTab_ChargeGoldItem>();
    p.Set(item.infoGoldCharge, onOk_chargeGold);
  }

  private void OnClick_chargeCashItem(GameObject go)
  {
    ShopTab_ChargeCashItem item = go.GetComponent<ShopTab_ChargeCashItem>();

    // Gift charges open the gift list popup instead of the confirm popup; both call
    // OnOk_chargeCash on OK.
    if (item.infoCharge.is_gift)
    {
      var container = popupManager.Show(PopupManager.Popup.Shop_GiftCashList);
      var p = container.GetComponent<ShopGiftCashListPopup>();
      p.Set(item.infoCharge, OnOk_chargeCash);
    }
    else
    {
      GameObject container = popupManager.Show(PopupManager.Popup.Shop_BuyConfirm);
      ShopBuyConfirmPopup p = container.GetComponent<ShopBuyConfirmPopup>();
      p.Set(item.infoCharge, OnOk_chargeCash);
    }
  }

  private void OnClick_freeCashItem(GameObject go)
  {
    CHPlugin.GetInstance().Promotion_Show("offerwall", false);
  }


//
// Private Methods
//

// 골드 충전
  private void onOk_chargeGold(ShopBuyConfirmPopup popup)
  {
    // 젬 또는 골드가아닌 현금으로 결제한다.
    RequestGoldCharge(popup.infoGoldCharge);
  }

  private void RequestGoldCharge(Info.InfoGoldCharge infoGoldCharge)
  {
    // The request is sent only when CheckMoney accepts the cash price; otherwise nothing is sent.
    if (Util.ItemShopUtil.CheckMoney(Enum.MoneyType.Cash, infoGoldCharge.price_cash))
    {
      // ItemshopServer ReqGoldCharge 패킷보낸다.
      var packet = new Msg.ItemShop.ReqGoldCharge();
      packet.igcsn = infoGoldCharge.igcsn;
      dataManager.Request<Msg.ItemShop.ReqGoldCharge>(packet, OnAnsGoldCharge);
    }
  }

  void OnAnsGoldCharge(string serverFile, Msg.ItemShop.ReqGoldCharge requestData, string answerData, string error)
  {
    var ans = Msg.ItemShop.AnsGoldCharge.Parse(answerData);

    // A positive msgCode means success; each money field is copied from its c_ value only when the
    // matching d_ value is nonzero.
    if (ans.msgCode > 0)
    {
      if (ans.d_gold != 0)
      {
        dataManager.myUser.gold = ans.c_gold;
      }
      if (ans.d_cash != 0)
      {
        dataManager.myUser.cash = ans.c_cash;
      }

      uiManager.headerUI.Refresh();

      // Animates the parent shop's labels from their old values to the updated ones.
      ShopMainPopup mainUI = NGUITools.FindInParents<ShopMainPopup>(gameObject);
      mainUI.SetAssets(true);

      CommonOkPopup.Show(FormatScript("SHOP_CHARGE_GOLD_RESULT", ans.d_gold));

      // When a card composition UI exists and its composition mode object is active, it is told
      // about the charge; DontRequireReceiver avoids an error if nothing handles OnChargeGold.
      GameObject cardCompositionUI = null;
      if (uiManager.uiPanel.GetComponentInChildren<CardCompositionUI>())
        cardCompositionUI = uiManager.uiPanel.GetComponentInChildren<CardCompositionUI>().GetCompositionMode();
      if (cardCompositionUI != null && cardCompositionUI.activeInHierarchy)
        cardCompositionUI.SendMessage("OnChargeGold", SendMessageOptions.DontRequireReceiver);
    }
    else if (Util.UserUtil.isMsgCodeCashNotEnough(ans.msgCode))
    {
      Util.ItemShopUtil.OpenMoneyCharageConfirmPopup(Enum.MoneyType.Cash);
    }
    else if (Util.UserUtil.isMsgCodeGoldNotEnough(ans.msgCode))
    {
      Util.ItemShopUtil.OpenMoneyCharageConfirmPopup(Enum.MoneyType.Gold);
    }
    else
    {
      CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr, null);
    }
  }

// 캐시 충전
  private void OnOk_chargeCash(ShopBuyConfirmPopup popup)
  {
    // 현재 골드나 젬을 이용한 캐시 충전이 없으므로 현금으로 결제한다.
    RequestCashCharge(popup.infoCharge);
  }

  void RequestCashCharge(Info.InfoCharge infoCharge)
  {
    if (infoCharge != null)
    {
      var packet = new Msg.ItemShop.ReqCheckCashCharge();
      packet.product_id = infoCharge.product_id;
      packet.rsn = 0;
      dataManager.Request<Msg.ItemShop.ReqCheckCashCharge>(packet, OnAnsCheckCashCharge);
    }
  }

  void OnAnsCheckCashCharge(string serverFile, Msg.ItemShop.ReqCheckCashCharge requestData, string answerData, string error)
  {
    var ans = Msg.ItemShop.AnsCheckCashCharge.Parse(answerData);

    // On success the store purchase uses the product id from the request, a count of one and the
    // charge code the server returned.
    if (ans.msgCode > 0)
    {
      // 스토어에 결제 요청을 한다. 
      var count = 1;
      var charge_code = ans.charge_code;
      CHPlugin.GetInstance().Inapp_Purchase(requestData.product_id, count, charge_code);
    }
    else
    {
      CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr, null);
    }
  }
}
