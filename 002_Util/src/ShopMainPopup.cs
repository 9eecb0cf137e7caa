/*
 * Runs the shop popup as a single live instance that switches among item, cash charge, gold charge
 * and exchange tabs and shows the player's gold, cash and medal counts. Callers use the static
 * Show, which reuses the live instance or asks popupManager to create one, and then calls Set. Set
 * turns on one tab panel, refreshes the New badges and asset labels, and records the category in
 * m_tab. Start picks a tab only if none was set yet, falling back to the tab saved when the last
 * shop closed, and OnOpened applies it and prepares in-app purchasing.
 */
using UnityEngine;
using System.Linq;

public class ShopMainPopup : PopupObject
{
  [SerializeField]
  private GameObject m_closeButton;
  [SerializeField]
  private GameObject m_itemTabButton;
  [SerializeField]
  private GameObject m_itemTabBadge;
  [SerializeField]
  private GameObject m_chargeCashTabButton;
  [SerializeField]
  private GameObject m_chargeCashTabBadge;
  [SerializeField]
  private GameObject m_chargeGoldTabButton;
  [SerializeField]
  private GameObject m_chargeGoldTabBadge;
  [SerializeField]
  private GameObject m_exchangeTabButton;
  [SerializeField]
  private GameObject m_exchangeTabBadge;
  [SerializeField]
  private GameObject m_inventoryButton;
  [SerializeField]
  private ShopTab_Item m_itemTab;
  [SerializeField]
  private ShopTab_Charge m_chargeTab;
  [SerializeField]
  private ShopTab_Exchange m_exchangeTab;
  [SerializeField]
  private UILabel m_goldLabel;
  [SerializeField]
  private UILabel m_cashLabel;
  [SerializeField]
  private UILabel m_medalLabel;

  /// <summary>
  /// Outlives the popup: OnDestroy writes the current tab here and Start reads it back, so a shop
  /// reopened with no category returns to the last tab.
  /// </summary>
  private static Enum.ShopCategory s_lastTab;

  /// <summary>
  /// Stays None until Set runs; Start relies on that to tell whether a caller chose a tab before
  /// the popup started.
  /// </summary>
  private Enum.ShopCategory m_tab;
  /// <summary>
  /// Last values written to the labels by SetAssets, used as starting points when the next call
  /// animates; they begin at zero, so the first animated call counts up from zero.
  /// </summary>
  private int m_gold;
  private int m_cash;
  private int m_medal;

  public static ShopMainPopup instance { get; private set; }


//
// Unity Methods
//
  private void Awake()
  {
    // Registering here lets the static Show find this popup as soon as it is instantiated, before
    // Start runs.
    instance = this;

    AddOnClick(m_closeButton, OnClick_closeButton);
    AddOnClick(m_itemTabButton, OnClick_itemTabButton);
    AddOnClick(m_chargeCashTabButton, OnClick_chargeCashTabButton);
    AddOnClick(m_chargeGoldTabButton, OnClick_chargeGoldTabButton);
    AddOnClick(m_exchangeTabButton, OnClick_exchangeTabButton);
    AddOnClick(m_inventoryButton, OnClick_inventoryButton);

    // Badges and tab panels start hidden; Set turns on the chosen panel and SetTabBadge turns on
    // the badges that apply.
    SetActive(m_itemTabBadge, false);
    SetActive(m_chargeCashTabBadge, false);
    SetActive(m_chargeGoldTabBadge, false);
    SetActive(m_exchangeTabBadge, false);

    SetActive(m_itemTab, false);
    SetActive(m_chargeTab, false);
    SetActive(m_exchangeTab, false);
  }

  private void OnDestroy()
  {
    // Saved before teardown so the next shop opened without a category reopens on this tab.
    s_lastTab = m_tab;

    if (instance == this)
        instance = null;
    {
        // This MainUI refresh sits outside the instance check, so arena ticket and new-item state
        // update on every destroy of a shop popup.
        MainUI m = uiManager.uiPanel.GetComponentInChildren<MainUI>();
        if (m)
        {
            m.CheckArenaTicket();
            m.CheckNewInvenItem();
        }
    }
  }

  private void Start()
  {
    // A category passed through Show before Start has already been stored by Set, so it takes
    // priority over the remembered tab.
    if (m_tab == Enum.ShopCategory.None)
    {
      m_tab = (s_lastTab != Enum.ShopCategory.None) ? s_lastTab : Enum.ShopCategory.Normal;
    }

    ShowPopup();
  }

  private void OnOpened()
  {
    // Goes through the static Show, which finds instance set and calls Set, so opening the popup
    // builds the chosen tab.
    Show(m_tab);
    CHPlugin.GetInstance().Inapp_Prepare();
    CHPlugin.GetInstance().Inapp_Restore();
  }


//
// Private Methods
//
  private void OnClick_closeButton(GameObject go)
  {
    popupManager.DestroyPopup(gameObject);
  }

  private void OnClick_itemTabButton(GameObject go)
  {
    Show(Enum.ShopCategory.Normal);
  }

  private void OnClick_chargeCashTabButton(GameObject go)
  {
    Show(Enum.ShopCategory.ChargeCash);
  }

  private void OnClick_chargeGoldTabButton(GameObject go)
  {
    Show(Enum.ShopCategory.ChargeGold);
  }

  private void OnClick_exchangeTabButton(GameObject go)
  {
    Show(Enum.ShopCategory.Exchange);
  }

  private void OnClick_inventoryButton(GameObject go)
  {
    GameObject popup = popupManager.Show(PopupManager.Popup.Inventory_Inventory);
    // Removing before adding keeps a single ShowShop handler, so closing the inventory reopens the
    // shop once even if this path runs again for the same popup.
    LifeCycleEventListener.Get(popup).onDestroy -= popupManager.ShowShop;
    LifeCycleEventListener.Get(popup).onDestroy += popupManager.ShowShop;

    InventoryPopup p = popup.GetComponent<InventoryPopup>();

    PartyPopup partyPopup = popupManager.popupPanel.GetComponentInChildren<PartyPopup>();
    if(partyPopup != null)
    {
      // With a party popup open, the inventory is put into insert-item mode aimed at that party
      // popup.
      p.SetInsertItemMode(partyPopup.gameObject);
    }

    // Detaches ShowInventory from this shop's destroy event first, so destroying the shop here
    // does not also open another inventory.
    LifeCycleEventListener.Get(gameObject).onDestroy -= popupManager.ShowInventory;

    popupManager.DestroyPopup(gameObject);
  }

  public static ShopMainPopup Show(Enum.ShopCategory category)
  {
        // Unity's bool check on the component treats a destroyed instance as missing, so a new
        // popup is created in that case.
        if (instance)
        {
            instance.Set(category);
        }
        else
        {
            // Set runs on the new popup before its Start, so Start sees m_tab already chosen and
            // keeps this category.
            GameObject go = popupManager.Show(PopupManager.Popup.Shop_ShopMain);
            instance = go.GetComponent<ShopMainPopup>();
            instance.Set(category);
        }

    return instance;
  }

  /// <summary>
  /// Package, Battle and Normal all open the item tab. A category not listed here leaves the tabs
  /// unchanged but is still stored as the current tab.
  /// </summary>
  public void Set(Enum.ShopCategory category)
  {
    if (category == Enum.ShopCategory.Package || category == Enum.ShopCategory.Battle || category == Enum.ShopCategory.Normal)
    {
      m_itemTab.Set();
      HideTab(m_chargeTab);
      HideTab(m_exchangeTab);

      ShowTab(m_itemTab);
      SetButtonChecked(m_itemTabButton, true);
    }
    else if (category == Enum.ShopCategory.ChargeCash)
    {
      // ChargeCash and ChargeGold share m_chargeTab, which receives the category to choose its
      // grid; only the cash path also calls ItemShopUtil.ShowPopupShop.
      m_chargeTab.Set(category);
      HideTab(m_itemTab);
      HideTab(m_exchangeTab);

      ShowTab(m_chargeTab);
      SetButtonChecked(m_chargeCashTabButton, true);
      Util.ItemShopUtil.ShowPopupShop();
    }
    else if (category == Enum.ShopCategory.ChargeGold)
    {
      m_chargeTab.Set(category);
      HideTab(m_itemTab);
      HideTab(m_exchangeTab);

      ShowTab(m_chargeTab);
      SetButtonChecked(m_chargeGoldTabButton, true);
    }
    else if (category == Enum.ShopCategory.Exchange)
    {
      m_exchangeTab.Set();
      HideTab(m_itemTab);
      HideTab(m_chargeTab);

      ShowTab(m_exchangeTab);
      SetButtonChecked(m_exchangeTabButton, true);
    }

    SetTabBadge();
    // Labels snap to the current values without animation whenever the tab changes.
    SetAssets(false);

    // Stored as passed, so Package or Battle is kept rather than Normal, and SetSubTab then treats
    // the tab as not Normal.
    m_tab = category;
  }

  public void SetSubTab(Enum.ShopCategory category )
  {
    // Acts only when the current tab was set as Normal; after Set(Package) or Set(Battle) this
    // call leaves the item tab unchanged.
    if (m_tab == Enum.ShopCategory.Normal)
    {
      if (category == Enum.ShopCategory.Package || category == Enum.ShopCategory.Normal ||  category == Enum.ShopCategory.Battle )
      {
        m_itemTab.Set( category );
      }
    }
  }

  private void ShowTab(Component tabPanel)
  {
    SetActive(tabPanel, true);
  }

  private void HideTab(Component tabPanel)
  {
    SetActive(tabPanel, false);
  }

  private void SetTabBadge()
  {
    // Badges are worked out from all shop entries on each call, whichever tab is shown; a tab's
    // badge is on when at least one entry of its category is on sale and marked New.
    var infoShops = infoManager.infoShopMap.Values;

    // The item tab badge covers both Normal and Battle entries marked New and on sale.
    bool isShowItemTabBadge =
      infoShops.Any(infoShop => infoShop.is_sale && infoShop.shopcat == Enum.ShopCategory.Normal && infoShop.badgetype == Enum.ShopBadgeType.New) ||
      infoShops.Any(infoShop => infoShop.is_sale && infoShop.shopcat == Enum.ShopCategory.Battle && infoShop.badgetype == Enum.ShopBadgeType.New);

    bool isShowChargeCashTabBadge =
      infoShops.Any(infoShop => infoShop.is_sale && infoShop.shopcat == Enum.ShopCategory.ChargeCash && infoShop.badgetype == Enum.ShopBadgeType.New);

    bool isShowChargeGoldTabBadge =
      infoShops.Any(infoShop => infoShop.is_sale && infoShop.shopcat == Enum.ShopCategory.ChargeGold && infoShop.badgetype == Enum.ShopBadgeType.New);

    bool isShowExchangeTabBadge =
      infoShops.Any(infoShop => infoShop.is_sale && infoShop.shopcat == Enum.ShopCategory.Exchange && infoShop.badgetype == Enum.ShopBadgeType.New);

    SetActive(m_itemTabBadge, isShowItemTabBadge);
    SetActive(m_chargeCashTabBadge, isShowChargeCashTabBadge);
    SetActive(m_chargeGoldTabBadge, isShowChargeGoldTabBadge);
    SetActive(m_exchangeTabBadge, isShowExchangeTabBadge);
  }

  public void SetAssets(bool showAni)
  {
    int gold = dataManager.myUser.gold;
    int cash = dataManager.myUser.cash;
    int medal = Util.ItemShopUtil.GetEluneMedalCount();

    if (showAni)
    {
      // Each count runs from the previously stored value to the new one over 0.4 seconds, for
      // example gold 1,000 up to 1,500 after a charge.
      NumberIncreaseCtrl.GO(m_goldLabel, m_gold, gold, 0.4f);
      NumberIncreaseCtrl.GO(m_cashLabel, m_cash, cash, 0.4f);
      NumberIncreaseCtrl.GO(m_medalLabel, m_medal, medal, 0.4f);
    }
    else
    {
      // N0 groups thousands and drops decimals, so 12345 shows as 12,345 under an English-style
      // culture.
      m_goldLabel.text = gold.ToString("N0");
      m_cashLabel.text = cash.ToString("N0");
      m_medalLabel.text = medal.ToString("N0");
    }

    m_gold = gold;
    m_cash = cash;
    m_medal = medal;

    // Open costume and gacha result popups are refreshed too, so their money-dependent display
    // follows the new totals.
    var cardUI = popupManager.popupPanel.GetComponentInChildren<CostumePopup>();
    if (cardUI != null)
    {
      cardUI.SetAssetss();
    }

    var gachaUI = popupManager.popupPanel.GetComponentInChildren<GachaResultUI>();
    if (gachaUI != null)
    {
      gachaUI.SetButtons();
    }
  }
}
